/*
 * Wraps the Java Parcelable class com/belderel/ibeacon/service/RangingData and lets managed code
 * construct it, read its beacons and region, and serialize it through JNI. One constructor takes
 * IBeacon items with a Region, and the other takes IBeaconData items with a RegionData. The
 * getters always return IBeaconData and RegionData. The static Creator property reads and writes
 * the Java CREATOR field that Android's Parcel mechanism uses to rebuild instances, while
 * DescribeContents and WriteToParcel forward the IParcelable contract to Java. JNI IDs are looked
 * up on first use and kept in static fields, and each cb_/n_ pair routes Java calls back to
 * managed overrides.
 */
using System;
using System.Drawing;

using Android.Runtime;
using Android.OS;
using Java.Interop;
using System.Collections.Generic;

namespace BeldeRel.IBeaconAndroid.Service {

	[global::Android.Runtime.Register ("com/belderel/ibeacon/service/RangingData", DoNotGenerateAcw=true)]
	public class RangingData : global::Java.Lang.Object, global::Android.OS.IParcelable {

		/// <summary>
		/// Holds the CREATOR static field ID, which is looked up on the first get or set and shared
		/// by both accessors.
		/// </summary>
		static IntPtr CREATOR_jfieldId;
		[global::Android.Runtime.Register ("CREATOR")]
		public static Android.OS.IParcelableCreator Creator {
			get {
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId);
				// TransferLocalRef lets the wrapper own the local reference returned by
				// GetStaticObjectField.
				return global::Java.Lang.Object.GetObject<Android.OS.IParcelableCreator> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				// value becomes a temporary local reference. The static field holds its own
				// reference once it is set, so the local one is deleted right after the store.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, CREATOR_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
		/// <summary>
		/// Holds the cached class handle that class_ref fills through FindClass on first access.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/belderel/ibeacon/service/RangingData", ref java_class_handle);
			}
		}

		/// <summary>
		/// These two overrides drive the virtual versus nonvirtual choice made in every member
		/// below.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (RangingData); }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java RangingData that already exists.
		/// </summary>
		protected RangingData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_;
		[Register (".ctor", "(Ljava/util/Collection;Lcom/belderel/ibeacon/Region;)V", "")]
		public RangingData (global::System.Collections.Generic.ICollection<global::BeldeRel.IBeaconAndroid.IBeacon> p0, global::BeldeRel.IBeaconAndroid.Region p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already present when the runtime activated this peer for a
			// Java-created object, so the constructor stops here.
			if (Handle != IntPtr.Zero)
				return;

			// native_p0 is a local reference to a Java form of p0. It is released with
			// DeleteLocalRef on both exit paths below.
			IntPtr native_p0 = JavaCollection<global::BeldeRel.IBeaconAndroid.IBeacon>.ToLocalJniHandle (p0);
			// A managed subclass creates its own Java type by signature instead of using the
			// cached RangingData constructor ID.
			if (GetType () != typeof (RangingData)) {
				// The Java arguments come from ToInteroperableCollection, which is called once for
				// StartCreateInstance and again for FinishCreateInstance.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/util/Collection;Lcom/belderel/ibeacon/Region;)V", new JValue (p0.ToInteroperableCollection ()), new JValue (p1)),
						JniHandleOwnership.TransferLocalRef);
				// The Java constructor runs after SetHandle has bound the object, so calls made
				// from inside the constructor can reach this peer.
				JNIEnv.FinishCreateInstance (Handle, "(Ljava/util/Collection;Lcom/belderel/ibeacon/Region;)V", new JValue (p0.ToInteroperableCollection ()), new JValue (p1));
				JNIEnv.DeleteLocalRef (native_p0);
				return;
			}

			// The constructor ID is resolved on the first direct construction and reused
			// afterward.
			if (id_ctor_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_ == IntPtr.Zero)
				id_ctor_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/util/Collection;Lcom/belderel/ibeacon/Region;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_, new JValue (p0.ToInteroperableCollection ()), new JValue (p1)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_util_Collection_Lcom_belderel_ibeacon_Region_, new JValue (p0.ToInteroperableCollection ()), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Overload resolution picks this constructor for IBeaconData items with a RegionData, and
		/// its JNI signature selects the matching Java constructor.
		/// </summary>
		static IntPtr id_ctor_Ljava_util_Collection_Lcom_belderel_ibeacon_service_RegionData_;
		[Register (".ctor", "(Ljava/util/Collection;Lcom/belderel/ibeacon/service/RegionData;)V", "")]
		public RangingData (global::System.Collections.Generic.ICollection<global::BeldeRel.IBeaconAndroid.Service.IBeaconData> p0, global::BeldeRel.IBeaconAndroid.Service.RegionData p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// This follows the same early return as the first constructor when the runtime has
			// already bound a Java object.
			if (Handle != IntPtr.Zero)
				return;

			// This local reference is released on both exit paths, matching the first constructor.
			IntPtr native_p0 = JavaCollection<global::BeldeRel.IBeaconAndroid.Service.IBeaconData>.ToLocalJniHandle (p0);
			// A subclass uses its own Java type with this constructor's signature.
			if (GetType () != typeof (RangingData)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/util/Collection;Lcom/belderel/ibeacon/service/RegionData;)V", new JValue (p0.ToInteroperableCollection ()), new JValue (p1)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Ljava/util/Collection;Lcom/belderel/ibeacon/service/RegionData;)V", new JValue (p0.ToInteroperableCollection ()), new JValue (p1));
				JNIEnv.DeleteLocalRef (native_p0);
				return;
			}

			// This is a separate cached ID because a constructor ID is bound to one exact
			// signature.
			if (id_ctor_Ljava_util_Collection_Lcom_belderel_ibeacon_service_RegionData_ == IntPtr.Zero)
				id_ctor_Ljava_util_Collection_Lcom_belderel_ibeacon_service_RegionData_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/util/Collection;Lcom/belderel/ibeacon/service/RegionData;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_util_Collection_Lcom_belderel_ibeacon_service_RegionData_, new JValue (p0.ToInteroperableCollection ()), new JValue (p1)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_util_Collection_Lcom_belderel_ibeacon_service_RegionData_, new JValue (p0.ToInteroperableCollection ()), new JValue (p1));
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// This field is separate from the RangeState field of the same name, because static fields
		/// belong to their declaring class.
		/// </summary>
		static Delegate cb_getIBeacons;
#pragma warning disable 0169
		static Delegate GetGetIBeaconsHandler ()
		{
			if (cb_getIBeacons == null)
				cb_getIBeacons = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIBeacons);
			return cb_getIBeacons;
		}

		/// <summary>
		/// Java calls of getIBeacons arrive here and read the virtual IBeacons of the managed peer.
		/// </summary>
		static IntPtr n_GetIBeacons (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.Service.RangingData __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.RangingData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed collection is handed back as a Java Collection local reference, matching
			// the ()Ljava/util/Collection; signature.
			return JavaCollection<global::BeldeRel.IBeaconAndroid.Service.IBeaconData>.ToLocalJniHandle (__this.IBeacons);
		}
#pragma warning restore 0169

		static IntPtr id_getIBeacons;
		/// <summary>
		/// Items are typed as IBeaconData even when the object was built through the IBeacon
		/// constructor.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.ICollection<global::BeldeRel.IBeaconAndroid.Service.IBeaconData> IBeacons {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='RangingData']/method[@name='getIBeacons' and count(parameter)=0]"
			[Register ("getIBeacons", "()Ljava/util/Collection;", "GetGetIBeaconsHandler")]
			get {
				if (id_getIBeacons == IntPtr.Zero)
					id_getIBeacons = JNIEnv.GetMethodID (class_ref, "getIBeacons", "()Ljava/util/Collection;");
				// An exact RangingData calls virtually, while a subclass calls the Java
				// implementation nonvirtually so a base call does not loop back into its own
				// override.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaCollection<global::BeldeRel.IBeaconAndroid.Service.IBeaconData>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getIBeacons), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaCollection<global::BeldeRel.IBeaconAndroid.Service.IBeaconData>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getIBeacons), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getRegion;
#pragma warning disable 0169
		static Delegate GetGetRegionHandler ()
		{
			if (cb_getRegion == null)
				cb_getRegion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRegion);
			return cb_getRegion;
		}

		/// <summary>
		/// Java calls of getRegion arrive here, and the result goes back as a new local reference.
		/// </summary>
		static IntPtr n_GetRegion (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.Service.RangingData __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.RangingData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Region);
		}
#pragma warning restore 0169

		static IntPtr id_getRegion;
		/// <summary>
		/// The region is exposed as RegionData, which may differ from the Region type passed to the
		/// first constructor.
		/// </summary>
		public virtual unsafe global::BeldeRel.IBeaconAndroid.Service.RegionData Region {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='RangingData']/method[@name='getRegion' and count(parameter)=0]"
			[Register ("getRegion", "()Lcom/belderel/ibeacon/service/RegionData;", "GetGetRegionHandler")]
			get {
				if (id_getRegion == IntPtr.Zero)
					id_getRegion = JNIEnv.GetMethodID (class_ref, "getRegion", "()Lcom/belderel/ibeacon/service/RegionData;");
				// This uses the same dispatch rule as IBeacons, and the wrapper takes ownership of
				// the returned reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.RegionData> (JNIEnv.CallObjectMethod  (Handle, id_getRegion), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.RegionData> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getRegion), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The describeContents delegate lets Java reach a managed override that is part of the
		/// Parcelable contract.
		/// </summary>
		static Delegate cb_describeContents;
#pragma warning disable 0169
		static Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, Int32>) n_DescribeContents);
			return cb_describeContents;
		}

		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.Service.RangingData __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.RangingData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The int result goes back to Java unchanged.
			return __this.DescribeContents ();
		}
#pragma warning restore 0169

		static IntPtr id_describeContents;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='RangingData']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual unsafe int DescribeContents ()
		{
			// The describeContents ID is resolved once and kept.
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			// This uses the same virtual versus nonvirtual rule as the getters.
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod  (Handle, id_describeContents);
			else
				return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, id_describeContents);
		}

		/// <summary>
		/// Java calls to writeToParcel reach managed overrides through this delegate.
		/// </summary>
		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Java passes the flags as a plain int in native_p1.
		/// </summary>
		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1)
		{
			global::BeldeRel.IBeaconAndroid.Service.RangingData __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.RangingData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Parcel is wrapped without ownership because Java keeps the reference.
			global::Android.OS.Parcel p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The int becomes ParcelableWriteFlags through a plain enum cast, which keeps any bit
			// values as they are.
			global::Android.OS.ParcelableWriteFlags p1 = (global::Android.OS.ParcelableWriteFlags) native_p1;
			__this.WriteToParcel (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_writeToParcel_Landroid_os_Parcel_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='RangingData']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel (Android.OS.Parcel p0, Android.OS.ParcelableWriteFlags p1)
		{
			// The writeToParcel ID is resolved on first use.
			if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_writeToParcel_Landroid_os_Parcel_I, new JValue (p0), new JValue ((int) p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_writeToParcel_Landroid_os_Parcel_I, new JValue (p0), new JValue ((int) p1));
		}

	}
}
