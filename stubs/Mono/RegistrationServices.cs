// Stand-in for the framework's RegistrationServices, compiled into the plug-in on non-Windows
// builds: Mono leaves RegisterAssembly and UnregisterAssembly unimplemented. This one writes the
// class registration of COM that they write, into Mono's own registry.
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

namespace System.Runtime.InteropServices
{
	internal class RegistrationServices
	{
		/// <summary>
		/// The public, COM-visible classes that name their own class id.
		/// </summary>
		private static Type[] ComClasses(Assembly assembly)
		{
			bool assemblyVisible = assembly.GetCustomAttributes(typeof(ComVisibleAttribute), false).Cast<ComVisibleAttribute>().Select(a => a.Value).DefaultIfEmpty(true).First();
			return assembly.GetExportedTypes().Where(t => t.IsClass && !t.IsAbstract
				&& t.IsDefined(typeof(GuidAttribute), false)
				&& t.GetCustomAttributes(typeof(ComVisibleAttribute), false).Cast<ComVisibleAttribute>().Select(a => a.Value).DefaultIfEmpty(assemblyVisible).First()
				&& t.GetConstructor(Type.EmptyTypes) != null).ToArray();
		}

		private static string ProgIdOf(Type type)
		{
			ProgIdAttribute progId = (ProgIdAttribute)type.GetCustomAttributes(typeof(ProgIdAttribute), false).FirstOrDefault();
			return progId != null ? progId.Value : type.FullName;
		}

		/// <summary>
		/// This stub calls no [ComRegisterFunction] or [ComUnregisterFunction] method, unlike the
		/// framework's.
		/// </summary>
		public virtual bool RegisterAssembly(Assembly assembly, AssemblyRegistrationFlags flags)
		{
			Type[] classes = ComClasses(assembly);
			foreach (Type type in classes)
			{
				string clsid = type.GUID.ToString("B").ToUpperInvariant();
				string progId = ProgIdOf(type);
				using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(progId))
				{
					key.SetValue(string.Empty, type.FullName);
					using (RegistryKey id = key.CreateSubKey("CLSID"))
						id.SetValue(string.Empty, clsid);
				}
				using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + clsid))
				{
					key.SetValue(string.Empty, type.FullName);
					using (RegistryKey server = key.CreateSubKey("InprocServer32"))
					{
						server.SetValue(string.Empty, "mscoree.dll");
						server.SetValue("ThreadingModel", "Both");
						server.SetValue("Class", type.FullName);
						server.SetValue("Assembly", assembly.FullName);
						server.SetValue("RuntimeVersion", assembly.ImageRuntimeVersion);
						if ((flags & AssemblyRegistrationFlags.SetCodeBase) != 0)
							server.SetValue("CodeBase", assembly.CodeBase);
					}
					using (RegistryKey id = key.CreateSubKey("ProgId"))
						id.SetValue(string.Empty, progId);
				}
			}
			return classes.Length > 0;
		}

		public virtual bool UnregisterAssembly(Assembly assembly)
		{
			Type[] classes = ComClasses(assembly);
			foreach (Type type in classes)
			{
				Registry.ClassesRoot.DeleteSubKeyTree(ProgIdOf(type), false);
				Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + type.GUID.ToString("B").ToUpperInvariant(), false);
			}
			return classes.Length > 0;
		}
	}
}
