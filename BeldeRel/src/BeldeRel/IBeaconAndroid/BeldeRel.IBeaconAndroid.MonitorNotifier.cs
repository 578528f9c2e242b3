/*
 * Lets managed code use a Java monitor-notifier interface through two int constants and an invoker
 * that wraps a Java object implementing the interface. The invoker's constructor validates the
 * handle and keeps the object's runtime class in a global reference. Each outgoing call uses that
 * class to look up a JNI method ID once, caches it, and calls into Java. Calls from Java come in
 * through static native callbacks. Each callback is built into a delegate once and cached, turns
 * the raw JNI handles into managed objects, and forwards them to the managed interface methods.
 * Dispose releases the class reference.
 */
using System;

using Android.Runtime;

namespace BeldeRel.IBeaconAndroid {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.belderel.ibeacon']/interface[@name='MonitorNotifier']"
	[Register ("com/belderel/ibeacon/MonitorNotifier")]
	public abstract class MonitorNotifier {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.belderel.ibeacon']/interface[@name='MonitorNotifier']/field[@name='INSIDE']"
		[Register ("INSIDE")]
		public const int Inside = 1;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.belderel.ibeacon']/interface[@name='MonitorNotifier']/field[@name='OUTSIDE']"
		[Register ("OUTSIDE")]
		public const int Outside = 0;

		/// <summary>
		/// The internal constructor stops code outside this assembly from deriving from the type,
		/// so the type only holds Inside and Outside.
		/// </summary>
		internal MonitorNotifier ()
		{
		}
	}

	/// <summary>
	/// Reaches Inside and Outside by inheriting from MonitorNotifier. Its private constructor means
	/// no other type can derive from it or create an instance.
	/// </summary>
	[Obsolete ("Use the 'MonitorNotifier' type. This type will be removed in Mono for Android 5.0.")]
	public abstract class MonitorNotifierConsts : global::BeldeRel.IBeaconAndroid.MonitorNotifier {

		MonitorNotifierConsts ()
		{
		}

	}

	[global::Android.Runtime.Register ("com/belderel/ibeacon/MonitorNotifier", DoNotGenerateAcw=true)]
	internal class IMonitorNotifierInvoker : global::Java.Lang.Object, IMonitorNotifier {

		/// <summary>
		/// Resolved once, when the type is first used. Validate tests every incoming handle against
		/// this interface class.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/belderel/ibeacon/MonitorNotifier");
		/// <summary>
		/// Global reference to the wrapped object's own runtime class, owned by this instance. It
		/// stays valid across JNI calls until Dispose deletes it.
		/// </summary>
		IntPtr class_ref;

		public static new IMonitorNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IMonitorNotifier> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs inside the base-constructor argument, before the handle is stored. A Java
			// object that does not implement the interface therefore throws InvalidCastException
			// naming its real class, and no wrapper is built.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.belderel.ibeacon.MonitorNotifier"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing the field after deleting the reference makes a second Dispose skip the
			// delete. The base Dispose then runs last.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMonitorNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is only valid in the current JNI
			// frame. Promoting it to a global reference and freeing the local keeps the class
			// usable for later method-ID lookups without leaving local slots behind.
			IntPtr local_ref = JNIEnv.GetObjectClass (this.Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Reports the pinned runtime class, and below it this invoker type, to the
		/// Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return this.class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (IMonitorNotifierInvoker); }
		}

		static Delegate cb_didDetermineStateForRegion_ILcom_belderel_ibeacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the JNI-callable delegate on the first request and returns the same cached
		/// delegate afterwards. The Action parameters are the JNI environment, the Java this, the
		/// int state and the region handle.
		/// </summary>
		static Delegate GetDidDetermineStateForRegion_ILcom_belderel_ibeacon_Region_Handler ()
		{
			if (cb_didDetermineStateForRegion_ILcom_belderel_ibeacon_Region_ == null)
				cb_didDetermineStateForRegion_ILcom_belderel_ibeacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_DidDetermineStateForRegion_ILcom_belderel_ibeacon_Region_);
			return cb_didDetermineStateForRegion_ILcom_belderel_ibeacon_Region_;
		}

		static void n_DidDetermineStateForRegion_ILcom_belderel_ibeacon_Region_ (IntPtr jnienv, IntPtr native__this, int state, IntPtr native_region)
		{
			// DoNotTransfer leaves ownership of both incoming references with the Java caller, so
			// the managed objects obtained here do not delete them.
			IMonitorNotifier __this = global::Java.Lang.Object.GetObject<IMonitorNotifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::BeldeRel.IBeaconAndroid.Region region = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Region> (native_region, JniHandleOwnership.DoNotTransfer);
			__this.DidDetermineStateForRegion (state, region);
		}
#pragma warning restore 0169

		IntPtr id_didDetermineStateForRegion_ILcom_belderel_ibeacon_Region_;
		public void DidDetermineStateForRegion (int state, global::BeldeRel.IBeaconAndroid.Region region)
		{
			// Looked up on the first call and cached per instance. The descriptor
			// "(ILcom/belderel/ibeacon/Region;)V" means one int, one Region and a void return, and
			// it must match the Java method exactly or the lookup fails.
			if (id_didDetermineStateForRegion_ILcom_belderel_ibeacon_Region_ == IntPtr.Zero)
				id_didDetermineStateForRegion_ILcom_belderel_ibeacon_Region_ = JNIEnv.GetMethodID (class_ref, "didDetermineStateForRegion", "(ILcom/belderel/ibeacon/Region;)V");
			JNIEnv.CallVoidMethod (Handle, id_didDetermineStateForRegion_ILcom_belderel_ibeacon_Region_, new JValue (state), new JValue (region));
		}

		static Delegate cb_didEnterRegion_Lcom_belderel_ibeacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy caching as the state callback, with three parameters because only a region
		/// handle follows the Java this.
		/// </summary>
		static Delegate GetDidEnterRegion_Lcom_belderel_ibeacon_Region_Handler ()
		{
			if (cb_didEnterRegion_Lcom_belderel_ibeacon_Region_ == null)
				cb_didEnterRegion_Lcom_belderel_ibeacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DidEnterRegion_Lcom_belderel_ibeacon_Region_);
			return cb_didEnterRegion_Lcom_belderel_ibeacon_Region_;
		}

		static void n_DidEnterRegion_Lcom_belderel_ibeacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_region)
		{
			// As in the state callback, neither reference is taken over, and the region handle
			// becomes a managed Region before dispatch.
			IMonitorNotifier __this = global::Java.Lang.Object.GetObject<IMonitorNotifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::BeldeRel.IBeaconAndroid.Region region = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Region> (native_region, JniHandleOwnership.DoNotTransfer);
			__this.DidEnterRegion (region);
		}
#pragma warning restore 0169

		IntPtr id_didEnterRegion_Lcom_belderel_ibeacon_Region_;
		public void DidEnterRegion (global::BeldeRel.IBeaconAndroid.Region region)
		{
			// Descriptor "(Lcom/belderel/ibeacon/Region;)V": a single Region argument and no
			// return value. The ID is cached separately from the exit and state IDs.
			if (id_didEnterRegion_Lcom_belderel_ibeacon_Region_ == IntPtr.Zero)
				id_didEnterRegion_Lcom_belderel_ibeacon_Region_ = JNIEnv.GetMethodID (class_ref, "didEnterRegion", "(Lcom/belderel/ibeacon/Region;)V");
			JNIEnv.CallVoidMethod (Handle, id_didEnterRegion_Lcom_belderel_ibeacon_Region_, new JValue (region));
		}

		static Delegate cb_didExitRegion_Lcom_belderel_ibeacon_Region_;
#pragma warning disable 0169
		static Delegate GetDidExitRegion_Lcom_belderel_ibeacon_Region_Handler ()
		{
			if (cb_didExitRegion_Lcom_belderel_ibeacon_Region_ == null)
				cb_didExitRegion_Lcom_belderel_ibeacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DidExitRegion_Lcom_belderel_ibeacon_Region_);
			return cb_didExitRegion_Lcom_belderel_ibeacon_Region_;
		}

		static void n_DidExitRegion_Lcom_belderel_ibeacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_region)
		{
			// Mirrors the enter callback. Only the Java method it reaches differs, so the two must
			// stay in step if either signature changes.
			IMonitorNotifier __this = global::Java.Lang.Object.GetObject<IMonitorNotifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::BeldeRel.IBeaconAndroid.Region region = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Region> (native_region, JniHandleOwnership.DoNotTransfer);
			__this.DidExitRegion (region);
		}
#pragma warning restore 0169

		IntPtr id_didExitRegion_Lcom_belderel_ibeacon_Region_;
		public void DidExitRegion (global::BeldeRel.IBeaconAndroid.Region region)
		{
			// Cached on first use, like the enter ID, with the same single-Region descriptor but
			// the Java name didExitRegion.
			if (id_didExitRegion_Lcom_belderel_ibeacon_Region_ == IntPtr.Zero)
				id_didExitRegion_Lcom_belderel_ibeacon_Region_ = JNIEnv.GetMethodID (class_ref, "didExitRegion", "(Lcom/belderel/ibeacon/Region;)V");
			JNIEnv.CallVoidMethod (Handle, id_didExitRegion_Lcom_belderel_ibeacon_Region_, new JValue (region));
		}

	}

}
