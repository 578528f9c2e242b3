/*
 * Wraps the Java class IBeaconData, a subclass of IBeacon, and creates one from an existing
 * IBeacon wrapper. It hides the base class's cached class reference with its own. That way
 * ThresholdClass and the constructor lookup resolve against IBeaconData, not IBeacon, and the
 * usual create-and-adopt steps follow.
 */
using System;
using Android.Runtime;

namespace BeldeRel.IBeaconAndroid.Service {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='IBeaconData']"
	[global::Android.Runtime.Register ("com/belderel/ibeacon/service/IBeaconData", DoNotGenerateAcw=true)]
	public partial class IBeaconData : global::BeldeRel.IBeaconAndroid.IBeacon {

		/// <summary>
		/// new hides IBeacon's field, so each class caches its own Java class. With one shared
		/// field, FindClass would return whichever class was looked up first.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/belderel/ibeacon/service/IBeaconData", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBeaconData); }
		}

		protected IBeaconData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_belderel_ibeacon_IBeacon_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='IBeaconData']/constructor[@name='IBeaconData' and count(parameter)=1]"
		[Register (".ctor", "(Lcom/belderel/ibeacon/IBeacon;)V", "")]
		public unsafe IBeaconData (global::BeldeRel.IBeaconAndroid.IBeacon p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcom/belderel/ibeacon/IBeacon;)V";
			try {
				JValue* __args = stackalloc JValue [1];
				// p0 goes in as an object reference, not a new local reference, so the finally has
				// nothing to free.
				__args [0] = new JValue (p0);
				if (GetType () != typeof (IBeaconData)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), __id, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				if (id_ctor_Lcom_belderel_ibeacon_IBeacon_ == IntPtr.Zero)
					id_ctor_Lcom_belderel_ibeacon_IBeacon_ = JNIEnv.GetMethodID (class_ref, "<init>", __id);

				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_belderel_ibeacon_IBeacon_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_belderel_ibeacon_IBeacon_, __args);
			} finally {
			}
		}
	}
}
