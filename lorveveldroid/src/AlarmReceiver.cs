using Android.Content;
using Android.Widget;

namespace lorvevel.droid
{
	/// <summary>
	/// Receives the reminder alarms set by AppUtils.generateAlert and shows the reminder's "titel".
	/// </summary>
	[BroadcastReceiver]
	public class AlarmReceiver : BroadcastReceiver
	{
		public override void OnReceive (Context context, Intent intent)
		{
			Toast.MakeText (context, intent.GetStringExtra ("titel"), ToastLength.Long).Show ();
		}
	}
}
