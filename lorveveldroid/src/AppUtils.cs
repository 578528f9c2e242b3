/*
 * Static helpers for the Android app. They read and write string settings in a shared-preferences
 * file, schedule and cancel reminder alarms for the messages in Constants.PushMessages, and handle
 * barcode scan results. They also manage placeholder text in edit fields, strip tags from text,
 * copy bundled assets to disk and check connectivity. The alarm methods rely on getReminderIntent
 * building the same PendingIntent for a given time and message, so generateAlerts can cancel
 * earlier alarms before scheduling them again.
 */
using System;
using System.IO;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.App;
using Android.Graphics;
using Android.Media;
using System.Linq;
using Java.IO;
using Android.Content.PM;
using System.Text;
using Java.Net;

using Lorvevel.BL;
using Lorvevel;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Android.Net;
using ZXing;


namespace lorvevel.droid
{
	public static class AppUtils
	{
		/// <summary>
		/// Writes one string setting into the preferences file named by AppConstants.PREFS_KEY;
		/// Commit writes it synchronously before the method returns.
		/// </summary>
		public static void setInstelling (Context t, string item, string waarde){
			ISharedPreferences settings = t.GetSharedPreferences (AppConstants.PREFS_KEY,FileCreationMode.Append);
			ISharedPreferencesEditor editor = settings.Edit ();
			editor.PutString (item, waarde);
			editor.Commit ();
		}

		/// <summary>
		/// Reads a setting from the same preferences file as setInstelling and returns def when the
		/// key has not been stored.
		/// </summary>
		public static string getInstelling (Context t, string item, string def){
			ISharedPreferences shared = t.GetSharedPreferences (AppConstants.PREFS_KEY,FileCreationMode.Append);
			return shared.GetString (item, def);
		}

		public static PendingIntent getReminderIntent(DateTime dag, string bericht)
		{
			// Packs the date as a number, e.g. 14 March 2025 gives 20250314; used as the intent
			// category, with the second of the day as request code, so each reminder time has its
			// own PendingIntent.
			int datum = dag.Year * 10000 + dag.Month * 100 + dag.Day;
			var intent = new Intent (Application.Context, typeof(AlarmReceiver));
			intent.AddCategory (datum.ToString());
			intent.PutExtra ("titel", bericht);
			return PendingIntent.GetBroadcast(Application.Context, (int)dag.TimeOfDay.TotalSeconds, intent, PendingIntentFlags.UpdateCurrent);
		}

		/// <summary>
		/// Cancelling only matches because getReminderIntent rebuilds an equal intent (same
		/// receiver, date category and request code) for each stored message.
		/// </summary>
		public static void deleteAlerts(){
			var alarmManager = (AlarmManager) Application.Context.GetSystemService(Context.AlarmService);
			foreach (var message in Constants.PushMessages) {
				alarmManager.Cancel (getReminderIntent( message.Value.Datum, message.Value.Bericht));
			}
		}

		/// <summary>
		/// Cancels every alarm built from the current messages first, then schedules one alarm per
		/// message. Messages whose time has already passed stay cancelled, because generateAlert
		/// skips them.
		/// </summary>
		public static void generateAlerts(){
			//ALERTS:
			deleteAlerts();

			foreach (var message in Constants.PushMessages) {
				generateAlert(message.Value.Datum, message.Value.Bericht);
			}
		}

		/// <summary>
		/// Schedules a wake-up alarm only when the time is now or later; past times are ignored and
		/// nothing is logged for them.
		/// </summary>
		public static void generateAlert(DateTime time, string bericht){
			//GET CURRENT TIME:
			var alarmManager = (AlarmManager)Application.Context.GetSystemService (Context.AlarmService);
			DateTime currenttime = DateTime.Now;

			//IF START TIME NOT BEFORE CURRENT TIME:
			if (time >= currenttime) {
				//TIMESPAN:
				var timeSpan = time - currenttime;

				//VERANDER DATETIME NAAR CALENDAR OBJECT:
				var startTime = Java.Util.Calendar.Instance;
				// The offset from now is added, in whole seconds, to a Calendar that holds the
				// current time. For example, a reminder 90.7 seconds ahead fires about 90 seconds
				// from now, because the int cast cuts off the fraction.
				startTime.Add (Java.Util.CalendarField.Second, (int)timeSpan.TotalSeconds);

				//ALERT INITION:
				alarmManager.Set (AlarmType.RtcWakeup, startTime.TimeInMillis, getReminderIntent (time, bericht));
				Log ("ALERT tonen (" + (int)timeSpan.TotalSeconds + " sec.) op : " + time.ToString ("d/M/yyyy HH:mm:ss"));
			}
		}

		/// <summary>
		/// Implements a placeholder kept in ContentDescription: gaining focus clears the
		/// placeholder text, and losing focus puts the placeholder back into an empty field.
		/// </summary>
		public static void changeFocus(Activity a, object sender)
		{
			EditText t = (EditText)sender;

			if (t.HasFocus) {
				if (t.Text == t.ContentDescription) {
					t.Text = String.Empty;
				}   
			} else {
				if (t.Text == string.Empty || t.Text == t.ContentDescription) {
					t.Text = t.ContentDescription;
				}
			}
		}

		/// <summary>
		/// Only a non-empty result is handled. A 10-character result opens BaggageDetails with the
		/// text as "baggage_id", and any other length shows an information dialog on the UI thread.
		/// </summary>
		public static void HandleScanResult(Activity a, ZXing.Result result)
		{
			AppUtils.Log("RESULT");
			if (result != null && !string.IsNullOrEmpty(result.Text))
			{
				var resultString = result.Text;
				AppUtils.Log("RESULT " + resultString);
				if (resultString.Length == 10) {
					Intent i = new Intent();
					i.SetClass(a, typeof(BaggageDetails));
					i.PutExtra("baggage_id", resultString);
					a.StartActivity(i);
				} else {
					a.RunOnUiThread(() => {
						new AlertDialog.Builder(a).SetTitle("Information")
							.SetMessage("No results found please enter the 10 digit number from the bagtag or scan the barcode").SetPositiveButton("OK", (Android.Content.IDialogInterfaceOnClickListener)null).Show();
					});
				}
			}
		}

		/// <summary>
		/// Copies the characters outside angle brackets into a buffer as long as the source, which
		/// is enough because the output is never longer than the input. For example,
		/// "&lt;b&gt;Hi&lt;/b&gt; there" gives "Hi there". A '&lt;' with no closing '&gt;' drops
		/// the rest of the text, and a lone '&gt;' is itself dropped.
		/// </summary>
		public static string StripHTML(string source)
		{
			char[] array = new char[source.Length];
			int arrayIndex = 0;
			bool inside = false;
			
			for (int i = 0; i < source.Length; i++)
			{
				char let = source[i];
				if (let == '<')
				{
					inside = true;
					continue;
				}
				if (let == '>')
				{
					inside = false;
					continue;
				}
				if (!inside)
				{
					array[arrayIndex] = let;
					arrayIndex++;
				}
			}
			return new string(array, 0, arrayIndex);
		}

		/// <summary>
		/// Copies the asset to dest only when no file exists there, so an existing file is never
		/// overwritten.
		/// </summary>
		public static void CopyAsset(Activity a, String asset, String dest){
			if (!System.IO.File.Exists(dest)) {
				using (Stream readStream = a.Assets.Open(asset))
				using (Stream imageStream = new FileStream(dest, FileMode.OpenOrCreate)) {
					readStream.CopyTo(imageStream);
					imageStream.Flush();
				}
			}
		}

		/// <summary>
		/// Tries a GET request with a 200 ms connect timeout. Status codes from 200 up to 403 count
		/// as available, while 404 and above or anything below 200 do not. Any exception is logged
		/// and gives false, and the finally block disconnects the connection in every case.
		/// </summary>
		public static bool IsSiteAvailable()
		{
			HttpURLConnection urlc = null;
			try {
				URL url = new URL("http://www.google.com");
				urlc = (HttpURLConnection)url.OpenConnection ();
				urlc.RequestMethod = "GET";
				urlc.SetRequestProperty ("Connection", "close");
				urlc.ConnectTimeout = 200;
				urlc.Connect ();

				Java.Net.HttpStatus statuscode = urlc.ResponseCode;
				if ( statuscode >= Java.Net.HttpStatus.NotFound || statuscode < Java.Net.HttpStatus.Ok) {
					AppUtils.Log (url.ToString() + " NIET BESCHIKBAAR");
					return false;
				}

				AppUtils.Log (url.ToString() + " BESCHIKBAAR");
				return true;
			}
			catch (Exception ex)
			{
				AppUtils.Log("isSiteAvailable -> " + ex.Message);
			}
			finally
			{
				if (urlc != null)
					urlc.Disconnect ();
			}
			
			return false;
		}

		public static void Log(string text){
			System.Console.WriteLine(text);
		}

		/// <summary>
		/// Shows melding as a long toast on the UI thread when showmelding is true; otherwise
		/// nothing is shown.
		/// </summary>
		public static void Error(Activity t, string melding, bool showmelding, string internalError){
			if (showmelding) {
				t.RunOnUiThread (() => {
					Toast msg = Toast.MakeText (t, melding, ToastLength.Long);
					msg.Show ();
				});
			}
		}

		/// <summary>
		/// True when the active network is connected or still connecting; false when there is no
		/// active network.
		/// </summary>
		public static bool IsOnline()
		{
			ConnectivityManager cm = (ConnectivityManager) Application.Context.GetSystemService(Context.ConnectivityService);
			NetworkInfo ni = cm.ActiveNetworkInfo;

			if (ni != null && ni.IsConnectedOrConnecting) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Unlike IsOnline, this checks every network and needs one that is fully connected; a null
		/// context gives false.
		/// </summary>
		public static bool IsNetworkAvailable(Context context) {
			bool available = false;
			if (context != null) {
				ConnectivityManager cm = (ConnectivityManager) context.GetSystemService(Context.ConnectivityService);
				NetworkInfo[] networkInfo = cm.GetAllNetworkInfo();
				foreach (var network in networkInfo) {
					if (network.IsConnected == true) {
						available = true;
						break;
					}
				}
			} 
			return available;
		}

		/// <summary>
		/// Does the same copy as the other overload, with the destination being a file of the same
		/// name in the personal folder.
		/// </summary>
		public static void CopyAsset(Activity a, String name){
			var destPath = System.IO.Path.Combine (AppConstants.PERSONAL_FOLDER, name);
			if (!System.IO.File.Exists(destPath)) {
				using (Stream readStream = a.Assets.Open(name))
				using (Stream imageStream = new FileStream(destPath, FileMode.OpenOrCreate)) {
					readStream.CopyTo(imageStream);
					imageStream.Flush();
				}
			} 
		}
	}
}
