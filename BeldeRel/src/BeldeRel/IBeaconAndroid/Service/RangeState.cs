/*
 * Wraps the Java class com/belderel/ibeacon/service/RangeState so managed code can create it with
 * a Callback, read its Callback and its beacon set, and add or clear beacons through JNI. Each
 * member looks up its JNI method ID the first time it runs and keeps it in a static field. All of
 * these lookups go through the class handle that class_ref finds once. Plain instances call Java
 * with virtual dispatch, while managed subclasses use nonvirtual dispatch. The cb_ delegates and
 * n_ methods handle calls in the other direction: Java invokes them, they find the managed peer,
 * and they forward to its virtual members, so managed overrides apply to calls made from Java.
 */
using System;

using Android.Runtime;
using Android.OS;
using System.Collections.Generic;

namespace BeldeRel.IBeaconAndroid.Service {
	[global::Android.Runtime.Register ("com/belderel/ibeacon/service/RangeState", DoNotGenerateAcw=true)]
	public class RangeState : Java.Lang.Object {
		/// <summary>
		/// Holds the Java class reference that FindClass fills on first use. Every member reaches
		/// it through class_ref.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass store the result, so only the
				// first access searches for the class.
				return JNIEnv.FindClass ("com/belderel/ibeacon/service/RangeState", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType are compared against GetType() in every member below to
		/// decide between virtual and nonvirtual JNI calls.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (RangeState); }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java object. transfer tells whether this
		/// wrapper takes ownership of the incoming reference.
		/// </summary>
		protected RangeState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_belderel_ibeacon_service_Callback_;
		[Register (".ctor", "(Lcom/belderel/ibeacon/service/Callback;)V", "")]
		public RangeState (global::BeldeRel.IBeaconAndroid.Service.Callback p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the runtime activated this peer for an object created
			// on the Java side, so a second Java instance must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass is built from its own Java type by signature rather than from the
			// cached RangeState constructor ID. This makes the Java object an instance of the
			// matching subclass.
			if (GetType () != typeof (RangeState)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/belderel/ibeacon/service/Callback;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				// The Java constructor runs only after SetHandle has bound the new object to this
				// peer, so callbacks made during construction can find the managed object.
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/belderel/ibeacon/service/Callback;)V", new JValue (p0));
				return;
			}

			// The constructor ID is resolved only on the first direct RangeState construction and
			// then reused.
			if (id_ctor_Lcom_belderel_ibeacon_service_Callback_ == IntPtr.Zero)
				id_ctor_Lcom_belderel_ibeacon_service_Callback_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/belderel/ibeacon/service/Callback;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_belderel_ibeacon_service_Callback_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_belderel_ibeacon_service_Callback_, new JValue (p0));
		}

		/// <summary>
		/// The getCallback delegate is built once and handed to Java through the connector name in
		/// the Register attribute on Callback.
		/// </summary>
		static Delegate cb_getCallback;
#pragma warning disable 0169
		static Delegate GetGetCallbackHandler ()
		{
			if (cb_getCallback == null)
				cb_getCallback = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCallback);
			return cb_getCallback;
		}

		/// <summary>
		/// Java calls this entry point. It looks up the peer without taking over the caller's
		/// reference, reads the virtual Callback, and returns a fresh local reference that Java
		/// then owns.
		/// </summary>
		static IntPtr n_GetCallback (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.Service.RangeState __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.RangeState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Callback);
		}
#pragma warning restore 0169

		static IntPtr id_getCallback;
		public virtual unsafe global::BeldeRel.IBeaconAndroid.Service.Callback Callback {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='RangeState']/method[@name='getCallback' and count(parameter)=0]"
			[Register ("getCallback", "()Lcom/belderel/ibeacon/service/Callback;", "GetGetCallbackHandler")]
			get {
				if (id_getCallback == IntPtr.Zero)
					id_getCallback = JNIEnv.GetMethodID (class_ref, "getCallback", "()Lcom/belderel/ibeacon/service/Callback;");
				// An exact RangeState uses a normal virtual call. A subclass calls the Java
				// implementation nonvirtually, so a base call from an override does not route back
				// through n_GetCallback into that same override.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.Callback> (JNIEnv.CallObjectMethod  (Handle, id_getCallback), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.Callback> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getCallback), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getIBeacons;
#pragma warning disable 0169
		static Delegate GetGetIBeaconsHandler ()
		{
			if (cb_getIBeacons == null)
				cb_getIBeacons = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIBeacons);
			return cb_getIBeacons;
		}

		static IntPtr n_GetIBeacons (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.Service.RangeState __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.RangeState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed collection is turned into a Java Set local reference to match the
			// ()Ljava/util/Set; return type.
			return JavaSet<global::BeldeRel.IBeaconAndroid.IBeacon>.ToLocalJniHandle (__this.IBeacons);
		}
#pragma warning restore 0169

		static IntPtr id_getIBeacons;
		/// <summary>
		/// Java returns a java.util.Set, which JavaSet.FromJniHandle presents as an ICollection of
		/// IBeacon.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::BeldeRel.IBeaconAndroid.IBeacon> IBeacons {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='RangeState']/method[@name='getIBeacons' and count(parameter)=0]"
			[Register ("getIBeacons", "()Ljava/util/Set;", "GetGetIBeaconsHandler")]
			get {
				if (id_getIBeacons == IntPtr.Zero)
					id_getIBeacons = JNIEnv.GetMethodID (class_ref, "getIBeacons", "()Ljava/util/Set;");
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaSet<global::BeldeRel.IBeaconAndroid.IBeacon>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getIBeacons), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaSet<global::BeldeRel.IBeaconAndroid.IBeacon>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getIBeacons), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_addIBeacon_Lcom_belderel_ibeacon_IBeacon_;
#pragma warning disable 0169
		static Delegate GetAddIBeacon_Lcom_belderel_ibeacon_IBeacon_Handler ()
		{
			if (cb_addIBeacon_Lcom_belderel_ibeacon_IBeacon_ == null)
				cb_addIBeacon_Lcom_belderel_ibeacon_IBeacon_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddIBeacon_Lcom_belderel_ibeacon_IBeacon_);
			return cb_addIBeacon_Lcom_belderel_ibeacon_IBeacon_;
		}

		/// <summary>
		/// Both handles are wrapped with DoNotTransfer because the references still belong to the
		/// Java caller.
		/// </summary>
		static void n_AddIBeacon_Lcom_belderel_ibeacon_IBeacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::BeldeRel.IBeaconAndroid.Service.RangeState __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.RangeState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::BeldeRel.IBeaconAndroid.IBeacon p0 = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeacon> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddIBeacon (p0);
		}
#pragma warning restore 0169

		static IntPtr id_addIBeacon_Lcom_belderel_ibeacon_IBeacon_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='RangeState']/method[@name='addIBeacon' and count(parameter)=1 and parameter[1][@type='com.belderel.ibeacon.IBeacon']]"
		[Register ("addIBeacon", "(Lcom/belderel/ibeacon/IBeacon;)V", "GetAddIBeacon_Lcom_belderel_ibeacon_IBeacon_Handler")]
		public virtual unsafe void AddIBeacon (global::BeldeRel.IBeaconAndroid.IBeacon p0)
		{
			if (id_addIBeacon_Lcom_belderel_ibeacon_IBeacon_ == IntPtr.Zero)
				id_addIBeacon_Lcom_belderel_ibeacon_IBeacon_ = JNIEnv.GetMethodID (class_ref, "addIBeacon", "(Lcom/belderel/ibeacon/IBeacon;)V");
			// This follows the same virtual versus nonvirtual rule as Callback, with p0 passed as
			// a single object argument.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_addIBeacon_Lcom_belderel_ibeacon_IBeacon_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_addIBeacon_Lcom_belderel_ibeacon_IBeacon_, new JValue (p0));
		}

		static Delegate cb_clearIBeacons;
#pragma warning disable 0169
		static Delegate GetClearIBeaconsHandler ()
		{
			if (cb_clearIBeacons == null)
				cb_clearIBeacons = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearIBeacons);
			return cb_clearIBeacons;
		}

		/// <summary>
		/// Java calls of clearIBeacons land here and reach an override of ClearIBeacons on the
		/// managed peer.
		/// </summary>
		static void n_ClearIBeacons (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.Service.RangeState __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.RangeState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearIBeacons ();
		}
#pragma warning restore 0169

		static IntPtr id_clearIBeacons;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='RangeState']/method[@name='clearIBeacons' and count(parameter)=0]"
		[Register ("clearIBeacons", "()V", "GetClearIBeaconsHandler")]
		public virtual unsafe void ClearIBeacons ()
		{
			if (id_clearIBeacons == IntPtr.Zero)
				id_clearIBeacons = JNIEnv.GetMethodID (class_ref, "clearIBeacons", "()V");
			// A subclass takes the nonvirtual branch, which runs the Java clearIBeacons directly.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_clearIBeacons);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_clearIBeacons);
		}

	}
}
