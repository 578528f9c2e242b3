// Stand-in for the Android host (the device's resource loader): the app's Resource ids, layout XML, drawables, values and raw files,
// read from the Resources folder copied beside the app; and its shared preferences, kept in files under the app's data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App {

	internal class HostResources {
		static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
		internal readonly string Dir, Package;
		readonly Dictionary<string, int> ids = new Dictionary<string, int> ();
		readonly Dictionary<int, string> names = new Dictionary<int, string> ();
		readonly Dictionary<string, string> values = new Dictionary<string, string> ();
		readonly Dictionary<string, Type> tags = new Dictionary<string, Type> ();
		int next = 0x7f7f0000;

		internal HostResources (Assembly app, string dir)
		{
			Dir = dir;
			var manifest = Path.Combine (dir, "AndroidManifest.xml");
			Package = System.IO.File.Exists (manifest) ? (string) XElement.Load (manifest).Attribute ("package") : app.GetName ().Name;
			var resource = Types (app).FirstOrDefault (t => t.Name == "Resource" && t.GetNestedType ("Layout") != null);
			foreach (var kind in resource?.GetNestedTypes () ?? new Type [0])
				foreach (var f in kind.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.FieldType == typeof (int)))
					Add (kind.Name.ToLowerInvariant (), f.Name, (int) f.GetValue (null));
			foreach (var file in Files ("values"))
				foreach (var e in XElement.Load (file).Elements ().Where (e => e.Attribute ("name") != null))
					values [e.Name.LocalName + "/" + (string) e.Attribute ("name")] = e.Value;
		}

		static IEnumerable<Type> Types (Assembly a)
		{
			try { return a.GetTypes (); } catch (ReflectionTypeLoadException e) { return e.Types.Where (t => t != null); }
		}

		void Add (string kind, string name, int id)
		{
			ids [kind + "/" + name] = id;
			names.TryAdd (id, kind + "/" + name);
		}

		/// <summary>The id of kind/name from the app's Resource class; 0 if absent, unless create gives it a new one.</summary>
		internal int Id (string kind, string name, bool create)
		{
			lock (ids) {
				if (ids.TryGetValue (kind + "/" + name, out var id) || !create)
					return id;
				Add (kind, name, id = next++);
				return id;
			}
		}

		internal string Name (int id)
		{
			lock (ids)
				return names.TryGetValue (id, out var n) ? n.Substring (n.IndexOf ('/') + 1) : null;
		}

		IEnumerable<string> Files (string kind)
		{
			var res = Path.Combine (Dir, "Resources");
			return Directory.Exists (res)
				? Directory.GetDirectories (res).Where (d => Path.GetFileName (d).Split ('-') [0] == kind).SelectMany (d => Directory.GetFiles (d))
				: Enumerable.Empty<string> ();
		}

		string File (int id, string kind)
		{
			var name = Name (id);
			return name == null ? null : Files (kind).FirstOrDefault (f => Path.GetFileName (f).Split ('.') [0].Equals (name, StringComparison.OrdinalIgnoreCase));
		}

		static (string kind, string name) Ref (string value)
		{
			var m = Regex.Match (value ?? "", @"^@\+?(?:android:)?(\w+)/(.+)$");
			return m.Success ? (m.Groups [1].Value, m.Groups [2].Value) : (null, null);
		}

		string Value (string value)
		{
			var r = Ref (value);
			return r.kind != null && values.TryGetValue (r.kind + "/" + r.name, out var v) ? v : value;
		}

		Color? ColorOf (string value)
		{
			try { return Color.ParseColor (Value (value)); } catch (FormatException) { return null; }
		}

		/// <summary>The raw file that android.resource://package/raw/name (or /id) names, or null.</summary>
		internal string RawFile (string uri)
		{
			var m = Regex.Match (uri, @"^android\.resource://([^/]+)/(?:raw/)?([^/]+)$");
			if (!m.Success || m.Groups [1].Value != Package)
				return null;
			var id = int.TryParse (m.Groups [2].Value, out var n) ? n : Id ("raw", m.Groups [2].Value, false);
			return id == 0 ? null : File (id, "raw");
		}

		/// <summary>A new drawable: shape XML gives a GradientDrawable, animation-list an AnimationDrawable, anything else keeps just its name.</summary>
		internal Drawable Drawable (int id)
		{
			if (id == 0)
				return null;
			var file = File (id, "drawable");
			// Only shape and animation-list XML get content; a bitmap or any other drawable
			// carries just its name and no image, unlike Android, which loads it.
			var d = new Drawable ();
			if (file != null && file.EndsWith (".xml", StringComparison.OrdinalIgnoreCase)) {
				var root = XElement.Load (file);
				if (root.Name.LocalName == "shape") {
					var solid = (string) root.Element ("solid")?.Attribute (A + "color");
					// Only the shape's solid color is read; Android also draws its stroke,
					// corners, gradient and padding.
					d = new GradientDrawable { Color = solid == null ? null : ColorOf (solid) };
				} else if (root.Name.LocalName == "animation-list") {
					var a = new AnimationDrawable { OneShot = (string) root.Attribute (A + "oneshot") == "true" };
					foreach (var item in root.Elements ("item"))
						a.Frames.Add ((Ref ((string) item.Attribute (A + "drawable")).name, (int?) item.Attribute (A + "duration") ?? 0));
					d = a;
				}
			}
			d.Name = Name (id);
			return d;
		}

		internal View Inflate (Context context, int layout, ViewGroup root, bool attach)
		{
			var file = File (layout, "layout") ?? throw new InvalidOperationException ("No layout file for resource " + (Name (layout) ?? layout.ToString ()));
			var view = Build (context, XElement.Load (file));
			// When attach is false the root is ignored here, whereas Android's LayoutInflater
			// still uses a non-null root to build the view's layout params.
			if (root == null || !attach)
				return view;
			root.AddView (view);
			return root;
		}

		View Build (Context context, XElement e)
		{
			bool include = e.Name.LocalName == "include";
			var v = include
				? Inflate (context, Id ("layout", Ref ((string) e.Attribute ("layout")).name, false), null, false)
				: (View) Activator.CreateInstance (ViewType (e.Name.LocalName), context);
			Apply (v, e);
			// requestFocus children are dropped and focus is not set, unlike Android, which gives
			// that view focus.
			if (v is ViewGroup g && !include)
				foreach (var c in e.Elements ().Where (c => c.Name.LocalName != "requestFocus"))
					g.AddView (Build (context, c));
			return v;
		}

		void Apply (View v, XElement e)
		{
			string At (string name) => (string) e.Attribute (A + name);
			if (At ("id") is string id)
				v.Id = Id ("id", Ref (id).name, true);
			if (v is TextView t) {
				if (At ("text") is string text)
					t.Text = Value (text);
				if (At ("hint") is string hint)
					t.Hint = Value (hint);
			}
			if (At ("contentDescription") is string cd)
				v.ContentDescription = Value (cd);
			if (v is ImageView iv && At ("src") is string src)
				iv.SetImageResource (Id ("drawable", Ref (src).name, true));
			if (At ("background") is string bg) {
				if (Ref (bg).kind == "drawable")
					v.SetBackgroundResource (Id ("drawable", Ref (bg).name, true));
				else if (ColorOf (bg) is Color c)
					v.SetBackgroundColor (c);
			}
			if (At ("visibility") is string vis)
				v.Visibility = vis == "gone" ? ViewStates.Gone : vis == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			int w = Dimension (At ("layout_width")), h = Dimension (At ("layout_height"));
			if (At ("layout_weight") is string weight)
				v.LayoutParameters = new LinearLayout.LayoutParams (w, h) { Weight = float.Parse (weight, CultureInfo.InvariantCulture) };
			else if (v.LayoutParameters == null || At ("layout_width") != null)
				v.LayoutParameters = new ViewGroup.LayoutParams (w, h);
		}

		static int Dimension (string value)
		{
			if (value == "match_parent" || value == "fill_parent")
				return -1;
			var m = Regex.Match (value ?? "", @"^([\d.]+)(dp|dip|sp)?");
			// dp, dip and sp are scaled by a fixed factor of 2, not by the screen density (and
			// font scale for sp) as on Android; any other unit counts as pixels, and a value that
			// does not parse, such as wrap_content, gives -2.
			return m.Success ? (int) (float.Parse (m.Groups [1].Value, CultureInfo.InvariantCulture) * (m.Groups [2].Success ? 2 : 1)) : -2;
		}

		/// <summary>Framework tags by simple name; full class names through the [Register] Java name of a View subclass in any loaded assembly.</summary>
		Type ViewType (string tag)
		{
			lock (tags) {
				if (tags.TryGetValue (tag, out var type))
					return type;
				if (tag.Contains ('.'))
					type = AppDomain.CurrentDomain.GetAssemblies ().SelectMany (Types).FirstOrDefault (t =>
						typeof (View).IsAssignableFrom (t) && t.GetCustomAttribute<RegisterAttribute> (false)?.Name == tag.Replace ('.', '/'));
				var simple = tag.Substring (tag.LastIndexOf ('.') + 1);
				if (type == null && (simple == tag || tag.StartsWith ("android.")))
					type = new [] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select (ns => typeof (View).Assembly.GetType (ns + simple)).FirstOrDefault (t => t != null);
				return tags [tag] = type ?? throw new InvalidOperationException ("Unknown view <" + tag + ">");
			}
		}
	}

	/// <summary>A preferences file as Android keeps it: shared_prefs/name.xml, a map of strings, written on Commit.</summary>
	internal class SharedPrefs : Java.Lang.Object, ISharedPreferences, ISharedPreferencesEditor {
		readonly string file;
		readonly Dictionary<string, string> map = new Dictionary<string, string> (), edits = new Dictionary<string, string> ();

		internal SharedPrefs (string file)
		{
			this.file = file;
			if (File.Exists (file))
				foreach (var e in XElement.Load (file).Elements ("string"))
					map [(string) e.Attribute ("name")] = e.Value;
		}

		/// <summary>
		/// Every Edit returns this same object, so all editors share one set of pending edits;
		/// Android's edit gives a new editor on each call.
		/// </summary>
		public ISharedPreferencesEditor Edit () => this;

		public string GetString (string key, string defValue)
		{
			lock (map)
				return map.TryGetValue (key, out var v) ? v : defValue;
		}

		public ISharedPreferencesEditor PutString (string key, string value)
		{
			lock (map)
				edits [key] = value;
			return this;
		}

		public bool Commit ()
		{
			lock (map) {
				foreach (var e in edits)
					map [e.Key] = e.Value;
				edits.Clear ();
				Directory.CreateDirectory (Path.GetDirectoryName (file));
				new XElement ("map", map.Select (p => new XElement ("string", new XAttribute ("name", p.Key), p.Value))).Save (file);
			}
			return true;
		}
	}
}
