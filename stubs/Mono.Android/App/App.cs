// Stand-in for the Android host (Mono.Android): android.app activities, dialogs, alarms and pending intents.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App {

	[AttributeUsage (AttributeTargets.Class, Inherited = false)]
	public sealed class ActivityAttribute : Attribute {
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public LaunchMode LaunchMode { get; set; }
	}

	public class Application : Android.Content.Context {
		/// <summary>The application context of the running host.</summary>
		public static Android.Content.Context Context => Host.AppContext;
	}

	public class Activity : Android.Content.Context {
		internal readonly FrameLayout Decor;
		internal View Focused;
		internal bool WindowFocus;

		public Activity () { Decor = new FrameLayout (this); }

		public Intent Intent { get; set; }
		public LayoutInflater LayoutInflater => new LayoutInflater (this);

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnDestroy () { }
		public virtual void OnWindowFocusChanged (bool hasFocus) { }
		public virtual void OnAttachedToWindow () { }
		public virtual void OnBackPressed () => Finish ();
		public virtual void Finish () => OwnHost?.Post (() => OwnHost.Finish (this));

		/// <summary>
		/// OnCreate always gets null: no instance state is saved or restored, unlike Android, which
		/// passes the saved Bundle when an activity is recreated.
		/// </summary>
		internal void PerformCreate () => OnCreate (null);
		internal void PerformDestroy () => OnDestroy ();

		public virtual void SetContentView (int layoutResID)
		{
			Decor.RemoveAllViews ();
			Host.Res.Inflate (this, layoutResID, Decor, true);
		}

		public View FindViewById (int id) => Decor.FindViewById (id);
		public T FindViewById<T> (int id) where T : View => (T) FindViewById (id);

		/// <summary>Runs at once on the UI thread, else queued to it.</summary>
		public void RunOnUiThread (Action action) => AndroidHost.Instance?.RunOnUi (action);

		internal void SetFocus (View view)
		{
			var old = Focused;
			if (old == view)
				return;
			Focused = view;
			old?.RaiseFocusChange (false);
			view?.RaiseFocusChange (true);
		}
	}

	public class AlertDialog : Java.Lang.Object, IDialogInterface {
		internal Activity Owner;
		internal string Title, Message;
		internal readonly Dictionary<int, (string text, Action<AlertDialog> click)> Buttons = new Dictionary<int, (string, Action<AlertDialog>)> ();

		public void Show () => Android.Content.Context.Host.Show (this);
		public void Dismiss () => Android.Content.Context.Host.Dismiss (this);

		public override string ToString () => $"\"{Title}\": {Message} " + string.Join (" ", Buttons.OrderBy (b => b.Key).Select (b => "[" + b.Value.text + "]"));

		public class Builder : Java.Lang.Object {
			readonly AlertDialog dialog = new AlertDialog ();

			/// <summary>
			/// Any non-activity context is accepted, and the dialog joins the top activity when
			/// shown; Android throws BadTokenException for a dialog built on an application
			/// context.
			/// </summary>
			public Builder (Android.Content.Context context) { dialog.Owner = context as Activity; }

			public Builder SetTitle (string title) { dialog.Title = title; return this; }
			public Builder SetMessage (string message) { dialog.Message = message; return this; }

			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (-1, text, d => handler?.Invoke (d, new DialogClickEventArgs (-1)));
			public Builder SetPositiveButton (string text, IDialogInterfaceOnClickListener listener) => Button (-1, text, d => listener?.OnClick (d, -1));
			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (-2, text, d => handler?.Invoke (d, new DialogClickEventArgs (-2)));

			Builder Button (int which, string text, Action<AlertDialog> click)
			{
				dialog.Buttons [which] = (text, click);
				return this;
			}

			public AlertDialog Show ()
			{
				dialog.Show ();
				return dialog;
			}
		}
	}

	public enum AlarmType {
		RtcWakeup = 0,
		Rtc = 1,
	}

	[Flags]
	public enum PendingIntentFlags {
		UpdateCurrent = 134217728,
	}

	public sealed class PendingIntent : Java.Lang.Object {
		internal readonly int RequestCode;
		internal readonly Intent Intent;

		PendingIntent (int requestCode, Intent intent) { RequestCode = requestCode; Intent = intent; }

		/// <summary>An equal intent with the same request code gives the same PendingIntent; UpdateCurrent replaces its extras.</summary>
		public static PendingIntent GetBroadcast (Android.Content.Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			var all = Android.Content.Context.Host.PendingIntents;
			lock (all) {
				var pi = all.FirstOrDefault (p => p.RequestCode == requestCode && p.Intent.FilterEquals (intent));
				// The caller's Intent object is kept, not copied, so later changes to it alter
				// this PendingIntent; Android freezes a copy.
				if (pi == null)
					all.Add (pi = new PendingIntent (requestCode, intent));
				else if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
					pi.Intent.Extras = new Dictionary<string, object> (intent.Extras);
				return pi;
			}
		}
	}

	public class AlarmManager : Java.Lang.Object {
		readonly List<(PendingIntent operation, long at)> alarms = new List<(PendingIntent, long)> ();

		/// <summary>Schedules operation at triggerAtMillis (ms since 1970 UTC), replacing any alarm of the same PendingIntent.</summary>
		public void Set (AlarmType type, long triggerAtMillis, PendingIntent operation)
		{
			var alarm = (operation, triggerAtMillis);
			lock (alarms) {
				Cancel (operation);
				alarms.Add (alarm);
			}
			var delay = Math.Max (0, triggerAtMillis - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ());
			Android.Content.Context.Host.Post (() => {
				lock (alarms)
					if (!alarms.Remove (alarm))
						return;
				Android.Content.Context.Host.Deliver (operation.Intent);
			}, delay);
		}

		public void Cancel (PendingIntent operation)
		{
			lock (alarms)
				alarms.RemoveAll (a => a.operation == operation);
		}
	}
}
