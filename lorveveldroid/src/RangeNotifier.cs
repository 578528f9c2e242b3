using System;
using System.Collections.Generic;
using BeldeRel.IBeaconAndroid;

namespace lorvevel.droid
{
	public class RangeEventArgs : EventArgs
	{
		public ICollection<IBeacon> Beacons { get; set; }
	}

	/// <summary>
	/// Passes each ranging result of the beacon service on as an event, on the service's thread.
	/// </summary>
	public class RangeNotifier : Java.Lang.Object, IRangeNotifier
	{
		public event EventHandler<RangeEventArgs> DidRangeBeaconsInRegionComplete;

		public void DidRangeBeaconsInRegion (ICollection<IBeacon> beacons, Region region)
		{
			DidRangeBeaconsInRegionComplete?.Invoke (this, new RangeEventArgs { Beacons = beacons });
		}
	}
}
