/*
 * Feeds a list view with flights fetched from Lorvevel.DAL.DataManager.GetFlights for the current
 * sort and search text. Changing either one through setFilter or setSearch fetches the list again,
 * but the list view is not notified here. Each row shows the trimmed flight id, STD and Dest.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Widget;
using Android.Views;
using Android.OS;
using Android.Webkit;
using Android.Graphics;
using Android.Content; 
using Android.Net;

using Lorvevel.BL;
using Lorvevel;

namespace lorvevel.droid.adapters
{	
	public class FlightsAdapter : BaseAdapter
	{
		readonly Activity context;
		public List<Flight> Items;
		public FlightSort Sorted;
		public string Search;

		public FlightsAdapter(Activity context, int filter)
		{
			this.context = context;
			// Search is set before setFilter, because setFilter queries GetFlights with the
			// current search text.
			Search = string.Empty;
			setFilter(filter);
		}

		public override int Count {
			get {
				return Items.Count;
			}
		}

		public void setSearch(string search){
			this.Search = search;
			Items = Lorvevel.DAL.DataManager.GetFlights(this.Sorted, this.Search);
		}

		public void setFilter(int filter){
			// The int is cast straight to FlightSort, so the filter values that callers pass must
			// match that enum.
			Sorted = (FlightSort)filter;
			Items = Lorvevel.DAL.DataManager.GetFlights(this.Sorted, this.Search);
		}

		public override Java.Lang.Object GetItem (int position)
		{
			// Returns the position rather than the flight; use GetItemAtPosition to get the
			// Flight.
			return position;
		}
		
		public override long GetItemId (int position)
		{
			return position;
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			// Reuses a recycled row when one is given, and otherwise inflates a new row without
			// attaching it to the parent.
			var view = (convertView ??
			            context.LayoutInflater.Inflate(
			                Resource.Layout.FlightsListItem,
			                parent, false)) as LinearLayout;

			var lblFlight = view.FindViewById(Resource.Id.flightTitle) as TextView;
			lblFlight.Text = Items[position].FlightId.Trim();

			var lblTime = view.FindViewById(Resource.Id.flightTime) as TextView;
			lblTime.Text = Items[position].STD;

			var lblDest = view.FindViewById(Resource.Id.flightDest) as TextView;
			lblDest.Text = Items[position].Dest;

			return view;            
		}

		public Flight GetItemAtPosition (int position)
		{
			return Items[position];
		}
	}
}
