using Android.App;
using Android.Content.PM;

namespace lorvevel.droid
{
	/// <summary>
	/// The bag's photo from BaggageDetails, shown like Foto.
	/// </summary>
	[Activity (Theme="@style/noAnimTheme", ScreenOrientation=ScreenOrientation.Portrait)]
	public class Foto_Baggage : Foto
	{
	}
}
