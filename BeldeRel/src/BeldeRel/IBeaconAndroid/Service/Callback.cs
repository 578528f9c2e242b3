/*
 * Wraps the Java class Callback and builds one from a single string. It follows the same steps as
 * the Region constructor. The string is turned into a JNI local reference, and the Java object is
 * created through the cached constructor id or, for managed subclasses, through their own Java
 * class. The handle is then adopted and the local reference deleted.
 */
using System;
using Android.Runtime;

namespace BeldeRel.IBeaconAndroid.Service {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='Callback']"
	[global::Android.Runtime.Register ("com/belderel/ibeacon/service/Callback", DoNotGenerateAcw=true)]
	public partial class Callback : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/belderel/ibeacon/service/Callback", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Callback); }
		}

		protected Callback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='Callback']/constructor[@name='Callback' and count(parameter)=1]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe Callback (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Ljava/lang/String;)V";
			// Made before the try, so the finally only deletes a reference that exists.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () != typeof (Callback)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), __id, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				// Looked up on the first plain Callback construction and kept in a static field
				// for all later ones.
				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", __id);

				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
