// Stand-in for the ViewPagerIndicator library's PageIndicator and CirclePageIndicator, not served.
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;

namespace ViewPagerIndicator
{
	public interface PageIndicator
	{
		void SetViewPager (ViewPager view);
		void SetCurrentItem (int item);
	}

	/// <summary>
	/// The dots under a ViewPager: it follows the pager's current page, so it is always in step.
	/// </summary>
	[Register ("com/viewpagerindicator/CirclePageIndicator")]
	public class CirclePageIndicator : Android.Views.View, PageIndicator
	{
		ViewPager pager;

		public CirclePageIndicator (Context context) : base (context)
		{
		}

		public void SetViewPager (ViewPager view)
		{
			pager = view;
		}

		public void SetCurrentItem (int item)
		{
			pager.CurrentItem = item;
		}

		/// <summary>The dots as text for the screen print, e.g. "page 2 of 6".</summary>
		protected override string Describe ()
		{
			return pager == null || pager.Adapter == null ? " no pages" : " page " + (pager.CurrentItem + 1) + " of " + pager.Adapter.Count;
		}
	}
}
