using Android.App;
using Android.Content.PM;
using Android.OS;

namespace lorvevel.droid
{
	/// <summary>
	/// The "read more" screen of FlightDetails and BaggageDetails; its text is in the layout.
	/// </summary>
	[Activity (Theme="@style/noAnimTheme", ScreenOrientation=ScreenOrientation.Portrait)]
	public class MeetDetail : BaseActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetActivity (Resource.Layout.MeetDetail, "READ MORE");
		}
	}
}
