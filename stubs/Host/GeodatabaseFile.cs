// Stand-in for the host's personal geodatabase: one plain XML file at the .mdb path, read and
// written here. The workspace, its factory and the name objects that open it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using HostStandIn;

namespace ESRI.ArcGIS.Geodatabase
{
	/// <summary>
	/// The XML document of one geodatabase file, shared by every workspace open on it. It is
	/// read again when the file changed on disk, and written back after each change.
	/// </summary>
	internal sealed class GeodatabaseFile
	{
		/// <summary>
		/// Keeps one XML document per full .mdb path in a shared table, reloads it when the file's
		/// last write time differs from the one it recorded, and writes it back after a change
		/// unless an edit session is open. Workspace wraps that shared document and answers its
		/// dataset, domain and metadata calls by XPath over it, handing the XML elements to Dataset
		/// and RelationshipClass. The name classes open a Workspace from a path. Edit sessions only
		/// raise and lower a depth count until StopEditing either saves the file or drops it from
		/// the table, so that the next Open reads it from disk again.
		/// </summary>
		private static readonly Dictionary<string, GeodatabaseFile> s_Open = new Dictionary<string, GeodatabaseFile>(StringComparer.OrdinalIgnoreCase);
		internal readonly string Path;
		internal XmlDocument Document;
		private DateTime m_Written;
		internal int EditDepth = 0;

		private GeodatabaseFile(string path)
		{
			Path = path;
		}

		internal static string FullPath(string path)
		{
			return System.IO.Path.GetFullPath(path.Replace('\\', System.IO.Path.DirectorySeparatorChar));
		}

		/// <summary>
		/// A full path as the host writes it, with backslashes.
		/// </summary>
		internal static string HostPath(string path)
		{
			return FullPath(path).Replace('/', '\\');
		}

		internal static GeodatabaseFile Open(string path)
		{
			string full = FullPath(path);
			lock (s_Open)
			{
				if (!File.Exists(full))
					throw new FileNotFoundException("Cannot open the geodatabase " + path + ".", path);
				GeodatabaseFile file;
				if (!s_Open.TryGetValue(full, out file))
					s_Open[full] = file = new GeodatabaseFile(full);
				lock (file)
				{
					if (file.Document == null || File.GetLastWriteTimeUtc(full) != file.m_Written)
					{
						file.Document = new XmlDocument();
						file.Document.Load(full);
						file.m_Written = File.GetLastWriteTimeUtc(full);
					}
				}
				return file;
			}
		}

		internal static GeodatabaseFile Create(string path)
		{
			string full = FullPath(path);
			if (File.Exists(full))
				throw new IOException("The geodatabase " + path + " already exists.");
			XmlDocument document = new XmlDocument();
			document.LoadXml("<GeoDatabase><Metadata><metadata/></Metadata><Domains/></GeoDatabase>");
			document.Save(full);
			return Open(full);
		}

		internal static void Forget(string path)
		{
			lock (s_Open)
				s_Open.Remove(FullPath(path));
		}

		internal XmlElement Root
		{
			get { return Document.DocumentElement; }
		}

		/// <summary>
		/// Writes the document, unless an edit session holds the changes until it stops.
		/// </summary>
		internal void Save(bool force = false)
		{
			lock (this)
			{
				if (EditDepth > 0 && !force)
					return;
				Document.Save(Path);
				m_Written = File.GetLastWriteTimeUtc(Path);
			}
		}

		internal int NextId(string counter)
		{
			int id = int.Parse(Root.GetAttribute(counter) == "" ? "0" : Root.GetAttribute(counter)) + 1;
			Root.SetAttribute(counter, id.ToString());
			return id;
		}

		internal IEnumerable<XmlElement> Elements(string xpath)
		{
			return Document.SelectNodes(xpath).Cast<XmlElement>();
		}

		/// <summary>
		/// A dataset anywhere in the file, by kind and name (names are unique in a geodatabase).
		/// </summary>
		internal XmlElement Find(string kind, string name)
		{
			return Elements("//" + kind).FirstOrDefault(e => string.Equals(e.GetAttribute("Name"), name, StringComparison.OrdinalIgnoreCase));
		}
	}

	/// <summary>
	/// A workspace on a geodatabase file. It is a COM object to Mono, as the host's is.
	/// </summary>
	public class Workspace : ComObject, IWorkspace, IFeatureWorkspace, IFeatureWorkspaceManage2, IWorkspaceEdit, IWorkspaceDomains2, IDatabaseCompact, IDataset, IMetadata
	{
		private GeodatabaseFile m_File;

		static Workspace()
		{
			ComObjects.Register(typeof(Workspace));
		}

		internal static Workspace Open(string path)
		{
			Workspace workspace = new Workspace();
			workspace.Attach(GeodatabaseFile.Open(path));
			return workspace;
		}

		private void Attach(GeodatabaseFile file)
		{
			m_File = file;
		}

		internal GeodatabaseFile File
		{
			get { return m_File; }
		}

		public string PathName
		{
			get { return GeodatabaseFile.HostPath(m_File.Path); }
		}

		public IPropertySet ConnectionProperties
		{
			get
			{
				PropertySetClass properties = new PropertySetClass();
				properties.SetProperty("DATABASE", m_File.Path);
				return properties;
			}
		}

		public IEnumDataset get_Datasets(esriDatasetType datasetType)
		{
			return new Enumeration(Dataset.Children(this, m_File.Root, datasetType));
		}

		// IDataset: the workspace as a whole.
		public string Name { get { return System.IO.Path.GetFileNameWithoutExtension(m_File.Path); } }
		public esriDatasetType Type { get { return esriDatasetType.esriDTContainer; } }
		IWorkspace IDataset.Workspace { get { return this; } }
		public IEnumDataset Subsets { get { return get_Datasets(esriDatasetType.esriDTAny); } }
		public IName FullName { get { return new WorkspaceNameClass { PathName = m_File.Path }; } }
		public bool CanDelete() { return true; }

		public void Delete()
		{
			GeodatabaseFile.Forget(m_File.Path);
			System.IO.File.Delete(m_File.Path);
		}

		public IFeatureClass OpenFeatureClass(string Name)
		{
			XmlElement element = m_File.Find("FeatureClass", Name);
			if (element == null)
				throw new ArgumentException("The feature class " + Name + " does not exist.");
			return (IFeatureClass)Dataset.Wrap(this, element);
		}

		public ITable OpenTable(string Name)
		{
			XmlElement element = m_File.Find("Table", Name) ?? m_File.Find("FeatureClass", Name);
			if (element == null)
				throw new ArgumentException("The table " + Name + " does not exist.");
			return (ITable)Dataset.Wrap(this, element);
		}

		public IFeatureDataset OpenFeatureDataset(string Name)
		{
			XmlElement element = m_File.Find("FeatureDataset", Name);
			if (element == null)
				throw new ArgumentException("The feature dataset " + Name + " does not exist.");
			return (IFeatureDataset)Dataset.Wrap(this, element);
		}

		public IFeatureDataset CreateFeatureDataset(string Name, ISpatialReference SpatialReference)
		{
			XmlElement element = Dataset.NewElement(this, m_File.Root, "FeatureDataset", Name);
			Dataset.WriteSpatialReference(element, SpatialReference);
			m_File.Save();
			return (IFeatureDataset)Dataset.Wrap(this, element);
		}

		/// <summary>
		/// CLSID, EXTCLSID and ConfigKeyword are ignored in this stub and no class extension or
		/// storage keyword is recorded, whereas ArcObjects uses them to choose the class's
		/// behaviour and its storage.
		/// </summary>
		public IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword)
		{
			return Dataset.CreateFeatureClass(this, m_File.Root, Name, Fields, FeatureType, ShapeFieldName, null);
		}

		public ITable CreateTable(string Name, IFields Fields, UID CLSID, UID EXTCLSID, string ConfigKeyword)
		{
			XmlElement element = Dataset.NewElement(this, m_File.Root, "Table", Name);
			element.SetAttribute("ObjectClassID", m_File.NextId("LastClassID").ToString());
			Dataset.WriteFields(element, Fields);
			m_File.Save();
			return (ITable)Dataset.Wrap(this, element);
		}

		public IRelationshipClass CreateRelationshipClass(string relClassName, IObjectClass OriginClass, IObjectClass DestinationClass, string forwardLabel, string backwardLabel, esriRelCardinality Cardinality, esriRelNotification Notification, bool IsComposite, bool IsAttributed, IFields relAttrFields, string OriginPrimaryKey, string destPrimaryKey, string OriginForeignKey, string destForeignKey)
		{
			return RelationshipClass.Create(this, m_File.Root, relClassName, OriginClass, DestinationClass, forwardLabel, backwardLabel, Cardinality, Notification, IsComposite, IsAttributed, relAttrFields, OriginPrimaryKey, destPrimaryKey, OriginForeignKey, destForeignKey);
		}

		public string GetObjectClassNameByID(int objectClassID)
		{
			XmlElement element = m_File.Elements("//*[@ObjectClassID='" + objectClassID + "']").FirstOrDefault();
			if (element == null)
				throw new ArgumentException("No object class has the id " + objectClassID + ".");
			return element.GetAttribute("Name");
		}

		// Changes made in an edit session reach the file when it stops with save.
		public void StartEditing(bool withUndoRedo) { lock (m_File) m_File.EditDepth++; }
		/// <summary>
		/// Edit operations are not tracked here and withUndoRedo is ignored, so nothing can be
		/// undone or redone, unlike ArcObjects, which groups the changes of each operation for undo
		/// and redo.
		/// </summary>
		public void StartEditOperation() { }
		public void StopEditOperation() { }

		public void StopEditing(bool saveEdits)
		{
			lock (m_File)
			{
				m_File.EditDepth = Math.Max(0, m_File.EditDepth - 1);
				if (saveEdits)
					m_File.Save(true);
				else
					GeodatabaseFile.Forget(m_File.Path);
			}
		}

		public IDomain get_DomainByName(string Name)
		{
			XmlElement element = m_File.Elements("/GeoDatabase/Domains/*").FirstOrDefault(e => e.GetAttribute("Name") == Name);
			return element == null ? null : new Domain((XmlElement)element.CloneNode(true));
		}

		public int AddDomain(IDomain Domain)
		{
			XmlElement domains = (XmlElement)m_File.Root.SelectSingleNode("Domains");
			if (m_File.Elements("/GeoDatabase/Domains/*").Any(e => e.GetAttribute("Name") == Domain.Name))
				throw new ArgumentException("The domain " + Domain.Name + " already exists.");
			int id = m_File.NextId("LastDomainID");
			XmlElement element = (XmlElement)domains.AppendChild(m_File.Document.ImportNode(((Domain)Domain).Element, true));
			element.SetAttribute("DomainID", id.ToString());
			m_File.Save();
			return id;
		}

		public IEnumDomain Domains
		{
			get { return new Enumeration(m_File.Elements("/GeoDatabase/Domains/*").Select(e => new Domain((XmlElement)e.CloneNode(true)))); }
		}

		public bool CanCompact() { return m_File.EditDepth == 0; }

		/// <summary>
		/// Rewrites the file without the blank space that editing leaves.
		/// </summary>
		public void Compact()
		{
			m_File.Document.PreserveWhitespace = false;
			m_File.Document.LoadXml(m_File.Document.OuterXml);
			m_File.Save(true);
		}

		public IPropertySet Metadata
		{
			get { return Dataset.ReadMetadata(m_File.Root); }
			set { Dataset.WriteMetadata(m_File, m_File.Root, value); }
		}

		public void Synchronize(esriMetadataSyncAction action, int interval)
		{
			Dataset.Synchronize(m_File, m_File.Root, null, null);
		}
	}

	/// <summary>
	/// The enumerations of the geodatabase: a list read from its start, null past its end.
	/// </summary>
	internal sealed class Enumeration : IEnumDataset, IEnumDomain, IEnumFeatureClass, IEnumRelationshipClass, IEnumRule
	{
		private readonly List<object> m_Items;
		private int m_Next = 0;
		internal Enumeration(IEnumerable<object> items) { m_Items = items.ToList(); }
		public void Reset() { m_Next = 0; }
		private object Next() { return m_Next < m_Items.Count ? m_Items[m_Next++] : null; }
		IDataset IEnumDataset.Next() { return (IDataset)Next(); }
		IDomain IEnumDomain.Next() { return (IDomain)Next(); }
		IFeatureClass IEnumFeatureClass.Next() { return (IFeatureClass)Next(); }
		IRelationshipClass IEnumRelationshipClass.Next() { return (IRelationshipClass)Next(); }
		IRule IEnumRule.Next() { return (IRule)Next(); }
	}

	/// <summary>
	/// A coded value or range domain, kept as its element of the file.
	/// </summary>
	public class Domain : IDomain, IClone
	{
		internal readonly XmlElement Element;
		internal Domain(XmlElement element) { Element = element; }
		public string Name { get { return Element.GetAttribute("Name"); } }
		public IClone Clone() { return new Domain((XmlElement)Element.CloneNode(true)); }
	}

	public class WorkspaceNameClass : IWorkspaceName, IName
	{
		private IPropertySet m_ConnectionProperties;
		public string WorkspaceFactoryProgID { get; set; }
		public string PathName { get; set; }

		public IPropertySet ConnectionProperties
		{
			get { return m_ConnectionProperties; }
			set
			{
				m_ConnectionProperties = value;
				if (value != null && value.GetProperty("DATABASE") != null)
					PathName = (string)value.GetProperty("DATABASE");
			}
		}

		public object Open()
		{
			return Workspace.Open(PathName);
		}
	}

	public class TableNameClass : ITableName, IDatasetName, IName
	{
		public string Name { get; set; }
		public IWorkspaceName WorkspaceName { get; set; }

		public object Open()
		{
			return ((IFeatureWorkspace)((IName)WorkspaceName).Open()).OpenTable(Name);
		}
	}

	public class QueryFilterClass : IQueryFilter
	{
		private string m_SubFields = "*";
		public string SubFields { get { return m_SubFields; } set { m_SubFields = value; } }
	}

	public interface ExportXML : IMetadataExport { }

	public class ExportXMLClass : ExportXML
	{
		public void Export(IMetadata metadata, string outputFile)
		{
			((XmlPropertySetClass)metadata.Metadata).Document.Save(outputFile);
		}
	}

	public interface ImportXML : IMetadataImport { }

	public class ImportXMLClass : ImportXML
	{
		public void Import(string inputFile, IMetadata metadata)
		{
			XmlPropertySetClass properties = new XmlPropertySetClass();
			properties.Document.Load(inputFile);
			metadata.Metadata = properties;
		}
	}
}
