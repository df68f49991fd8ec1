// Stand-in for the host library ESRI.ArcGIS.CatalogUI, which can't be had here: the catalog
// application's selection and two modal dialogs, plain forms driven by the keyboard (Enter
// accepts, Escape cancels).
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.CatalogUI
{
	public interface IGxApplication
	{
		IGxObject SelectedObject { get; }
	}

	public interface IGxDialog
	{
		IGxObjectFilter ObjectFilter { set; }
		bool AllowMultiSelect { set; }
		string Title { set; }
		string Name { get; set; }
		IGxObject FinalLocation { get; }
		bool DoModalSave(int hParent);
	}

	public interface ISpatialReferenceDialog2
	{
		ISpatialReference DoModalCreate(bool hideXYResolution, bool hideZResolution, bool hideMResolution, int hWnd);
		ISpatialReference DoModalEdit(ISpatialReference spatialReference, bool isFeatureDataset, bool hideXYResolution, bool hideZResolution, bool hideMResolution, bool hideZ, bool hideM, bool readOnly, int hWnd);
	}

	internal static class DialogForm
	{
		internal static Form Create(string title, int height)
		{
			Form form = new Form();
			form.Text = title;
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.StartPosition = FormStartPosition.CenterScreen;
			form.ClientSize = new Size(420, height);
			form.MinimizeBox = false;
			form.MaximizeBox = false;
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, height - 34), Name = "OK" };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(335, height - 34), Name = "Cancel" };
			form.Controls.Add(ok);
			form.Controls.Add(cancel);
			form.AcceptButton = ok;
			form.CancelButton = cancel;
			return form;
		}
	}

	/// <summary>
	/// The save dialog: the user types the folder and the name.
	/// </summary>
	public class GxDialogClass : IGxDialog
	{
		private string m_Title = "Save";
		private IGxObject m_Location;

		/// <summary>
		/// ObjectFilter and AllowMultiSelect are ignored in this stub, so any folder and name typed
		/// in are accepted, whereas the library's dialog shows only the objects its filter allows.
		/// </summary>
		public IGxObjectFilter ObjectFilter { set { } }
		public bool AllowMultiSelect { set { } }
		public string Title { set { m_Title = value; } }
		public string Name { get; set; }
		public IGxObject FinalLocation { get { return m_Location; } }

		public bool DoModalSave(int hParent)
		{
			using (Form form = DialogForm.Create(m_Title, 130))
			{
				TextBox folder = new TextBox { Name = "Folder", Location = new Point(80, 12), Width = 325, Text = Directory.GetCurrentDirectory() };
				TextBox name = new TextBox { Name = "FileName", Location = new Point(80, 44), Width = 325, Text = Name ?? string.Empty };
				form.Controls.Add(new Label { Text = "Folder", Location = new Point(10, 15), AutoSize = true });
				form.Controls.Add(new Label { Text = "Name", Location = new Point(10, 47), AutoSize = true });
				form.Controls.Add(folder);
				form.Controls.Add(name);
				form.Shown += delegate { name.Focus(); };
				if (form.ShowDialog() != DialogResult.OK || folder.Text.Trim() == string.Empty || name.Text.Trim() == string.Empty)
					return false;
				m_Location = new GxFolder(folder.Text.Trim().TrimEnd('\\', '/'));
				Name = Path.GetFileNameWithoutExtension(name.Text.Trim());
				return true;
			}
		}
	}

	/// <summary>
	/// The coordinate system dialog: a list of the predefined systems, or Import, which takes
	/// the system of a .prj file, or of a geodatabase's first feature dataset or class with its
	/// XY domain. Cancel gives null.
	/// </summary>
	public class SpatialReferenceDialogClass : ISpatialReferenceDialog2
	{
		public ISpatialReference DoModalCreate(bool hideXYResolution, bool hideZResolution, bool hideMResolution, int hWnd)
		{
			return Choose(null);
		}

		/// <summary>
		/// In this stub the hide flags, isFeatureDataset, readOnly and hWnd are all ignored. The
		/// user can only pick a predefined system or import one, and cannot edit the XY domain or
		/// resolution as the library's dialog allows.
		/// </summary>
		public ISpatialReference DoModalEdit(ISpatialReference spatialReference, bool isFeatureDataset, bool hideXYResolution, bool hideZResolution, bool hideMResolution, bool hideZ, bool hideM, bool readOnly, int hWnd)
		{
			return Choose(spatialReference);
		}

		private static ISpatialReference Choose(ISpatialReference current)
		{
			SpatialReference[] systems = Predefined.All.ToArray();
			using (Form form = DialogForm.Create("Spatial Reference Properties", 300))
			{
				ListBox list = new ListBox { Name = "Systems", Location = new Point(10, 10), Size = new Size(400, 200) };
				foreach (SpatialReference system in systems)
					list.Items.Add(system.Name);
				list.SelectedIndex = current == null ? 0 : Math.Max(0, Array.FindIndex(systems, s => s.Name == current.Name));
				list.DoubleClick += delegate { form.DialogResult = DialogResult.OK; };
				TextBox import = new TextBox { Name = "Import", Location = new Point(80, 222), Width = 330 };
				form.Controls.Add(new Label { Text = "Import", Location = new Point(10, 225), AutoSize = true });
				form.Controls.Add(list);
				form.Controls.Add(import);
				if (form.ShowDialog() != DialogResult.OK || list.SelectedIndex < 0)
					return null;
				return import.Text.Trim() == string.Empty ? systems[list.SelectedIndex] : Import(import.Text.Trim());
			}
		}

		private static ISpatialReference Import(string path)
		{
			if (path.EndsWith(".prj", StringComparison.OrdinalIgnoreCase))
				return new SpatialReferenceEnvironmentClass().CreateESRISpatialReferenceFromPRJFile(path);
			IEnumDataset datasets = new ESRI.ArcGIS.DataSourcesGDB.AccessWorkspaceFactoryClass().OpenFromFile(path, 0).get_Datasets(esriDatasetType.esriDTAny);
			for (IDataset dataset = datasets.Next(); dataset != null; dataset = datasets.Next())
			{
				if (dataset is IGeoDataset)
					return ((IGeoDataset)dataset).SpatialReference;
			}
			return null;
		}
	}
}
