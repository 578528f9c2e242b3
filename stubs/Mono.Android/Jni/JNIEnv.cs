// Stand-in for the Android host (Mono.Android runtime): an in-process Java VM. Java classes are the Java-side
// stand-in classes named by their Java names (com.belderel.ibeacon.IBeaconManager for com/belderel/ibeacon/IBeaconManager),
// handles index a table of Java objects, and calls on managed peers go back through their registered connectors.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime {

	public static class JNIEnv {

		internal sealed class JClass {
			public string Name;
			public Type Type;
		}

		sealed class Member {
			public JClass Class;
			public string Name, Signature;
		}

		static readonly object sync = new object ();
		static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr> (ReferenceEqualityComparer.Instance);
		static readonly Dictionary<IntPtr, IJavaObject> wrappers = new Dictionary<IntPtr, IJavaObject> ();
		static readonly Dictionary<string, JClass> classes = new Dictionary<string, JClass> ();
		static long next = 0x1000;

		internal static IntPtr Ref (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			if (value is IJavaObject peer && peer.Handle != IntPtr.Zero)
				return peer.Handle;
			lock (sync) {
				if (handles.TryGetValue (value, out var h))
					return h;
				h = new IntPtr (next += 8);
				handles [value] = h;
				objects [h] = value;
				return h;
			}
		}

		internal static IntPtr NewPeer (IJavaObject peer)
		{
			lock (sync) {
				var h = new IntPtr (next += 8);
				handles [peer] = h;
				objects [h] = peer;
				return h;
			}
		}

		internal static object Deref (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (sync)
				return objects.TryGetValue (handle, out var o) ? o : throw new ArgumentException ("Invalid JNI handle " + handle);
		}

		internal static void SetWrapper (IntPtr handle, IJavaObject wrapper)
		{
			lock (sync)
				wrappers [handle] = wrapper;
		}

		internal static T GetObject<T> (IntPtr handle) where T : class, IJavaObject
		{
			var target = Deref (handle);
			if (target == null)
				return null;
			if (target is T self)
				return self;
			lock (sync)
				if (wrappers.TryGetValue (handle, out var w) && w is T known)
					return known;
			var type = TypeManager.GetJavaToManagedType (ClassName (target));
			if (type == null || !typeof (T).IsAssignableFrom (type))
				type = typeof (T);
			if (type.IsInterface || type.IsAbstract) {
				var invoker = type.GetCustomAttribute<RegisterAttribute> (false)?.Connector;
				type = (string.IsNullOrEmpty (invoker) ? null : type.Assembly.GetType (invoker)) ?? type.Assembly.GetType (type.FullName + "Invoker");
			}
			var wrapper = (T) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle, JniHandleOwnership.DoNotTransfer }, null);
			SetWrapper (handle, wrapper);
			return wrapper;
		}

		/// <summary>The Java class name of a Java object, or of a managed peer's first registered type.</summary>
		internal static string ClassName (object o)
		{
			switch (o) {
			case string _: return "java/lang/String";
			case int _: return "java/lang/Integer";
			case long _: return "java/lang/Long";
			case bool _: return "java/lang/Boolean";
			case IJavaObject _:
				for (var t = o.GetType (); t != null; t = t.BaseType) {
					var r = t.GetCustomAttribute<RegisterAttribute> (false);
					if (r != null)
						return r.Name;
				}
				return "java/lang/Object";
			case System.Collections.IEnumerable _:
				return o.GetType ().Name.StartsWith ("HashSet") ? "java/util/HashSet" : "java/util/ArrayList";
			}
			return o.GetType ().FullName.Replace ('.', '/').Replace ('+', '$');
		}

		static bool IsInstance (object o, string className)
		{
			if (o is IJavaObject) {
				var t = o.GetType ();
				return t.GetInterfaces ().Concat (Ancestors (t)).Any (x => x.GetCustomAttribute<RegisterAttribute> (false)?.Name == className);
			}
			var type = FindType (className);
			return type != null ? type.IsInstanceOfType (o) : ClassName (o) == className;
		}

		static IEnumerable<Type> Ancestors (Type t)
		{
			for (; t != null; t = t.BaseType)
				yield return t;
		}

		static Type FindType (string className)
		{
			var name = className.Replace ('/', '.').Replace ('$', '+');
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies ()) {
				var t = asm.GetType (name);
				if (t != null)
					return t;
			}
			var parts = className.Split ('/');
			for (int n = parts.Length - 1; n > 0; n--) {
				try {
					var t = Assembly.Load (string.Join (".", parts.Take (n))).GetType (name);
					if (t != null)
						return t;
				} catch (System.IO.IOException) {
				}
			}
			return null;
		}

		// Classes

		public static IntPtr FindClass (string classname)
		{
			// An unknown class is not an error here: it is stored with a null Type and fails only
			// when a static call or field needs it, whereas JNI's FindClass throws
			// NoClassDefFoundError.
			JClass c;
			lock (sync)
				if (!classes.TryGetValue (classname, out c))
					classes [classname] = c = new JClass { Name = classname, Type = FindType (classname) };
			return Ref (c);
		}

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (classname);
			return cachedJniClassHandle;
		}

		public static IntPtr GetObjectClass (IntPtr jobject) => FindClass (ClassName (Deref (jobject)));

		public static string GetClassNameFromInstance (IntPtr jobject) => ClassName (Deref (jobject)).Replace ('/', '.');

		public static bool IsInstanceOf (IntPtr jobject, IntPtr jclass) => IsInstance (Deref (jobject), ((JClass) Deref (jclass)).Name);

		// References and strings

		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;
		/// <summary>
		/// NewGlobalRef returns the same handle and the delete calls do nothing, so handles are
		/// never freed; real JNI makes a distinct reference that must be deleted.
		/// </summary>
		public static void DeleteGlobalRef (IntPtr jobject) { }
		public static void DeleteLocalRef (IntPtr jobject) { }
		public static IntPtr NewString (string text) => Ref (text);
		public static string GetString (IntPtr value, JniHandleOwnership transfer) => (string) Deref (value);
		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

		// Methods and fields

		static IntPtr NewMember (IntPtr jclass, string name, string sig) => Ref (new Member { Class = (JClass) Deref (jclass), Name = name, Signature = sig });

		/// <summary>
		/// Each call makes a new ID without checking that the member exists, and the lookup by name
		/// waits until the call or field access, unlike JNI, which throws NoSuchMethodError or
		/// NoSuchFieldError at this point.
		/// </summary>
		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => NewMember (kls, name, signature);
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => NewMember (kls, name, signature);
		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) => NewMember (kls, name, signature);
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => NewMember (kls, name, signature);

		/// <summary>Splits a JNI method signature into its parameter descriptors and return descriptor.</summary>
		internal static List<string> ParseSignature (string sig, out string ret)
		{
			var list = new List<string> ();
			int p = sig.IndexOf ('(') + 1;
			while (sig [p] != ')') {
				int start = p;
				while (sig [p] == '[')
					p++;
				p = sig [p] == 'L' ? sig.IndexOf (';', p) + 1 : p + 1;
				list.Add (sig.Substring (start, p - start));
			}
			ret = sig.Substring (p + 1);
			return list;
		}

		internal static object FromJValue (JValue v, string desc)
		{
			// Only Z, I, J and D are read as primitives; B, C, S and F fall through to the object
			// case, unlike JNI, which carries every primitive type.
			switch (desc [0]) {
			case 'Z': return v.z;
			case 'I': return v.i;
			case 'J': return v.j;
			case 'D': return v.d;
			default: return Deref (v.l);
			}
		}

		internal static JValue ToJValue (object value, string desc)
		{
			switch (desc [0]) {
			case 'Z': return new JValue ((bool) value);
			case 'I': return new JValue (Convert.ToInt32 (value));
			case 'J': return new JValue (Convert.ToInt64 (value));
			case 'D': return new JValue (Convert.ToDouble (value));
			default: return new JValue (Ref (value));
			}
		}

		static unsafe JValue[] Copy (IntPtr member, JValue* args)
		{
			var count = ParseSignature (((Member) Deref (member)).Signature, out _).Count;
			var list = new JValue [count];
			for (int n = 0; n < count; n++)
				list [n] = args [n];
			return list;
		}

		static unsafe JValue[] Copy (string sig, JValue* args)
		{
			var count = ParseSignature (sig, out _).Count;
			var list = new JValue [count];
			for (int n = 0; n < count; n++)
				list [n] = args [n];
			return list;
		}

		/// <summary>Calls a Java method: on a Java-side object by reflection, on a managed peer through its connector.</summary>
		static object Invoke (object target, Member m, JValue[] args)
		{
			var descs = ParseSignature (m.Signature, out var ret);
			if (target is IJavaObject peer && m.Name != "<init>")
				return Java.Interop.JavaVM.CallPeer (peer, m.Name, m.Signature, args);
			var values = descs.Select ((d, n) => FromJValue (args [n], d)).ToArray ();
			var type = target?.GetType () ?? m.Class.Type ?? throw new Java.Lang.RuntimeException ("Class not found: " + m.Class.Name);
			return Java.Interop.JavaVM.Reflect (type, target, m.Name, values);
		}

		static object Call (IntPtr jobject, IntPtr jmethod, JValue[] args)
		{
			var m = (Member) Deref (jmethod);
			return Invoke (Deref (jobject), m, args ?? new JValue [0]);
		}

		static object CallStatic (IntPtr jclass, IntPtr jmethod, JValue[] args) => Invoke (null, (Member) Deref (jmethod), args ?? new JValue [0]);

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Call (jobject, jmethod, parms);
		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Call (jobject, jmethod, Copy (jmethod, parms));
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => (bool) Call (jobject, jmethod, parms);
		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (bool) Call (jobject, jmethod, Copy (jmethod, parms));
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => (int) Call (jobject, jmethod, parms);
		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (int) Call (jobject, jmethod, Copy (jmethod, parms));
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Ref (Call (jobject, jmethod, parms));
		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Ref (Call (jobject, jmethod, Copy (jmethod, parms)));

		/// <summary>
		/// The jclass is ignored and the call dispatches like a virtual one, whereas JNI runs that
		/// class's own implementation.
		/// </summary>
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Call (jobject, jmethod, parms);
		public static unsafe void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Call (jobject, jmethod, Copy (jmethod, parms));
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => (bool) Call (jobject, jmethod, parms);
		public static unsafe bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => (bool) Call (jobject, jmethod, Copy (jmethod, parms));
		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => (int) Call (jobject, jmethod, parms);
		public static unsafe int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => (int) Call (jobject, jmethod, Copy (jmethod, parms));
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Ref (Call (jobject, jmethod, parms));
		public static unsafe IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) => Ref (Call (jobject, jmethod, Copy (jmethod, parms)));

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) => Ref (CallStatic (jclass, jmethod, parms));
		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => Ref (CallStatic (jclass, jmethod, Copy (jmethod, parms)));

		// Object creation

		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) => Ref (CallStatic (jclass, constructorId, constructorParameters));
		public static unsafe IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => StartCreateInstance (jclass, constructorId, Copy (constructorId, constructorParameters));

		/// <summary>A managed subclass gets a Java object of its nearest bound class.</summary>
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue[] constructorParameters)
		{
			var bound = Ancestors (type).Select (t => t.GetCustomAttribute<RegisterAttribute> (false)).First (r => r != null && r.DoNotGenerateAcw);
			var kls = FindClass (bound.Name);
			return StartCreateInstance (kls, GetMethodID (kls, "<init>", jniCtorSignature), constructorParameters);
		}

		public static unsafe IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters) => StartCreateInstance (type, jniCtorSignature, Copy (jniCtorSignature, constructorParameters));

		/// <summary>
		/// These do nothing because StartCreateInstance has already run the constructor; in
		/// Mono.Android, FinishCreateInstance is where the Java constructor runs.
		/// </summary>
		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters) { }
		public static unsafe void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters) { }
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) { }
		public static unsafe void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { }

		// Fields

		static object GetField (object target, IntPtr jfieldID)
		{
			var m = (Member) Deref (jfieldID);
			var type = target?.GetType () ?? m.Class.Type;
			return type.GetField (m.Name).GetValue (target);
		}

		static void SetField (object target, IntPtr jfieldID, object value)
		{
			var m = (Member) Deref (jfieldID);
			var type = target?.GetType () ?? m.Class.Type;
			type.GetField (m.Name).SetValue (target, value);
		}

		public static bool GetBooleanField (IntPtr jobject, IntPtr jfieldID) => (bool) GetField (Deref (jobject), jfieldID);
		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) => Ref (GetField (Deref (jobject), jfieldID));
		public static bool GetStaticBooleanField (IntPtr jclass, IntPtr jfieldID) => (bool) GetField (null, jfieldID);
		public static long GetStaticLongField (IntPtr jclass, IntPtr jfieldID) => (long) GetField (null, jfieldID);
		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID) => Ref (GetField (null, jfieldID));

		public static void SetField (IntPtr jobject, IntPtr jfieldID, bool val) => SetField (Deref (jobject), jfieldID, (object) val);
		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val) => SetField (Deref (jobject), jfieldID, Deref (val));
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, bool val) => SetField (null, jfieldID, (object) val);
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, long val) => SetField (null, jfieldID, (object) val);
		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, IntPtr val) => SetField (null, jfieldID, Deref (val));
	}
}
