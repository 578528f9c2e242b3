// Stand-in for the Android host (Mono.Android): android.widget views, adapters, toasts and the video view (android.media player); android.webkit's WebView.
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;

namespace Android.Widget {

	public class FrameLayout : ViewGroup { public FrameLayout (Context context) : base (context) { } }
	public class RelativeLayout : ViewGroup { public RelativeLayout (Context context) : base (context) { } }
	public class ScrollView : FrameLayout { public ScrollView (Context context) : base (context) { } }

	public class LinearLayout : ViewGroup {
		public LinearLayout (Context context) : base (context) { }

		public new class LayoutParams : ViewGroup.LayoutParams {
			public float Weight;
			public LayoutParams (int width, int height) : base (width, height) { }
		}
	}

	public class TextView : View {
		string text = "";
		IInputFilter[] filters = new IInputFilter [0];

		public TextView (Context context) : base (context) { }

		public string Hint { get; set; }

		/// <summary>Setting the text applies the length filters and raises AfterTextChanged, as setText does.</summary>
		public string Text {
			get => text;
			set {
				text = value ?? "";
				foreach (var f in filters.OfType<InputFilterLengthFilter> ())
					if (text.Length > f.Max)
						text = text.Substring (0, f.Max);
				AfterTextChanged?.Invoke (this, new AfterTextChangedEventArgs ());
			}
		}

		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

		public void SetFilters (IInputFilter[] filters) => this.filters = filters ?? new IInputFilter [0];

		protected internal override string Describe () => (text != "" ? " \"" + text + "\"" : Hint != null ? " hint \"" + Hint + "\"" : "") + base.Describe ();
	}

	public class Button : TextView { public Button (Context context) : base (context) { } }
	public class EditText : TextView { public EditText (Context context) : base (context) { } }

	public class ImageView : View {
		Drawable image;
		public ImageView (Context context) : base (context) { }
		public void SetImageResource (int resId) => image = Context.Host.Res.Drawable (resId);
		protected internal override string Describe () => (image != null ? " [image: " + image.Describe () + "]" : "") + base.Describe ();
	}

	public class ImageButton : ImageView { public ImageButton (Context context) : base (context) { } }

	public abstract class BaseAdapter : Java.Lang.Object {
		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem (int position);
		public abstract long GetItemId (int position);
		public abstract View GetView (int position, View convertView, ViewGroup parent);
	}

	public class AdapterView : ViewGroup {
		public AdapterView (Context context) : base (context) { }

		public class ItemClickEventArgs : EventArgs {
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}

	/// <summary>Its rows are the adapter's GetView results, made whenever they are shown or picked.</summary>
	public class ListView : AdapterView {
		public ListView (Context context) : base (context) { }

		public BaseAdapter Adapter { get; set; }
		public event EventHandler<ItemClickEventArgs> ItemClick;
		public void InvalidateViews () { }

		internal void PerformItemClick (int position)
		{
			if (Adapter == null || position < 0 || position >= Adapter.Count)
				throw new ArgumentOutOfRangeException (nameof (position), "No list row " + position);
			ItemClick?.Invoke (this, new ItemClickEventArgs (this, Adapter.GetView (position, null, this), position, Adapter.GetItemId (position)));
		}
	}

	public enum ToastLength {
		Short = 0,
		Long = 1,
	}

	public class Toast : Java.Lang.Object {
		readonly string text;
		readonly ToastLength duration;
		Toast (string text, ToastLength duration) { this.text = text; this.duration = duration; }

		/// <summary>
		/// The context is not used.
		/// </summary>
		public static Toast MakeText (Context context, string text, ToastLength duration) => new Toast (text, duration);

		/// <summary>
		/// Show only logs the text, with 3500 ms for Long and 2000 ms for Short, the same durations
		/// as Android's toasts, and draws nothing.
		/// </summary>
		public void Show () => Context.Host.AddLog ("toast: " + text, duration == ToastLength.Long ? 3500 : 2000);
	}

	public class MediaController : FrameLayout { public MediaController (Context context) : base (context) { } }

	/// <summary>Resolves android.resource://package/raw/name (or /id) to the app's raw file and raises Prepared once it is found.</summary>
	public class VideoView : View {
		string source, file;
		bool playing;

		public VideoView (Context context) : base (context) { }

		public event EventHandler Prepared;

		public void SetVideoURI (Android.Net.Uri uri)
		{
			source = uri.ToString ();
			file = Context.Host.Res.RawFile (source);
			playing = false;
			if (file != null)
				Context.Host.Post (() => Prepared?.Invoke (new Android.Media.MediaPlayer (), EventArgs.Empty));
			else
				Context.Host.AddLog ("error: can't play this video " + source);
		}

		/// <summary>
		/// The controller is ignored here, while Android's VideoView attaches it to show play
		/// controls.
		/// </summary>
		public void SetMediaController (MediaController controller) { }
		public void Start () => playing = file != null;

		protected internal override string Describe () => $" video {source} -> {(file != null ? "raw/" + System.IO.Path.GetFileName (file) : "not found")}{(playing ? " playing" : "")}" + base.Describe ();
	}
}

namespace Android.Media {

	/// <summary>The player a VideoView reports as the sender of Prepared.</summary>
	public class MediaPlayer : Java.Lang.Object {
	}
}

namespace Android.Webkit {

	/// <summary>Shows the loaded HTML as plain text.</summary>
	public class WebView : View {
		string html;
		public WebView (Context context) : base (context) { }

		/// <summary>
		/// Only the data is kept. The base URL, MIME type, encoding and history URL are ignored, so
		/// relative links are not resolved against the base URL as Android's WebView would.
		/// </summary>
		public void LoadDataWithBaseURL (string baseUrl, string data, string mimeType, string encoding, string historyUrl) => html = data;

		protected internal override string Describe ()
		{
			var text = Regex.Replace (html ?? "", @"<(script|style)[^>]*>.*?</\1>|<[^>]*>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			return " \"" + Regex.Replace (WebUtility.HtmlDecode (text), @"\s+", " ").Trim () + "\"" + base.Describe ();
		}
	}
}
