/*
 * Main menu that opens the baggage, about and flights screens, a web page, and a barcode scanner
 * whose finished result goes to AppUtils.HandleScanResult. On API levels at or above
 * AppConstants.MIN_BEACON_VERSION it also ranges beacons. The constructor builds the notifiers and
 * regions, OnCreate binds the manager and subscribes the handlers, OnIBeaconServiceConnect starts
 * monitoring and ranging, and OnDestroy reverses this. A ranged beacon can trigger a dialog with a
 * message from Lorvevel.Constants.BeaconMessages, each shown only while its stored flag is empty.
 */
using System;

using Android.App;
using Android.Content;
using Android.Widget;

using ZXing.Mobile;
using Android.Graphics;
using Android.OS;

using BeldeRel.IBeaconAndroid;
using System.Linq;
using Android.Util;
using Lorvevel;

namespace lorvevel.droid
{
	[Activity (Theme="@style/noAnimTheme", ScreenOrientation=Android.Content.PM.ScreenOrientation.Portrait, LaunchMode=Android.Content.PM.LaunchMode.SingleInstance)]
	public class Home : Activity, IBeaconConsumer
	{
		const   string regionId = "Monkey";
		private IBeaconManager _iBeaconManager;
		private MonitorNotifier _monitorNotifier;
		private RangeNotifier _rangeNotifier;
		private Region _monitoringRegion;
		private Region _rangingRegion;	

		private float version;
		/// <summary>
		/// BeaconMessages keys hold a UUID, then '#', then comma-separated major numbers; this
		/// takes the first key's UUID without hyphens, so "ab-cd#1,2" gives "abcd".
		/// </summary>
		private string UUID = Lorvevel.Constants.BeaconMessages.ElementAt(0).Key.Split('#')[0].Replace("-", string.Empty);

		public Home() 
		{ 
			version = float.Parse(Android.OS.Build.VERSION.Sdk);		
			AppUtils.Log ("HOME() - " + version.ToString() + " - " + UUID);

			// The manager is fetched at every API level, but the notifiers and regions exist only
			// when the version check passes, so every later use repeats that check.
			_iBeaconManager = IBeaconManager.GetInstanceForApplication(this);				

			if (version >= AppConstants.MIN_BEACON_VERSION) {
				_monitorNotifier = new MonitorNotifier ();
				_rangeNotifier = new RangeNotifier ();
				_monitoringRegion = new Region(regionId, UUID, null, null);
				_rangingRegion = new Region(regionId, UUID, null, null);
			} 
		}

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.Home);			
			InitActivity ();				

			if (version >= AppConstants.MIN_BEACON_VERSION) {												
				// Bind leads to OnIBeaconServiceConnect, which attaches the notifiers subscribed
				// here and starts ranging.
				_iBeaconManager.Bind (this);	

				_monitorNotifier.EnterRegionComplete += EnteredRegion;
				_monitorNotifier.ExitRegionComplete += ExitedRegion;
				_rangeNotifier.DidRangeBeaconsInRegionComplete += RangingBeaconsInRegion;
			} 
		}

		private void InitActivity()
		{
			RelativeLayout btnScan = (RelativeLayout)FindViewById (Resource.Id.btnScan);	
			RelativeLayout btnAbout = (RelativeLayout) FindViewById(Resource.Id.btnAbout);						
			RelativeLayout btnBaggage = (RelativeLayout) FindViewById (Resource.Id.btnBaggage);
			RelativeLayout btnFlights = (RelativeLayout) FindViewById (Resource.Id.btnFlights);
			RelativeLayout btnVibes = (RelativeLayout) FindViewById (Resource.Id.btnVibes);	

			btnBaggage.Click += (object sender, EventArgs args) => 
			{
				Intent baggageIntent = new Intent();
				baggageIntent.SetClass(this,typeof(BaggageOverview));
				StartActivity(baggageIntent);
			};

			btnAbout.Click += (object sender, EventArgs args) => 
			{
				Intent aboutIntent = new Intent();
				aboutIntent.SetClass(this,typeof(About));
				StartActivity(aboutIntent);
			};
			
			btnFlights.Click += (object sender, EventArgs args) => 
			{
				Intent flightsIntent = new Intent ();
				flightsIntent.SetClass (this,typeof(FlightsOverview));
				StartActivity (flightsIntent);
			};

			btnVibes.Click += (object sender, EventArgs args) => 
			{
				Android.Net.Uri uri = Android.Net.Uri.Parse ("http://www.baggage-systems.example/en/VIBES-Advisor.htm"); 
				Intent intent = new Intent (Intent.ActionView, uri); 
				StartActivity (intent); 
			};

			btnScan.Click += (object sender, EventArgs e) => 
			{	
				var scanner = new MobileBarcodeScanner (this);
				// Only a scan that ran to completion is handled; canceled or faulted tasks are
				// dropped. The continuation is given no scheduler, so it runs on a thread-pool
				// thread.
				scanner.Scan ().ContinueWith (t => 
				                              {
					if (t.Status == System.Threading.Tasks.TaskStatus.RanToCompletion)
					{
						AppUtils.HandleScanResult(this, t.Result);
					}
				});
			};
		}

		void RangingBeaconsInRegion (object sender, RangeEventArgs e)
		{
			// Each beacon queues its own UI-thread action, where the stored flags and dialogs are
			// handled.
			if (e.Beacons.Count > 0) {
				foreach (IBeacon beacon in e.Beacons)
				{
					RunOnUiThread (() => 
					{						
						var beaconCheck = AppUtils.getInstelling(this, "beacon1", string.Empty);
						// An empty "beacon1" value means the first message has not been shown yet.
						if(string.IsNullOrEmpty(beaconCheck))
						{
							var message1 = Lorvevel.Constants.BeaconMessages.ElementAt(0);
							// The beacon's major number must be one of the key's major numbers.
							if(message1.Key.Split('#')[1].Split(',').Contains(beacon.Major.ToString()))
							{
								// Storing "x" before showing the dialog keeps later rangings from
								// showing it again.
								AppUtils.setInstelling(this, "beacon1", "x");
								new Android.App.AlertDialog.Builder(this)
									.SetTitle("Information")	
										.SetMessage(message1.Value.Bericht)
											.SetPositiveButton("OK", (a, args) => 
												{
													Intent photoIntent = new Intent();
													photoIntent.SetClass(this,typeof(Foto));
													photoIntent.PutExtra("res_id", Resource.Drawable.sillageplaatjes);
													StartActivity(photoIntent);
												})
													.Show();
								
								// This return leaves only this beacon's queued action, skipping
								// the second message check for it.
								return;
							}
						}

						var beaconCheck2 = AppUtils.getInstelling(this, "beacon2", string.Empty);
						if(string.IsNullOrEmpty(beaconCheck2))
						{
							var message2 = Lorvevel.Constants.BeaconMessages.ElementAt(1);
							// The same check applies to the second message and its "beacon2" flag.
							if(message2.Key.Split('#')[1].Split(',').Contains(beacon.Major.ToString()))
							{
								AppUtils.setInstelling(this, "beacon2", "x");
								new Android.App.AlertDialog.Builder(this)
									.SetTitle("Information")	
										.SetMessage(message2.Value.Bericht)
											.SetPositiveButton("OK", (a, args) => 
												{
													Intent photoIntent = new Intent();
													photoIntent.SetClass(this,typeof(Foto));
													photoIntent.PutExtra("res_id", Resource.Drawable.systemrunplaatjes);
													StartActivity(photoIntent);
												}).Show();								
							}
						}
					});
				}
			}			
		}

		public void OnIBeaconServiceConnect()
		{
			// Called once Bind has connected the service; the notifiers are set before monitoring
			// and ranging begin, so their events reach the handlers.
			if (version >= AppConstants.MIN_BEACON_VERSION) {
				_iBeaconManager.SetMonitorNotifier (_monitorNotifier);	
				_iBeaconManager.SetRangeNotifier (_rangeNotifier);	

				_iBeaconManager.StartMonitoringBeaconsInRegion (_monitoringRegion);
				_iBeaconManager.StartRangingBeaconsInRegion(_rangingRegion);
			} 
		}
		
		void EnteredRegion (object sender, MonitorEventArgs e)
		{
		}

		void ExitedRegion (object sender, MonitorEventArgs e)
		{
		}	

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			// Undoes OnCreate's subscriptions and binding under the same version check.
			if (version >= AppConstants.MIN_BEACON_VERSION) {				
				_monitorNotifier.EnterRegionComplete -= EnteredRegion;
				_monitorNotifier.ExitRegionComplete -= ExitedRegion;
				_rangeNotifier.DidRangeBeaconsInRegionComplete -= RangingBeaconsInRegion;

				_iBeaconManager.StopMonitoringBeaconsInRegion (_monitoringRegion);
				_iBeaconManager.UnBind (this);
			}
		}
	}
}
