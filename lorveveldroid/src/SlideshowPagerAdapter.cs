/*
 * Pager adapter with six fixed pages, each an ImageView inflated from SlidePicture showing
 * drawable "baggage" plus position + 1, so page 0 shows baggage1 and page 5 shows baggage6.
 * setActivity must be called before any page is created, because InstantiateItem resolves
 * drawables through that activity.
 */
using System;

using Android.Content;

using lorvevel.droid;
using Android.Widget;
using Android.Views;
using Android.App;

namespace lorvevel.droid
{		
	public class SlideshowPagerAdapter : Android.Support.V4.View.PagerAdapter
	{			
		private Activity _a;

		public override int Count
		{
			get { return 6; }
		}
		
		public SlideshowPagerAdapter()
		{
		}
		
		public override bool IsViewFromObject (View view, Java.Lang.Object @object)
		{
			// Each page's view is also its key object, so an identity comparison is enough.
			return view == @object;
		}	

		public void setActivity(Activity a)
		{
			_a = a;
		}	

		public override Java.Lang.Object InstantiateItem (View container, int position)
		{
			var layoutInflater = (LayoutInflater) container.Context.GetSystemService (Context.LayoutInflaterService);
			var view = layoutInflater.Inflate (Resource.Layout.SlidePicture, null, false) as ImageView;

			int resID = _a.Resources.GetIdentifier ("baggage" + (position + 1), "drawable", _a.PackageName);
			view.SetImageResource (resID);
			
			//Add the inflated view to the container
			((ViewGroup)container).AddView (view);		

			return view;
		}
		
		public override void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object)
		{
			//Remove the inflated view from the container
			container.RemoveView ((View)@object);
			GC.Collect ();
		}
	}	
}
