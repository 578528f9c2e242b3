/*
 * Tells the Android runtime which managed type stands for each Java class in two packages, and
 * wraps one Java exception class. RegisterPackages hands TypeManager two package prefixes, paired
 * by position with two lookup functions. When the runtime needs a managed type for a Java class in
 * one of those packages, it calls the matching function. That function builds its mapping table on
 * first use and resolves the managed type name with Type.GetType. BleNotAvailableException follows
 * the same JNI pattern as the other wrappers, and adds the creation and release of a Java string
 * for its message.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

using IBeacon = global::BeldeRel.IBeaconAndroid.IBeacon;
using IBeaconManager = global::BeldeRel.IBeaconAndroid.IBeaconManager;
using Region = global::BeldeRel.IBeaconAndroid.Region;

namespace Java.Interop {
	/// <summary>
	/// Holds static state only. Each mapping array stays null until its package is first looked up.
	/// </summary>
	internal class __TypeRegistrations {

		static string[] package_com_belderel_ibeacon_mappings;
		static string[] package_com_belderel_ibeacon_service_mappings;

		public static void RegisterPackages ()
		{
			// The prefix array and the converter array are matched by index: the first prefix uses
			// lookup_com_belderel_ibeacon_package and the second uses the service lookup.
			// Reordering one array without the other would send lookups to the wrong table.
			TypeManager.RegisterPackages (new string[]{
				"com/belderel/ibeacon",
				"com/belderel/ibeacon/service"
			},
			new global::System.Converter<string, global::System.Type>[]{
				new global::System.Converter<string, global::System.Type>(lookup_com_belderel_ibeacon_package),
				new global::System.Converter<string, global::System.Type>(lookup_com_belderel_ibeacon_service_package)
			});
		}

		/// <summary>
		/// Returns null when the Java name has no entry, or when Type.GetType cannot resolve the
		/// mapped name.
		/// </summary>
		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			global::System.Type type = null;
			var typeName = TypeManager.LookupTypeMapping (mappings, javaType);
			if (typeName != null)
				type = global::System.Type.GetType (typeName);
			return type;
		}

		static global::System.Type lookup_com_belderel_ibeacon_package (string klass)
		{
			// Built on the first lookup in this package and kept afterwards.
			if (package_com_belderel_ibeacon_mappings == null) {
				// Each entry has the form java/name:Managed.Name, with nested Java classes written
				// with '$' and their managed names with '/'. For example, a lookup of
				// com/belderel/ibeacon/Region yields BeldeRel.IBeaconAndroid.Region, which Lookup
				// then passes to Type.GetType.
				package_com_belderel_ibeacon_mappings = new string [] {
					"com/belderel/ibeacon/BleNotAvailableException:BeldeRel.IBeaconAndroid.BleNotAvailableException",
					"com/belderel/ibeacon/IBeacon:BeldeRel.IBeaconAndroid.IBeacon",
					"com/belderel/ibeacon/IBeaconIntentProcessor:BeldeRel.IBeaconAndroid.IBeaconIntentProcessor",
					"com/belderel/ibeacon/IBeaconManager:BeldeRel.IBeaconAndroid.IBeaconManager",
					"com/belderel/ibeacon/IBeaconManager$ConsumerInfo:BeldeRel.IBeaconAndroid.IBeaconManager/ConsumerInfo",
					"com/belderel/ibeacon/Region:BeldeRel.IBeaconAndroid.Region",
				};
			}
			return Lookup (package_com_belderel_ibeacon_mappings, klass);
		}

		static global::System.Type lookup_com_belderel_ibeacon_service_package (string klass)
		{
			if (package_com_belderel_ibeacon_service_mappings == null) {
				// Uses the same entry format for the service package, so any Java class without an
				// entry here resolves to null.
				package_com_belderel_ibeacon_service_mappings = new string [] {
					"com/belderel/ibeacon/service/Callback:BeldeRel.IBeaconAndroid.Service.Callback",
					"com/belderel/ibeacon/service/IBeaconData:BeldeRel.IBeaconAndroid.Service.IBeaconData",
					"com/belderel/ibeacon/service/IBeaconService:BeldeRel.IBeaconAndroid.Service.IBeaconService",
					"com/belderel/ibeacon/service/IBeaconService$IBeaconBinder:BeldeRel.IBeaconAndroid.Service.IBeaconService/IBeaconBinder",
					"com/belderel/ibeacon/service/IBeaconService$IncomingHandler:BeldeRel.IBeaconAndroid.Service.IBeaconService/IncomingHandler",
					"com/belderel/ibeacon/service/IBeaconService$ScanData:BeldeRel.IBeaconAndroid.Service.IBeaconService/ScanData",
					"com/belderel/ibeacon/service/IBeaconService$ScanProcessor:BeldeRel.IBeaconAndroid.Service.IBeaconService/ScanProcessor",
					"com/belderel/ibeacon/service/MonitoringData:BeldeRel.IBeaconAndroid.Service.MonitoringData",
					"com/belderel/ibeacon/service/MonitorState:BeldeRel.IBeaconAndroid.Service.MonitorState",
					"com/belderel/ibeacon/service/RangeState:BeldeRel.IBeaconAndroid.Service.RangeState",
					"com/belderel/ibeacon/service/RangingData:BeldeRel.IBeaconAndroid.Service.RangingData",
					"com/belderel/ibeacon/service/RegionData:BeldeRel.IBeaconAndroid.Service.RegionData",
					"com/belderel/ibeacon/service/StartRMData:BeldeRel.IBeaconAndroid.Service.StartRMData",
				};
			}
			return Lookup (package_com_belderel_ibeacon_service_mappings, klass);
		}
	}
}

namespace BeldeRel.IBeaconAndroid {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='BleNotAvailableException']"
	[global::Android.Runtime.Register ("com/belderel/ibeacon/BleNotAvailableException", DoNotGenerateAcw=true)]
	public class BleNotAvailableException : global::Java.Lang.RuntimeException {

		/// <summary>
		/// Filled by FindClass on the first read of class_ref and reused after that.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/belderel/ibeacon/BleNotAvailableException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BleNotAvailableException); }
		}

		/// <summary>
		/// Wraps an existing Java exception reference instead of creating a new one.
		/// </summary>
		protected BleNotAvailableException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='BleNotAvailableException']/constructor[@name='BleNotAvailableException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe BleNotAvailableException (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Already bound, so no new Java exception object is created.
			if (Handle != IntPtr.Zero)
				return;

			// The message becomes a Java string whose local reference must be released. The
			// finally block deletes it whether construction succeeds or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			const string __id = "(Ljava/lang/String;)V";
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

				// Subclasses construct through their own Java type. Only the exact exception type
				// uses the cached (String) constructor ID.
				if (GetType () != typeof (BleNotAvailableException)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), __id, __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");

				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
			} finally {
				// Releasing the string here keeps repeated construction from piling up local
				// references in the current JNI frame.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
