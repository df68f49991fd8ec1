// Stand-in for installutil, which Mono ships with a fault: its /u runs Install, not Uninstall.
// This one runs each [RunInstaller(true)] installer of the assembly: Install and Commit, or with
// /u Uninstall, as installutil does.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Linq;
using System.Reflection;

namespace InstallUtil
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			bool uninstall = args.Length == 2 && (args[0] == "/u" || args[0] == "/uninstall");
			if (args.Length != (uninstall ? 2 : 1))
			{
				Console.Error.WriteLine("usage: InstallUtil.exe [/u] <assembly>");
				return 2;
			}
			Assembly assembly = Assembly.LoadFrom(args[args.Length - 1]);
			foreach (Type type in assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Installer)) && t.GetCustomAttributes(typeof(RunInstallerAttribute), false).Cast<RunInstallerAttribute>().Any(a => a.RunInstaller)))
			{
				Installer installer = (Installer)Activator.CreateInstance(type);
				IDictionary state = new Hashtable();
				if (uninstall)
					installer.Uninstall(state);
				else
				{
					installer.Install(state);
					installer.Commit(state);
				}
				Console.WriteLine((uninstall ? "Uninstalled " : "Installed ") + type.FullName);
			}
			return 0;
		}
	}
}
