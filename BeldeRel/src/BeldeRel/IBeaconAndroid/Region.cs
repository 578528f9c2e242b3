/*
 * Wraps the Java class Region and creates one from two strings and two boxed Java integers. The
 * constructor turns the strings into JNI local references and packs all four arguments into a
 * stack-allocated JValue array. It then creates the Java object, adopts its handle and releases
 * the string references in finally.
 */
using System;
using Android.Runtime;

namespace BeldeRel.IBeaconAndroid {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='Region']"
	[global::Android.Runtime.Register ("com/belderel/ibeacon/Region", DoNotGenerateAcw=true)]
	public partial class Region : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/belderel/ibeacon/Region", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Region); }
		}

		protected Region (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Integer_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='Region']/constructor[@name='Region' and count(parameter)=4]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Integer;)V", "")]
		public unsafe Region (string p0, string p1, global::Java.Lang.Integer p2, global::Java.Lang.Integer p3) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means this peer is being attached to an existing Java
			// object, so no new one is created.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			const string __id = "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Integer;)V";
			try {
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				// A managed subclass needs an instance of its own Java class, found from
				// GetType(), not a plain Region. The constructor id cached for Region is therefore
				// skipped.
				if (GetType () != typeof (Region)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), __id, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Integer_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "<init>", __id);

				// TransferLocalRef hands the new local reference to this object, which takes its
				// own reference and releases the local one.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Integer_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Integer_, __args);
			} finally {
				// Runs even when creation throws. The Java Region holds its own references to the
				// strings, so these local ones can go.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
	}
}
