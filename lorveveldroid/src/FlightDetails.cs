/*
 * Shows one flight, looked up by the "flight_id" Intent string that FlightsOverview passes, with
 * its departure time, remaining minutes, status and five bag counts. The counts also drive a
 * horizontal bar. setKleuren turns each count into a percentage of their sum, and setVlak sizes
 * and colours one ImageView segment, using that percentage as a layout weight. setVlakVorm gives
 * the first and last visible segments end shapes before recolouring them. Segments with a zero
 * count are not touched by this code.
 */
using System;

using Android.App;
using Android.Widget;
using Lorvevel.BL;
using Lorvevel.DAL;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Content.PM;
using Android.Content;

namespace lorvevel.droid
{
	[Activity (Theme="@style/noAnimTheme", ScreenOrientation=ScreenOrientation.Portrait)]	
	public class FlightDetails : BaseActivity
	{
		private TextView txtFlightName;
		private TextView txtStd;
		private TextView txtRemaining;
		private TextView txtStatus;
		private TextView bagsLoaded;
		private TextView bagsOnWay;
		private TextView bagsRed;
		private TextView bagsGreen;
		private TextView bagsNotSeen;
		
		private string flight_id;
		private Flight flight;

		private RelativeLayout btnReadmore;

		private ImageView blauw;
		private ImageView rood;
		private ImageView oranje;
		private ImageView groen;
		private ImageView grijs;	
		
		private TextView txtTotaal;

		public FlightDetails ()
		{
		}

		protected override void OnCreate (Android.OS.Bundle bundle)
		{
			base.OnCreate (bundle);

			// A failed lookup leaves flight null, which keeps every view at its layout default.
			try {
				flight_id = Intent.GetStringExtra ("flight_id");
				flight = DataManager.GetFlight (flight_id);
			} catch (Exception) {
				flight = null;
			}

			SetActivity(Resource.Layout.FlightDetails, "FLIGHT DETAILS");
			InitActivity ();		
		}

		/// <summary>
		/// The five counts are checked in a fixed order: blauw, rood, oranje, groen, grijs.
		/// firstKleur ends as the colour of the first nonzero count and lastKleur as that of the
		/// last. For example, counts 40, 0, 10, 50, 0 give a total of 100 and percentages 40, 0,
		/// 10, 50, 0, with firstKleur KLEUR_BLAUW and lastKleur KLEUR_GROEN, so blauw gets the left
		/// shape and groen the right.
		/// </summary>
		private void setKleuren(int kleur_blauw, int kleur_rood, int kleur_oranje, int kleur_groen, int kleur_grijs)
		{
			int totaal = kleur_blauw+kleur_rood+kleur_oranje+kleur_groen+kleur_grijs;			
			
			double resBlauw = 0;
			double resRood = 0;
			double resOranje = 0;
			double resGroen = 0;
			double resGrijs = 0;

			var firstKleur = string.Empty;
			var lastKleur = string.Empty;

			// The shown total leaves out kleur_rood, while the percentages below divide by all
			// five counts.
			txtTotaal.Text = (kleur_blauw + kleur_oranje+kleur_groen + kleur_grijs).ToString();
			
			// The cast to double keeps the division from truncating; 10 of 30 gives 33.33 rather
			// than 0.
			resBlauw = ((double)kleur_blauw / totaal) * 100; 
			resRood = ((double)kleur_rood / totaal) * 100;
			resOranje = ((double)kleur_oranje / totaal) * 100;
			resGroen = ((double)kleur_groen / totaal) * 100;
			resGrijs = ((double)kleur_grijs / totaal) * 100;

			var kleurTemp = string.Empty;			

			if (kleur_blauw != 0) {
				kleurTemp = AppConstants.KLEUR_BLAUW;
				setVlak (blauw, resBlauw, kleurTemp);
				lastKleur = kleurTemp;
				if(firstKleur == string.Empty) firstKleur = kleurTemp;
			}

			if (kleur_rood != 0) {
				kleurTemp = AppConstants.KLEUR_ROOD;
				setVlak (rood, resRood, kleurTemp);
				lastKleur = kleurTemp;
				if(firstKleur == string.Empty) firstKleur = kleurTemp;
			}

			if (kleur_oranje != 0) {
				kleurTemp = AppConstants.KLEUR_ORANJE;
				setVlak (oranje, resOranje, kleurTemp);
				lastKleur = kleurTemp;
				if(firstKleur == string.Empty) firstKleur = kleurTemp;
			}
			
			if (kleur_groen != 0) {
				kleurTemp = AppConstants.KLEUR_GROEN;
				setVlak (groen, resGroen, kleurTemp);
				lastKleur = kleurTemp;
				if(firstKleur == string.Empty) firstKleur = kleurTemp;
			}

			if (kleur_grijs != 0) {
				kleurTemp = AppConstants.KLEUR_GRIJS;
				setVlak (grijs, resGrijs, kleurTemp);
				lastKleur = kleurTemp;
				if(firstKleur == string.Empty) firstKleur = kleurTemp;
			}

			AppUtils.Log ("KLEUR BEGIN = " + firstKleur);
			AppUtils.Log ("KLEUR EIND = " + lastKleur);

			// Equal first and last colours mean at most one count is nonzero; with exactly one,
			// that single segment gets the middle shape instead of two end shapes.
			if (firstKleur == lastKleur) {
				AppUtils.Log ("KLEUR BEGIN == EIND");
				if(firstKleur == AppConstants.KLEUR_BLAUW)					
					setVlakVorm(blauw, resBlauw, firstKleur, Resource.Drawable.toggle_button_middle);		
				if(firstKleur == AppConstants.KLEUR_ROOD)
					setVlakVorm(rood, resRood, firstKleur, Resource.Drawable.toggle_button_middle);			
				if(firstKleur == AppConstants.KLEUR_ORANJE)
					setVlakVorm(oranje, resOranje, firstKleur, Resource.Drawable.toggle_button_middle);
				if(firstKleur == AppConstants.KLEUR_GROEN)
					setVlakVorm(groen, resGroen, firstKleur, Resource.Drawable.toggle_button_middle);			
				if(firstKleur == AppConstants.KLEUR_GRIJS)	 				
					setVlakVorm(grijs, resGrijs, firstKleur, Resource.Drawable.toggle_button_middle);
				
			} else {								
				int resLeft = Resource.Drawable.toggle_button_left_active;
				int resRight = Resource.Drawable.toggle_button_right_active;
				
				// Sdk is the API level as a string; levels up to 12 use the _old variants of the
				// end shapes.
				float version = float.Parse(Android.OS.Build.VERSION.Sdk);
				if(version <= 12)
				{
					resLeft = Resource.Drawable.toggle_button_left_active_old;
					resRight = Resource.Drawable.toggle_button_right_active_old;		
				}

				if (firstKleur == AppConstants.KLEUR_BLAUW)
					setVlakVorm (blauw, resBlauw, firstKleur, resLeft);
				if (firstKleur == AppConstants.KLEUR_ROOD)
					setVlakVorm (rood, resRood, firstKleur, resLeft);
				if (firstKleur == AppConstants.KLEUR_ORANJE)
					setVlakVorm (oranje, resOranje, firstKleur, resLeft);
				if (firstKleur == AppConstants.KLEUR_GROEN)
					setVlakVorm (groen, resGroen, firstKleur, resLeft);
				if (firstKleur == AppConstants.KLEUR_GRIJS)
					setVlakVorm (grijs, resGrijs, firstKleur, resLeft);
					
				if (lastKleur == AppConstants.KLEUR_BLAUW)
					setVlakVorm (blauw, resBlauw, lastKleur, resRight);
				if (lastKleur == AppConstants.KLEUR_ROOD)
					setVlakVorm (rood, resRood, lastKleur, resRight);
				if (lastKleur == AppConstants.KLEUR_ORANJE)
					setVlakVorm (oranje, resOranje, lastKleur, resRight);
				if (lastKleur == AppConstants.KLEUR_GROEN)
					setVlakVorm (groen, resGroen, lastKleur, resRight);
				if (lastKleur == AppConstants.KLEUR_GRIJS)
					setVlakVorm (grijs, resGrijs, lastKleur, resRight);
			}
		}

		/// <summary>
		/// Segments are widened to a weight of at least 6, so a segment at 2.5 percent still draws
		/// at weight 6. The background is replaced before setVlak runs because setVlak recolours
		/// whatever drawable is the current background.
		/// </summary>
		private void setVlakVorm(ImageView img, double resultaat, string kleur, int resource)
		{
			if (resultaat < 6)
				resultaat = 6;

			img.SetBackgroundResource (resource);
			setVlak (img, resultaat, kleur);
		}		

		private void setVlak(ImageView img, double resultaat, string kleur)
		{
			AppUtils.Log (img.Id + " - "+ resultaat + " - " + kleur);

			float dp = 20;
			float density = Resources.DisplayMetrics.Density;
			// Height is a fixed 20 dp converted to pixels, e.g. 40 px at density 2.0.
			int height = (int)(dp * density);
			
			((GradientDrawable)img.Background).SetColor (Color.ParseColor (kleur));		
			// A width of 0 with a weight lets the parent LinearLayout share its width out by the
			// segments' weights. Convert.ToInt16 rounds to the nearest integer, with halves going
			// to the even one, so 33.33 becomes weight 33 and 12.5 becomes 12.
			LinearLayout.LayoutParams param = new LinearLayout.LayoutParams (0, height);	
			param.Weight = Convert.ToInt16 (resultaat);
			img.LayoutParameters = param;
		}

		private void InitActivity()
		{
			blauw = FindViewById<ImageView> (Resource.Id.grafiek_deel_blauw);
			rood = FindViewById<ImageView> (Resource.Id.grafiek_deel_rood);
			oranje = FindViewById<ImageView> (Resource.Id.grafiek_deel_oranje);
			groen = FindViewById<ImageView> (Resource.Id.grafiek_deel_groen);
			grijs = FindViewById<ImageView> (Resource.Id.grafiek_deel_grijs);
			
			btnReadmore = FindViewById<RelativeLayout>(Resource.Id.btnBaggageReadmore);
			btnReadmore.Click += clickReadmore;

			txtTotaal = FindViewById<TextView> (Resource.Id.grafiek_tekst);
		
		    txtFlightName = FindViewById<TextView>(Resource.Id.flightDetailName);
		    txtStd = FindViewById<TextView>(Resource.Id.flightDetailSTD);
			txtRemaining = FindViewById<TextView>(Resource.Id.flightDetailRemaining);
			txtStatus = FindViewById<TextView>(Resource.Id.flightDetailStatus);
		    bagsLoaded = FindViewById<TextView>(Resource.Id.flightDetailLoaded);
			bagsOnWay = FindViewById<TextView>(Resource.Id.flightDetailOnWay);			
			bagsGreen = FindViewById<TextView>(Resource.Id.flightDetailGreen);
			bagsRed = FindViewById<TextView>(Resource.Id.flightDetailRed);
			bagsNotSeen = FindViewById<TextView>(Resource.Id.flightDetailNotSeen);

			if (flight != null) 
			{				
				txtFlightName.Text = flight.FlightId + " to " + flight.Dest;
				txtStd.Text = flight.STD;

				// Zero or negative minutes show nothing rather than a count.
				if(flight.MinutesRemaining > 0)
					txtRemaining.Text = flight.MinutesRemaining + " minutes remaining";
				else
					txtRemaining.Text = string.Empty;

				FlightBags bags = flight.BagInfo();				
				
				txtStatus.Text = bags.Status;
				
				bagsLoaded.Text = bags.Loaded.ToString();
				bagsOnWay.Text = bags.On_Way.ToString();
				bagsGreen.Text = bags.Green.ToString();
				bagsRed.Text = bags.Red.ToString();
				bagsNotSeen.Text = bags.Not_Seen.ToString();
				
				// The argument order maps Loaded to blauw, Red to rood, On_Way to oranje, Green to
				// groen and Not_Seen to grijs, which also decides which segments can be first or
				// last.
				setKleuren(bags.Loaded, bags.Red, bags.On_Way, bags.Green, bags.Not_Seen);
			}
		}

		/// <summary>
		/// Opens MeetDetail with no extras.
		/// </summary>
		void clickReadmore (object sender, EventArgs e)
		{
			Intent detailIntent = new Intent ();
			detailIntent.SetClass (this, typeof(MeetDetail));
			this.StartActivity (detailIntent);
			detailIntent.Dispose ();
		}
	}
}
