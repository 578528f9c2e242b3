// Stand-in for the Android host (Mono.Android): android.net URIs and connectivity, read from this machine's interfaces.
using System.Linq;
using System.Net.NetworkInformation;

namespace Android.Net {

	public sealed class Uri : Java.Lang.Object {
		readonly string text;
		Uri (string text) { this.text = text; }
		public static Uri Parse (string uriString) => new Uri (uriString);
		public override string ToString () => text;
	}

	public class NetworkInfo : Java.Lang.Object {
		readonly NetworkInterface nic;
		internal NetworkInfo (NetworkInterface nic) { this.nic = nic; }
		public bool IsConnected => nic.OperationalStatus == OperationalStatus.Up;
		public bool IsConnectedOrConnecting => IsConnected;
		public string TypeName => nic.NetworkInterfaceType.ToString ();
	}

	public class ConnectivityManager : Java.Lang.Object {
		static NetworkInterface[] Nics () => NetworkInterface.GetAllNetworkInterfaces ()
			.Where (n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback).ToArray ();

		/// <summary>The first interface that is up and has a gateway, else any that is up; null when offline.</summary>
		public NetworkInfo ActiveNetworkInfo {
			get {
				var up = Nics ().Where (n => n.OperationalStatus == OperationalStatus.Up).ToList ();
				var nic = up.FirstOrDefault (n => n.GetIPProperties ().GatewayAddresses.Count > 0) ?? up.FirstOrDefault ();
				return nic == null ? null : new NetworkInfo (nic);
			}
		}

		public NetworkInfo[] GetAllNetworkInfo () => Nics ().Select (n => new NetworkInfo (n)).ToArray ();
	}
}
