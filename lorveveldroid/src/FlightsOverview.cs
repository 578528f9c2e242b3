/*
 * Lists flights through a FlightsAdapter, narrowed by a row of toggle buttons and a search box,
 * and opens FlightDetails for a tapped flight. Each button stores its index in ContentDescription.
 * A click on an unselected button clears all selections, selects that button and passes its index
 * to adapter.setFilter. Search text goes to adapter.setSearch, and each change redraws the list
 * with InvalidateViews.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using lorvevel.droid.adapters;
using Android.Widget;
using Android.Views;
using Lorvevel.BL;
using Android.Text;

namespace lorvevel.droid
{
	[Activity (Theme="@style/noAnimTheme", ScreenOrientation=ScreenOrientation.Portrait)]			
	public class FlightsOverview : BaseActivity
	{
		private ListView listview;
		private FlightsAdapter adapter;

		private LinearLayout toggleButton;
		int buttonCount;

		private EditText tbxSearch;

		public FlightsOverview ()
		{			
		}

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetActivity (Resource.Layout.Flights, "FLIGHTS");
			InitActivity ();
			PopulateData();			
		}			

		private void InitActivity()
		{	
			listview = FindViewById<ListView> (Resource.Id.flightsList);
			listview.ItemClick += flightsListView_ItemClick;

			tbxSearch = FindViewById<EditText> (Resource.Id.txtSearch);
			tbxSearch.AfterTextChanged+=tbx_AfterTextChanged;
			tbxSearch.ContentDescription = "SEARCH";
			tbxSearch.FocusChange += tbx_FocusChange;	

			toggleButton = FindViewById<LinearLayout> (Resource.Id.toggle_button);
			buttonCount = toggleButton.ChildCount;

			var state = (Button) toggleButton.GetChildAt (0);
			state.Selected = true;

			for (int i = 0; i < buttonCount; i++) 
			{
				Button button = (Button) toggleButton.GetChildAt (i);
				// The index stored here is read back by the click handler with Convert.ToInt16, so
				// the third button sends filter 2.
				button.ContentDescription = i.ToString();					

				float version = float.Parse(Android.OS.Build.VERSION.Sdk);
				if(version <= 12)
				{
					// On API 12 and lower, the first and last buttons get the left and right end
					// backgrounds.
					if(i == 0)
						button.SetBackgroundResource(Resource.Drawable.toggle_button_left);
					if(i == (buttonCount-1))
						button.SetBackgroundResource(Resource.Drawable.toggle_button_right);
				}

				button.Click += (object sender, EventArgs args) => {			
					Button b = sender as Button;
					// A click on the button that is already selected changes nothing.
					if (!b.Selected) {
						deselectAll ();
						b.Selected = true;
						adapter.setFilter (Convert.ToInt16 (b.ContentDescription));
						listview.InvalidateViews ();
					}
				};
			}	

		}

		void tbx_FocusChange (object sender, View.FocusChangeEventArgs e)
		{	
			AppUtils.changeFocus(this,sender);
		}

		void tbx_AfterTextChanged (object sender, Android.Text.AfterTextChangedEventArgs e)
		{	
			AppUtils.Log ("CHANGED : " + tbxSearch.Text);
			// Text equal to the ContentDescription, ignoring case and outer spaces, counts as an
			// empty search; for example, " Search " clears it and "kl12" is sent as "KL12".
			if(tbxSearch.ContentDescription.ToLower().Trim() == tbxSearch.Text.ToLower().Trim())
				adapter.setSearch(string.Empty);
			else
				adapter.setSearch(tbxSearch.Text.ToUpper());

			listview.InvalidateViews ();
		}		

		private void deselectAll()
		{
			for (int i = 0; i < buttonCount; i++) 
			{
				Button b = (Button) toggleButton.GetChildAt (i);
				b.Selected = false;
			}
		}

		void flightsListView_ItemClick (object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
		{
			// The position indexes adapter.Items, and that flight's FlightId becomes the
			// "flight_id" that FlightDetails reads.
			Flight flight = adapter.Items [e.Position];
			Intent detailIntent = new Intent ();
			detailIntent.SetClass (this, typeof(FlightDetails));
			detailIntent.PutExtra ("flight_id", flight.FlightId);
			this.StartActivity (detailIntent);
			detailIntent.Dispose ();
		}

		private void PopulateData()
		{
			adapter = new FlightsAdapter(this, 0);	
			listview.Adapter = adapter;
			listview.InvalidateViews ();
		}
	}
}
