/*
 * Shows one bag's details, looked up by the "baggage_id" string passed in the starting Intent.
 * OnCreate loads the Bag from DataManager before the layout is set. InitActivity then binds the
 * views, fills them only when a bag was found, and picks an image for it. The chosen image's
 * resource id is kept in resID so that a tap on the image can open Foto_Baggage with it; the
 * read-more button opens MeetDetail.
 */
using System;

using Android.App;
using Lorvevel.BL;
using Android.Widget;
using Lorvevel.DAL;
using Android.Views;
using Android.Content.PM;
using Android.Content;

namespace lorvevel.droid
{
	[Activity (Theme="@style/noAnimTheme", ScreenOrientation=ScreenOrientation.Portrait)]	
	public class BaggageDetails : BaseActivity
	{
		private TextView txtBaggageName;
		private TextView txtBaggageNumber;
		private TextView txtBaggageFlight;
		private TextView txtBaggageDimension;
		private TextView txtBaggageWeight;
		private TextView txtBaggageAt;		
		private TextView txtBaggageTo;
		private ImageView imgBaggage;

		private RelativeLayout btnReadmore;

		private string baggage_id;
		private Bag bag;		
		private int resID;

		public BaggageDetails ()
		{
		}

		protected override void OnCreate (Android.OS.Bundle bundle)
		{
			base.OnCreate (bundle);

			// Any failure in reading the extra or loading the bag is logged and leaves bag null,
			// so the screen opens with its views unfilled.
			try {
				baggage_id = Intent.GetStringExtra ("baggage_id");
				bag = DataManager.GetBag (baggage_id);
			} catch (Exception e) {
				bag = null;
				AppUtils.Log ("FOUT BaggageDetails : " + e.Message);
			}

			SetActivity(Resource.Layout.BaggageDetails, "BAGGAGE DETAILS");
			InitActivity ();		
		}

		private void InitActivity()
		{
		    txtBaggageName = FindViewById<TextView>(Resource.Id.baggageDetailName);
		    txtBaggageNumber = FindViewById<TextView>(Resource.Id.baggageDetailNumber);
			txtBaggageFlight = FindViewById<TextView>(Resource.Id.baggageDetailFlight);
			txtBaggageDimension = FindViewById<TextView>(Resource.Id.baggageDetailDimension);
			txtBaggageWeight = FindViewById<TextView>(Resource.Id.baggageDetailWeight);
			txtBaggageTo = FindViewById<TextView> (Resource.Id.baggageDetailTo);
			txtBaggageAt = FindViewById<TextView> (Resource.Id.baggageDetailAt);			
			imgBaggage = FindViewById<ImageView> (Resource.Id.imgBaggage);	
			imgBaggage.Click+=clickImage;

			btnReadmore= FindViewById<RelativeLayout>(Resource.Id.btnBaggageReadmore);
			btnReadmore.Click += clickReadmore;

			if (bag != null) 
			{
				txtBaggageName.Text = bag.Passenger_Name;
				txtBaggageNumber.Text = bag.BagTag;
				txtBaggageFlight.Text = bag.FlightId;
				txtBaggageDimension.Text = bag.Dimension + " cm";
				txtBaggageWeight.Text = bag.Weight + " kg";
				txtBaggageTo.Text = bag.Going_To;
				txtBaggageAt.Text = bag.Now_At;

				// GetIdentifier returns 0 when the package has no drawable of that name; for
				// example, id "42" looks for baggage_42.
				resID = Resources.GetIdentifier ("baggage_" + baggage_id, "drawable", PackageName);
				if (resID != 0) {
					imgBaggage.SetImageResource (resID);
				} else {
					// The fallback picks one of ten drawables: Next(0, 10) yields 0 to 9, so the
					// names run from baggage_0074001000 to baggage_0074001009.
					Random random = new Random ();
					int number = random.Next (0, 10);
					resID = Resources.GetIdentifier ("baggage_007400100" + number, "drawable", PackageName);
					imgBaggage.SetImageResource (resID);
				}
			}
		}

		void clickImage (object sender, EventArgs e)
		{
			Intent photoIntent = new Intent();
			photoIntent.SetClass(this,typeof(Foto_Baggage));
			// resID is only set inside the bag check, so with no bag this passes 0.
			photoIntent.PutExtra("res_id", resID);
			StartActivity(photoIntent);			
		}

		void clickReadmore (object sender, EventArgs e)
		{
			Intent detailIntent = new Intent ();
			detailIntent.SetClass (this, typeof(MeetDetail));
			this.StartActivity (detailIntent);
			detailIntent.Dispose ();
		}
	}
}
