// Stand-in for the host's catalog application, which can't be had here. It does the host's part
// and no more: selects the personal geodatabase it is given, creates the reprojection command,
// and calls OnCreate and OnClick. Its status bar writes each message to standard output.
using System;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;

namespace CatalogStandIn
{
	public class StatusBar : IStatusBar
	{
		public void set_Message(int pane, string message)
		{
			Console.WriteLine(message);
		}
	}

	public class CatalogApplication : IApplication, IGxApplication
	{
		private readonly IStatusBar m_StatusBar = new StatusBar();
		private readonly IGxObject m_Selected;

		// The host serves its COM classes from its start on.
		static CatalogApplication()
		{
			ObjectLoader.Serve();
		}

		public CatalogApplication(string geodatabasePath)
		{
			string full = Path.GetFullPath(geodatabasePath);
			m_Selected = new GxDatabase(full, new GxFolder(Path.GetDirectoryName(full)));
		}

		public IStatusBar StatusBar { get { return m_StatusBar; } }
		public IGxObject SelectedObject { get { return m_Selected; } }
	}

	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("usage: CatalogStandIn.exe <personal geodatabase>");
				return 2;
			}
			CatalogApplication app = new CatalogApplication(args[0]);
			ICommand command = new ReprojectionTool.ReprojectionCommand();
			command.OnCreate(app);
			if (!command.Enabled)
			{
				Console.Error.WriteLine(command.Caption + " needs a personal geodatabase (.mdb): " + args[0]);
				return 1;
			}
			command.OnClick();
			return 0;
		}
	}
}
