// Stand-in for the Java side of the iBeacon library: the service package (monitor and range states, and the
// data handed to the app in parcels).
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.belderel.ibeacon.service {

	/// <summary>
	/// Keeps per-callback monitor and range state for beacon regions, plus the data objects sent
	/// back through parcels. MonitorState turns sightings into one-time enter and exit signals with
	/// a shared expiry, and RangeState gathers beacons under a lock and hands out a copy.
	/// MonitoringData and RangingData write their fields in the same order that their CREATOR
	/// lambdas read them back.
	/// </summary>
	public class Callback {
		public string intentPackageName;
		public Callback (string intentPackageName) { this.intentPackageName = intentPackageName; }
	}

	/// <summary>Inside a region from the first sighting until INSIDE_EXPIRATION_MILLIS pass without one.</summary>
	public class MonitorState {
		public static long INSIDE_EXPIRATION_MILLIS = 10000;
		readonly Callback callback;
		bool inside;
		DateTime lastSeen;

		public MonitorState (Callback callback) { this.callback = callback; }

		public Callback getCallback () => callback;

		/// <summary>Records a sighting; true when this makes the state change to inside.</summary>
		public bool markInside ()
		{
			lastSeen = DateTime.UtcNow;
			if (inside)
				return false;
			inside = true;
			return true;
		}

		/// <summary>True once, when the last sighting has expired; the state is then outside.</summary>
		public bool isNewlyOutside ()
		{
			if (!inside || (DateTime.UtcNow - lastSeen).TotalMilliseconds <= INSIDE_EXPIRATION_MILLIS)
				return false;
			inside = false;
			return true;
		}

		public bool isInside () => inside && (DateTime.UtcNow - lastSeen).TotalMilliseconds <= INSIDE_EXPIRATION_MILLIS;
	}

	public class RangeState {
		readonly Callback callback;
		readonly HashSet<object> beacons = new HashSet<object> ();

		public RangeState (Callback callback) { this.callback = callback; }

		public Callback getCallback () => callback;

		public void addIBeacon (IBeacon beacon)
		{
			lock (beacons)
				beacons.Add (beacon);
		}

		public void clearIBeacons ()
		{
			lock (beacons)
				beacons.Clear ();
		}

		public ISet<object> getIBeacons ()
		{
			lock (beacons)
				return new HashSet<object> (beacons);
		}
	}

	public class IBeaconData : IBeacon {
		public IBeaconData (IBeacon beacon) : base (beacon) { }
	}

	public class RegionData : Region {
		public RegionData (Region region) : base (region) { }
	}

	public class Creator {
		readonly Func<Android.OS.Parcel, object> create;
		public Creator (Func<Android.OS.Parcel, object> create) { this.create = create; }
		public object createFromParcel (Android.OS.Parcel source) => create (source);
	}

	public class MonitoringData {
		public static Creator CREATOR = new Creator (p => new MonitoringData (p.ReadInt () == 1, Region.readFrom (p)));
		readonly bool inside;
		readonly Region region;

		public MonitoringData (bool inside, Region region)
		{
			this.inside = inside;
			this.region = region;
		}

		public bool isInside () => inside;
		public Region getRegion () => region;
		public int describeContents () => 0;

		public void writeToParcel (Android.OS.Parcel dest, int flags)
		{
			dest.WriteInt (inside ? 1 : 0);
			region.writeTo (dest);
		}
	}

	public class RangingData {
		public static Creator CREATOR = new Creator (p => {
			var list = new List<object> ();
			for (int n = p.ReadInt (); n > 0; n--)
				list.Add (IBeacon.readFrom (p));
			return new RangingData (list, Region.readFrom (p));
		});
		readonly List<object> beacons;
		readonly RegionData region;

		/// <summary>Takes beacons or IBeaconData, and a Region or RegionData.</summary>
		public RangingData (ICollection<object> beacons, Region region)
		{
			this.beacons = beacons.Select (b => b as IBeaconData ?? new IBeaconData ((IBeacon) b)).Cast<object> ().ToList ();
			this.region = region as RegionData ?? new RegionData (region);
		}

		public ICollection<object> getIBeacons () => beacons;
		public RegionData getRegion () => region;
		public int describeContents () => 0;

		public void writeToParcel (Android.OS.Parcel dest, int flags)
		{
			dest.WriteInt (beacons.Count);
			foreach (IBeacon b in beacons)
				b.writeTo (dest);
			region.writeTo (dest);
		}
	}
}
