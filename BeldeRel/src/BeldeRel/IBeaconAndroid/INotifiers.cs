/*
 * Declares the managed forms of the Java callback interfaces MonitorNotifier and RangeNotifier.
 * The beacon service calls them on region changes and on each ranging result. Each Register
 * attribute ties a managed method to a Java name and JNI signature. It also names the handler in
 * an invoker class that carries Java's call into the managed implementation.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace BeldeRel.IBeaconAndroid {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.belderel.ibeacon']/interface[@name='MonitorNotifier']"
	[Register ("com/belderel/ibeacon/MonitorNotifier", "", "BeldeRel.IBeaconAndroid.IMonitorNotifierInvoker")]
	public partial interface IMonitorNotifier : IJavaObject {

		/// <summary>
		/// state arrives as a raw Java int. The IBeaconManager shown here sends 1 right after
		/// didEnterRegion and 0 right after didExitRegion.
		/// </summary>
		[Register ("didDetermineStateForRegion", "(ILcom/belderel/ibeacon/Region;)V", "GetDidDetermineStateForRegion_ILcom_belderel_ibeacon_Region_Handler:BeldeRel.IBeaconAndroid.IMonitorNotifierInvoker, BeldeRel")]
		void DidDetermineStateForRegion (int state, global::BeldeRel.IBeaconAndroid.Region region);

		[Register ("didEnterRegion", "(Lcom/belderel/ibeacon/Region;)V", "GetDidEnterRegion_Lcom_belderel_ibeacon_Region_Handler:BeldeRel.IBeaconAndroid.IMonitorNotifierInvoker, BeldeRel")]
		void DidEnterRegion (global::BeldeRel.IBeaconAndroid.Region region);

		[Register ("didExitRegion", "(Lcom/belderel/ibeacon/Region;)V", "GetDidExitRegion_Lcom_belderel_ibeacon_Region_Handler:BeldeRel.IBeaconAndroid.IMonitorNotifierInvoker, BeldeRel")]
		void DidExitRegion (global::BeldeRel.IBeaconAndroid.Region region);
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.belderel.ibeacon']/interface[@name='RangeNotifier']"
	[Register ("com/belderel/ibeacon/RangeNotifier", "", "BeldeRel.IBeaconAndroid.IRangeNotifierInvoker")]
	public partial interface IRangeNotifier : IJavaObject {

		/// <summary>
		/// Java passes a java.util.Collection, and the binding presents it as an ICollection of
		/// IBeacon wrappers.
		/// </summary>
		[Register ("didRangeBeaconsInRegion", "(Ljava/util/Collection;Lcom/belderel/ibeacon/Region;)V", "GetDidRangeBeaconsInRegion_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_Handler:BeldeRel.IBeaconAndroid.IRangeNotifierInvoker, BeldeRel")]
		void DidRangeBeaconsInRegion (ICollection<global::BeldeRel.IBeaconAndroid.IBeacon> beacons, global::BeldeRel.IBeaconAndroid.Region region);
	}
}
