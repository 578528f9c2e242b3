/*
 * Wraps a Java range-notifier object so managed code can call its single callback, and routes the
 * same callback from Java back to a managed implementation. The constructor validates the handle
 * and keeps the object's class in a global reference, which Dispose later frees. The outgoing call
 * looks up its method ID on that class once and reuses it. Incoming calls carry a Java collection
 * of beacons and a region. The static callback converts these into an ICollection and a Region
 * before forwarding them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Android.Runtime;

namespace BeldeRel.IBeaconAndroid {
	[global::Android.Runtime.Register ("com/belderel/ibeacon/RangeNotifier", DoNotGenerateAcw=true)]
	internal class IRangeNotifierInvoker : Java.Lang.Object, IRangeNotifier {

		/// <summary>
		/// Validate checks handles against this class, so an incompatible object is rejected before
		/// any wrapper exists.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/belderel/ibeacon/RangeNotifier");
		IntPtr class_ref;

		public static new IRangeNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IRangeNotifier> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.belderel.ibeacon.RangeNotifier"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs inside the base-constructor argument, before any other work. The class
		/// from GetObjectClass is promoted to a global reference because local references expire
		/// when the current JNI frame returns.
		/// </summary>
		public IRangeNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (this.Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (IRangeNotifierInvoker); }
		}

		static Delegate cb_didRangeBeaconsInRegion_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_;
#pragma warning disable 0169
		static Delegate GetDidRangeBeaconsInRegion_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_Handler ()
		{
			// Built on the first request and reused afterwards. The four Action parameters are the
			// JNI environment, the Java this, the beacon collection handle and the region handle.
			if (cb_didRangeBeaconsInRegion_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_ == null)
				cb_didRangeBeaconsInRegion_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DidRangeBeaconsInRegion_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_);
			return cb_didRangeBeaconsInRegion_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_;
		}

		static void n_DidRangeBeaconsInRegion_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_beacons, IntPtr native_region)
		{
			IRangeNotifier __this = global::Java.Lang.Object.GetObject<IRangeNotifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle with DoNotTransfer produces the ICollection without taking ownership
			// of the Java reference, so Java keeps control of that reference's lifetime.
			ICollection<global::BeldeRel.IBeaconAndroid.IBeacon> beacons = JavaCollection<global::BeldeRel.IBeaconAndroid.IBeacon>.FromJniHandle (native_beacons, JniHandleOwnership.DoNotTransfer);
			global::BeldeRel.IBeaconAndroid.Region region = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Region> (native_region, JniHandleOwnership.DoNotTransfer);
			__this.DidRangeBeaconsInRegion (beacons, region);
		}
#pragma warning restore 0169

		IntPtr id_didRangeBeaconsInRegion_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_;
		public void DidRangeBeaconsInRegion (ICollection<global::BeldeRel.IBeaconAndroid.IBeacon> beacons, global::BeldeRel.IBeaconAndroid.Region region)
		{
			// Descriptor "(Ljava/util/Collection;Lcom/belderel/ibeacon/Region;)V": a
			// java.util.Collection, then a Region, and a void return. It is fetched on the first
			// call and cached for this instance.
			if (id_didRangeBeaconsInRegion_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_ == IntPtr.Zero)
				id_didRangeBeaconsInRegion_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_ = JNIEnv.GetMethodID (class_ref, "didRangeBeaconsInRegion", "(Ljava/util/Collection;Lcom/belderel/ibeacon/Region;)V");
			IntPtr native_beacons = JavaCollection<global::BeldeRel.IBeaconAndroid.IBeacon>.ToLocalJniHandle (beacons);
			JNIEnv.CallVoidMethod (Handle, id_didRangeBeaconsInRegion_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_, new JValue (global::Java.Interop.JavaObjectExtensions.ToInteroperableCollection (beacons)), new JValue (region));
			// Releases the local reference made by ToLocalJniHandle once the call returns, so
			// repeated calls do not pile up local references in the JNI frame.
			JNIEnv.DeleteLocalRef (native_beacons);
		}

	}
}
