// Stand-in for the Android host: android.os.Parcel, a flat buffer of values read back in the order written.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS {

	public enum ParcelableWriteFlags {
		None = 0,
		ReturnValue = 1,
	}

	[Register ("android/os/Parcelable")]
	public interface IParcelable : IJavaObject {
		int DescribeContents ();
		void WriteToParcel (Parcel dest, ParcelableWriteFlags flags);
	}

	[Register ("android/os/Parcelable$Creator", "", "Android.OS.IParcelableCreatorInvoker")]
	public interface IParcelableCreator : IJavaObject {
		Java.Lang.Object CreateFromParcel (Parcel source);
	}

	internal class IParcelableCreatorInvoker : Java.Lang.Object, IParcelableCreator {
		public IParcelableCreatorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Java.Lang.Object CreateFromParcel (Parcel source)
		{
			var created = Java.Interop.JavaVM.Call (JNIEnv.Deref (Handle), "createFromParcel", "(Landroid/os/Parcel;)Ljava/lang/Object;", source);
			return GetObject<Java.Lang.Object> (JNIEnv.Ref (created), JniHandleOwnership.DoNotTransfer);
		}
	}

	[Register ("android/os/Parcel", DoNotGenerateAcw=true)]
	public sealed class Parcel : Java.Lang.Object {
		readonly List<object> values = new List<object> ();

		public static Parcel Obtain () => new Parcel ();

		public int DataPosition () => position;
		public void SetDataPosition (int pos) => position = pos;
		public void Recycle () => values.Clear ();
		int position;

		void Write (object value)
		{
			if (position < values.Count)
				values [position] = value;
			else
				values.Add (value);
			position++;
		}

		public void WriteInt (int val) => Write (val);
		public void WriteLong (long val) => Write (val);
		public void WriteString (string val) => Write (val);
		/// <summary>
		/// Reading past the last written value throws here, and a value of another type fails the
		/// cast. Android's Parcel gives 0, or null for a string, past the end of its data.
		/// </summary>
		public int ReadInt () => (int) values [position++];
		public long ReadLong () => (long) values [position++];
		public string ReadString () => (string) values [position++];
	}
}
