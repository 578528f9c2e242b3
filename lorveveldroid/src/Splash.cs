/*
 * Launcher screen that plays a frame animation from the splash_animator drawable whenever its
 * window gains focus, then opens Home after four seconds. NoHistory drops it from the back stack
 * once Home starts.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using System.Threading;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Views;
using Lorvevel;

namespace lorvevel.droid
{
	[Activity (NoHistory=true, MainLauncher = true, Icon = "@drawable/icon", Theme="@style/Theme.Splash", ScreenOrientation=ScreenOrientation.Portrait)]
	public class Splash : Activity
	{		
		private ImageView splash_animator;
		private bool started;

		public Splash ()
		{			
		}

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.Splash);
			splash_animator = FindViewById<ImageView> (Resource.Id.splash_animator);
		}

		public override void OnWindowFocusChanged (bool hasFocus)
		{
			base.OnWindowFocusChanged (hasFocus);

			if (hasFocus) {
				// Each focus gain resets the background and starts the frame animation again.
				splash_animator.SetBackgroundResource (Resource.Drawable.splash_animator);

				var frameAnimation = (AnimationDrawable)splash_animator.Background;
				frameAnimation.Start ();
			}

			// Focus changes again when Home starts or a dialog appears; the alerts and the
			// 4-second timer that opens Home are set up on the first change only.
			if (started)
				return;
			started = true;
			AppUtils.generateAlerts ();

			// A background thread sleeps 4000 ms so the UI thread stays free for the animation,
			// then posts StartActivity back to the UI thread.
			var timer = new Thread (new ThreadStart (delegate() {
				Thread.Sleep (4000);				
				RunOnUiThread(() => {	
					StartActivity(typeof(Home));});
			}));
			timer.Start ();
		}

		public override void OnAttachedToWindow ()
		{
			base.OnAttachedToWindow ();
		}
	}
}
