/*
 * Wraps the Java class com/belderel/ibeacon/client/RangingTracker, exposing its no-argument
 * constructor, the getIBeacons collection and addIBeacon. Managed calls go to Java through cached
 * JNI method IDs, choosing virtual or nonvirtual dispatch by comparing the runtime type to
 * ThresholdType. Java calls come back through the n_ methods that the Get...Handler methods
 * register. The IBeacons property converts between java.util.Collection and ICollection<IBeacon>
 * in both directions: FromJniHandle when reading from Java, and ToLocalJniHandle when a managed
 * override answers Java.
 */
using System;
using System.Collections.Generic;
using global::Android.Runtime;
using global::Com.Belderel.Ibeacon.Client;
using global::Java.Lang;
using global::Java.Util;

using IBeacon = global::BeldeRel.IBeaconAndroid.IBeacon;

namespace Com.Belderel.Ibeacon.Client {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.ibeacon.client']/class[@name='RangingTracker']"
	[global::Android.Runtime.Register ("com/belderel/ibeacon/client/RangingTracker", DoNotGenerateAcw=true)]
	public class RangingTracker : global::Java.Lang.Object {

		/// <summary>
		/// Filled by JNIEnv.FindClass on the first read of class_ref and reused after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/belderel/ibeacon/client/RangingTracker", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (RangingTracker); }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating a new Java object.
		/// </summary>
		protected RangingTracker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.ibeacon.client']/class[@name='RangingTracker']/constructor[@name='RangingTracker' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe RangingTracker () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already bound to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			try {

				// A managed subclass is created through its own Java type so that Java sees its
				// overrides. Only RangingTracker itself uses the cached no-argument <init> ID.
				if (GetType () != typeof (RangingTracker)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), __id),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id);
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");

				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached so that Java always receives the same callback for getIBeacons.
		/// </summary>
		static Delegate cb_getIBeacons;
		private static Delegate GetGetIBeaconsHandler ()
		{
			if (cb_getIBeacons == null)
				cb_getIBeacons = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIBeacons);
			return cb_getIBeacons;
		}

		/// <summary>
		/// Runs when Java calls getIBeacons on a managed subclass. The managed collection is turned
		/// into a new local JNI reference, which goes back to the Java caller as the return value.
		/// </summary>
		static IntPtr n_GetIBeacons (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Belderel.Ibeacon.Client.RangingTracker __this = global::Java.Lang.Object.GetObject<global::Com.Belderel.Ibeacon.Client.RangingTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaCollection<IBeacon>.ToLocalJniHandle (__this.IBeacons);
		}

		static IntPtr id_getIBeacons;
		public virtual unsafe global::System.Collections.Generic.ICollection<IBeacon> IBeacons {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.client']/class[@name='RangingTracker']/method[@name='getIBeacons' and count(parameter)=0]"
			[Register ("getIBeacons", "()Ljava/util/Collection;", "GetGetIBeaconsHandler")]
			get {
				if (id_getIBeacons == IntPtr.Zero)
					id_getIBeacons = JNIEnv.GetMethodID (class_ref, "getIBeacons", "()Ljava/util/Collection;");
				try {
					// The returned local reference goes to FromJniHandle with TransferLocalRef, so
					// the resulting collection wrapper owns it and the caller receives an
					// ICollection<IBeacon>.
					if (GetType () == ThresholdType)
						return JavaCollection<IBeacon>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getIBeacons), JniHandleOwnership.TransferLocalRef);
					else
						return JavaCollection<IBeacon>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getIBeacons), JniHandleOwnership.TransferLocalRef);
			} finally {
				}
			}
		}

		static Delegate cb_addIBeacon_Lcom_belderel_ibeacon_IBeacon_;
		private static Delegate GetAddIBeacon_Lcom_belderel_ibeacon_IBeacon_Handler ()
		{
			if (cb_addIBeacon_Lcom_belderel_ibeacon_IBeacon_ == null)
				cb_addIBeacon_Lcom_belderel_ibeacon_IBeacon_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddIBeacon_Lcom_belderel_ibeacon_IBeacon_);
			return cb_addIBeacon_Lcom_belderel_ibeacon_IBeacon_;
		}

		/// <summary>
		/// The IBeacon argument is wrapped without taking ownership, because the reference belongs
		/// to the Java caller.
		/// </summary>
		static void n_AddIBeacon_Lcom_belderel_ibeacon_IBeacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Belderel.Ibeacon.Client.RangingTracker __this = global::Java.Lang.Object.GetObject<global::Com.Belderel.Ibeacon.Client.RangingTracker> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IBeacon p0 = global::Java.Lang.Object.GetObject<IBeacon> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddIBeacon (p0);
		}

		static IntPtr id_addIBeacon_Lcom_belderel_ibeacon_IBeacon_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.client']/class[@name='RangingTracker']/method[@name='addIBeacon' and count(parameter)=1 and parameter[1][@type='com.belderel.ibeacon.IBeacon']]"
		[Register ("addIBeacon", "(Lcom/belderel/ibeacon/IBeacon;)V", "GetAddIBeacon_Lcom_belderel_ibeacon_IBeacon_Handler")]
		public virtual unsafe void AddIBeacon (global::BeldeRel.IBeaconAndroid.IBeacon p0)
		{
			if (id_addIBeacon_Lcom_belderel_ibeacon_IBeacon_ == IntPtr.Zero)
				id_addIBeacon_Lcom_belderel_ibeacon_IBeacon_ = JNIEnv.GetMethodID (class_ref, "addIBeacon", "(Lcom/belderel/ibeacon/IBeacon;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Nonvirtual dispatch for subclasses stops a managed override's base call from
				// looping back into that same override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addIBeacon_Lcom_belderel_ibeacon_IBeacon_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_addIBeacon_Lcom_belderel_ibeacon_IBeacon_, __args);
			} finally {
			}
		}

	}
}
