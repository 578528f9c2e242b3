// Stand-in for the Android host (Mono.Android runtime): java.util collections seen from managed code. A
// Java-side collection is a System.Collections.Generic.ICollection<object> of Java objects; the wrappers are live.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime {

	[Register ("java/util/Collection", DoNotGenerateAcw=true)]
	public class JavaCollection<T> : Java.Lang.Object, ICollection<T> where T : class, IJavaObject {
		public JavaCollection (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		ICollection<object> Items => (ICollection<object>) JNIEnv.Deref (Handle);

		public static JavaCollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : new JavaCollection<T> (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (ICollection<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			return items is IJavaObject j ? j.Handle : JNIEnv.Ref (items.Select (i => JNIEnv.Deref (i.Handle)).ToList ());
		}

		public int Count => Items.Count;
		public bool IsReadOnly => false;
		public void Add (T item) => Items.Add (JNIEnv.Deref (item.Handle));
		public void Clear () => Items.Clear ();
		public bool Contains (T item) => Items.Contains (JNIEnv.Deref (item.Handle));
		public bool Remove (T item) => Items.Remove (JNIEnv.Deref (item.Handle));
		public void CopyTo (T[] array, int arrayIndex) => this.ToList ().CopyTo (array, arrayIndex);
		/// <summary>
		/// Enumerates a copy of the Java-side items taken when enumeration starts, so changes made
		/// while iterating neither show up nor throw, unlike a Java iterator, which fails fast on
		/// concurrent modification.
		/// </summary>
		public IEnumerator<T> GetEnumerator () => Items.ToList ().Select (o => Java.Lang.Object.GetObject<T> (JNIEnv.Ref (o), JniHandleOwnership.DoNotTransfer)).GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
	}

	[Register ("java/util/HashSet", DoNotGenerateAcw=true)]
	public class JavaSet<T> : JavaCollection<T> where T : class, IJavaObject {
		public JavaSet (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public static new JavaSet<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : new JavaSet<T> (handle, transfer);
		}

		public static new IntPtr ToLocalJniHandle (ICollection<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			return items is IJavaObject j ? j.Handle : JNIEnv.Ref (new HashSet<object> (items.Select (i => JNIEnv.Deref (i.Handle))));
		}
	}
}

namespace Java.Interop {
	public static class JavaObjectExtensions {
		public static Android.Runtime.JavaCollection<T> ToInteroperableCollection<T> (this ICollection<T> collection) where T : class, Android.Runtime.IJavaObject
		{
			return collection as Android.Runtime.JavaCollection<T>
				?? new Android.Runtime.JavaCollection<T> (Android.Runtime.JavaCollection<T>.ToLocalJniHandle (collection), Android.Runtime.JniHandleOwnership.DoNotTransfer);
		}
	}
}
