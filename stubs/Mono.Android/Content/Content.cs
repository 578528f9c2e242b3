// Stand-in for the Android host (Mono.Android): android.content contexts, intents, preferences, receivers and resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.Res;
using Uri = Android.Net.Uri;

namespace Android.Content {

	public enum FileCreationMode {
		Private = 0,
		Append = 32768,
	}

	public abstract class Context : Java.Lang.Object {
		public const string AlarmService = "alarm";
		public const string ConnectivityService = "connectivity";
		public const string LayoutInflaterService = "layout_inflater";

		internal static AndroidHost Host => AndroidHost.Instance ?? throw new InvalidOperationException ("The Android host is not started.");

		/// <summary>The host this context was made in: once it has stopped, its queued work is dropped.</summary>
		internal AndroidHost OwnHost = AndroidHost.Instance;

		public virtual Resources Resources => Host.Resources;
		public virtual string PackageName => Host.Res.Package;
		public virtual AssetManager Assets => Host.Assets;

		public virtual Java.Lang.Object GetSystemService (string name)
		{
			switch (name) {
			case AlarmService: return Host.Alarms;
			case ConnectivityService: return new Android.Net.ConnectivityManager ();
			case LayoutInflaterService: return new Android.Views.LayoutInflater (this);
			// Only these three names are known; any other, such as "notification", gives null
			// here, where Android returns that system service.
			default: return null;
			}
		}

		public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode) => Host.Prefs (name);

		/// <summary>Safe from any thread: the start is queued on the UI thread, as on a device.</summary>
		public virtual void StartActivity (Intent intent) => (OwnHost ?? Host).Post (() => (OwnHost ?? Host).Launch (intent));

		public void StartActivity (Type type) => StartActivity (new Intent (this, type));
	}

	public class Intent : Java.Lang.Object {
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraIntent = "android.intent.extra.INTENT";
		public const string ExtraTitle = "android.intent.extra.TITLE";

		internal Type Component;
		internal string Action, MimeType;
		internal Uri Data;
		internal readonly List<string> Categories = new List<string> ();
		internal Dictionary<string, object> Extras = new Dictionary<string, object> ();

		public Intent () { }
		public Intent (string action) { Action = action; }
		public Intent (string action, Uri uri) { Action = action; Data = uri; }
		public Intent (Context packageContext, Type type) { Component = type; }

		public Intent SetClass (Context packageContext, Type type) { Component = type; return this; }
		public Intent SetType (string type) { MimeType = type; return this; }
		public Intent AddCategory (string category) { Categories.Add (category); return this; }
		public Intent PutExtra (string name, string value) { Extras [name] = value; return this; }
		public Intent PutExtra (string name, int value) { Extras [name] = value; return this; }
		internal Intent PutExtra (string name, Intent value) { Extras [name] = value; return this; }

		public string GetStringExtra (string name) => Extras.TryGetValue (name, out var v) ? v as string : null;
		public int GetIntExtra (string name, int defaultValue) => Extras.TryGetValue (name, out var v) && v is int i ? i : defaultValue;

		public static Intent CreateChooser (Intent target, string title) =>
			new Intent (ActionChooser).PutExtra (ExtraIntent, target).PutExtra (ExtraTitle, title);

		/// <summary>Intent.filterEquals: same action, data, type, class and categories (extras do not count).</summary>
		internal bool FilterEquals (Intent o) => o != null && Component == o.Component && Action == o.Action && MimeType == o.MimeType
			&& Data?.ToString () == o.Data?.ToString () && Categories.OrderBy (c => c).SequenceEqual (o.Categories.OrderBy (c => c));

		public override string ToString ()
		{
			var parts = new List<string> ();
			if (Component != null) parts.Add (Component.Name);
			if (Action != null) parts.Add (Action);
			if (Data != null) parts.Add (Data.ToString ());
			if (MimeType != null) parts.Add (MimeType);
			if (Categories.Count > 0) parts.Add ("{" + string.Join (",", Categories) + "}");
			parts.AddRange (Extras.Select (e => e.Key + "=" + (e.Value is Intent ? "(" + e.Value + ")" : e.Value)));
			return string.Join (" ", parts);
		}
	}

	public interface ISharedPreferences {
		ISharedPreferencesEditor Edit ();
		string GetString (string key, string defValue);
	}

	public interface ISharedPreferencesEditor {
		ISharedPreferencesEditor PutString (string key, string value);
		bool Commit ();
	}

	public abstract class BroadcastReceiver : Java.Lang.Object {
		public abstract void OnReceive (Context context, Intent intent);
	}

	[AttributeUsage (AttributeTargets.Class, Inherited = false)]
	public sealed class BroadcastReceiverAttribute : Attribute {
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
		public string Label { get; set; }
	}

	public interface IDialogInterface {
		void Dismiss ();
	}

	public interface IDialogInterfaceOnClickListener {
		void OnClick (IDialogInterface dialog, int which);
	}

	public class DialogClickEventArgs : EventArgs {
		public DialogClickEventArgs (int which) { Which = which; }
		public int Which { get; }
	}
}

namespace Android.Content.PM {

	public enum ScreenOrientation {
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
	}

	public enum LaunchMode {
		Multiple = 0,
		SingleTop = 1,
		SingleTask = 2,
		SingleInstance = 3,
	}
}

namespace Android.Content.Res {

	public class Resources : Java.Lang.Object {
		readonly HostResources res;
		internal Resources (HostResources res) { this.res = res; }

		/// <summary>The resource id of name in defType (e.g. "drawable"), or 0 when there is none.</summary>
		public int GetIdentifier (string name, string defType, string defPackage) => res.Id (defType, name, false);

		public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics ();
	}

	public class AssetManager : Java.Lang.Object {
		readonly string dir;
		internal AssetManager (string dir) { this.dir = dir; }
		/// <summary>
		/// A missing asset raises System.IO.FileNotFoundException or DirectoryNotFoundException
		/// here, not the Java.IO.FileNotFoundException that Xamarin.Android throws.
		/// </summary>
		public Stream Open (string fileName) => File.OpenRead (Path.Combine (dir, fileName));
	}
}
