// Stand-in for the Android host (Mono.Android): android.os bundle and build information.
namespace Android.OS {

	public sealed class Bundle : Java.Lang.Object {
	}

	public static class Build {
		public static class VERSION {
			/// <summary>The device's SDK level (Android 4.4).</summary>
			public static string Sdk => "19";
		}
	}
}
