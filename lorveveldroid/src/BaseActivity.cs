/*
 * Base for the app's screens: SetActivity sets a layout and a title, then wires up the shared
 * title-bar views it finds in that layout. Each of these views is optional, so a layout without a
 * share, title or back button still works.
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

namespace lorvevel.droid
{
	[Activity(Theme="@style/noAnimTheme", ScreenOrientation = ScreenOrientation.Portrait)]
	public class BaseActivity : Activity
	{
		private ImageView imgShare;
		private TextView txtTitle;

		private void InitActivity() {
			imgShare = FindViewById<ImageView>(Resource.Id.share_button);

			if (imgShare != null) {
				imgShare.Click += (sender, e) => {
					var sharingIntent = new Intent(Android.Content.Intent.ActionSend);
					sharingIntent.SetType("text/plain");
					sharingIntent.PutExtra(Android.Content.Intent.ExtraText, "Hi, check out this new baggage handling app from Lorvevel #Lorvevel #PTExpo http://share.example/app");
					this.StartActivity(Intent.CreateChooser(sharingIntent, "Share with your friends"));
				};
			}

			txtTitle = (TextView)FindViewById(Resource.Id.titlebar_title);

			if (txtTitle != null) {
				// SetActivity stores titel before it calls InitActivity, so the title is set by
				// the time it is read here.
				txtTitle.Text = titel.ToUpper();
			}

			ImageView imageBack = (ImageView)FindViewById(Resource.Id.back_button);

			if (imageBack != null) {
				imageBack.Click += (sender, e) => { 
					// The back button behaves the same as the system back key.
					OnBackPressed();
				};
			}
		}

		private string titel;

		/// <summary>
		/// Subclasses call this instead of SetContentView, because InitActivity looks up its views
		/// in the layout set here.
		/// </summary>
		public void SetActivity(int layout, string titel)
		{
			SetContentView(layout);
			this.titel = titel;
			InitActivity();
		}
	}
}
