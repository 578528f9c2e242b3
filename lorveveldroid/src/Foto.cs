using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

namespace lorvevel.droid
{
	/// <summary>
	/// Shows the drawable whose resource id comes in the "res_id" extra.
	/// </summary>
	[Activity (Theme="@style/noAnimTheme", ScreenOrientation=ScreenOrientation.Portrait)]
	public class Foto : BaseActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetActivity (Resource.Layout.Foto, "PHOTO");
			FindViewById<ImageView> (Resource.Id.imgFoto).SetImageResource (Intent.GetIntExtra ("res_id", 0));
		}
	}
}
