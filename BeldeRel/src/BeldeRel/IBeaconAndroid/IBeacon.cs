/*
 * Lets managed code read the major number of a Java IBeacon through JNI, and lets Java call a
 * managed override of getMajor. The Java class reference and the getMajor method id are looked up
 * once and cached in static fields. Major then picks virtual or nonvirtual dispatch from the
 * object's runtime type.
 */
using System;
using Android.Runtime;

namespace BeldeRel.IBeaconAndroid {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeacon']"
	[global::Android.Runtime.Register ("com/belderel/ibeacon/IBeacon", DoNotGenerateAcw=true)]
	public partial class IBeacon : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/belderel/ibeacon/IBeacon", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBeacon); }
		}

		protected IBeacon (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getMajor;
		/// <summary>
		/// Named in Major's Register attribute. It builds the JNI-callable delegate for n_GetMajor
		/// once and reuses it afterwards.
		/// </summary>
		static Delegate GetGetMajorHandler ()
		{
			if (cb_getMajor == null)
				cb_getMajor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMajor);
			return cb_getMajor;
		}

		static int n_GetMajor (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.IBeacon __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Major;
		}

		static IntPtr id_getMajor;
		public virtual unsafe int Major {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeacon']/method[@name='getMajor' and count(parameter)=0]"
			[Register ("getMajor", "()I", "GetGetMajorHandler")]
			get {
				if (id_getMajor == IntPtr.Zero)
					id_getMajor = JNIEnv.GetMethodID (class_ref, "getMajor", "()I");
				// A managed subclass gets the nonvirtual call, which runs IBeacon's own Java
				// getMajor. A virtual call would route back into the managed override through
				// n_GetMajor and recurse.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getMajor);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, id_getMajor);
			}
		}
	}
}
