// Stand-in for the host library ESRI.ArcGIS.Catalog, which can't be had here: the catalog's
// objects for folders and personal geodatabases on disk, and the catalog that finds them.
using System;
using System.IO;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Catalog
{
	public interface IGxObject
	{
		string Name { get; }
		string FullName { get; }
		IGxObject Parent { get; }
		void Refresh();
	}

	public interface IGxDatabase
	{
		IWorkspace Workspace { get; }
	}

	public interface IGxObjectFilter { }

	public interface IEnumGxObject
	{
		void Reset();
		IGxObject Next();
	}

	public interface IGxCatalog
	{
		object GetObjectFromFullName(string Name, out int numFound);
		void Close();
	}

	/// <summary>
	/// A folder.
	/// </summary>
	public class GxFolder : IGxObject
	{
		private readonly string m_Path;

		public GxFolder(string path)
		{
			m_Path = path;
		}

		public string Name { get { return Path.GetFileName(m_Path.TrimEnd('\\', '/')); } }
		public string FullName { get { return GeodatabaseFile.HostPath(m_Path); } }

		public IGxObject Parent
		{
			get
			{
				string parent = Path.GetDirectoryName(GeodatabaseFile.FullPath(m_Path));
				return parent == null ? null : new GxFolder(parent);
			}
		}

		public void Refresh() { }
	}

	/// <summary>
	/// A personal geodatabase: its workspace and its geodatabase-level metadata.
	/// </summary>
	public class GxDatabase : IGxObject, IGxDatabase, IMetadata
	{
		private readonly string m_Path;
		private readonly IGxObject m_Parent;

		public GxDatabase(string path, IGxObject parent)
		{
			m_Path = path;
			m_Parent = parent;
		}

		public string Name { get { return Path.GetFileName(m_Path); } }
		public string FullName { get { return GeodatabaseFile.HostPath(m_Path); } }
		public IGxObject Parent { get { return m_Parent; } }
		public void Refresh() { }

		public IWorkspace Workspace
		{
			get { return new AccessWorkspaceFactoryClass().OpenFromFile(m_Path, 0); }
		}

		public IPropertySet Metadata
		{
			get { return ((IMetadata)Workspace).Metadata; }
			set { ((IMetadata)Workspace).Metadata = value; }
		}

		public void Synchronize(esriMetadataSyncAction action, int interval)
		{
			((IMetadata)Workspace).Synchronize(action, interval);
		}
	}

	public class GxCatalogClass : IGxCatalog
	{
		/// <summary>
		/// A geodatabase file or a folder by its path; numFound is 0 when there is none.
		/// </summary>
		public object GetObjectFromFullName(string Name, out int numFound)
		{
			string full = GeodatabaseFile.FullPath(Name);
			numFound = 1;
			if (File.Exists(full))
				return new GxDatabase(Name, new GxFolder(Path.GetDirectoryName(full)));
			if (Directory.Exists(full))
				return new GxFolder(Name);
			numFound = 0;
			return null;
		}

		public void Close() { }
	}

	public class GxFilterPersonalGeodatabasesClass : IGxObjectFilter { }
}
