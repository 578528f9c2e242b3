/*
 * Exposes a Java MonitoringData class to C# through JNI, including the Parcelable members that let
 * it be written into an Android Parcel. Like MonitorState, each member caches a JNI ID in a static
 * field on first use, calls the Java member through Handle, and picks virtual or nonvirtual
 * dispatch by comparing GetType() with ThresholdType. The static n_ methods, reached through
 * delegates cached by the Get...Handler methods, carry calls from Java into C# overrides of
 * IsInside, Region, DescribeContents and WriteToParcel. The public constructor passes a bool and a
 * Region to the Java constructor.
 */
using System;
using Android.Runtime;

namespace BeldeRel.IBeaconAndroid.Service
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='MonitoringData']"
	[global::Android.Runtime.RegisterAttribute ("com/belderel/ibeacon/service/MonitoringData", DoNotGenerateAcw=true)]
	public class MonitoringData : global::Java.Lang.Object, global::Android.OS.IParcelable {
		/// <summary>
		/// Cached field ID for the Java static CREATOR; the Parcelable$Creator signature must match
		/// that field's declared type.
		/// </summary>
		static IntPtr CREATOR_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='MonitoringData']/field[@name='CREATOR']"
		[Register ("CREATOR")]
		public static Android.OS.IParcelableCreator Creator {
			get {
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				// GetStaticObjectField returns a local reference; TransferLocalRef lets the
				// wrapper from GetObject take it over, and a zero handle yields null.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId);
				return global::Java.Lang.Object.GetObject<Android.OS.IParcelableCreator> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set
			{
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				// ToLocalJniHandle makes a fresh local reference to the value's Java peer; once
				// the Java field holds the object, that local reference is deleted so repeated
				// sets do not pile up local references.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, CREATOR_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Caches the class reference found on first class_ref access; new hides the base member so
		/// this class keeps its own.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/belderel/ibeacon/service/MonitoringData", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MonitoringData); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the wrapper whether it takes ownership of
		/// javaReference.
		/// </summary>
		protected MonitoringData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_ZLcom_belderel_ibeacon_Region_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='MonitoringData']/constructor[@name='MonitoringData' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='com.belderel.ibeacon.Region']]"
		[Register (".ctor", "(ZLcom/belderel/ibeacon/Region;)V", "")]
		public unsafe MonitoringData (bool p0, global::BeldeRel.IBeaconAndroid.Region p1)
			: base (
				IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java peer already exists, so no second Java instance is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A C# subclass is created from its own Java type; new MonitoringData(true,
				// region) on this exact type skips this branch and uses the cached constructor ID
				// below.
				if (GetType () != typeof (MonitoringData)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(ZLcom/belderel/ibeacon/Region;)V", new JValue (p0), new JValue (p1)),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(ZLcom/belderel/ibeacon/Region;)V", new JValue (p0), new JValue (p1));
					return;
				}

				if (id_ctor_ZLcom_belderel_ibeacon_Region_ == IntPtr.Zero)
					id_ctor_ZLcom_belderel_ibeacon_Region_ = JNIEnv.GetMethodID (class_ref, "<init>", "(ZLcom/belderel/ibeacon/Region;)V");
				// The JValue order must match the (ZLcom/belderel/ibeacon/Region;)V signature: Z
				// for the bool p0, then the Region p1.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_ZLcom_belderel_ibeacon_Region_, new JValue (p0), new JValue (p1)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_ZLcom_belderel_ibeacon_Region_, new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		static Delegate cb_isInside;
		static IntPtr id_isInside;
#pragma warning disable 0169
		static Delegate GetIsInsideHandler ()
		{
			if (cb_isInside == null)
				cb_isInside = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInside);
			return cb_isInside;
		}

		/// <summary>
		/// Java entry point for a C# override of IsInside; native__this is looked up without taking
		/// ownership.
		/// </summary>
		static bool n_IsInside (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.Service.MonitoringData __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.MonitoringData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsInside;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='MonitoringData']/method[@name='isInside' and count(parameter)=0]"
		public virtual unsafe bool IsInside {
			[Register ("isInside", "()Z", "GetIsInsideHandler")]
			get {
				if (id_isInside == IntPtr.Zero)
					id_isInside = JNIEnv.GetMethodID (class_ref, "isInside", "()Z");
				// For a subclass the nonvirtual call reaches the Java implementation directly, so
				// a C# override calling base.IsInside does not recurse into itself.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isInside);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, id_isInside);
			}
		}

		static Delegate cb_getRegion;
		static IntPtr id_getRegion;
#pragma warning disable 0169
		static Delegate GetGetRegionHandler ()
		{
			if (cb_getRegion == null)
				cb_getRegion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRegion);
			return cb_getRegion;
		}

		/// <summary>
		/// Returns a new local reference to the managed Region's Java peer; a null Region becomes a
		/// zero handle, which Java sees as null.
		/// </summary>
		static IntPtr n_GetRegion (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.Service.MonitoringData __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.MonitoringData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Region);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='MonitoringData']/method[@name='getRegion' and count(parameter)=0]"
		public virtual unsafe global::BeldeRel.IBeaconAndroid.Region Region {
			[Register ("getRegion", "()Lcom/belderel/ibeacon/Region;", "GetGetRegionHandler")]
			get {
				if (id_getRegion == IntPtr.Zero)
					id_getRegion = JNIEnv.GetMethodID (class_ref, "getRegion", "()Lcom/belderel/ibeacon/Region;");
				// The returned local reference is handed to the wrapper via TransferLocalRef, so
				// callers need not release it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Region> (JNIEnv.CallObjectMethod  (Handle, id_getRegion), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Region> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getRegion), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_describeContents;
		static IntPtr id_describeContents;
#pragma warning disable 0169
		static Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
			return cb_describeContents;
		}

		/// <summary>
		/// Java entry point for a C# override of DescribeContents; the int goes back to Java
		/// unchanged.
		/// </summary>
		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.Service.MonitoringData __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.MonitoringData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DescribeContents ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='MonitoringData']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual unsafe int DescribeContents ()
		{
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			// A subclass takes the nonvirtual path so base.DescribeContents() runs the Java
			// method.
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod  (Handle, id_describeContents);
			else
				return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, id_describeContents);
		}

		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
		static IntPtr id_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Java still owns the Parcel reference, so it is wrapped with DoNotTransfer; the int flags
		/// are cast straight to ParcelableWriteFlags, which keeps any bits the enum does not name.
		/// </summary>
		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1)
		{
			global::BeldeRel.IBeaconAndroid.Service.MonitoringData __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.MonitoringData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Parcel p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.ParcelableWriteFlags p1 = (global::Android.OS.ParcelableWriteFlags) native_p1;
			__this.WriteToParcel (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='MonitoringData']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel (global::Android.OS.Parcel p0, global::Android.OS.ParcelableWriteFlags p1)
		{
			// Flags go to Java as their int value, mirroring the cast in n_WriteToParcel; for a
			// subclass the nonvirtual call means base.WriteToParcel runs the Java implementation
			// rather than re-entering the override.
			if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_writeToParcel_Landroid_os_Parcel_I, new JValue (p0), new JValue ((int) p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_writeToParcel_Landroid_os_Parcel_I, new JValue (p0), new JValue ((int) p1));
			} finally {
			}
		}

	}
}
