/*
 * Exposes to COM a catalog command that is enabled only while the selected catalog item is a
 * geodatabase whose full name ends in .mdb, in any case. OnCreate must run first: it stores the
 * host application that both Enabled and OnClick read. OnClick runs MainProc modally on the
 * selected item and, if Completed is set afterwards, shows DisplayMsg in an information box.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;

namespace ReprojectionTool
{
	/// <summary>
	/// The catalog command: reprojects the selected personal geodatabase.
	/// </summary>
	[Guid("6D1C3B3A-4F7E-4B2B-9E51-2E5B8C0F4A17")]
	[ProgId("ReprojectionTool.ReprojectionCommand")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class ReprojectionCommand : ICommand
	{
		private IApplication m_App = null;

		public string Name
		{
			get{return "ReprojectionTool_ReprojectionCommand";}
		}

		public string Caption
		{
			get{return "Reproject Personal Geodatabase";}
		}

		public bool Enabled
		{
			get
			{
				IGxApplication gxApp = m_App as IGxApplication;
				if(gxApp == null || !(gxApp.SelectedObject is IGxDatabase))
					return false;
				return gxApp.SelectedObject.FullName.ToUpper().EndsWith(".MDB");
			}
		}

		public void OnCreate(object hook)
		{
			m_App = hook as IApplication;
		}

		public void OnClick()
		{
			IGxObject selected = ((IGxApplication)m_App).SelectedObject;
			MainProc mainProc = new MainProc(m_App, selected);
			mainProc.ShowDialog();
			if(mainProc.Completed)
				MessageBox.Show(mainProc.DisplayMsg,"Reprojection",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
	}
}
