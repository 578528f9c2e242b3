/*
 * Wraps the Java class RegionData, a subclass of Region, and creates one from an existing Region
 * wrapper. Its own class_ref and java_class_handle hide Region's. As a result, ThresholdClass and
 * the cached constructor id resolve against RegionData's Java class rather than Region's.
 */
using System;
using Android.Runtime;

namespace BeldeRel.IBeaconAndroid.Service {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='RegionData']"
	[global::Android.Runtime.Register ("com/belderel/ibeacon/service/RegionData", DoNotGenerateAcw=true)]
	public partial class RegionData : global::BeldeRel.IBeaconAndroid.Region {

		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/belderel/ibeacon/service/RegionData", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (RegionData); }
		}

		/// <summary>
		/// Used when Java hands over an existing RegionData object. The ownership flag says whether
		/// this wrapper takes over that reference.
		/// </summary>
		protected RegionData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_belderel_ibeacon_Region_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='RegionData']/constructor[@name='RegionData' and count(parameter)=1]"
		[Register (".ctor", "(Lcom/belderel/ibeacon/Region;)V", "")]
		public unsafe RegionData (global::BeldeRel.IBeaconAndroid.Region p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcom/belderel/ibeacon/Region;)V";
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// For a managed subclass, the Java object is created from that subclass's own Java
				// class, found from GetType(). The constructor id cached for RegionData is not
				// used then.
				if (GetType () != typeof (RegionData)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), __id, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				if (id_ctor_Lcom_belderel_ibeacon_Region_ == IntPtr.Zero)
					id_ctor_Lcom_belderel_ibeacon_Region_ = JNIEnv.GetMethodID (class_ref, "<init>", __id);

				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_belderel_ibeacon_Region_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_belderel_ibeacon_Region_, __args);
			} finally {
			}
		}
	}
}
