/*
 * Shows a screen that renders an HTML page read from an embedded resource in a transparent
 * WebView, and plays a video packaged as a raw resource with standard media controls.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Webkit;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Media;

namespace lorvevel.droid
{
	[Activity (Theme="@style/noAnimTheme", ScreenOrientation=ScreenOrientation.Portrait)]			
	public class About : BaseActivity
	{
		private VideoView video;
		private WebView content;

		public About ()
		{			
		}

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetActivity (Resource.Layout.About, "ABOUT US");			
			InitActivity();		
		}

		private void InitActivity()
		{			
			video = FindViewById<VideoView> (Resource.Id.filmpje);
			
			content = FindViewById<WebView> (Resource.Id.viewContent);	
			content.LoadDataWithBaseURL (null, Lorvevel.Utils.GetEmbeddedResourceHtml("Files.About.html", string.Empty), "text/html", "UTF-8", null);
			// A transparent background lets the layout behind the WebView show through the page.
			content.SetBackgroundColor (Color.Transparent);

			video.SetVideoURI(Android.Net.Uri.Parse("android.resource://com.lorvevel.bagmapp/raw/film"));
			video.SetMediaController (new MediaController (this));
			video.RequestFocus ();
			// Playback starts from the Prepared event, so Start runs only after the video URI has
			// loaded.
			video.Prepared += (object a, EventArgs e) => {
				video.Start ();
			};

		}
	}
}
