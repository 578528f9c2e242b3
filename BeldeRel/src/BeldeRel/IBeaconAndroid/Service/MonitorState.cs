/*
 * Exposes a Java MonitorState class to C# through JNI, wrapping a Java object whose handle every
 * instance member uses. Each property or method looks up its JNI field or method ID on first use,
 * caches it in a static field, and then reads or calls the Java member. Calls also run the other
 * way: Java reaches C# overrides of Callback, IsInside, IsNewlyOutside and MarkInside through the
 * static n_ methods, whose delegates the Get...Handler methods build once and cache. The shared
 * class_ref, ThresholdClass and ThresholdType decide whether each call dispatches virtually or
 * goes straight to this class's Java implementation.
 */
using System;
using Android.Runtime;

namespace BeldeRel.IBeaconAndroid.Service
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='MonitorState']"
	[global::Android.Runtime.RegisterAttribute ("com/belderel/ibeacon/service/MonitorState", DoNotGenerateAcw=true)]
	public class MonitorState : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI field ID for the Java static long; zero means not yet looked up, and
		/// whichever accessor runs first fills it.
		/// </summary>
		static IntPtr INSIDE_EXPIRATION_MILLIS_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='MonitorState']/field[@name='INSIDE_EXPIRATION_MILLIS']"
		[Register ("INSIDE_EXPIRATION_MILLIS")]
		public static long InsideExpirationMillis {
			get {
				// "J" is the JNI signature for a Java long, so it must match the Java field's
				// declared type.
				if (INSIDE_EXPIRATION_MILLIS_jfieldId == IntPtr.Zero)
					INSIDE_EXPIRATION_MILLIS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INSIDE_EXPIRATION_MILLIS", "J");
				return JNIEnv.GetStaticLongField (class_ref, INSIDE_EXPIRATION_MILLIS_jfieldId);
			}
			set
			{
				if (INSIDE_EXPIRATION_MILLIS_jfieldId == IntPtr.Zero)
					INSIDE_EXPIRATION_MILLIS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INSIDE_EXPIRATION_MILLIS", "J");
				// Writes the Java static field itself, so the new value is what any Java code
				// reading the field sees, not only later reads through this property.
				JNIEnv.SetStaticField (class_ref, INSIDE_EXPIRATION_MILLIS_jfieldId, value);
			}
		}

		/// <summary>
		/// Holds the class reference that FindClass fills on the first class_ref access and reuses
		/// after that; new hides the base member of the same name so this class keeps its own.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/belderel/ibeacon/service/MonitorState", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name this binding's own Java class and C# type; members
		/// compare GetType() with ThresholdType to choose virtual or nonvirtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MonitorState); }
		}

		/// <summary>
		/// Used to wrap an existing Java object; transfer tells the wrapper whether it becomes the
		/// owner of the JNI reference passed in.
		/// </summary>
		protected MonitorState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_belderel_ibeacon_service_Callback_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='MonitorState']/constructor[@name='MonitorState' and count(parameter)=1 and parameter[1][@type='com.belderel.ibeacon.service.Callback']]"
		[Register (".ctor", "(Lcom/belderel/ibeacon/service/Callback;)V", "")]
		public unsafe MonitorState (global::BeldeRel.IBeaconAndroid.Service.Callback p0)
			: base (
				IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java peer already exists, so no second Java instance is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A C# subclass is created from its own Java type so Java gets an object of the
				// derived class; the cached constructor ID below only fits MonitorState itself.
				if (GetType () != typeof (MonitorState)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Lcom/belderel/ibeacon/service/Callback;)V", new JValue (p0)),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Lcom/belderel/ibeacon/service/Callback;)V", new JValue (p0));
					return;
				}

				if (id_ctor_Lcom_belderel_ibeacon_service_Callback_ == IntPtr.Zero)
					id_ctor_Lcom_belderel_ibeacon_service_Callback_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/belderel/ibeacon/service/Callback;)V");
				// StartCreateInstance allocates the Java object and FinishCreateInstance runs its
				// constructor with p0; setting the handle in between means callbacks made during
				// the Java constructor can already find this wrapper, which owns the local
				// reference through TransferLocalRef.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_belderel_ibeacon_service_Callback_, new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_belderel_ibeacon_service_Callback_, new JValue (p0));
			} finally {
			}
		}

		static Delegate cb_getCallback;
		static IntPtr id_getCallback;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the delegate Java's getCallback is routed to when a C# subclass overrides
		/// Callback; the Register attribute on the getter names this method.
		/// </summary>
		static Delegate GetGetCallbackHandler ()
		{
			if (cb_getCallback == null)
				cb_getCallback = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCallback);
			return cb_getCallback;
		}

		/// <summary>
		/// Java entry point: finds the managed wrapper for native__this without taking over that
		/// reference, reads the possibly overridden Callback, and hands Java a new local reference.
		/// </summary>
		static IntPtr n_GetCallback (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.Service.MonitorState __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.MonitorState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Callback);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='MonitorState']/method[@name='getCallback' and count(parameter)=0]"
		public virtual unsafe global::BeldeRel.IBeaconAndroid.Service.Callback Callback {
			[Register ("getCallback", "()Lcom/belderel/ibeacon/service/Callback;", "GetGetCallbackHandler")]
			get {
				if (id_getCallback == IntPtr.Zero)
					id_getCallback = JNIEnv.GetMethodID (class_ref, "getCallback", "()Lcom/belderel/ibeacon/service/Callback;");
				// For exactly MonitorState a virtual call is fine; for a subclass the nonvirtual
				// call on ThresholdClass reaches the Java implementation directly, because a
				// virtual call could be routed back into the C# override and recurse.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.Callback> (JNIEnv.CallObjectMethod  (Handle, id_getCallback), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.Callback> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getCallback), JniHandleOwnership.TransferLocalRef);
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
		/// Same callback pattern as n_GetCallback, but the bool result needs no handle conversion.
		/// </summary>
		static bool n_IsInside (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.Service.MonitorState __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.MonitorState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsInside;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='MonitorState']/method[@name='isInside' and count(parameter)=0]"
		public virtual unsafe bool IsInside {
			[Register ("isInside", "()Z", "GetIsInsideHandler")]
			get {
				if (id_isInside == IntPtr.Zero)
					id_isInside = JNIEnv.GetMethodID (class_ref, "isInside", "()Z");
				// Same dispatch choice as the Callback getter.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isInside);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, id_isInside);
			}
		}

		static Delegate cb_isNewlyOutside;
		static IntPtr id_isNewlyOutside;
#pragma warning disable 0169
		static Delegate GetIsNewlyOutsideHandler ()
		{
			if (cb_isNewlyOutside == null)
				cb_isNewlyOutside = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNewlyOutside);
			return cb_isNewlyOutside;
		}

		static bool n_IsNewlyOutside (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.Service.MonitorState __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.MonitorState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsNewlyOutside;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='MonitorState']/method[@name='isNewlyOutside' and count(parameter)=0]"
		public virtual unsafe bool IsNewlyOutside {
			[Register ("isNewlyOutside", "()Z", "GetIsNewlyOutsideHandler")]
			get {
				if (id_isNewlyOutside == IntPtr.Zero)
					id_isNewlyOutside = JNIEnv.GetMethodID (class_ref, "isNewlyOutside", "()Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isNewlyOutside);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, id_isNewlyOutside);
			}
		}

		static Delegate cb_markInside;
		static IntPtr id_markInside;
#pragma warning disable 0169
		static Delegate GetMarkInsideHandler ()
		{
			if (cb_markInside == null)
				cb_markInside = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_MarkInside);
			return cb_markInside;
		}

		/// <summary>
		/// Lets Java invoke a C# override of MarkInside and returns whatever bool that override
		/// reports.
		/// </summary>
		static bool n_MarkInside (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.Service.MonitorState __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.Service.MonitorState> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MarkInside ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon.service']/class[@name='MonitorState']/method[@name='markInside' and count(parameter)=0]"
		[Register ("markInside", "()Z", "GetMarkInsideHandler")]
		public virtual unsafe bool MarkInside ()
		{
			if (id_markInside == IntPtr.Zero)
				id_markInside = JNIEnv.GetMethodID (class_ref, "markInside", "()Z");
			// For a subclass, base.MarkInside() takes the nonvirtual path and runs the Java method
			// instead of its own override.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_markInside);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, id_markInside);
		}

	}
}
