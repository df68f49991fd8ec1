/*
 * Finds the single installer type in the tool's assembly that is marked to run, then drives it
 * through Install, Commit and Uninstall, checking the class registry keys after each step. The
 * same Hashtable goes to all three calls, because the installer framework keeps its saved state
 * there between them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Linq;
using Microsoft.Win32;
using ReprojectionTool;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Installing the plug-in: the installer, run as installutil runs it, registers the command
	/// for COM and unregisters it.
	/// </summary>
	public class InstallerTests
	{
		[Fact]
		public void InstallRegistersTheCommandAndUninstallRemovesIt()
		{
			// Single throws unless exactly one Installer subclass is found. It also throws if any
			// Installer subclass lacks a RunInstaller attribute, so such a class fails here rather
			// than being skipped.
			Installer installer = (Installer)Activator.CreateInstance(typeof(ReprojectionCommand).Assembly.GetTypes()
				.Single(t => t.IsSubclassOf(typeof(Installer)) && t.GetCustomAttributes(typeof(RunInstallerAttribute), false).Cast<RunInstallerAttribute>().Single().RunInstaller));
			// The "B" format gives the braced GUID, upper-cased so it compares equal to the string
			// stored under the ProgID key.
			string clsid = typeof(ReprojectionCommand).GUID.ToString("B").ToUpperInvariant();
			IDictionary state = new Hashtable();

			installer.Install(state);
			installer.Commit(state);
			using (RegistryKey progId = Registry.ClassesRoot.OpenSubKey(@"ReprojectionTool.ReprojectionCommand\CLSID"))
				Assert.Equal(clsid, progId.GetValue(string.Empty));
			using (RegistryKey server = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + clsid + @"\InprocServer32"))
			{
				Assert.Equal("ReprojectionTool.ReprojectionCommand", server.GetValue("Class"));
				Assert.Equal(typeof(ReprojectionCommand).Assembly.CodeBase, server.GetValue("CodeBase"));
			}

			installer.Uninstall(state);
			Assert.Null(Registry.ClassesRoot.OpenSubKey("ReprojectionTool.ReprojectionCommand"));
			Assert.Null(Registry.ClassesRoot.OpenSubKey(@"CLSID\" + clsid));
		}
	}
}
