// Stand-in for the Android host (the device and the Mono.Android runtime): one UI thread with a message queue,
// the activity stack and its lifecycle, dialogs, toasts, alarms, printed intents for other apps, and the text screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App {

	public class AndroidHost {
		static AndroidHost instance;

		internal readonly HostResources Res;
		internal readonly Resources Resources;
		internal readonly AssetManager Assets;
		internal readonly AlarmManager Alarms = new AlarmManager ();
		internal readonly List<PendingIntent> PendingIntents = new List<PendingIntent> ();
		internal readonly Context AppContext;
		readonly string dataDir;
		readonly Dictionary<string, SharedPrefs> prefs = new Dictionary<string, SharedPrefs> ();
		readonly List<Activity> stack = new List<Activity> ();
		readonly List<AlertDialog> dialogs = new List<AlertDialog> ();
		readonly List<(DateTime until, string line)> onScreen = new List<(DateTime, string)> ();
		readonly List<(DateTime due, long seq, Action action)> queue = new List<(DateTime, long, Action)> ();
		long seq;
		bool stopped;
		Thread ui;

		AndroidHost (Assembly app)
		{
			var dir = string.IsNullOrEmpty (app.Location) ? System.AppContext.BaseDirectory : Path.GetDirectoryName (app.Location);
			if (!Directory.Exists (Path.Combine (dir, "Resources")))
				dir = System.AppContext.BaseDirectory;
			AppContext = new Application { OwnHost = this };
			Res = new HostResources (app, dir);
			Resources = new Resources (Res);
			Assets = new AssetManager (Path.Combine (dir, "Assets"));
			dataDir = Environment.GetEnvironmentVariable ("ANDROID_HOST_DATA") is string d && d != ""
				? d : Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".android-host", Res.Package);
		}

		public static AndroidHost Instance => instance;

		/// <summary>Stops any previous host, registers each assembly's type registrations and starts the MainLauncher activity.</summary>
		public static AndroidHost Start (Assembly app)
		{
			instance?.Stop ();
			foreach (var name in app.GetReferencedAssemblies ())
				try { Assembly.Load (name); } catch (IOException) { }
			TypeManager.RegisterAssemblies ();
			var host = instance = new AndroidHost (app);
			host.ui = new Thread (host.Loop) { IsBackground = true, Name = "main" };
			host.ui.Start ();
			var main = app.GetTypes ().FirstOrDefault (t => t.GetCustomAttribute<ActivityAttribute> (false)?.MainLauncher == true)
				?? throw new InvalidOperationException ("No [Activity (MainLauncher = true)] in " + app.GetName ().Name);
			host.Invoke (() => host.Launch (new Intent (Intent.ActionMain).SetClass (host.AppContext, main)));
			return host;
		}

		public Activity Current => Invoke (() => Top);
		Activity Top => stack.LastOrDefault ();

		public List<string> Log { get; } = new List<string> ();

		// ---- UI thread ----

		internal void Post (Action action, long delayMilliseconds = 0)
		{
			lock (queue) {
				if (stopped)
					return;
				queue.Add ((DateTime.UtcNow.AddMilliseconds (delayMilliseconds), seq++, action));
				Monitor.PulseAll (queue);
			}
		}

		internal void RunOnUi (Action action)
		{
			if (Thread.CurrentThread == ui)
				action ();
			else
				Post (action);
		}

		void Loop ()
		{
			while (true) {
				Action action = null;
				lock (queue) {
					while (action == null) {
						if (stopped)
							return;
						if (queue.Count == 0) {
							Monitor.Wait (queue);
							continue;
						}
						var first = queue.OrderBy (q => q.due).ThenBy (q => q.seq).First ();
						var wait = (first.due - DateTime.UtcNow).TotalMilliseconds;
						if (wait > 0)
							Monitor.Wait (queue, (int) Math.Min (int.MaxValue, Math.Ceiling (wait)));
						else {
							queue.Remove (first);
							action = first.action;
						}
					}
				}
				// An exception from queued work is logged and the loop goes on; on Android an
				// uncaught exception on the main thread ends the app's process.
				try {
					action ();
				} catch (Exception e) {
					Crash (e);
				}
			}
		}

		void Crash (Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			AddLog ("error: " + e.GetType ().Name + ": " + e.Message);
			Console.Error.WriteLine (e);
		}

		/// <summary>Runs f on the UI thread and waits for it; its exception is rethrown to the caller.</summary>
		T Invoke<T> (Func<T> f)
		{
			if (Thread.CurrentThread == ui)
				return f ();
			T result = default;
			ExceptionDispatchInfo error = null;
			using (var done = new ManualResetEventSlim ()) {
				Post (() => {
					try { result = f (); } catch (Exception e) { error = ExceptionDispatchInfo.Capture (e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e); } finally { done.Set (); }
				});
				while (!done.Wait (100))
					if (stopped)
						throw new InvalidOperationException ("The Android host is stopped.");
			}
			error?.Throw ();
			return result;
		}

		/// <summary>Runs action on the UI thread, then lets the work it queued for now run too, so the screen has settled.</summary>
		void Invoke (Action action)
		{
			Invoke (() => { action (); return 0; });
			for (int n = 0; n < 20 && Thread.CurrentThread != ui; n++) {
				Invoke (() => 0);
				lock (queue)
					if (!queue.Any (q => q.due <= DateTime.UtcNow))
						return;
			}
		}

		internal void AddLog (string line, int onScreenMilliseconds = 3500)
		{
			lock (Log) {
				Log.Add (line);
				onScreen.Add ((DateTime.UtcNow.AddMilliseconds (onScreenMilliseconds), line));
			}
			Console.Error.WriteLine ("[host] " + line);
		}

		// ---- activities ----

		static ActivityAttribute Attr (Type type) => type.GetCustomAttribute<ActivityAttribute> (false);

		static void Focus (Activity a, bool hasFocus)
		{
			if (a != null && a.WindowFocus != hasFocus) {
				a.WindowFocus = hasFocus;
				a.OnWindowFocusChanged (hasFocus);
			}
		}

		/// <summary>Starts the intent's activity on top (a SingleInstance one already running is brought to front); intents without a class are printed.</summary>
		internal void Launch (Intent intent)
		{
			if (intent.Component == null) {
				var target = intent.Action == Intent.ActionChooser ? intent.Extras [Intent.ExtraIntent] as Intent : null;
				AddLog (target != null ? $"chooser \"{intent.GetStringExtra (Intent.ExtraTitle)}\": {target}" : "intent: " + intent);
				return;
			}
			var old = Top;
			// Only SingleInstance reuses an activity: SingleTop and SingleTask start a new
			// instance as Multiple does, and a reused one keeps its old Intent, whereas Android
			// reuses those too and passes the new intent to OnNewIntent.
			var existing = Attr (intent.Component)?.LaunchMode == LaunchMode.SingleInstance ? stack.FirstOrDefault (a => a.GetType () == intent.Component) : null;
			if (existing == old && old != null)
				return;
			Focus (old, false);
			if (existing != null) {
				stack.Remove (existing);
				stack.Add (existing);
			} else {
				var activity = (Activity) Activator.CreateInstance (intent.Component);
				activity.Intent = intent;
				stack.Add (activity);
				// Only OnCreate, OnAttachedToWindow and window focus are run; there is no OnStart,
				// OnResume, OnPause or OnStop step as on Android.
				try {
					activity.PerformCreate ();
					activity.OnAttachedToWindow ();
				} catch {
					stack.Remove (activity);
					Focus (old, true);
					throw;
				}
			}
			Focus (Top, true);
			if (old != null && Attr (old.GetType ())?.NoHistory == true)
				Destroy (old);
		}

		internal void Finish (Activity activity)
		{
			if (!stack.Contains (activity))
				return;
			bool top = activity == Top;
			Focus (activity, false);
			stack.Remove (activity);
			if (top)
				Focus (Top, true);
			Destroy (activity);
		}

		void Destroy (Activity activity)
		{
			stack.Remove (activity);
			// Dialogs of the destroyed activity are dropped silently; Android logs a leaked-window
			// error for a dialog left showing.
			dialogs.RemoveAll (d => d.Owner == activity);
			activity.PerformDestroy ();
		}

		internal ISharedPreferences Prefs (string name)
		{
			lock (prefs) {
				if (!prefs.TryGetValue (name, out var p))
					prefs [name] = p = new SharedPrefs (Path.Combine (dataDir, "shared_prefs", name + ".xml"));
				return p;
			}
		}

		internal void Deliver (Intent intent)
		{
			AddLog ("alarm: " + intent);
			((BroadcastReceiver) Activator.CreateInstance (intent.Component)).OnReceive (AppContext, intent);
		}

		internal void Show (AlertDialog dialog) => RunOnUi (() => {
			dialog.Owner ??= Top;
			dialogs.Add (dialog);
			AddLog ("dialog: " + dialog, 0);
		});

		internal void Dismiss (AlertDialog dialog) => RunOnUi (() => dialogs.Remove (dialog));

		AlertDialog TopDialog => dialogs.LastOrDefault (d => d.Owner == Top);

		// ---- commands ----

		View Find (string idName)
		{
			int id = Res.Id ("id", idName, false);
			var view = id == 0 ? (Top == null ? null : ByText (Top.Decor, idName)) : Top?.FindViewById (id);
			return view != null && view.Shown ? view : throw new ArgumentException ("No visible view '" + idName + "' on the screen.");
		}

		/// <summary>A view without an id is found by its shown text (e.g. a filter button "FLIGHT").</summary>
		static View ByText (View view, string text)
		{
			if (view is TextView t && t.Text == text && view.Id == 0)
				return view;
			for (int n = 0; view is ViewGroup g && n < g.ChildCount; n++)
				if (ByText (g.GetChildAt (n), text) is View found)
					return found;
			return null;
		}

		public void Tap (string idName) => Invoke (() => {
			var view = Find (idName);
			if (view is EditText)
				view.RequestFocus ();
			view.PerformClick ();
		});

		public void Type (string idName, string text) => Invoke (() => {
			var view = Find (idName) as TextView ?? throw new ArgumentException ("'" + idName + "' is not a text view.");
			view.RequestFocus ();
			view.Text = text;
		});

		public void Pick (string listIdName, int row) => Invoke (() =>
			(Find (listIdName) as ListView ?? throw new ArgumentException ("'" + listIdName + "' is not a list.")).PerformItemClick (row));

		public void PressDialog (string which = "positive") => Invoke (() => {
			var dialog = TopDialog ?? throw new InvalidOperationException ("No dialog is open.");
			int code = which == "negative" ? -2 : which == "neutral" ? -3 : -1;
			if (!dialog.Buttons.TryGetValue (code, out var button))
				throw new ArgumentException ("The dialog has no " + which + " button.");
			button.click (dialog);
			dialogs.Remove (dialog);
		});

		/// <summary>Closes the open dialog, else presses back on the top activity.</summary>
		public void Back () => Invoke (() => {
			if (TopDialog is AlertDialog d)
				dialogs.Remove (d);
			else
				Top?.OnBackPressed ();
		});

		/// <summary>Moves a pager (any view with CurrentItem and Adapter.Count) by pages.</summary>
		public void Swipe (string idName, int pages) => Invoke (() => {
			var view = Find (idName);
			var current = view.GetType ().GetProperty ("CurrentItem") ?? throw new ArgumentException ("'" + idName + "' is not a pager.");
			var adapter = view.GetType ().GetProperty ("Adapter")?.GetValue (view);
			var count = adapter?.GetType ().GetProperty ("Count")?.GetValue (adapter) as int? ?? int.MaxValue;
			current.SetValue (view, Math.Max (0, Math.Min (count - 1, (int) current.GetValue (view) + pages)));
		});

		public void Wait (int milliseconds)
		{
			Thread.Sleep (milliseconds);
			Invoke (() => { });
		}

		/// <summary>Finishes every activity (top first), drops alarms and ends the UI thread.</summary>
		public void Stop ()
		{
			if (!stopped) {
				Invoke (() => {
					while (Top is Activity a)
						try { Destroy (a); } catch (Exception e) { Crash (e); }
				});
				lock (queue) {
					stopped = true;
					// Clearing the queue also drops every pending alarm, so none fires after Stop;
					// on Android an AlarmManager alarm outlives the app's process until the device
					// reboots.
					queue.Clear ();
					Monitor.PulseAll (queue);
				}
				if (Thread.CurrentThread != ui)
					ui.Join ();
			}
			Interlocked.CompareExchange (ref instance, null, this);
		}

		// ---- screen ----

		/// <summary>The current screen as text: the top activity's visible views, its open dialog, and recent toasts, intents and alarms.</summary>
		public string Screen () => Invoke (() => {
			var sb = new StringBuilder ();
			if (Top == null)
				sb.AppendLine ("(no activity)");
			else {
				sb.AppendLine ("== " + Top.GetType ().Name + " ==");
				Print (sb, Top.Decor, 1);
			}
			foreach (var d in dialogs.Where (d => d.Owner == Top))
				sb.AppendLine ("dialog " + d);
			lock (Log) {
				onScreen.RemoveAll (l => l.until < DateTime.UtcNow);
				foreach (var l in onScreen)
					sb.AppendLine (l.line);
			}
			return sb.ToString ();
		});

		void Print (StringBuilder sb, View view, int depth)
		{
			if (view.Visibility != ViewStates.Visible)
				return;
			var id = view.Id != 0 ? Res.Name (view.Id) : null;
			var detail = view.Describe () + (view.Clickable ? " (tap)" : "");
			if (id != null || detail != "" || !(view is ViewGroup)) {
				sb.Append (' ', depth * 2).AppendLine ((id != null ? "[" + id + "] " : "") + view.GetType ().Name + detail);
				depth++;
			}
			if (view is ListView list && list.Adapter != null)
				for (int n = 0; n < list.Adapter.Count; n++) {
					sb.Append (' ', depth * 2).AppendLine ("row " + n + ":");
					Print (sb, list.Adapter.GetView (n, null, list), depth + 1);
				}
			if (view is ViewGroup g)
				for (int n = 0; n < g.ChildCount; n++)
					Print (sb, g.GetChildAt (n), depth);
		}
	}
}
