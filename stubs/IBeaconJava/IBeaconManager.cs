// Stand-in for the Java side of the iBeacon library: the manager that binds consumers, scans the radio each
// scan period and tells the notifiers about monitored and ranged regions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using com.belderel.ibeacon.client;
using com.belderel.ibeacon.service;
using Java.Interop;

namespace com.belderel.ibeacon {

	public class IBeaconManager {
		public static bool LOG_DEBUG;
		public static IBeaconManager client;

		public object monitorNotifier, rangeNotifier;
		public RangingTracker rangingTracker = new RangingTracker ();

		public class ConsumerInfo {
			public bool isConnected = true, isInBackground;
		}

		readonly object context;
		readonly Dictionary<object, ConsumerInfo> consumers = new Dictionary<object, ConsumerInfo> ();
		readonly Dictionary<Region, MonitorState> monitored = new Dictionary<Region, MonitorState> ();
		readonly Dictionary<Region, RangeState> ranged = new Dictionary<Region, RangeState> ();
		long foregroundScanPeriod = 1100, foregroundBetweenScanPeriod, backgroundScanPeriod = 10000, backgroundBetweenScanPeriod = 300000;
		Timer timer;
		readonly object scanning = new object ();

		public IBeaconManager (object context)
		{
			this.context = context;
		}

		public static IBeaconManager getInstanceForApplication (object context)
		{
			return client ?? (client = new IBeaconManager (context));
		}

		/// <summary>
		/// Only the IBEACON_AIR variable decides here: unset throws BleNotAvailableException and
		/// anything else gives true. The library instead checks the device for Bluetooth LE and
		/// returns whether Bluetooth is on.
		/// </summary>
		public bool checkAvailability ()
		{
			if (Radio.Setting == null)
				throw new BleNotAvailableException ("Bluetooth LE not supported by this device");
			return true;
		}

		public void bind (object consumer)
		{
			lock (consumers) {
				if (consumers.ContainsKey (consumer))
					return;
				consumers [consumer] = new ConsumerInfo ();
			}
			Log ("bound " + consumer);
			// Called synchronously inside bind, whereas the library calls onIBeaconServiceConnect
			// later, once its Android service has connected.
			JavaVM.Call (consumer, "onIBeaconServiceConnect", "()V");
			setScanPeriods ();
		}

		public void unBind (object consumer)
		{
			lock (consumers)
				consumers.Remove (consumer);
			Log ("unbound " + consumer);
			setScanPeriods ();
		}

		public bool isBound (object consumer)
		{
			lock (consumers)
				return consumers.ContainsKey (consumer);
		}

		public bool setBackgroundMode (object consumer, bool backgroundMode)
		{
			lock (consumers) {
				if (!consumers.TryGetValue (consumer, out var info))
					return false;
				info.isInBackground = backgroundMode;
			}
			setScanPeriods ();
			return true;
		}

		public void setForegroundScanPeriod (long p) => foregroundScanPeriod = p;
		public void setForegroundBetweenScanPeriod (long p) => foregroundBetweenScanPeriod = p;
		public void setBackgroundScanPeriod (long p) => backgroundScanPeriod = p;
		public void setBackgroundBetweenScanPeriod (long p) => backgroundBetweenScanPeriod = p;

		/// <summary>Applies the scan periods: background ones when every consumer is in the background; no scanning while nothing is bound.</summary>
		public void setScanPeriods ()
		{
			long period;
			lock (consumers)
				period = consumers.Count == 0 ? -1 : consumers.Values.All (c => c.isInBackground)
					? backgroundScanPeriod + backgroundBetweenScanPeriod : foregroundScanPeriod + foregroundBetweenScanPeriod;
			lock (monitored) {
				timer?.Dispose ();
				timer = period < 0 ? null : new Timer (_ => scan (), null, period, period);
			}
		}

		public void setMonitorNotifier (object notifier) => monitorNotifier = notifier;
		public void setRangeNotifier (object notifier) => rangeNotifier = notifier;
		public object getMonitoringNotifier () => monitorNotifier;
		public object getRangingNotifier () => rangeNotifier;

		/// <summary>
		/// No connection check here. The library throws RemoteException when monitoring or ranging
		/// is started or stopped before the service connects, while this stub accepts it at any
		/// time.
		/// </summary>
		public void startMonitoringBeaconsInRegion (Region region)
		{
			lock (monitored)
				monitored [region] = new MonitorState (new Callback (region.uniqueId));
		}

		public void stopMonitoringBeaconsInRegion (Region region)
		{
			lock (monitored)
				monitored.Remove (region);
		}

		public void startRangingBeaconsInRegion (Region region)
		{
			lock (monitored)
				ranged [region] = new RangeState (new Callback (region.uniqueId));
		}

		public void stopRangingBeaconsInRegion (Region region)
		{
			lock (monitored)
				ranged.Remove (region);
		}

		/// <summary>One scan period: the beacons now in the air, each monitored region's state change, each ranged region's beacons.</summary>
		void scan ()
		{
			if (!Monitor.TryEnter (scanning))
				return;
			try {
				var air = Radio.Scan ();
				Log ("scan: " + air.Count + " beacons");
				foreach (var b in air)
					rangingTracker.addIBeacon (b);
				List<KeyValuePair<Region, MonitorState>> monitors;
				List<KeyValuePair<Region, RangeState>> ranges;
				lock (monitored) {
					monitors = monitored.ToList ();
					ranges = ranged.ToList ();
				}
				foreach (var m in monitors) {
					bool seen = air.Any (m.Key.matchesIBeacon);
					if (seen && m.Value.markInside ()) {
						notify (monitorNotifier, "didEnterRegion", "(Lcom/belderel/ibeacon/Region;)V", m.Key);
						notify (monitorNotifier, "didDetermineStateForRegion", "(ILcom/belderel/ibeacon/Region;)V", 1, m.Key);
					} else if (!seen && m.Value.isNewlyOutside ()) {
						notify (monitorNotifier, "didExitRegion", "(Lcom/belderel/ibeacon/Region;)V", m.Key);
						notify (monitorNotifier, "didDetermineStateForRegion", "(ILcom/belderel/ibeacon/Region;)V", 0, m.Key);
					}
				}
				foreach (var r in ranges) {
					foreach (var b in air.Where (r.Key.matchesIBeacon))
						r.Value.addIBeacon (b);
					notify (rangeNotifier, "didRangeBeaconsInRegion", "(Ljava/util/Collection;Lcom/belderel/ibeacon/Region;)V", new List<object> (r.Value.getIBeacons ()), r.Key);
					r.Value.clearIBeacons ();
				}
			} catch (Exception e) {
				Console.Error.WriteLine ("IBeaconManager: scan failed: " + e);
			} finally {
				Monitor.Exit (scanning);
			}
		}

		static void notify (object notifier, string name, string sig, params object[] args)
		{
			if (notifier != null)
				JavaVM.Call (notifier, name, sig, args);
		}

		static void Log (string text)
		{
			if (LOG_DEBUG)
				Console.Error.WriteLine ("IBeaconManager: " + text);
		}
	}
}
