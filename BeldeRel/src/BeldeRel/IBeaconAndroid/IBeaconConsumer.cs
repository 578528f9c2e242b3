/*
 * Binds the Java interface IBeaconConsumer, whose one method tells a consumer that the beacon
 * service is connected. Managed classes implement the interface, and n_OnIBeaconServiceConnect
 * carries Java's calls into them. When Java hands over an object with no managed peer,
 * IBeaconConsumerInvoker wraps its handle and forwards OnIBeaconServiceConnect back to Java.
 */
using System;
using Android.Runtime;

namespace BeldeRel.IBeaconAndroid {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.belderel.ibeacon']/interface[@name='IBeaconConsumer']"
	[Register ("com/belderel/ibeacon/IBeaconConsumer", "", "BeldeRel.IBeaconAndroid.IBeaconConsumerInvoker")]
	public partial interface IBeaconConsumer : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.belderel.ibeacon']/interface[@name='IBeaconConsumer']/method[@name='onIBeaconServiceConnect' and count(parameter)=0]"
		[Register ("onIBeaconServiceConnect", "()V", "GetOnIBeaconServiceConnectHandler:BeldeRel.IBeaconAndroid.IBeaconConsumerInvoker, BeldeRel")]
		void OnIBeaconServiceConnect ();
	}

	[global::Android.Runtime.Register ("com/belderel/ibeacon/IBeaconConsumer", DoNotGenerateAcw=true)]
	internal class IBeaconConsumerInvoker : global::Java.Lang.Object, IBeaconConsumer {

		public IBeaconConsumerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		protected override IntPtr ThresholdClass {
			// The class is taken from the wrapped object itself and looked up on each access,
			// because any Java class may implement the interface.
			get { return JNIEnv.GetObjectClass (Handle); }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IBeaconConsumerInvoker); }
		}

		static Delegate cb_onIBeaconServiceConnect;
		static Delegate GetOnIBeaconServiceConnectHandler ()
		{
			if (cb_onIBeaconServiceConnect == null)
				cb_onIBeaconServiceConnect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnIBeaconServiceConnect);
			return cb_onIBeaconServiceConnect;
		}

		static void n_OnIBeaconServiceConnect (IntPtr jnienv, IntPtr native__this)
		{
			global::BeldeRel.IBeaconAndroid.IBeaconConsumer __this = global::Java.Lang.Object.GetObject<global::BeldeRel.IBeaconAndroid.IBeaconConsumer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnIBeaconServiceConnect ();
		}

		/// <summary>
		/// Kept per instance, not static, because the id is resolved against this object's own
		/// class, and two invokers may wrap objects of different classes.
		/// </summary>
		IntPtr id_onIBeaconServiceConnect;
		public unsafe void OnIBeaconServiceConnect ()
		{
			if (id_onIBeaconServiceConnect == IntPtr.Zero)
				id_onIBeaconServiceConnect = JNIEnv.GetMethodID (ThresholdClass, "onIBeaconServiceConnect", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onIBeaconServiceConnect);
		}
	}
}
