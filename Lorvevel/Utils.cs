using System.IO;

namespace Lorvevel
{
	public static class Utils
	{
		/// <summary>
		/// Reads an embedded resource of this library as text. The name is relative to nameSpace
		/// ("Files.About.html"); an empty nameSpace means this library's root namespace.
		/// </summary>
		public static string GetEmbeddedResourceHtml (string name, string nameSpace)
		{
			var full = (string.IsNullOrEmpty (nameSpace) ? "Lorvevel" : nameSpace) + "." + name;
			using (var reader = new StreamReader (typeof(Utils).Assembly.GetManifestResourceStream (full)))
				return reader.ReadToEnd ();
		}
	}
}
