// Stand-in plumbing, not a host library: Mono has no COM server here, and the project's code
// releases some host objects with Marshal.ReleaseComObject, which Mono accepts only for COM
// objects. A managed stand-in class derived from ComObject is one, once registered here.
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace HostStandIn
{
	/// <summary>
	/// The COM class shell that stand-in objects derive from. Calls on a derived object still
	/// reach its own managed methods.
	/// </summary>
	[ComImport, Guid("5B1F4C2E-7D3A-4E4B-9A61-2F0C8D7E3B15")]
	public class ComObject
	{
	}

	public static class ComObjects
	{
		private delegate void Constructor(IntPtr self);

		[DllImport("__Internal")]
		private static extern void mono_add_internal_call(string name, IntPtr method);

		// Kept alive for as long as the runtime may call it.
		private static readonly Constructor s_BaseConstructor = delegate(IntPtr self) { };

		// Mono keeps the creation callbacks of ExtensibleClassFactory here, keyed by class.
		private static readonly Hashtable s_CreationCallbacks = (Hashtable)typeof(ExtensibleClassFactory)
			.GetField("hashtable", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

		static ComObjects()
		{
			mono_add_internal_call("HostStandIn.ComObject::.ctor", Marshal.GetFunctionPointerForDelegate(s_BaseConstructor));
		}

		/// <summary>
		/// Serves a COM class shell of the host's by a managed object: calls on the shell reach
		/// the object made by create.
		/// </summary>
		public static void Serve(Type shell, Func<object> create)
		{
			lock (s_CreationCallbacks)
				s_CreationCallbacks[shell] = (ObjectCreationDelegate)delegate(IntPtr outer) { return Marshal.GetIUnknownForObject(create()); };
		}

		/// <summary>
		/// Lets new build objects of a class derived from ComObject.
		/// </summary>
		public static void Register(Type type)
		{
			lock (s_CreationCallbacks)
			{
				if (!s_CreationCallbacks.Contains(type))
					s_CreationCallbacks[type] = (ObjectCreationDelegate)delegate(IntPtr outer) { return Marshal.GetIUnknownForObject(new object()); };
			}
		}
	}
}
