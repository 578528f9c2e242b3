/*
 * Exercises the iBeacon binding on its own: each test points IBEACON_AIR at a fresh temporary file
 * and writes one beacon per line into it. Consumer binds to IBeaconManager, starts monitoring and
 * ranging once the service connects, and records each callback as a short string that the tests
 * poll for with Within. Other tests check MonitorState, RangedIBeacon and parcel round trips
 * directly. Parallel runs are disabled for the assembly because these tests change process-wide
 * environment variables and a static expiration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BeldeRel.IBeaconAndroid;
using BeldeRel.IBeaconAndroid.Service;
using Com.Belderel.Ibeacon.Client;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Lorvevel.Tests {

	/// <summary>A caller of the binding alone: it binds, monitors and ranges one region.</summary>
	class Consumer : Android.Content.Context, IBeaconConsumer, IMonitorNotifier, IRangeNotifier {
		/// <summary>
		/// Add and Saw lock Events so callback writes and the test's polling reads don't overlap.
		/// </summary>
		public readonly List<string> Events = new List<string> ();
		public IBeaconManager Manager;
		public Region Region;

		/// <summary>
		/// Notifiers are set before monitoring and ranging start, so the first callbacks are
		/// recorded.
		/// </summary>
		public void OnIBeaconServiceConnect ()
		{
			Manager.SetMonitorNotifier (this);
			Manager.SetRangeNotifier (this);
			Manager.StartMonitoringBeaconsInRegion (Region);
			Manager.StartRangingBeaconsInRegion (Region);
		}

		void Add (string e) { lock (Events) Events.Add (e); }
		public void DidDetermineStateForRegion (int state, Region region) => Add ("state " + state);
		public void DidEnterRegion (Region region) => Add ("enter");
		public void DidExitRegion (Region region) => Add ("exit");
		/// <summary>
		/// Majors are sorted and joined, so beacons 2001 and 1001 give "ranged 1001,2001"; a
		/// callback for another region is marked "other".
		/// </summary>
		public void DidRangeBeaconsInRegion (ICollection<IBeacon> beacons, Region region) => Add ((region.Equals (Region) ? "ranged " : "other ") + string.Join (",", beacons.Select (b => b.Major).OrderBy (m => m)));
		public bool Saw (string e) { lock (Events) return Events.Contains (e); }
	}

	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own air file.
	/// </summary>
	public class BindingTests : IDisposable {
		const string Uuid = "E2C56DB5-DFFB-48D2-B060-D0F5A71096E0";
		readonly string air = Path.GetTempFileName ();

		public BindingTests ()
		{
			Environment.SetEnvironmentVariable ("IBEACON_AIR", air);
		}

		public void Dispose ()
		{
			// Restores the default expiration, since it is static and some tests shorten it.
			MonitorState.InsideExpirationMillis = 10000;
			File.Delete (air);
		}

		/// <summary>
		/// Writes one line per major, all with the same uuid and minor 1; no majors leaves the file
		/// empty.
		/// </summary>
		void Air (params int[] majors) => File.WriteAllLines (air, majors.Select (m => $"{Uuid} {m} 1 -60 -59"));

		internal static bool Within (int ms, Func<bool> done)
		{
			// Checks done every 50 ms until ms pass, then once more so a condition met at the
			// deadline still counts.
			for (var end = DateTime.UtcNow.AddMilliseconds (ms); DateTime.UtcNow < end; Thread.Sleep (50))
				if (done ())
					return true;
			return done ();
		}

		Consumer Bind (Region region)
		{
			var c = new Consumer { Region = region };
			c.Manager = IBeaconManager.GetInstanceForApplication (c);
			c.Manager.Bind (c);
			return c;
		}

		[Fact]
		public void MonitorsAndRangesARegionAsBeaconsComeAndGo ()
		{
			// A 1-second expiration lets exit follow within the 5-second wait after the file is
			// emptied; the region id has no dashes yet matches the dashed uuid, and enter is
			// recorded once although the beacon is seen repeatedly.
			MonitorState.InsideExpirationMillis = 1000;
			Air (1001);
			var c = Bind (new Region ("test", Uuid.Replace ("-", ""), null, null));
			try {
				Assert.True (c.Manager.IsBound (c));
				Assert.True (Within (4000, () => c.Saw ("enter") && c.Saw ("state 1") && c.Saw ("ranged 1001")));
				Air ();
				Assert.True (Within (5000, () => c.Saw ("exit") && c.Saw ("state 0")));
				Assert.Equal (1, c.Events.Count (e => e == "enter"));
			} finally {
				c.Manager.UnBind (c);
			}
			Assert.False (c.Manager.IsBound (c));
		}

		[Fact]
		public void ARegionWithAMajorMatchesOnlyThatMajor ()
		{
			Air (1001, 2001);
			// Only the 2001 beacon is ranged; the pair is never reported together.
			var c = Bind (new Region ("major", Uuid, new Java.Lang.Integer (2001), null));
			try {
				Assert.True (Within (4000, () => c.Saw ("ranged 2001")));
				Assert.DoesNotContain ("ranged 1001,2001", c.Events);
			} finally {
				c.Manager.UnBind (c);
			}
		}

		[Fact]
		public void NoRadioFailsTheAvailabilityCheck ()
		{
			// CheckAvailability reads the variable on each call: unset, it throws; set again, it
			// returns true.
			Environment.SetEnvironmentVariable ("IBEACON_AIR", null);
			var manager = IBeaconManager.GetInstanceForApplication (new Consumer ());
			Assert.Throws<BleNotAvailableException> (() => manager.CheckAvailability ());
			Environment.SetEnvironmentVariable ("IBEACON_AIR", air);
			Assert.True (manager.CheckAvailability ());
		}

		[Fact]
		public void MonitorStateChangesOncePerChange ()
		{
			var state = new MonitorState (new Callback ("test"));
			Assert.False (state.IsInside);
			// MarkInside is true only on the change to inside, and IsNewlyOutside is true once
			// after the 50 ms expiration has passed.
			Assert.True (state.MarkInside ());
			Assert.False (state.MarkInside ());
			Assert.True (state.IsInside);
			MonitorState.InsideExpirationMillis = 50;
			Thread.Sleep (100);
			Assert.True (state.IsNewlyOutside);
			Assert.False (state.IsNewlyOutside);
		}

		[Fact]
		public void RangedMeasurementsExpireAndDataSurvivesParcels ()
		{
			Air (1001);
			var c = Bind (new Region ("parcel", Uuid, null, null));
			IBeacon seen = null;
			// Replaces the Consumer as range notifier; seen keeps the first beacon of the first
			// non-empty report.
			c.Manager.SetRangeNotifier (new Ranged (b => seen = seen ?? b.FirstOrDefault ()));
			try {
				Assert.True (Within (4000, () => seen != null));
			} finally {
				c.Manager.UnBind (c);
			}
			var ranged = new RangedIBeacon (seen);
			Assert.False (ranged.AllMeasurementsExpired ());
			// Measurements older than the sample expiration count as expired, and a new one ends
			// that state.
			ranged.SetSampleExpirationMilliseconds (50);
			Thread.Sleep (100);
			Assert.True (ranged.AllMeasurementsExpired ());
			ranged.AddMeasurement (new Java.Lang.Integer (-70));
			Assert.False (ranged.AllMeasurementsExpired ());

			// Both objects go into one parcel in turn, and after rewinding to 0 they are read back
			// in the same order.
			var parcel = Android.OS.Parcel.Obtain ();
			new RangingData (new List<IBeacon> { seen }, c.Region).WriteToParcel (parcel, Android.OS.ParcelableWriteFlags.None);
			new MonitoringData (true, c.Region).WriteToParcel (parcel, Android.OS.ParcelableWriteFlags.None);
			parcel.SetDataPosition (0);
			var ranging = (RangingData) RangingData.Creator.CreateFromParcel (parcel);
			var monitoring = (MonitoringData) MonitoringData.Creator.CreateFromParcel (parcel);
			Assert.Equal (1001, ranging.IBeacons.Single ().Major);
			Assert.True (monitoring.IsInside);
			Assert.Equal (c.Region, monitoring.Region);
		}

		/// <summary>
		/// Adapts a delegate to IRangeNotifier.
		/// </summary>
		class Ranged : Java.Lang.Object, IRangeNotifier {
			readonly Action<ICollection<IBeacon>> seen;
			public Ranged (Action<ICollection<IBeacon>> seen) { this.seen = seen; }
			public void DidRangeBeaconsInRegion (ICollection<IBeacon> beacons, Region region) => seen (beacons);
		}
	}
}
