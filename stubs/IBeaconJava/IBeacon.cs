// Stand-in for the Java side of the iBeacon library (com/belderel/ibeacon): beacons, regions and the radio.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace com.belderel.ibeacon {

	public class IBeacon {
		public string proximityUuid;
		public int major, minor, rssi, txPower;

		public IBeacon (string proximityUuid, int major, int minor, int rssi, int txPower)
		{
			this.proximityUuid = proximityUuid;
			this.major = major;
			this.minor = minor;
			this.rssi = rssi;
			this.txPower = txPower;
		}

		public IBeacon (IBeacon other) : this (other.proximityUuid, other.major, other.minor, other.rssi, other.txPower) { }

		public int getMajor () => major;

		public override bool Equals (object obj) => obj is IBeacon b && Region.SameUuid (b.proximityUuid, proximityUuid) && b.major == major && b.minor == minor;
		public override int GetHashCode () => (major << 16) ^ minor;
		public override string ToString () => $"{proximityUuid} {major} {minor}";

		internal void writeTo (Android.OS.Parcel p)
		{
			p.WriteString (proximityUuid);
			p.WriteInt (major);
			p.WriteInt (minor);
			p.WriteInt (rssi);
			p.WriteInt (txPower);
		}

		internal static IBeacon readFrom (Android.OS.Parcel p) => new IBeacon (p.ReadString (), p.ReadInt (), p.ReadInt (), p.ReadInt (), p.ReadInt ());
	}

	public class Region {
		public string uniqueId, proximityUuid;
		public int? major, minor;

		public Region (string uniqueId, string proximityUuid, int? major, int? minor)
		{
			this.uniqueId = uniqueId;
			this.proximityUuid = proximityUuid;
			this.major = major;
			this.minor = minor;
		}

		public Region (Region other) : this (other.uniqueId, other.proximityUuid, other.major, other.minor) { }

		internal static bool SameUuid (string a, string b) => string.Equals (a?.Replace ("-", ""), b?.Replace ("-", ""), StringComparison.OrdinalIgnoreCase);

		/// <summary>A null UUID, major or minor matches any beacon.</summary>
		public bool matchesIBeacon (IBeacon b) =>
			(proximityUuid == null || SameUuid (proximityUuid, b.proximityUuid)) && (major == null || major == b.major) && (minor == null || minor == b.minor);

		public override bool Equals (object obj) => obj is Region r && r.uniqueId == uniqueId;
		public override int GetHashCode () => uniqueId?.GetHashCode () ?? 0;
		public override string ToString () => $"{uniqueId} {proximityUuid} {major} {minor}";

		internal void writeTo (Android.OS.Parcel p)
		{
			p.WriteString (uniqueId);
			p.WriteString (proximityUuid);
			p.WriteInt (major ?? -1);
			p.WriteInt (minor ?? -1);
		}

		internal static Region readFrom (Android.OS.Parcel p)
		{
			string id = p.ReadString (), uuid = p.ReadString ();
			int major = p.ReadInt (), minor = p.ReadInt ();
			return new Region (id, uuid, major < 0 ? null : major, minor < 0 ? null : minor);
		}
	}

	public class BleNotAvailableException : Exception {
		public BleNotAvailableException (string message) : base (message) { }
	}

	/// <summary>The Bluetooth radio: the beacons in the air are the lines "uuid major minor rssi txpower" of the file named by IBEACON_AIR, read at each scan.</summary>
	static class Radio {
		public static string Setting => Environment.GetEnvironmentVariable ("IBEACON_AIR");

		/// <summary>
		/// Beacons are read from this text file at each call rather than from Bluetooth LE
		/// advertisements as in the library. A line without exactly five fields is skipped.
		/// </summary>
		public static List<IBeacon> Scan ()
		{
			var path = Setting;
			if (string.IsNullOrEmpty (path) || !File.Exists (path))
				return new List<IBeacon> ();
			return File.ReadAllLines (path)
				.Select (l => l.Split ((char[]) null, StringSplitOptions.RemoveEmptyEntries))
				.Where (f => f.Length == 5)
				.Select (f => new IBeacon (f [0], int.Parse (f [1]), int.Parse (f [2]), int.Parse (f [3]), int.Parse (f [4])))
				.ToList ();
		}
	}
}
