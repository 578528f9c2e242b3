/*
 * Shows the baggage screen: a slideshow pager with a circle indicator, a search field for a bag
 * tag number, and a scan button. Both a typed number and a scanned barcode lead to BaggageDetails,
 * with the number in the "baggage_id" extra. A typed number must first pass a length check, while
 * scan results go through AppUtils.HandleScanResult. The search field uses AppUtils.changeFocus to
 * manage its placeholder text.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Content;
using Android.Widget;
using Android.Text;
using Android.Media;
using Android.Graphics;
using Android.Views;
using Android.Graphics.Drawables;
using lorvevel.droid.adapters;
using ZXing.Mobile;
using System.Threading.Tasks;
using Android.Support.V4.View;
using ViewPagerIndicator;

namespace lorvevel.droid
{
	[Activity(Theme="@style/noAnimTheme", ScreenOrientation = ScreenOrientation.Portrait)]
	public class BaggageOverview : BaseActivity
	{
		EditText tbxSearch;
		RelativeLayout btnSearch;
		TextView txtMelding;

		SlideshowPagerAdapter adapter;
		public PageIndicator mIndicator;
		private ViewPager viewPager;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// SetActivity sets the layout and title bar before InitActivity runs, because the view
			// lookups there need the inflated layout.
			SetActivity(Resource.Layout.BaggageOverview, "BAGGAGE");

			InitActivity();
		}

		private void InitActivity() {

			adapter = new SlideshowPagerAdapter ();
			adapter.setActivity (this);

			viewPager = this.FindViewById<ViewPager>(Resource.Id.page_viewer);
			viewPager.Adapter = adapter;

			mIndicator = this.FindViewById<CirclePageIndicator>(Resource.Id.indicator);

			// The indicator is bound to the pager after the adapter has been set, and it starts on
			// the first page.
			mIndicator.SetViewPager(viewPager);
			mIndicator.SetCurrentItem(0);

			btnSearch = this.FindViewById<RelativeLayout>(Resource.Id.search_button);
			btnSearch.Click += btnSearchClick;
			tbxSearch = this.FindViewById<EditText>(Resource.Id.editsearch);
			// The placeholder is kept in ContentDescription, which both AppUtils.changeFocus and
			// btnSearchClick compare the text against.
			tbxSearch.ContentDescription = "ENTER BAG TAG";
			tbxSearch.Text = tbxSearch.ContentDescription;
			tbxSearch.FocusChange += tbx_FocusChange;
			txtMelding = this.FindViewById<TextView>(Resource.Id.melding);

			RelativeLayout btn_scan = (RelativeLayout)FindViewById(Resource.Id.scan_button);
			btn_scan.Click += (object sender, EventArgs args) =>
			{
				var scanner = new MobileBarcodeScanner(this);

				// Only a scan that ran to completion is passed on; a faulted or cancelled scan is
				// ignored.
				scanner.Scan().ContinueWith(t =>
				{
					if (t.Status == TaskStatus.RanToCompletion)
						AppUtils.HandleScanResult(this, t.Result);
				});
			};

		}

		private void btnSearchClick(object sender, EventArgs e) {
			// Shows the warning when the trimmed text has fewer than 10 characters or is still the
			// placeholder; for example, " 12345 " fails. A value that passes is sent on untrimmed.
			if (tbxSearch.Text.Trim().Length < 10 || tbxSearch.Text == tbxSearch.ContentDescription)
			{
				txtMelding.Visibility = ViewStates.Visible;
				return;
			}
			Intent i = new Intent();
			i.SetClass(this, typeof(BaggageDetails));
			i.PutExtra("baggage_id", tbxSearch.Text);
			StartActivity(i);
			i.Dispose();
		}

		private void tbx_FocusChange(object sender, Android.Views.View.FocusChangeEventArgs e) {
			// The length limit is dropped when focus leaves, so the longer placeholder is restored whole.
			if (!tbxSearch.HasFocus)
				tbxSearch.SetFilters(new Android.Text.IInputFilter[0]);
			AppUtils.changeFocus(this, sender);

			EditText t = (sender as EditText);
			if (t.HasFocus) {
				txtMelding.Visibility = ViewStates.Invisible;

				// The length limit is applied on focus, after the longer placeholder has been
				// cleared; setting it earlier would cut the placeholder.
				int maxLength = 10;
				tbxSearch.SetFilters(new [] { new Android.Text.InputFilterLengthFilter(maxLength) });
			}
		}

	}
}
