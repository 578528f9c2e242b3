// Stand-in for the Android host (Mono.Android): android.text input filters and text-change events, android.util metrics.
using System;

namespace Android.Text {

	public interface IInputFilter {
	}

	public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter {
		internal readonly int Max;
		public InputFilterLengthFilter (int max) { Max = max; }
	}

	public class AfterTextChangedEventArgs : EventArgs {
	}
}

namespace Android.Util {

	public class DisplayMetrics : Java.Lang.Object {
		public float Density = 2f;
		public int WidthPixels = 720, HeightPixels = 1280;
	}
}
