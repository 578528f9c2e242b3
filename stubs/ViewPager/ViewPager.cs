// Stand-in for the Android support library's ViewPager and PagerAdapter (android.support.v4.view), not served.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.View
{
	public abstract class PagerAdapter : Java.Lang.Object
	{
		public abstract int Count { get; }
		public abstract bool IsViewFromObject (Android.Views.View view, Java.Lang.Object @object);
		public abstract Java.Lang.Object InstantiateItem (Android.Views.View container, int position);
		public abstract void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object);
	}

	/// <summary>
	/// Keeps the current page and its neighbours made by the adapter; the others are destroyed.
	/// Only the current page is shown. A swipe is CurrentItem one up or down.
	/// </summary>
	[Register ("android/support/v4/view/ViewPager")]
	public class ViewPager : ViewGroup
	{
		readonly Dictionary<int, Java.Lang.Object> pages = new Dictionary<int, Java.Lang.Object> ();
		PagerAdapter adapter;
		int current;

		public ViewPager (Context context) : base (context)
		{
		}

		public PagerAdapter Adapter {
			get { return adapter; }
			set {
				foreach (var p in pages)
					adapter.DestroyItem (this, p.Key, p.Value);
				pages.Clear ();
				adapter = value;
				current = 0;
				Populate ();
			}
		}

		public int CurrentItem {
			get { return current; }
			set {
				current = adapter == null ? 0 : Math.Max (0, Math.Min (value, adapter.Count - 1));
				Populate ();
			}
		}

		/// <summary>The current page for the screen print, e.g. " page 2".</summary>
		protected override string Describe ()
		{
			return " page " + (current + 1) + base.Describe ();
		}

		void Populate ()
		{
			if (adapter == null)
				return;
			foreach (var p in pages.Where (p => Math.Abs (p.Key - current) > 1).ToList ()) {
				pages.Remove (p.Key);
				adapter.DestroyItem (this, p.Key, p.Value);
			}
			for (int n = Math.Max (0, current - 1); n <= Math.Min (current + 1, adapter.Count - 1); n++)
				if (!pages.ContainsKey (n))
					pages [n] = adapter.InstantiateItem (this, n);
			for (int n = 0; n < ChildCount; n++)
				GetChildAt (n).Visibility = pages.ContainsKey (current) && adapter.IsViewFromObject (GetChildAt (n), pages [current]) ? ViewStates.Visible : ViewStates.Invisible;
		}
	}
}
