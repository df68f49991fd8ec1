// Stand-in for the host library ESRI.ArcGIS.DataSourcesGDB, which can't be had here. The
// personal geodatabase factory works on the stand-in's geodatabase file (GeodatabaseFile.cs).
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
	public interface AccessWorkspaceFactory : IWorkspaceFactory { }

	public class AccessWorkspaceFactoryClass : AccessWorkspaceFactory
	{
		/// <summary>
		/// Creates parentDirectory\Name, adding .mdb when the name has no extension.
		/// </summary>
		public IWorkspaceName Create(string parentDirectory, string Name, IPropertySet ConnectionProperties, int hWnd)
		{
			string path = parentDirectory + "\\" + (System.IO.Path.HasExtension(Name) ? Name : Name + ".mdb");
			GeodatabaseFile.Create(path);
			return new WorkspaceNameClass { WorkspaceFactoryProgID = "esriDataSourcesGDB.AccessWorkspaceFactory.1", PathName = GeodatabaseFile.FullPath(path) };
		}

		public IWorkspace OpenFromFile(string fileName, int hWnd)
		{
			return Workspace.Open(fileName);
		}
	}

	public interface SdeWorkspaceFactory : IWorkspaceFactory { }

	/// <summary>
	/// No geodatabase server can be had here: every call says so.
	/// </summary>
	public class SdeWorkspaceFactoryClass : SdeWorkspaceFactory
	{
		public IWorkspaceName Create(string parentDirectory, string Name, IPropertySet ConnectionProperties, int hWnd)
		{
			throw new NotSupportedException("There is no geodatabase server here.");
		}

		public IWorkspace OpenFromFile(string fileName, int hWnd)
		{
			throw new NotSupportedException("There is no geodatabase server here.");
		}
	}
}
