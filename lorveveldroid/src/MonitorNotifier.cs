/*
 * Turns the beacon service's monitor callbacks into two C# events. Entering and leaving a region
 * each raise one event with empty arguments and without the region, and the state callback is
 * dropped.
 */
using System;
using BeldeRel.IBeaconAndroid;

namespace lorvevel.droid
{
	public class MonitorEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Passes the beacon service's region entries and exits on as events.
	/// </summary>
	public class MonitorNotifier : Java.Lang.Object, IMonitorNotifier
	{
		public event EventHandler<MonitorEventArgs> EnterRegionComplete;
		public event EventHandler<MonitorEventArgs> ExitRegionComplete;

		public void DidDetermineStateForRegion (int state, Region region)
		{
		}

		public void DidEnterRegion (Region region)
		{
			EnterRegionComplete?.Invoke (this, new MonitorEventArgs ());
		}

		public void DidExitRegion (Region region)
		{
			ExitRegionComplete?.Invoke (this, new MonitorEventArgs ());
		}
	}
}
