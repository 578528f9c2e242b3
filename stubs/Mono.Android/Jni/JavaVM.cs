// Stand-in for the Android host (Mono.Android runtime): the Java side's view of the VM. Java-side stand-in
// classes call managed peers with JavaVM.Call, which goes through the peer's registered connector, as Java
// calling an overridden or implemented method would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Interop {

	public static class JavaVM {

		static readonly Dictionary<(Type, string), Delegate> connectors = new Dictionary<(Type, string), Delegate> ();

		/// <summary>Calls the Java method name/sig on target (a Java-side object or a managed peer) with Java values; returns a Java value.</summary>
		public static object Call (object target, string name, string sig, params object[] args)
		{
			if (!(target is IJavaObject peer))
				return Reflect (target.GetType (), target, name, args);
			var descs = JNIEnv.ParseSignature (sig, out _);
			return CallPeer (peer, name, sig, descs.Select ((d, n) => JNIEnv.ToJValue (args [n], d)).ToArray ());
		}

		internal static object CallPeer (IJavaObject peer, string name, string sig, JValue[] args)
		{
			var type = peer.GetType ();
			Delegate callback;
			lock (connectors)
				if (!connectors.TryGetValue ((type, name + sig), out callback))
					connectors [(type, name + sig)] = callback = FindConnector (type, name, sig)
						?? throw new MissingMethodException (type.FullName, name + sig);
			var descs = JNIEnv.ParseSignature (sig, out var ret);
			var values = new List<object> { IntPtr.Zero, peer.Handle };
			for (int n = 0; n < descs.Count; n++)
				values.Add ("ZIJD".IndexOf (descs [n] [0]) >= 0 ? JNIEnv.FromJValue (args [n], descs [n]) : args [n].l);
			object result;
			try {
				result = callback.DynamicInvoke (values.ToArray ());
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
			return result is IntPtr h ? JNIEnv.Deref (h) : result;
		}

		static Delegate FindConnector (Type type, string name, string sig)
		{
			var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			var types = new List<Type> ();
			for (var t = type; t != null; t = t.BaseType)
				types.Add (t);
			types.AddRange (type.GetInterfaces ());
			foreach (var t in types)
				foreach (var m in t.GetMethods (flags)) {
					var r = m.GetCustomAttribute<RegisterAttribute> (false);
					if (r == null || r.Name != name || r.Signature != sig || string.IsNullOrEmpty (r.Connector))
						continue;
					var parts = r.Connector.Split (new [] { ':' }, 2);
					var owner = parts.Length > 1 ? Type.GetType (parts [1], true) : t;
					var get = owner.GetMethod (parts [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
					return (Delegate) get.Invoke (null, null);
				}
			return null;
		}

		/// <summary>Calls a Java-side class's method or constructor (&lt;init&gt;) by its Java name.</summary>
		internal static object Reflect (Type type, object target, string name, object[] args)
		{
			try {
				if (name == "<init>")
					return type.GetConstructors ().First (c => Fits (c.GetParameters (), args)).Invoke (args);
				var flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
				var method = type.GetMethods (flags).FirstOrDefault (m => m.Name == name && Fits (m.GetParameters (), args))
					?? throw new MissingMethodException (type.FullName, name);
				return method.Invoke (target, args);
			} catch (TargetInvocationException e) when (e.InnerException != null) {
				var inner = e.InnerException;
				var mapped = inner is IJavaObject ? null : TypeManager.GetJavaToManagedType (JNIEnv.ClassName (inner));
				if (mapped != null && typeof (System.Exception).IsAssignableFrom (mapped))
					throw (System.Exception) JNIEnv.GetObject<IJavaObject> (JNIEnv.Ref (inner));
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (inner).Throw ();
				throw;
			}
		}

		static bool Fits (ParameterInfo[] ps, object[] args)
		{
			if (ps.Length != args.Length)
				return false;
			for (int n = 0; n < ps.Length; n++)
				if (args [n] != null ? !ps [n].ParameterType.IsInstanceOfType (args [n]) : ps [n].ParameterType.IsValueType && Nullable.GetUnderlyingType (ps [n].ParameterType) == null)
					return false;
			return true;
		}
	}
}
