/*
 * Wraps the Java class com/belderel/ibeacon/client/RangedIBeacon and its nested Measurement class,
 * so managed code can call them through JNI and Java can call back into managed overrides. Each
 * member resolves its JNI class, field or method ID on first use and caches it in a static field,
 * so later calls skip the lookup. Calls out to Java go through JNIEnv and pick virtual or
 * nonvirtual dispatch by comparing the runtime type with ThresholdType. Calls in from Java arrive
 * at the static n_ methods, which the Register attributes reach through the Get...Handler methods.
 * A constructor must set Handle before any method runs, because every call passes it to JNIEnv.
 */
using System;
using Android.Runtime;
using Android.Util;
using Java.IO;
using Java.Lang;

using IBeacon = global::BeldeRel.IBeaconAndroid.IBeacon;

namespace Com.Belderel.Ibeacon.Client {
	/// <summary>
	/// Extends the IBeacon wrapper. DoNotGenerateAcw=true means the existing Java class backs this
	/// type directly, without a Java callable wrapper of its own.
	/// </summary>
	[global::Android.Runtime.Register ("com/belderel/ibeacon/client/RangedIBeacon", DoNotGenerateAcw=true)]
	public class RangedIBeacon : global::BeldeRel.IBeaconAndroid.IBeacon {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.belderel.ibeacon.client']/class[@name='RangedIBeacon']/field[@name='DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS']"
		[Register ("DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS")]
		public static long DefaultSampleExpirationMilliseconds {
			// Reads the Java static long field. The "J" signature is JNI's code for long, so the
			// field ID and the GetStaticLongField call must agree on that type.
			get {
				// The field ID is looked up once and then reused; IntPtr.Zero marks it as not yet
				// resolved.
				if (DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS_jfieldId == IntPtr.Zero)
					DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS", "J");
				return JNIEnv.GetStaticLongField (class_ref, DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS_jfieldId);
			}
			// Writes the value into the Java static field itself, so any code that reads
			// DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS afterwards sees the new value.
			set {
				if (DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS_jfieldId == IntPtr.Zero)
					DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS", "J");
				JNIEnv.SetStaticField (class_ref, DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS_jfieldId, value);
			}
		}
		/// <summary>
		/// Cached field ID shared by the getter and the setter; whichever of them runs first fills
		/// it.
		/// </summary>
		static IntPtr DEFAULT_SAMPLE_EXPIRATION_MILLISECONDS_jfieldId;

		/// <summary>
		/// JNIEnv.FindClass fills this through its ref parameter the first time class_ref is read,
		/// and reuses it after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/belderel/ibeacon/client/RangedIBeacon", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and the managed type this wrapper
		/// binds. The method wrappers compare GetType() against ThresholdType to choose how to
		/// dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (RangedIBeacon); }
		}

		/// <summary>
		/// Used when Java hands an existing object to managed code. It wraps that reference instead
		/// of creating a new Java object, and transfer says whether the wrapper takes ownership of
		/// the reference.
		/// </summary>
		protected RangedIBeacon (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_belderel_ibeacon_IBeacon_;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.ibeacon.client']/class[@name='RangedIBeacon']/constructor[@name='RangedIBeacon' and count(parameter)=1 and parameter[1][@type='com.belderel.ibeacon.IBeacon']]"
		[Register (".ctor", "(Lcom/belderel/ibeacon/IBeacon;)V", "")]
		public unsafe RangedIBeacon (global::BeldeRel.IBeaconAndroid.IBeacon p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means this wrapper is already bound to a Java object, so no second
			// object is created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lcom/belderel/ibeacon/IBeacon;)V";
			try {
				// A single JNI argument slot on the stack holds the IBeacon's Java reference for
				// the length of this call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// A managed subclass must be created from its own Java type so that Java can reach
				// its overrides. GetType() supplies that type, and the cached RangedIBeacon
				// constructor ID is not used.
				if (GetType () != typeof (RangedIBeacon)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), __id, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				// Only the exact RangedIBeacon type reaches this point. The <init> ID that takes a
				// single IBeacon is resolved once.
				if (id_ctor_Lcom_belderel_ibeacon_IBeacon_ == IntPtr.Zero)
					id_ctor_Lcom_belderel_ibeacon_IBeacon_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/belderel/ibeacon/IBeacon;)V");

				// StartCreateInstance and FinishCreateInstance are used as a pair around
				// SetHandle, so the handle is in place before construction finishes.
				// TransferLocalRef gives ownership of the new local reference to this wrapper.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_belderel_ibeacon_IBeacon_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_belderel_ibeacon_IBeacon_, __args);
			} finally {
			}
		}

		/// <summary>
		/// The delegate is cached so that each request for the addMeasurement handler gets the same
		/// native callback.
		/// </summary>
		static Delegate cb_addMeasurement_Ljava_lang_Integer_;
		/// <summary>
		/// The Register attribute on AddMeasurement names this method. It wraps
		/// n_AddMeasurement_Ljava_lang_Integer_ with JNINativeWrapper.CreateDelegate so that Java
		/// can invoke a managed override.
		/// </summary>
		private static Delegate GetAddMeasurement_Ljava_lang_Integer_Handler ()
		{
			if (cb_addMeasurement_Ljava_lang_Integer_ == null)
				cb_addMeasurement_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddMeasurement_Ljava_lang_Integer_);
			return cb_addMeasurement_Ljava_lang_Integer_;
		}

		/// <summary>
		/// Entry point for calls from Java. It turns the raw this and argument references into
		/// managed objects with DoNotTransfer, because those references belong to the calling Java
		/// frame, and then calls the virtual managed method.
		/// </summary>
		static void n_AddMeasurement_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Belderel.Ibeacon.Client.RangedIBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Belderel.Ibeacon.Client.RangedIBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Integer p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddMeasurement (p0);
		}

		static IntPtr id_addMeasurement_Ljava_lang_Integer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.client']/class[@name='RangedIBeacon']/method[@name='addMeasurement' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
		[Register ("addMeasurement", "(Ljava/lang/Integer;)V", "GetAddMeasurement_Ljava_lang_Integer_Handler")]
		public virtual unsafe void AddMeasurement (global::Java.Lang.Integer p0)
		{
			// The method ID is resolved against RangedIBeacon itself, so the same ID serves
			// subclasses too.
			if (id_addMeasurement_Ljava_lang_Integer_ == IntPtr.Zero)
				id_addMeasurement_Ljava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "addMeasurement", "(Ljava/lang/Integer;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// If the object is exactly a RangedIBeacon, a normal virtual call lets Java pick
				// the implementation. For a managed subclass, a virtual call would land on the
				// subclass's Java override and come back into the managed override. A nonvirtual
				// call on ThresholdClass instead runs the Java base body, which is what
				// base.AddMeasurement reaches from inside an override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addMeasurement_Ljava_lang_Integer_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_addMeasurement_Ljava_lang_Integer_, __args);
			} finally {
			}
		}

		static Delegate cb_addRangeMeasurement_Ljava_lang_Integer_;
		private static Delegate GetAddRangeMeasurement_Ljava_lang_Integer_Handler ()
		{
			if (cb_addRangeMeasurement_Ljava_lang_Integer_ == null)
				cb_addRangeMeasurement_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddRangeMeasurement_Ljava_lang_Integer_);
			return cb_addRangeMeasurement_Ljava_lang_Integer_;
		}

		/// <summary>
		/// Follows the same pattern as n_AddMeasurement_Ljava_lang_Integer_, but feeds
		/// AddRangeMeasurement.
		/// </summary>
		static void n_AddRangeMeasurement_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Belderel.Ibeacon.Client.RangedIBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Belderel.Ibeacon.Client.RangedIBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Integer p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddRangeMeasurement (p0);
		}

		static IntPtr id_addRangeMeasurement_Ljava_lang_Integer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.client']/class[@name='RangedIBeacon']/method[@name='addRangeMeasurement' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
		[Register ("addRangeMeasurement", "(Ljava/lang/Integer;)V", "GetAddRangeMeasurement_Ljava_lang_Integer_Handler")]
		protected virtual unsafe void AddRangeMeasurement (global::Java.Lang.Integer p0)
		{
			// AddRangeMeasurement is protected, so from managed code only subclasses call it. Java
			// still reaches their overrides through the registered handler.
			if (id_addRangeMeasurement_Ljava_lang_Integer_ == IntPtr.Zero)
				id_addRangeMeasurement_Ljava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "addRangeMeasurement", "(Ljava/lang/Integer;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addRangeMeasurement_Ljava_lang_Integer_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_addRangeMeasurement_Ljava_lang_Integer_, __args);
			} finally {
			}
		}

		static Delegate cb_allMeasurementsExpired;
		private static Delegate GetAllMeasurementsExpiredHandler ()
		{
			if (cb_allMeasurementsExpired == null)
				cb_allMeasurementsExpired = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_AllMeasurementsExpired);
			return cb_allMeasurementsExpired;
		}

		/// <summary>
		/// The managed result goes straight back to Java as the JNI boolean.
		/// </summary>
		static bool n_AllMeasurementsExpired (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Belderel.Ibeacon.Client.RangedIBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Belderel.Ibeacon.Client.RangedIBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AllMeasurementsExpired ();
		}

		static IntPtr id_allMeasurementsExpired;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.client']/class[@name='RangedIBeacon']/method[@name='allMeasurementsExpired' and count(parameter)=0]"
		[Register ("allMeasurementsExpired", "()Z", "GetAllMeasurementsExpiredHandler")]
		public virtual unsafe bool AllMeasurementsExpired ()
		{
			if (id_allMeasurementsExpired == IntPtr.Zero)
				id_allMeasurementsExpired = JNIEnv.GetMethodID (class_ref, "allMeasurementsExpired", "()Z");
			try {
				// Uses the same dispatch choice as AddMeasurement. The "()Z" signature means no
				// arguments and a boolean result, which is why CallBooleanMethod is used.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_allMeasurementsExpired);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, id_allMeasurementsExpired);
		} finally {
			}
		}

		static Delegate cb_setSampleExpirationMilliseconds_J;
		private static Delegate GetSetSampleExpirationMilliseconds_JHandler ()
		{
			if (cb_setSampleExpirationMilliseconds_J == null)
				cb_setSampleExpirationMilliseconds_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetSampleExpirationMilliseconds_J);
			return cb_setSampleExpirationMilliseconds_J;
		}

		/// <summary>
		/// The long p0 arrives as a JNI primitive, so unlike the Integer callbacks it needs no
		/// object lookup.
		/// </summary>
		static void n_SetSampleExpirationMilliseconds_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Belderel.Ibeacon.Client.RangedIBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Belderel.Ibeacon.Client.RangedIBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSampleExpirationMilliseconds (p0);
		}

		static IntPtr id_setSampleExpirationMilliseconds_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.client']/class[@name='RangedIBeacon']/method[@name='setSampleExpirationMilliseconds' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setSampleExpirationMilliseconds", "(J)V", "GetSetSampleExpirationMilliseconds_JHandler")]
		public virtual unsafe void SetSampleExpirationMilliseconds (long p0)
		{
			if (id_setSampleExpirationMilliseconds_J == IntPtr.Zero)
				id_setSampleExpirationMilliseconds_J = JNIEnv.GetMethodID (class_ref, "setSampleExpirationMilliseconds", "(J)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The primitive long is packed by value into the JValue slot.
				__args [0] = new JValue (p0);

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setSampleExpirationMilliseconds_J, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setSampleExpirationMilliseconds_J, __args);
			} finally {
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.ibeacon.client']/class[@name='RangedIBeacon.Measurement']"
		[global::Android.Runtime.Register ("com/belderel/ibeacon/client/RangedIBeacon$Measurement", DoNotGenerateAcw=true)]
		public class Measurement : global::Java.Lang.Object, global::Java.Lang.IComparable {

			/// <summary>
			/// Measurement keeps its own class handle, separate from the outer RangedIBeacon one.
			/// Its JNI name marks the nested class with '$'.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/belderel/ibeacon/client/RangedIBeacon$Measurement", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Measurement); }
			}

			/// <summary>
			/// This is the only constructor, and it takes an existing Java reference. Managed code
			/// therefore gets Measurement objects that already exist in Java rather than creating
			/// new ones.
			/// </summary>
			protected Measurement (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static Delegate cb_compareTo_Ljava_lang_Object_;
			private static Delegate GetCompareTo_Ljava_lang_Object_Handler ()
			{
				if (cb_compareTo_Ljava_lang_Object_ == null)
					cb_compareTo_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_CompareTo_Ljava_lang_Object_);
				return cb_compareTo_Ljava_lang_Object_;
			}

			/// <summary>
			/// Callback for Java's compareTo. The other object is wrapped as a plain
			/// Java.Lang.Object because the Java signature takes Object.
			/// </summary>
			static int n_CompareTo_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Belderel.Ibeacon.Client.RangedIBeacon.Measurement __this = global::Java.Lang.Object.GetObject<global::Com.Belderel.Ibeacon.Client.RangedIBeacon.Measurement> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.CompareTo (p0);
				return __ret;
			}

			static IntPtr id_compareTo_Ljava_lang_Object_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.client']/class[@name='RangedIBeacon.Measurement']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
			[Register ("compareTo", "(Ljava/lang/Object;)I", "GetCompareTo_Ljava_lang_Object_Handler")]
			public virtual unsafe int CompareTo (global::Java.Lang.Object p0)
			{
				if (id_compareTo_Ljava_lang_Object_ == IntPtr.Zero)
					id_compareTo_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "compareTo", "(Ljava/lang/Object;)I");
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (p0);

					// The int comes from the Java compareTo. Per the Comparable contract, a
					// negative, zero or positive value orders this measurement before, equal to or
					// after p0.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_compareTo_Ljava_lang_Object_, __args);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, id_compareTo_Ljava_lang_Object_, __args);
				} finally {
				}
			}

		}
	}
}
