// Stand-in for the Java side of the iBeacon library: the client package (ranged beacons and their measurements).
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.belderel.ibeacon.client {

	/// <summary>A beacon with its rssi measurements; a measurement expires after the sample expiration time.</summary>
	public class RangedIBeacon : IBeacon {
		public static long DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS = 20000;
		long sampleExpirationMilliseconds = DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS;
		readonly List<Measurement> measurements = new List<Measurement> ();

		public class Measurement : IComparable<Measurement> {
			public int rssi;
			public DateTime timestamp = DateTime.UtcNow;
			public int compareTo (object other) => rssi.CompareTo (((Measurement) other).rssi);
			public int CompareTo (Measurement other) => compareTo (other);
		}

		public RangedIBeacon (IBeacon beacon) : base (beacon)
		{
			addMeasurement (beacon.rssi);
		}

		public void setSampleExpirationMilliseconds (long millis) => sampleExpirationMilliseconds = millis;

		public void addMeasurement (int? rssi)
		{
			if (rssi == null)
				return;
			lock (measurements)
				measurements.Add (new Measurement { rssi = rssi.Value });
		}

		/// <summary>Adds a measurement, and keeps rssi at the median of the unexpired ones.</summary>
		public void addRangeMeasurement (int? rssi)
		{
			addMeasurement (rssi);
			lock (measurements) {
				var live = measurements.Where (m => !expired (m)).OrderBy (m => m).ToList ();
				if (live.Count > 0)
					this.rssi = live [live.Count / 2].rssi;
			}
		}

		bool expired (Measurement m) => (DateTime.UtcNow - m.timestamp).TotalMilliseconds > sampleExpirationMilliseconds;

		public bool allMeasurementsExpired ()
		{
			lock (measurements)
				return measurements.All (expired);
		}
	}

	/// <summary>The beacons seen, each once, kept until all their measurements expire.</summary>
	public class RangingTracker {
		readonly Dictionary<IBeacon, RangedIBeacon> beacons = new Dictionary<IBeacon, RangedIBeacon> ();

		public void addIBeacon (IBeacon beacon)
		{
			lock (beacons) {
				if (beacons.TryGetValue (beacon, out var ranged))
					ranged.addRangeMeasurement (beacon.rssi);
				else
					beacons [beacon] = new RangedIBeacon (beacon);
			}
		}

		public ICollection<object> getIBeacons ()
		{
			lock (beacons) {
				foreach (var expired in beacons.Where (b => b.Value.allMeasurementsExpired ()).ToList ())
					beacons.Remove (expired.Key);
				return beacons.Values.Cast<object> ().ToList ();
			}
		}
	}
}
