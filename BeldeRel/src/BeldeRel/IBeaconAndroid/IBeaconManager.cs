/*
 * Exposes a Java beacon manager class to managed code by resolving its class, fields and methods
 * through JNI on first use and caching each handle or ID in a static field that all instances
 * share. Calls from managed code go out through the public virtual methods, which pack arguments
 * into JValue arrays and invoke the Java method on the object behind Handle. Calls that start in
 * Java and target a managed subclass come back through the static n_ methods, which the runtime
 * finds through the connector names in each Register attribute. Every wrapper compares GetType()
 * with ThresholdType to choose between virtual and non-virtual JNI dispatch. A nested type wraps
 * the Java per-consumer record the same way, exposing its two boolean fields directly.
 */
using System;
using Android.Runtime;

namespace BeldeRel.IBeaconAndroid {
	/// <summary>
	/// Register with DoNotGenerateAcw=true maps this type onto an existing Java class, so no Java
	/// callable wrapper is built for it, while managed subclasses get their own. Every wrapper
	/// method below uses the ThresholdClass and ThresholdType overrides to decide whether the call
	/// is made on this exact type or on a subclass.
	/// </summary>
	[global::Android.Runtime.Register ("com/belderel/ibeacon/IBeaconManager", DoNotGenerateAcw=true)]
	public class IBeaconManager : global::Java.Lang.Object {

		/// <summary>
		/// These constants are compiled into each caller as literal values. They are never read
		/// from the Java class at run time, so they stay correct only while they equal the Java
		/// fields named in their Register attributes.
		/// </summary>
		[global::Android.Runtime.Register ("DEFAULT_BACKGROUND_BETWEEN_SCAN_PERIOD")]
		public const long DefaultBackgroundBetweenScanPeriod = (long) 300000;

		/// <summary>
		/// The defaults are plain longs, and the four period setters take the same long type. A
		/// default can therefore be passed straight to its matching setter, as in
		/// SetBackgroundScanPeriod(DefaultBackgroundScanPeriod).
		/// </summary>
		[global::Android.Runtime.Register ("DEFAULT_BACKGROUND_SCAN_PERIOD")]
		public const long DefaultBackgroundScanPeriod = (long) 10000;

		/// <summary>
		/// A value of 0 is passed through like any other. None of the period setters below checks
		/// its argument, so any range rule on the periods is enforced on the Java side or not at
		/// all.
		/// </summary>
		[global::Android.Runtime.Register ("DEFAULT_FOREGROUND_BETWEEN_SCAN_PERIOD")]
		public const long DefaultForegroundBetweenScanPeriod = (long) 0;

		[global::Android.Runtime.Register ("DEFAULT_FOREGROUND_SCAN_PERIOD")]
		public const long DefaultForegroundScanPeriod = (long) 1100;

		/// <summary>
		/// Cached JNI field ID for the static boolean, where zero means it has not been looked up
		/// yet. Both accessors fill it on first use, so whichever runs first pays for the lookup.
		/// </summary>
		static IntPtr LOG_DEBUG_jfieldId;

		/// <summary>
		/// Each get and set goes straight to the Java static field and keeps no managed copy, so a
		/// value written from Java is seen on the next get.
		/// </summary>
		[global::Android.Runtime.Register ("LOG_DEBUG")]
		public static bool LogDebug {
			get {
				if (LOG_DEBUG_jfieldId == IntPtr.Zero)
					LOG_DEBUG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOG_DEBUG", "Z");
				// "Z" is the JNI type code for boolean. It must match the Java field's declared
				// type, or the field lookup fails before any read happens.
				return JNIEnv.GetStaticBooleanField (class_ref, LOG_DEBUG_jfieldId);
			}
			set {
				if (LOG_DEBUG_jfieldId == IntPtr.Zero)
					LOG_DEBUG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOG_DEBUG", "Z");
				JNIEnv.SetStaticField (class_ref, LOG_DEBUG_jfieldId, value);
			}
		}

		/// <summary>
		/// Static field ID for the class-wide manager reference, shared by the getter and the
		/// setter below.
		/// </summary>
		static IntPtr client_jfieldId;

		/// <summary>
		/// Protected and static, so only this class and its subclasses can read or replace the
		/// manager instance that the Java class keeps for the whole class. The lookup signature
		/// names the Java manager type itself.
		/// </summary>
		[global::Android.Runtime.Register ("client")]
		protected static global::BeldeRel.IBeaconAndroid.IBeaconManager Client {
			get {
				if (client_jfieldId == IntPtr.Zero)
					client_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "client", "Lcom/belderel/ibeacon/IBeaconManager;");
				// GetStaticObjectField returns a JNI local reference that has to be released by
				// someone.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, client_jfieldId);
				// TransferLocalRef hands that local reference to GetObject. GetObject returns an
				// existing managed peer if the object already has one, or wraps it, and in both
				// cases takes care of the local reference, so repeated reads do not pile up
				// references.
				return global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (client_jfieldId == IntPtr.Zero)
					client_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "client", "Lcom/belderel/ibeacon/IBeaconManager;");
				// ToLocalJniHandle makes a new local reference to the value's Java object for the
				// duration of the store.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, client_jfieldId, native_value);
				// The Java field now holds its own reference, so the temporary local one is
				// deleted at once. Leaving it would fill the calling thread's local reference
				// frame if the setter ran in a long loop.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Instance field IDs come from GetFieldID and are paired with Handle, so each access reads
		/// or writes the field on this particular Java object rather than on the class.
		/// </summary>
		static IntPtr monitorNotifier_jfieldId;

		/// <summary>
		/// Raw access to the Java field that bypasses any Java getter or setter. The public
		/// MonitoringNotifier property instead calls getMonitoringNotifier, and SetMonitorNotifier
		/// calls the Java setter.
		/// </summary>
		[global::Android.Runtime.Register ("monitorNotifier")]
		protected global::BeldeRel.IBeaconAndroid.IMonitorNotifier MonitorNotifier {
			get {
				if (monitorNotifier_jfieldId == IntPtr.Zero)
					monitorNotifier_jfieldId = JNIEnv.GetFieldID (class_ref, "monitorNotifier", "Lcom/belderel/ibeacon/MonitorNotifier;");
				// The result is wrapped as the IMonitorNotifier interface binding, and the local
				// reference is transferred to GetObject just as in the static Client getter.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, monitorNotifier_jfieldId);
				return global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IMonitorNotifier> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (monitorNotifier_jfieldId == IntPtr.Zero)
					monitorNotifier_jfieldId = JNIEnv.GetFieldID (class_ref, "monitorNotifier", "Lcom/belderel/ibeacon/MonitorNotifier;");
				// The setter follows the same three steps as Client: make a local reference, store
				// it in the field, then delete the local reference.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, monitorNotifier_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static IntPtr rangeNotifier_jfieldId;

		/// <summary>
		/// Direct field access for the ranging listener, mirroring MonitorNotifier. The public
		/// RangingNotifier getter and SetRangeNotifier go through Java methods instead of this
		/// field.
		/// </summary>
		[global::Android.Runtime.Register ("rangeNotifier")]
		protected global::BeldeRel.IBeaconAndroid.IRangeNotifier RangeNotifier {
			get {
				if (rangeNotifier_jfieldId == IntPtr.Zero)
					rangeNotifier_jfieldId = JNIEnv.GetFieldID (class_ref, "rangeNotifier", "Lcom/belderel/ibeacon/RangeNotifier;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, rangeNotifier_jfieldId);
				return global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IRangeNotifier> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (rangeNotifier_jfieldId == IntPtr.Zero)
					rangeNotifier_jfieldId = JNIEnv.GetFieldID (class_ref, "rangeNotifier", "Lcom/belderel/ibeacon/RangeNotifier;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, rangeNotifier_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static IntPtr rangingTracker_jfieldId;

		/// <summary>
		/// The field's wrapper type lives in the separate Com.Belderel.Ibeacon.Client namespace, so
		/// that binding must be part of the build for this property to compile.
		/// </summary>
		[global::Android.Runtime.Register ("rangingTracker")]
		protected global::Com.Belderel.Ibeacon.Client.RangingTracker RangingTracker {
			get {
				if (rangingTracker_jfieldId == IntPtr.Zero)
					rangingTracker_jfieldId = JNIEnv.GetFieldID (class_ref, "rangingTracker", "Lcom/belderel/ibeacon/client/RangingTracker;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, rangingTracker_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Belderel.Ibeacon.Client.RangingTracker> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (rangingTracker_jfieldId == IntPtr.Zero)
					rangingTracker_jfieldId = JNIEnv.GetFieldID (class_ref, "rangingTracker", "Lcom/belderel/ibeacon/client/RangingTracker;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetField (Handle, rangingTracker_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Global reference to the Java class, filled on the first access to class_ref and reused
		/// afterwards. It is internal, so other types in this assembly can see it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// When FindClass is given a ref argument, it looks the class up only while the
				// handle is zero and stores a global reference there. Later calls return that
				// cached handle, and every field and method ID lookup in this class goes through
				// it.
				return JNIEnv.FindClass ("com/belderel/ibeacon/IBeaconManager", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark this binding's place in the hierarchy. On an
		/// instance whose runtime type is exactly IBeaconManager, calls dispatch virtually in Java.
		/// On a managed subclass, calls go non-virtually to this class's Java method, because a
		/// virtual call would reach the subclass's Java wrapper, come back into the managed
		/// override and recurse.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Every wrapper method compares this with GetType(). A subclass that overrode it with its
		/// own type would always take the virtual branch and could loop through its own override.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (IBeaconManager); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, for example when
		/// GetObject meets an unwrapped manager. The transfer argument tells whether the new
		/// wrapper owns the reference it is given.
		/// </summary>
		protected IBeaconManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached ID of the Java constructor that takes a Context. Only the exact-type branch of
		/// the constructor below uses it.
		/// </summary>
		static IntPtr id_ctor_Landroid_content_Context_;
		/// <summary>
		/// Passing IntPtr.Zero to the base constructor means no Java object exists yet. The body
		/// creates one unless the Java side has already done so.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		protected IBeaconManager (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java object came first and this managed peer is being
			// attached to it, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java class to build is the subclass's own Java wrapper.
			// Creation therefore goes by Type and signature string instead of this class's cached
			// constructor ID.
			if (GetType () != typeof (IBeaconManager)) {
				// Creation is split into two steps. StartCreateInstance allocates the object, and
				// SetHandle binds it to this peer before FinishCreateInstance runs the Java
				// constructor, so any overridden method called during that constructor finds a
				// live managed peer.
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", new JValue (p0));
				return;
			}

			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
			// On the exact-type path, the cached constructor ID is used for both halves, and the
			// same Context JValue is passed to each.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, new JValue (p0));
		}

		/// <summary>
		/// The delegate is kept in a static field, so the same callable is returned every time and
		/// is not garbage-collected while native code still holds a pointer to it.
		/// </summary>
		static Delegate cb_getMonitoringNotifier;
#pragma warning disable 0169
		/// <summary>
		/// This is the connector named in MonitoringNotifier's Register attribute, and the runtime
		/// calls it when it registers natives for a managed subclass's Java wrapper.
		/// JNINativeWrapper.CreateDelegate wraps the target so that a managed exception goes to the
		/// runtime's handler instead of unwinding through native frames.
		/// </summary>
		static Delegate GetGetMonitoringNotifierHandler ()
		{
			if (cb_getMonitoringNotifier == null)
				cb_getMonitoringNotifier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMonitoringNotifier);
			return cb_getMonitoringNotifier;
		}

		/// <summary>
		/// Entry point for Java calls to getMonitoringNotifier on a managed subclass. It finds the
		/// managed peer for native__this without taking ownership of the reference, then reads the
		/// virtual property so the subclass override runs.
		/// </summary>
		static IntPtr n_GetMonitoringNotifier (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java expects a reference as the return value, so the managed result is turned into a
			// new local reference for Java to receive.
			return JNIEnv.ToLocalJniHandle (__this.MonitoringNotifier);
		}
#pragma warning restore 0169

		static IntPtr id_getMonitoringNotifier;
		/// <summary>
		/// Calls the Java getter rather than reading the monitorNotifier field. When a subclass
		/// overrides this property, Java code reaches the override through n_GetMonitoringNotifier.
		/// </summary>
		public virtual global::BeldeRel.IBeaconAndroid.IMonitorNotifier MonitoringNotifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='getMonitoringNotifier' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getMonitoringNotifier", "()Lcom/belderel/ibeacon/MonitorNotifier;", "GetGetMonitoringNotifierHandler")]
			get {
				if (id_getMonitoringNotifier == IntPtr.Zero)
					id_getMonitoringNotifier = JNIEnv.GetMethodID (class_ref, "getMonitoringNotifier", "()Lcom/belderel/ibeacon/MonitorNotifier;");
				// On the exact type this is an ordinary virtual call. On a subclass it is a
				// non-virtual call through ThresholdClass, because a virtual call would go from
				// the subclass's Java wrapper back into the managed override and then here again
				// without end.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IMonitorNotifier> (JNIEnv.CallObjectMethod  (Handle, id_getMonitoringNotifier), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IMonitorNotifier> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getMonitoringNotifier), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getRangingNotifier;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the ranging-listener getter. It lazily builds the same kind of wrapped
		/// delegate as the monitoring one above.
		/// </summary>
		static Delegate GetGetRangingNotifierHandler ()
		{
			if (cb_getRangingNotifier == null)
				cb_getRangingNotifier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRangingNotifier);
			return cb_getRangingNotifier;
		}

		static IntPtr n_GetRangingNotifier (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a fresh local reference to the listener that the managed override produced,
			// in the same way as n_GetMonitoringNotifier.
			return JNIEnv.ToLocalJniHandle (__this.RangingNotifier);
		}
#pragma warning restore 0169

		static IntPtr id_getRangingNotifier;
		/// <summary>
		/// Reads the ranging listener through Java's getRangingNotifier method, not the
		/// rangeNotifier field, so it uses the same dispatch rule as MonitoringNotifier.
		/// </summary>
		public virtual global::BeldeRel.IBeaconAndroid.IRangeNotifier RangingNotifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='getRangingNotifier' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getRangingNotifier", "()Lcom/belderel/ibeacon/RangeNotifier;", "GetGetRangingNotifierHandler")]
			get {
				if (id_getRangingNotifier == IntPtr.Zero)
					id_getRangingNotifier = JNIEnv.GetMethodID (class_ref, "getRangingNotifier", "()Lcom/belderel/ibeacon/RangeNotifier;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IRangeNotifier> (JNIEnv.CallObjectMethod  (Handle, id_getRangingNotifier), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IRangeNotifier> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getRangingNotifier), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_bind_Lcom_belderel_ibeacon_IBeaconConsumer_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for bind. After the first call it returns the same cached delegate every time.
		/// </summary>
		static Delegate GetBind_Lcom_belderel_ibeacon_IBeaconConsumer_Handler ()
		{
			if (cb_bind_Lcom_belderel_ibeacon_IBeaconConsumer_ == null)
				cb_bind_Lcom_belderel_ibeacon_IBeaconConsumer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Bind_Lcom_belderel_ibeacon_IBeaconConsumer_);
			return cb_bind_Lcom_belderel_ibeacon_IBeaconConsumer_;
		}

		/// <summary>
		/// Both references arrive from Java and remain owned by the Java caller, which is why the
		/// manager and the consumer are both fetched with DoNotTransfer. The consumer is typed as
		/// the IBeaconConsumer interface binding.
		/// </summary>
		static void n_Bind_Lcom_belderel_ibeacon_IBeaconConsumer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::BeldeRel.IBeaconAndroid.IBeaconConsumer context = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconConsumer> (native_context, JniHandleOwnership.DoNotTransfer);
			// The call is virtual, so when the call starts in Java, a subclass's Bind override
			// handles it.
			__this.Bind (context);
		}
#pragma warning restore 0169

		static IntPtr id_bind_Lcom_belderel_ibeacon_IBeaconConsumer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='com.belderel.ibeacon.IBeaconConsumer']]"
		[global::Android.Runtime.Register ("bind", "(Lcom/belderel/ibeacon/IBeaconConsumer;)V", "GetBind_Lcom_belderel_ibeacon_IBeaconConsumer_Handler")]
		public virtual void Bind (global::BeldeRel.IBeaconAndroid.IBeaconConsumer context)
		{
			// The method ID is looked up once and then reused. Its signature names the consumer
			// interface type, so the argument crosses to Java as the JNI handle of its Java peer.
			if (id_bind_Lcom_belderel_ibeacon_IBeaconConsumer_ == IntPtr.Zero)
				id_bind_Lcom_belderel_ibeacon_IBeaconConsumer_ = JNIEnv.GetMethodID (class_ref, "bind", "(Lcom/belderel/ibeacon/IBeaconConsumer;)V");
			// Arguments go into a JValue array in Java parameter order. This array has one slot,
			// holding the consumer.
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (context);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_bind_Lcom_belderel_ibeacon_IBeaconConsumer_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_bind_Lcom_belderel_ibeacon_IBeaconConsumer_, __args);
		}

		static Delegate cb_checkAvailability;
#pragma warning disable 0169
		/// <summary>
		/// Connector for checkAvailability. The delegate type ends in bool because the Java method
		/// returns a boolean.
		/// </summary>
		static Delegate GetCheckAvailabilityHandler ()
		{
			if (cb_checkAvailability == null)
				cb_checkAvailability = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_CheckAvailability);
			return cb_checkAvailability;
		}

		/// <summary>
		/// A Java boolean maps directly to bool, so the managed result goes back to Java without
		/// any handle conversion.
		/// </summary>
		static bool n_CheckAvailability (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CheckAvailability ();
		}
#pragma warning restore 0169

		static IntPtr id_checkAvailability;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='checkAvailability' and count(parameter)=0]"
		[global::Android.Runtime.Register ("checkAvailability", "()Z", "GetCheckAvailabilityHandler")]
		public virtual bool CheckAvailability ()
		{
			// Signature ()Z means no arguments and a boolean result. The zero-argument JNIEnv
			// overloads are used, so no JValue array is built.
			if (id_checkAvailability == IntPtr.Zero)
				id_checkAvailability = JNIEnv.GetMethodID (class_ref, "checkAvailability", "()Z");
			// The dispatch choice matches every other instance method: virtual for the exact type,
			// non-virtual through ThresholdClass for subclasses.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_checkAvailability);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, id_checkAvailability);
		}

		/// <summary>
		/// A static Java method, so it is found with GetStaticMethodID and called on class_ref with
		/// no instance Handle. Its Register attribute names no connector. Both constructors are
		/// protected, so callers outside the class hierarchy obtain instances from this method.
		/// </summary>
		static IntPtr id_getInstanceForApplication_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='getInstanceForApplication' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getInstanceForApplication", "(Landroid/content/Context;)Lcom/belderel/ibeacon/IBeaconManager;", "")]
		public static global::BeldeRel.IBeaconAndroid.IBeaconManager GetInstanceForApplication (global::Android.Content.Context context)
		{
			if (id_getInstanceForApplication_Landroid_content_Context_ == IntPtr.Zero)
				id_getInstanceForApplication_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getInstanceForApplication", "(Landroid/content/Context;)Lcom/belderel/ibeacon/IBeaconManager;");
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (context);
			// The returned local reference is transferred to GetObject. If Java returns the same
			// object on later calls, GetObject hands back the managed peer it already created
			// instead of building a second one.
			global::BeldeRel.IBeaconAndroid.IBeaconManager __ret = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstanceForApplication_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		static Delegate cb_isBound_Lcom_belderel_ibeacon_IBeaconConsumer_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for isBound, whose delegate takes env, this and the consumer and returns bool.
		/// </summary>
		static Delegate GetIsBound_Lcom_belderel_ibeacon_IBeaconConsumer_Handler ()
		{
			if (cb_isBound_Lcom_belderel_ibeacon_IBeaconConsumer_ == null)
				cb_isBound_Lcom_belderel_ibeacon_IBeaconConsumer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsBound_Lcom_belderel_ibeacon_IBeaconConsumer_);
			return cb_isBound_Lcom_belderel_ibeacon_IBeaconConsumer_;
		}

		/// <summary>
		/// p0 is the consumer being checked. Both handles stay owned by the Java caller.
		/// </summary>
		static bool n_IsBound_Lcom_belderel_ibeacon_IBeaconConsumer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::BeldeRel.IBeaconAndroid.IBeaconConsumer p0 = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconConsumer> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsBound (p0);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_isBound_Lcom_belderel_ibeacon_IBeaconConsumer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='isBound' and count(parameter)=1 and parameter[1][@type='com.belderel.ibeacon.IBeaconConsumer']]"
		[global::Android.Runtime.Register ("isBound", "(Lcom/belderel/ibeacon/IBeaconConsumer;)Z", "GetIsBound_Lcom_belderel_ibeacon_IBeaconConsumer_Handler")]
		public virtual bool IsBound (global::BeldeRel.IBeaconAndroid.IBeaconConsumer p0)
		{
			if (id_isBound_Lcom_belderel_ibeacon_IBeaconConsumer_ == IntPtr.Zero)
				id_isBound_Lcom_belderel_ibeacon_IBeaconConsumer_ = JNIEnv.GetMethodID (class_ref, "isBound", "(Lcom/belderel/ibeacon/IBeaconConsumer;)Z");
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);
			bool __ret;
			// __ret is set by whichever dispatch branch runs and is returned unchanged. The bound
			// state is not cached in managed code, so each call asks Java again.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_isBound_Lcom_belderel_ibeacon_IBeaconConsumer_, __args);
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, id_isBound_Lcom_belderel_ibeacon_IBeaconConsumer_, __args);
			return __ret;
		}

		static Delegate cb_setBackgroundBetweenScanPeriod_J;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the background between-scan setter. Its delegate carries the period as a
		/// long after env and this.
		/// </summary>
		static Delegate GetSetBackgroundBetweenScanPeriod_JHandler ()
		{
			if (cb_setBackgroundBetweenScanPeriod_J == null)
				cb_setBackgroundBetweenScanPeriod_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetBackgroundBetweenScanPeriod_J);
			return cb_setBackgroundBetweenScanPeriod_J;
		}

		/// <summary>
		/// The period arrives as a JNI jlong, so it needs no conversion and no ownership step.
		/// </summary>
		static void n_SetBackgroundBetweenScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBackgroundBetweenScanPeriod (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setBackgroundBetweenScanPeriod_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='setBackgroundBetweenScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("setBackgroundBetweenScanPeriod", "(J)V", "GetSetBackgroundBetweenScanPeriod_JHandler")]
		public virtual void SetBackgroundBetweenScanPeriod (long p0)
		{
			if (id_setBackgroundBetweenScanPeriod_J == IntPtr.Zero)
				id_setBackgroundBetweenScanPeriod_J = JNIEnv.GetMethodID (class_ref, "setBackgroundBetweenScanPeriod", "(J)V");
			// JValue(long) carries the value as a 64-bit jlong. The managed side checks nothing,
			// so zero or negative periods reach Java as given.
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setBackgroundBetweenScanPeriod_J, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setBackgroundBetweenScanPeriod_J, __args);
		}

		static Delegate cb_setBackgroundMode_Lcom_belderel_ibeacon_IBeaconConsumer_Z;
#pragma warning disable 0169
		/// <summary>
		/// The delegate type lists env, this, consumer and flag, then the boolean result. This
		/// matches the signature (Lcom/belderel/ibeacon/IBeaconConsumer;Z)Z.
		/// </summary>
		static Delegate GetSetBackgroundMode_Lcom_belderel_ibeacon_IBeaconConsumer_ZHandler ()
		{
			if (cb_setBackgroundMode_Lcom_belderel_ibeacon_IBeaconConsumer_Z == null)
				cb_setBackgroundMode_Lcom_belderel_ibeacon_IBeaconConsumer_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, bool>) n_SetBackgroundMode_Lcom_belderel_ibeacon_IBeaconConsumer_Z);
			return cb_setBackgroundMode_Lcom_belderel_ibeacon_IBeaconConsumer_Z;
		}

		/// <summary>
		/// p1 is the requested flag. The boolean that the managed method returns goes back to Java
		/// unchanged.
		/// </summary>
		static bool n_SetBackgroundMode_Lcom_belderel_ibeacon_IBeaconConsumer_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::BeldeRel.IBeaconAndroid.IBeaconConsumer p0 = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconConsumer> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SetBackgroundMode (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_setBackgroundMode_Lcom_belderel_ibeacon_IBeaconConsumer_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='setBackgroundMode' and count(parameter)=2 and parameter[1][@type='com.belderel.ibeacon.IBeaconConsumer'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("setBackgroundMode", "(Lcom/belderel/ibeacon/IBeaconConsumer;Z)Z", "GetSetBackgroundMode_Lcom_belderel_ibeacon_IBeaconConsumer_ZHandler")]
		public virtual bool SetBackgroundMode (global::BeldeRel.IBeaconAndroid.IBeaconConsumer p0, bool p1)
		{
			if (id_setBackgroundMode_Lcom_belderel_ibeacon_IBeaconConsumer_Z == IntPtr.Zero)
				id_setBackgroundMode_Lcom_belderel_ibeacon_IBeaconConsumer_Z = JNIEnv.GetMethodID (class_ref, "setBackgroundMode", "(Lcom/belderel/ibeacon/IBeaconConsumer;Z)Z");
			// Two arguments in Java order: index 0 is the consumer and index 1 is the flag.
			// Swapping them would make JNI read an object handle where it expects a boolean.
			JValue[] __args = new JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			bool __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_setBackgroundMode_Lcom_belderel_ibeacon_IBeaconConsumer_Z, __args);
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, id_setBackgroundMode_Lcom_belderel_ibeacon_IBeaconConsumer_Z, __args);
			return __ret;
		}

		static Delegate cb_setBackgroundScanPeriod_J;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the background scan-period setter. It has the same long-argument shape as
		/// the between-scan setter above.
		/// </summary>
		static Delegate GetSetBackgroundScanPeriod_JHandler ()
		{
			if (cb_setBackgroundScanPeriod_J == null)
				cb_setBackgroundScanPeriod_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetBackgroundScanPeriod_J);
			return cb_setBackgroundScanPeriod_J;
		}

		static void n_SetBackgroundScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the Java-supplied period to the virtual managed method, so a subclass
			// override sees every call that starts in Java.
			__this.SetBackgroundScanPeriod (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setBackgroundScanPeriod_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='setBackgroundScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("setBackgroundScanPeriod", "(J)V", "GetSetBackgroundScanPeriod_JHandler")]
		public virtual void SetBackgroundScanPeriod (long p0)
		{
			if (id_setBackgroundScanPeriod_J == IntPtr.Zero)
				id_setBackgroundScanPeriod_J = JNIEnv.GetMethodID (class_ref, "setBackgroundScanPeriod", "(J)V");
			// A single jlong argument, for example DefaultBackgroundScanPeriod, which is 10000,
			// sent as is.
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setBackgroundScanPeriod_J, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setBackgroundScanPeriod_J, __args);
		}

		static Delegate cb_setForegroundBetweenScanPeriod_J;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the foreground between-scan setter.
		/// </summary>
		static Delegate GetSetForegroundBetweenScanPeriod_JHandler ()
		{
			if (cb_setForegroundBetweenScanPeriod_J == null)
				cb_setForegroundBetweenScanPeriod_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetForegroundBetweenScanPeriod_J);
			return cb_setForegroundBetweenScanPeriod_J;
		}

		static void n_SetForegroundBetweenScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The peer lookup uses DoNotTransfer because native__this belongs to the Java caller
			// for the duration of the call.
			__this.SetForegroundBetweenScanPeriod (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setForegroundBetweenScanPeriod_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='setForegroundBetweenScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("setForegroundBetweenScanPeriod", "(J)V", "GetSetForegroundBetweenScanPeriod_JHandler")]
		public virtual void SetForegroundBetweenScanPeriod (long p0)
		{
			if (id_setForegroundBetweenScanPeriod_J == IntPtr.Zero)
				id_setForegroundBetweenScanPeriod_J = JNIEnv.GetMethodID (class_ref, "setForegroundBetweenScanPeriod", "(J)V");
			// One jlong argument. Passing DefaultForegroundBetweenScanPeriod sends 0 with no
			// special handling on this side.
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setForegroundBetweenScanPeriod_J, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setForegroundBetweenScanPeriod_J, __args);
		}

		static Delegate cb_setForegroundScanPeriod_J;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the foreground scan-period setter.
		/// </summary>
		static Delegate GetSetForegroundScanPeriod_JHandler ()
		{
			if (cb_setForegroundScanPeriod_J == null)
				cb_setForegroundScanPeriod_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetForegroundScanPeriod_J);
			return cb_setForegroundScanPeriod_J;
		}

		static void n_SetForegroundScanPeriod_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual managed setter, so Java-initiated calls and managed calls reach
			// the same override.
			__this.SetForegroundScanPeriod (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setForegroundScanPeriod_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='setForegroundScanPeriod' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("setForegroundScanPeriod", "(J)V", "GetSetForegroundScanPeriod_JHandler")]
		public virtual void SetForegroundScanPeriod (long p0)
		{
			if (id_setForegroundScanPeriod_J == IntPtr.Zero)
				id_setForegroundScanPeriod_J = JNIEnv.GetMethodID (class_ref, "setForegroundScanPeriod", "(J)V");
			// One jlong argument. DefaultForegroundScanPeriod would go across as 1100.
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setForegroundScanPeriod_J, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setForegroundScanPeriod_J, __args);
		}

		static Delegate cb_setMonitorNotifier_Lcom_belderel_ibeacon_MonitorNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for setMonitorNotifier. Its delegate receives the listener as a raw handle
		/// after env and this.
		/// </summary>
		static Delegate GetSetMonitorNotifier_Lcom_belderel_ibeacon_MonitorNotifier_Handler ()
		{
			if (cb_setMonitorNotifier_Lcom_belderel_ibeacon_MonitorNotifier_ == null)
				cb_setMonitorNotifier_Lcom_belderel_ibeacon_MonitorNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMonitorNotifier_Lcom_belderel_ibeacon_MonitorNotifier_);
			return cb_setMonitorNotifier_Lcom_belderel_ibeacon_MonitorNotifier_;
		}

		static void n_SetMonitorNotifier_Lcom_belderel_ibeacon_MonitorNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener handle is wrapped as the IMonitorNotifier interface binding without
			// taking ownership of the reference.
			global::BeldeRel.IBeaconAndroid.IMonitorNotifier p0 = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IMonitorNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetMonitorNotifier (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setMonitorNotifier_Lcom_belderel_ibeacon_MonitorNotifier_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='setMonitorNotifier' and count(parameter)=1 and parameter[1][@type='com.belderel.ibeacon.MonitorNotifier']]"
		[global::Android.Runtime.Register ("setMonitorNotifier", "(Lcom/belderel/ibeacon/MonitorNotifier;)V", "GetSetMonitorNotifier_Lcom_belderel_ibeacon_MonitorNotifier_Handler")]
		public virtual void SetMonitorNotifier (global::BeldeRel.IBeaconAndroid.IMonitorNotifier p0)
		{
			if (id_setMonitorNotifier_Lcom_belderel_ibeacon_MonitorNotifier_ == IntPtr.Zero)
				id_setMonitorNotifier_Lcom_belderel_ibeacon_MonitorNotifier_ = JNIEnv.GetMethodID (class_ref, "setMonitorNotifier", "(Lcom/belderel/ibeacon/MonitorNotifier;)V");
			// Goes through Java's setMonitorNotifier method rather than writing the
			// monitorNotifier field directly, as the protected MonitorNotifier setter does.
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setMonitorNotifier_Lcom_belderel_ibeacon_MonitorNotifier_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setMonitorNotifier_Lcom_belderel_ibeacon_MonitorNotifier_, __args);
		}

		static Delegate cb_setRangeNotifier_Lcom_belderel_ibeacon_RangeNotifier_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for setRangeNotifier, with the same shape as the monitor-listener connector.
		/// </summary>
		static Delegate GetSetRangeNotifier_Lcom_belderel_ibeacon_RangeNotifier_Handler ()
		{
			if (cb_setRangeNotifier_Lcom_belderel_ibeacon_RangeNotifier_ == null)
				cb_setRangeNotifier_Lcom_belderel_ibeacon_RangeNotifier_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRangeNotifier_Lcom_belderel_ibeacon_RangeNotifier_);
			return cb_setRangeNotifier_Lcom_belderel_ibeacon_RangeNotifier_;
		}

		static void n_SetRangeNotifier_Lcom_belderel_ibeacon_RangeNotifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The ranging listener handle is wrapped as IRangeNotifier and stays owned by the Java
			// caller.
			global::BeldeRel.IBeaconAndroid.IRangeNotifier p0 = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IRangeNotifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRangeNotifier (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setRangeNotifier_Lcom_belderel_ibeacon_RangeNotifier_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='setRangeNotifier' and count(parameter)=1 and parameter[1][@type='com.belderel.ibeacon.RangeNotifier']]"
		[global::Android.Runtime.Register ("setRangeNotifier", "(Lcom/belderel/ibeacon/RangeNotifier;)V", "GetSetRangeNotifier_Lcom_belderel_ibeacon_RangeNotifier_Handler")]
		public virtual void SetRangeNotifier (global::BeldeRel.IBeaconAndroid.IRangeNotifier p0)
		{
			if (id_setRangeNotifier_Lcom_belderel_ibeacon_RangeNotifier_ == IntPtr.Zero)
				id_setRangeNotifier_Lcom_belderel_ibeacon_RangeNotifier_ = JNIEnv.GetMethodID (class_ref, "setRangeNotifier", "(Lcom/belderel/ibeacon/RangeNotifier;)V");
			// Like SetMonitorNotifier, this calls the Java setter method instead of the
			// rangeNotifier field.
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setRangeNotifier_Lcom_belderel_ibeacon_RangeNotifier_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setRangeNotifier_Lcom_belderel_ibeacon_RangeNotifier_, __args);
		}

		static Delegate cb_setScanPeriods;
#pragma warning disable 0169
		/// <summary>
		/// Connector for setScanPeriods. Action&lt;IntPtr, IntPtr&gt; means only env and this are
		/// passed.
		/// </summary>
		static Delegate GetSetScanPeriodsHandler ()
		{
			if (cb_setScanPeriods == null)
				cb_setScanPeriods = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetScanPeriods);
			return cb_setScanPeriods;
		}

		/// <summary>
		/// There are no arguments to convert beyond locating the managed peer.
		/// </summary>
		static void n_SetScanPeriods (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetScanPeriods ();
		}
#pragma warning restore 0169

		static IntPtr id_setScanPeriods;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='setScanPeriods' and count(parameter)=0]"
		[global::Android.Runtime.Register ("setScanPeriods", "()V", "GetSetScanPeriodsHandler")]
		public virtual void SetScanPeriods ()
		{
			// The method takes no values from managed code, so no JValue array is built and the
			// zero-argument CallVoidMethod overloads are used.
			if (id_setScanPeriods == IntPtr.Zero)
				id_setScanPeriods = JNIEnv.GetMethodID (class_ref, "setScanPeriods", "()V");
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setScanPeriods);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setScanPeriods);
		}

		static Delegate cb_startMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for starting region monitoring. The region arrives as a raw handle.
		/// </summary>
		static Delegate GetStartMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_Handler ()
		{
			if (cb_startMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_ == null)
				cb_startMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StartMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_);
			return cb_startMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_;
		}

		static void n_StartMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Region is a class binding, not an interface, so GetObject is asked for the concrete
			// Region wrapper type.
			global::BeldeRel.IBeaconAndroid.Region p0 = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StartMonitoringBeaconsInRegion (p0);
		}
#pragma warning restore 0169

		static IntPtr id_startMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='startMonitoringBeaconsInRegion' and count(parameter)=1 and parameter[1][@type='com.belderel.ibeacon.Region']]"
		[global::Android.Runtime.Register ("startMonitoringBeaconsInRegion", "(Lcom/belderel/ibeacon/Region;)V", "GetStartMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_Handler")]
		public virtual void StartMonitoringBeaconsInRegion (global::BeldeRel.IBeaconAndroid.Region p0)
		{
			if (id_startMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_ == IntPtr.Zero)
				id_startMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_ = JNIEnv.GetMethodID (class_ref, "startMonitoringBeaconsInRegion", "(Lcom/belderel/ibeacon/Region;)V");
			// The region crosses to Java as its JNI handle inside a one-element JValue array.
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_startMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_startMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_, __args);
		}

		static Delegate cb_startRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for starting ranging in a region, with the same argument shape as the
		/// monitoring one.
		/// </summary>
		static Delegate GetStartRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_Handler ()
		{
			if (cb_startRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_ == null)
				cb_startRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StartRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_);
			return cb_startRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_;
		}

		static void n_StartRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the region handle without taking ownership, then calls the virtual method so a
			// subclass override runs.
			global::BeldeRel.IBeaconAndroid.Region p0 = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StartRangingBeaconsInRegion (p0);
		}
#pragma warning restore 0169

		static IntPtr id_startRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='startRangingBeaconsInRegion' and count(parameter)=1 and parameter[1][@type='com.belderel.ibeacon.Region']]"
		[global::Android.Runtime.Register ("startRangingBeaconsInRegion", "(Lcom/belderel/ibeacon/Region;)V", "GetStartRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_Handler")]
		public virtual void StartRangingBeaconsInRegion (global::BeldeRel.IBeaconAndroid.Region p0)
		{
			if (id_startRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_ == IntPtr.Zero)
				id_startRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_ = JNIEnv.GetMethodID (class_ref, "startRangingBeaconsInRegion", "(Lcom/belderel/ibeacon/Region;)V");
			// The region is packed into slot 0. The Java method's signature takes only the region.
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_startRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_startRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_, __args);
		}

		static Delegate cb_stopMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for stopping region monitoring.
		/// </summary>
		static Delegate GetStopMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_Handler ()
		{
			if (cb_stopMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_ == null)
				cb_stopMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StopMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_);
			return cb_stopMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_;
		}

		static void n_StopMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The region comes from Java and is wrapped as a Region peer before it is forwarded.
			global::BeldeRel.IBeaconAndroid.Region p0 = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StopMonitoringBeaconsInRegion (p0);
		}
#pragma warning restore 0169

		static IntPtr id_stopMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='stopMonitoringBeaconsInRegion' and count(parameter)=1 and parameter[1][@type='com.belderel.ibeacon.Region']]"
		[global::Android.Runtime.Register ("stopMonitoringBeaconsInRegion", "(Lcom/belderel/ibeacon/Region;)V", "GetStopMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_Handler")]
		public virtual void StopMonitoringBeaconsInRegion (global::BeldeRel.IBeaconAndroid.Region p0)
		{
			if (id_stopMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_ == IntPtr.Zero)
				id_stopMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_ = JNIEnv.GetMethodID (class_ref, "stopMonitoringBeaconsInRegion", "(Lcom/belderel/ibeacon/Region;)V");
			// The stop call passes a region the same way start does. The manager itself keeps no
			// managed record of which regions were started.
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_stopMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_stopMonitoringBeaconsInRegion_Lcom_belderel_ibeacon_Region_, __args);
		}

		static Delegate cb_stopRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for stopping ranging in a region.
		/// </summary>
		static Delegate GetStopRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_Handler ()
		{
			if (cb_stopRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_ == null)
				cb_stopRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StopRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_);
			return cb_stopRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_;
		}

		static void n_StopRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual StopRangingBeaconsInRegion after converting the handle.
			global::BeldeRel.IBeaconAndroid.Region p0 = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Region> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StopRangingBeaconsInRegion (p0);
		}
#pragma warning restore 0169

		static IntPtr id_stopRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='stopRangingBeaconsInRegion' and count(parameter)=1 and parameter[1][@type='com.belderel.ibeacon.Region']]"
		[global::Android.Runtime.Register ("stopRangingBeaconsInRegion", "(Lcom/belderel/ibeacon/Region;)V", "GetStopRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_Handler")]
		public virtual void StopRangingBeaconsInRegion (global::BeldeRel.IBeaconAndroid.Region p0)
		{
			if (id_stopRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_ == IntPtr.Zero)
				id_stopRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_ = JNIEnv.GetMethodID (class_ref, "stopRangingBeaconsInRegion", "(Lcom/belderel/ibeacon/Region;)V");
			// The single argument is the region. Dispatch follows the same exact-type or subclass
			// rule as every other method here.
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_stopRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_stopRangingBeaconsInRegion_Lcom_belderel_ibeacon_Region_, __args);
		}

		static Delegate cb_unBind_Lcom_belderel_ibeacon_IBeaconConsumer_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for unBind. Its delegate shape matches the one for bind.
		/// </summary>
		static Delegate GetUnBind_Lcom_belderel_ibeacon_IBeaconConsumer_Handler ()
		{
			if (cb_unBind_Lcom_belderel_ibeacon_IBeaconConsumer_ == null)
				cb_unBind_Lcom_belderel_ibeacon_IBeaconConsumer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UnBind_Lcom_belderel_ibeacon_IBeaconConsumer_);
			return cb_unBind_Lcom_belderel_ibeacon_IBeaconConsumer_;
		}

		static void n_UnBind_Lcom_belderel_ibeacon_IBeaconConsumer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconManager __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The consumer handle is wrapped as IBeaconConsumer without ownership, mirroring
			// n_Bind.
			global::BeldeRel.IBeaconAndroid.IBeaconConsumer context = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconConsumer> (native_context, JniHandleOwnership.DoNotTransfer);
			__this.UnBind (context);
		}
#pragma warning restore 0169

		static IntPtr id_unBind_Lcom_belderel_ibeacon_IBeaconConsumer_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/class[@name='IBeaconManager']/method[@name='unBind' and count(parameter)=1 and parameter[1][@type='com.belderel.ibeacon.IBeaconConsumer']]"
		[global::Android.Runtime.Register ("unBind", "(Lcom/belderel/ibeacon/IBeaconConsumer;)V", "GetUnBind_Lcom_belderel_ibeacon_IBeaconConsumer_Handler")]
		public virtual void UnBind (global::BeldeRel.IBeaconAndroid.IBeaconConsumer context)
		{
			if (id_unBind_Lcom_belderel_ibeacon_IBeaconConsumer_ == IntPtr.Zero)
				id_unBind_Lcom_belderel_ibeacon_IBeaconConsumer_ = JNIEnv.GetMethodID (class_ref, "unBind", "(Lcom/belderel/ibeacon/IBeaconConsumer;)V");
			// One argument, the consumer, passed by its JNI handle.
			JValue[] __args = new JValue [1];
			__args [0] = new JValue (context);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_unBind_Lcom_belderel_ibeacon_IBeaconConsumer_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_unBind_Lcom_belderel_ibeacon_IBeaconConsumer_, __args);
		}


		/// <summary>
		/// Wraps the Java nested class that records per-consumer state. Its two boolean instance
		/// fields are read and written directly through JNI, with no Java methods involved.
		/// </summary>
		[global::Android.Runtime.Register ("com/belderel/ibeacon/IBeaconManager$ConsumerInfo", DoNotGenerateAcw=true)]
		public class ConsumerInfo : global::Java.Lang.Object {

			/// <summary>
			/// Field IDs here are looked up on the nested Java class, because inside this type
			/// class_ref resolves to ConsumerInfo's own member, which hides the outer one.
			/// </summary>
			static IntPtr isConnected_jfieldId;

			/// <summary>
			/// Writes change the Java object's field immediately, and there is no managed copy to
			/// keep in sync.
			/// </summary>
			[global::Android.Runtime.Register ("isConnected")]
			public bool IsConnected {
				get {
					if (isConnected_jfieldId == IntPtr.Zero)
						isConnected_jfieldId = JNIEnv.GetFieldID (class_ref, "isConnected", "Z");
					// GetBooleanField reads from this wrapper's Handle, so the value belongs to
					// one consumer record.
					return JNIEnv.GetBooleanField (Handle, isConnected_jfieldId);
				}
				set {
					if (isConnected_jfieldId == IntPtr.Zero)
						isConnected_jfieldId = JNIEnv.GetFieldID (class_ref, "isConnected", "Z");
					JNIEnv.SetField (Handle, isConnected_jfieldId, value);
				}
			}

			/// <summary>
			/// Field ID cache for the second boolean. It is filled independently of the first on
			/// whichever accessor runs first.
			/// </summary>
			static IntPtr isInBackground_jfieldId;

			[global::Android.Runtime.Register ("isInBackground")]
			public bool IsInBackground {
				get {
					if (isInBackground_jfieldId == IntPtr.Zero)
						isInBackground_jfieldId = JNIEnv.GetFieldID (class_ref, "isInBackground", "Z");
					return JNIEnv.GetBooleanField (Handle, isInBackground_jfieldId);
				}
				set {
					if (isInBackground_jfieldId == IntPtr.Zero)
						isInBackground_jfieldId = JNIEnv.GetFieldID (class_ref, "isInBackground", "Z");
					// SetField with a bool writes a JNI boolean. The signature "Z" above must
					// match for the write to succeed.
					JNIEnv.SetField (Handle, isInBackground_jfieldId, value);
				}
			}

			/// <summary>
			/// A separate class handle cache for the nested class. The lookup string uses $, as JNI
			/// names for nested classes do.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/belderel/ibeacon/IBeaconManager$ConsumerInfo", ref java_class_handle);
				}
			}

			/// <summary>
			/// Points dispatch at the nested class, keeping it apart from the outer manager's class
			/// handle.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Set to the nested type itself, so a managed subclass of ConsumerInfo compares
			/// unequal with it.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (IBeaconManager.ConsumerInfo); }
			}

			/// <summary>
			/// This is the only constructor, and it is protected. Instances therefore come from
			/// wrapping existing Java objects, for example through GetObject, or from subclasses.
			/// </summary>
			protected ConsumerInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}
}
