// Stand-in for the Android host (Mono.Android): colours and the drawables the app's resources produce.
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.App;

namespace Android.Graphics {

	public struct Color {
		readonly int argb;
		public Color (int argb) { this.argb = argb; }

		public static Color Transparent => new Color (0);

		/// <summary>
		/// Unlike Android, no '#' is required, three-digit and other short hex forms pass, and
		/// colour names such as "red" fail with a FormatException instead of being accepted.
		/// </summary>
		public static Color ParseColor (string colorString)
		{
			var hex = colorString.TrimStart ('#');
			var value = uint.Parse (hex, NumberStyles.HexNumber);
			return new Color ((int) (hex.Length <= 6 ? value | 0xff000000 : value));
		}

		public static implicit operator int (Color c) => c.argb;

		public override string ToString () => (argb >> 24 & 0xff) == 0xff ? "#" + (argb & 0xffffff).ToString ("x6") : "#" + ((uint) argb).ToString ("x8");
	}
}

namespace Android.Graphics.Drawables {

	/// <summary>A drawable resource (placeholder art keeps only its name) or a plain colour.</summary>
	public class Drawable : Java.Lang.Object {
		internal string Name;
		internal virtual string Describe () => Name;
	}

	public class GradientDrawable : Drawable {
		internal Color? Color;
		public void SetColor (int argb) { Color = new Color (argb); }
		internal override string Describe () => Name + (Color != null ? " " + Color : "");
	}

	public class AnimationDrawable : Drawable {
		internal readonly List<(string name, int ms)> Frames = new List<(string, int)> ();
		internal bool OneShot;
		DateTime? started;

		public void Start () { started ??= DateTime.UtcNow; }
		public void Stop () { started = null; }
		public bool IsRunning => started != null;

		internal string CurrentFrame {
			get {
				if (Frames.Count == 0)
					return null;
				if (started == null)
					return Frames [0].name;
				int total = 0;
				foreach (var f in Frames)
					total += Math.Max (f.ms, 1);
				long t = (long) (DateTime.UtcNow - started.Value).TotalMilliseconds;
				t = OneShot ? Math.Min (t, total - 1) : t % total;
				foreach (var f in Frames)
					if ((t -= Math.Max (f.ms, 1)) < 0)
						return f.name;
				return Frames [Frames.Count - 1].name;
			}
		}

		internal override string Describe () => $"{Name} frame {CurrentFrame}{(IsRunning ? " running" : "")}";
	}
}
