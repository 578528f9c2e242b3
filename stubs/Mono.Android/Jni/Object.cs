// Stand-in for the Android host (Mono.Android runtime): java.lang objects and their managed wrappers and peers.
using System;
using Android.Runtime;

namespace Java.Lang {

	/// <summary>A wrapper of a Java object (handle given) or a managed peer (parameterless constructor: its handle stands for itself).</summary>
	[Register ("java/lang/Object", DoNotGenerateAcw=true)]
	public class Object : IJavaObject {
		public Object ()
		{
			Handle = JNIEnv.NewPeer (this);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		protected virtual IntPtr ThresholdClass => JNIEnv.FindClass ("java/lang/Object");
		protected virtual Type ThresholdType => typeof (Object);

		/// <summary>
		/// The transfer argument is ignored and the handle is kept as given. In Mono.Android,
		/// SetHandle makes its own global reference and then deletes the one passed in, for
		/// TransferLocalRef or TransferGlobalRef.
		/// </summary>
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			Handle = value;
			JNIEnv.SetWrapper (value, this);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => JNIEnv.GetObject<T> (handle);
		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => JNIEnv.GetObject<T> (handle);

		public void Dispose ()
		{
			Dispose (true);
		}

		/// <summary>
		/// This is empty in this stub, so disposing never frees the handle or the wrapper mapping.
		/// Mono.Android's Dispose releases the object's JNI reference.
		/// </summary>
		protected virtual void Dispose (bool disposing) { }

		public static implicit operator Object (int value) => new Integer (value);

		public override string ToString ()
		{
			var target = JNIEnv.Deref (Handle);
			return target == this || target == null ? base.ToString () : target.ToString ();
		}

		public override bool Equals (object obj)
		{
			var target = JNIEnv.Deref (Handle);
			return target == this || target == null ? base.Equals (obj) : target.Equals (obj is IJavaObject o ? JNIEnv.Deref (o.Handle) : obj);
		}

		public override int GetHashCode ()
		{
			var target = JNIEnv.Deref (Handle);
			return target == this || target == null ? base.GetHashCode () : target.GetHashCode ();
		}
	}

	[Register ("java/lang/Integer", DoNotGenerateAcw=true)]
	public sealed class Integer : Object {
		public Integer (int value) : base (JNIEnv.Ref ((object) value), JniHandleOwnership.DoNotTransfer) { }
		Integer (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public int IntValue () => (int) JNIEnv.Deref (Handle);
	}

	[Register ("java/lang/Comparable")]
	public interface IComparable : IJavaObject {
		int CompareTo (Object o);
	}

	[Register ("java/lang/Throwable", DoNotGenerateAcw=true)]
	public class Throwable : System.Exception, IJavaObject {
		public Throwable (string message) : base (message) { Handle = JNIEnv.NewPeer (this); }
		protected Throwable (IntPtr handle, JniHandleOwnership transfer) : base (JNIEnv.Deref (handle) is System.Exception e ? e.Message : null)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}
		public IntPtr Handle { get; private set; }
		protected virtual IntPtr ThresholdClass => JNIEnv.FindClass ("java/lang/Throwable");
		protected virtual Type ThresholdType => typeof (Throwable);
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			Handle = value;
			JNIEnv.SetWrapper (value, this);
		}
		/// <summary>
		/// This is empty in this stub, unlike Mono.Android, where disposing a Throwable releases
		/// its JNI reference.
		/// </summary>
		public void Dispose () { }
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw=true)]
	public class Exception : Throwable {
		public Exception (string message) : base (message) { }
		protected Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	[Register ("java/lang/RuntimeException", DoNotGenerateAcw=true)]
	public class RuntimeException : Exception {
		public RuntimeException (string message) : base (message) { }
		protected RuntimeException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
