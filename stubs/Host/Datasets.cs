// Stand-in for the host's geodatabase datasets: feature datasets, feature classes, tables,
// relationship classes, geometric networks and topologies, with their fields, subtypes, rows,
// cursors and metadata, each kept as an element of the stand-in geodatabase file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
	public abstract class Dataset : IDataset, IMetadata, ISchemaLock
	{
		internal readonly Workspace Owner;
		internal readonly XmlElement Element;

		protected Dataset(Workspace owner, XmlElement element)
		{
			Owner = owner;
			Element = element;
		}

		internal GeodatabaseFile File { get { return Owner.File; } }

		public string Name { get { return Element.GetAttribute("Name"); } }
		public abstract esriDatasetType Type { get; }
		public IWorkspace Workspace { get { return Owner; } }
		public virtual IEnumDataset Subsets { get { return new Enumeration(new object[0]); } }
		/// <summary>
		/// FullName gives a TableNameClass for every kind of dataset in this stub, whereas the
		/// library gives a name object of the dataset's own kind, such as a feature class name for
		/// a feature class.
		/// </summary>
		public IName FullName { get { return new TableNameClass { Name = Name, WorkspaceName = (IWorkspaceName)Owner.FullName }; } }
		/// <summary>
		/// CanDelete answers true in every case in this stub, whereas the library's answer can be
		/// false.
		/// </summary>
		public bool CanDelete() { return true; }

		public void Delete()
		{
			Element.ParentNode.RemoveChild(Element);
			File.Save();
		}

		/// <summary>
		/// ChangeSchemaLock does nothing in this stub: no lock is taken or released and no conflict
		/// is raised. The library takes a shared or exclusive schema lock and fails when another
		/// holder's lock conflicts.
		/// </summary>
		public void ChangeSchemaLock(esriSchemaLock schemaLock) { }

		public IPropertySet Metadata
		{
			get { return ReadMetadata(Element); }
			set { WriteMetadata(File, Element, value); }
		}

		/// <summary>
		/// Synchronize ignores action and interval in this stub. For a dataset that is not a
		/// feature class or a feature dataset, it only writes the stored metadata back unchanged,
		/// whereas the library's synchronization acts according to action.
		/// </summary>
		public virtual void Synchronize(esriMetadataSyncAction action, int interval)
		{
			Synchronize(File, Element, null, null);
		}

		internal static IDataset Wrap(Workspace owner, XmlElement element)
		{
			switch (element.Name)
			{
				case "FeatureDataset": return new FeatureDataset(owner, element);
				case "FeatureClass": return element.HasAttribute("Network") ? new NetworkFeatureClass(owner, element) : new FeatureClass(owner, element);
				case "Table": return new Table(owner, element);
				case "RelationshipClass": return new RelationshipClass(owner, element);
				case "GeometricNetwork": return new GeometricNetwork(owner, element);
				case "Topology": return new Topology(owner, element);
			}
			throw new NotSupportedException("Unknown dataset " + element.Name);
		}

		private static readonly Dictionary<esriDatasetType, string[]> s_Kinds = new Dictionary<esriDatasetType, string[]>
		{
			{ esriDatasetType.esriDTAny, new[] { "FeatureDataset", "FeatureClass", "Table", "RelationshipClass", "GeometricNetwork", "Topology" } },
			{ esriDatasetType.esriDTFeatureDataset, new[] { "FeatureDataset" } },
			{ esriDatasetType.esriDTFeatureClass, new[] { "FeatureClass" } },
			{ esriDatasetType.esriDTTable, new[] { "Table" } },
			{ esriDatasetType.esriDTRelationshipClass, new[] { "RelationshipClass" } },
			{ esriDatasetType.esriDTGeometricNetwork, new[] { "GeometricNetwork" } },
			{ esriDatasetType.esriDTTopology, new[] { "Topology" } },
		};

		internal static IEnumerable<IDataset> Children(Workspace owner, XmlElement parent, esriDatasetType type)
		{
			string[] kinds = s_Kinds[type];
			return parent.ChildNodes.OfType<XmlElement>().Where(e => kinds.Contains(e.Name)).Select(e => Wrap(owner, e)).ToList();
		}

		internal static XmlElement NewElement(Workspace owner, XmlElement parent, string kind, string name)
		{
			if (owner.File.Elements("//*[@Name]").Any(e => e.ParentNode.Name != "Domains" && e.ParentNode.Name != "Topology" && e.ParentNode.Name != "GeometricNetwork" && string.Equals(e.GetAttribute("Name"), name, StringComparison.OrdinalIgnoreCase)))
				throw new ArgumentException("The name " + name + " is already in use.");
			XmlElement element = (XmlElement)parent.AppendChild(owner.File.Document.CreateElement(kind));
			element.SetAttribute("Name", name);
			element.AppendChild(owner.File.Document.CreateElement("Metadata")).AppendChild(owner.File.Document.CreateElement("metadata"));
			return element;
		}

		internal static IFeatureClass CreateFeatureClass(Workspace owner, XmlElement parent, string name, IFields fields, esriFeatureType featureType, string shapeFieldName, ISpatialReference datasetReference)
		{
			XmlElement element = NewElement(owner, parent, "FeatureClass", name);
			element.SetAttribute("ObjectClassID", owner.File.NextId("LastClassID").ToString());
			element.SetAttribute("FeatureType", featureType.ToString());
			element.SetAttribute("ShapeFieldName", shapeFieldName);
			IField shape = fields.get_Field(fields.FindField(shapeFieldName));
			element.SetAttribute("ShapeType", shape.GeometryDef.GeometryType.ToString());
			if (datasetReference == null)
				WriteSpatialReference(element, shape.GeometryDef.SpatialReference);
			WriteFields(element, fields);
			owner.File.Save();
			return (IFeatureClass)Wrap(owner, element);
		}

		internal static void WriteSpatialReference(XmlElement element, ISpatialReference reference)
		{
			XmlElement sr = (XmlElement)element.AppendChild(element.OwnerDocument.CreateElement("SpatialReference"));
			sr.InnerText = ((SpatialReference)reference).Wkt;
			if (reference.HasXYPrecision())
			{
				double x = 0, y = 0, units = 0;
				reference.GetFalseOriginAndUnits(ref x, ref y, ref units);
				sr.SetAttribute("FalseX", x.ToString("R", CultureInfo.InvariantCulture));
				sr.SetAttribute("FalseY", y.ToString("R", CultureInfo.InvariantCulture));
				sr.SetAttribute("Units", units.ToString("R", CultureInfo.InvariantCulture));
			}
		}

		internal static ISpatialReference ReadSpatialReference(XmlElement element)
		{
			XmlElement sr = element.SelectSingleNode("SpatialReference") as XmlElement;
			if (sr == null)
				return element.ParentNode.Name == "FeatureDataset" ? ReadSpatialReference((XmlElement)element.ParentNode) : null;
			SpatialReference reference = SpatialReference.FromWkt(sr.InnerText);
			if (sr.HasAttribute("Units"))
				reference.SetFalseOriginAndUnits(Number(sr.GetAttribute("FalseX")), Number(sr.GetAttribute("FalseY")), Number(sr.GetAttribute("Units")));
			return reference;
		}

		internal static double Number(string text)
		{
			return double.Parse(text, CultureInfo.InvariantCulture);
		}

		internal static void WriteFields(XmlElement element, IFields fields)
		{
			XmlElement list = (XmlElement)element.AppendChild(element.OwnerDocument.CreateElement("Fields"));
			for (int i = 0; i < fields.FieldCount; i++)
			{
				IField field = fields.get_Field(i);
				XmlElement f = (XmlElement)list.AppendChild(element.OwnerDocument.CreateElement("Field"));
				f.SetAttribute("Name", field.Name);
				f.SetAttribute("Type", field.Type.ToString());
				if (field.AliasName != field.Name)
					f.SetAttribute("AliasName", field.AliasName);
				if (field.Length > 0)
					f.SetAttribute("Length", field.Length.ToString());
				f.SetAttribute("Editable", field.Editable ? "true" : "false");
				f.SetAttribute("Nullable", field.IsNullable ? "true" : "false");
				if (field.Domain != null)
					f.SetAttribute("Domain", field.Domain.Name);
				if (field.Type == esriFieldType.esriFieldTypeGeometry)
					f.SetAttribute("GeometryType", field.GeometryDef.GeometryType.ToString());
			}
		}

		internal static IPropertySet ReadMetadata(XmlElement element)
		{
			XmlPropertySetClass properties = new XmlPropertySetClass();
			XmlNode stored = element.SelectSingleNode("Metadata/*");
			if (stored != null)
				properties.SetXml(stored.OuterXml);
			return properties;
		}

		internal static void WriteMetadata(GeodatabaseFile file, XmlElement element, IPropertySet properties)
		{
			XmlElement holder = element.SelectSingleNode("Metadata") as XmlElement ?? (XmlElement)element.PrependChild(file.Document.CreateElement("Metadata"));
			holder.RemoveAll();
			holder.AppendChild(file.Document.ImportNode(((XmlPropertySetClass)properties).Document.DocumentElement, true));
			file.Save();
		}

		/// <summary>
		/// Writes what the metadata can tell of the data itself: the coordinate system (spref) and
		/// the extent, in geographic (bounding) and native (lboundng) coordinates.
		/// </summary>
		internal static void Synchronize(GeodatabaseFile file, XmlElement element, ISpatialReference reference, IEnvelope extent)
		{
			// Only the coordinate system names and the native and geographic extents are written
			// in this stub, whereas the library's synchronization fills in much more of the
			// metadata, such as descriptions of the attributes.
			XmlPropertySetClass properties = (XmlPropertySetClass)ReadMetadata(element);
			XmlDocument doc = properties.Document;
			if (reference != null)
			{
				XmlElement spref = Child(doc.DocumentElement, "spref");
				spref.RemoveAll();
				XmlElement cordsysn = Child(Child(spref, "horizsys"), "cordsysn");
				IProjectedCoordinateSystem pcs = reference as IProjectedCoordinateSystem;
				Child(cordsysn, "geogcsn").InnerText = pcs != null ? pcs.GeographicCoordinateSystem.Name : reference.Name;
				if (pcs != null)
					Child(cordsysn, "projcsn").InnerText = pcs.Name;
			}
			if (reference != null && extent != null && !extent.IsEmpty)
			{
				XmlElement spdom = Child(Child(doc.DocumentElement, "idinfo"), "spdom");
				XmlElement native = Child(spdom, "lboundng");
				Child(native, "leftbc").InnerText = extent.XMin.ToString(CultureInfo.InvariantCulture);
				Child(native, "rightbc").InnerText = extent.XMax.ToString(CultureInfo.InvariantCulture);
				Child(native, "bottombc").InnerText = extent.YMin.ToString(CultureInfo.InvariantCulture);
				Child(native, "topbc").InnerText = extent.YMax.ToString(CultureInfo.InvariantCulture);
				IEnvelope geographic = extent;
				IProjectedCoordinateSystem pcs = reference as IProjectedCoordinateSystem;
				if (pcs != null)
				{
					geographic = (IEnvelope)((IClone)extent).Clone();
					geographic.SpatialReference = reference;
					((IGeometry)geographic).Project(pcs.GeographicCoordinateSystem);
				}
				XmlElement bounding = Child(spdom, "bounding");
				Child(bounding, "westbc").InnerText = geographic.XMin.ToString(CultureInfo.InvariantCulture);
				Child(bounding, "eastbc").InnerText = geographic.XMax.ToString(CultureInfo.InvariantCulture);
				Child(bounding, "northbc").InnerText = geographic.YMax.ToString(CultureInfo.InvariantCulture);
				Child(bounding, "southbc").InnerText = geographic.YMin.ToString(CultureInfo.InvariantCulture);
			}
			WriteMetadata(file, element, properties);
		}

		private static XmlElement Child(XmlElement parent, string name)
		{
			return parent.SelectSingleNode(name) as XmlElement ?? (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
		}
	}

	public class FeatureDataset : Dataset, IFeatureDataset, IGeoDataset, IFeatureClassContainer, IRelationshipClassContainer, ITopologyContainer2
	{
		internal FeatureDataset(Workspace owner, XmlElement element) : base(owner, element) { }

		public override esriDatasetType Type { get { return esriDatasetType.esriDTFeatureDataset; } }
		public override IEnumDataset Subsets { get { return new Enumeration(Children(Owner, Element, esriDatasetType.esriDTAny)); } }
		public ISpatialReference SpatialReference { get { return ReadSpatialReference(Element); } }

		public IEnvelope Extent
		{
			get { return FeatureClass.Union(Children(Owner, Element, esriDatasetType.esriDTFeatureClass).Select(d => ((IGeoDataset)d).Extent), SpatialReference); }
		}

		public override void Synchronize(esriMetadataSyncAction action, int interval)
		{
			Synchronize(File, Element, SpatialReference, Extent);
		}

		/// <summary>
		/// CLSID, EXTCLSID and ConfigKeyword are ignored in this stub, so no behavior class,
		/// extension or storage keyword applies, unlike in the library.
		/// </summary>
		public IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword)
		{
			return CreateFeatureClass(Owner, Element, Name, Fields, FeatureType, ShapeFieldName, SpatialReference);
		}

		public IEnumFeatureClass Classes
		{
			get { return new Enumeration(Children(Owner, Element, esriDatasetType.esriDTFeatureClass)); }
		}

		public IEnumRelationshipClass RelationshipClasses
		{
			get { return new Enumeration(Children(Owner, Element, esriDatasetType.esriDTRelationshipClass)); }
		}

		public IRelationshipClass CreateRelationshipClass(string relClassName, IObjectClass OriginClass, IObjectClass DestinationClass, string forwardLabel, string backwardLabel, esriRelCardinality Cardinality, esriRelNotification Notification, bool IsComposite, bool IsAttributed, IFields relAttrFields, string OriginPrimaryKey, string destPrimaryKey, string OriginForeignKey, string destForeignKey)
		{
			return RelationshipClass.Create(Owner, Element, relClassName, OriginClass, DestinationClass, forwardLabel, backwardLabel, Cardinality, Notification, IsComposite, IsAttributed, relAttrFields, OriginPrimaryKey, destPrimaryKey, OriginForeignKey, destForeignKey);
		}

		public int TopologyCount { get { return Element.SelectNodes("Topology").Count; } }

		public ITopology get_Topology(int Index)
		{
			return new Topology(Owner, (XmlElement)Element.SelectNodes("Topology")[Index]);
		}

		public ITopology CreateTopology(string Name, double ClusterTolerance, int maxGeneratedErrorCount, string ConfigurationKeyword)
		{
			XmlElement element = NewElement(Owner, Element, "Topology", Name);
			element.SetAttribute("ClusterTolerance", ClusterTolerance.ToString("R", CultureInfo.InvariantCulture));
			element.SetAttribute("MaximumGeneratedErrorCount", maxGeneratedErrorCount.ToString());
			File.Save();
			return new Topology(Owner, element);
		}
	}

	public class Table : Dataset, ITable, IObjectClass, IClassSchemaEdit, ISubtypes
	{
		private Fields m_Fields;

		internal Table(Workspace owner, XmlElement element) : base(owner, element) { }

		public override esriDatasetType Type { get { return esriDatasetType.esriDTTable; } }

		/// <summary>
		/// The same object on every read, as the host's: changes to it stay with this instance.
		/// </summary>
		public IFields Fields
		{
			get
			{
				if (m_Fields == null)
					m_Fields = new Fields(Element.SelectNodes("Fields/Field").Cast<XmlElement>().Select(f => new Field(f, this)));
				return m_Fields;
			}
		}

		/// <summary>
		/// CLSID and EXTCLSID are always null in this stub. In the library, CLSID gives the class's
		/// behavior class identifier, and only EXTCLSID is null, when the class has no extension.
		/// </summary>
		public UID CLSID { get { return null; } }
		public UID EXTCLSID { get { return null; } }
		public int FindField(string Name) { return Fields.FindField(Name); }
		public int ObjectClassID { get { return int.Parse(Element.GetAttribute("ObjectClassID")); } }
		public string AliasName { get { return Element.HasAttribute("AliasName") ? Element.GetAttribute("AliasName") : Name; } }

		public void AlterAliasName(string Name)
		{
			Element.SetAttribute("AliasName", Name);
			File.Save();
		}

		internal XmlElement Rows
		{
			get { return Element.SelectSingleNode("Rows") as XmlElement ?? (XmlElement)Element.AppendChild(File.Document.CreateElement("Rows")); }
		}

		internal virtual Row NewRow()
		{
			return new Row(this);
		}

		internal List<Row> ReadRows()
		{
			return Element.SelectNodes("Rows/Row").Cast<XmlElement>().Select(r => NewRow().Read(r)).ToList();
		}

		/// <summary>
		/// RowCount ignores QueryFilter in this stub and counts every row, whereas the library
		/// counts only the rows that meet the filter, and all rows for a null filter.
		/// </summary>
		public int RowCount(IQueryFilter QueryFilter) { return Element.SelectNodes("Rows/Row").Count; }
		/// <summary>
		/// Search ignores QueryFilter and Recycling in this stub. At the time of the call it reads
		/// every row, with all its fields, into a new object per row. The library applies the
		/// filter's where clause and sub-fields, and with Recycling true it reuses one row object
		/// across NextRow calls.
		/// </summary>
		public ICursor Search(IQueryFilter QueryFilter, bool Recycling) { return new Cursor(this, ReadRows()); }
		/// <summary>
		/// Insert ignores useBuffering in this stub: each InsertRow adds its row to the in-memory
		/// document at once, but the file is written only on Flush or by some later call that
		/// saves. The library flushes a buffered insert cursor when the cursor is released, which
		/// this stub does not.
		/// </summary>
		public ICursor Insert(bool useBuffering) { return new Cursor(this, null); }
		public IRowBuffer CreateRowBuffer() { return NewRow(); }

		internal int Add(Row buffer)
		{
			lock (File)
			{
				int oid = int.Parse(Element.GetAttribute("LastOID") == "" ? "0" : Element.GetAttribute("LastOID")) + 1;
				Element.SetAttribute("LastOID", oid.ToString());
				Rows.AppendChild(buffer.Write(File.Document, oid));
				return oid;
			}
		}

		// Subtypes
		private XmlElement SubtypeList
		{
			get { return Element.SelectSingleNode("Subtypes") as XmlElement; }
		}

		private XmlElement SubtypeElement(int code)
		{
			return SubtypeList == null ? null : SubtypeList.SelectSingleNode("Subtype[@Code='" + code + "']") as XmlElement;
		}

		public bool HasSubtype { get { return SubtypeFieldName != string.Empty; } }

		public string SubtypeFieldName
		{
			get { return SubtypeList == null ? string.Empty : SubtypeList.GetAttribute("FieldName"); }
			set
			{
				XmlElement list = SubtypeList ?? (XmlElement)Element.AppendChild(File.Document.CreateElement("Subtypes"));
				list.SetAttribute("FieldName", value);
				File.Save();
			}
		}

		public int DefaultSubtypeCode
		{
			get { return SubtypeList == null ? 0 : int.Parse(SubtypeList.GetAttribute("Default") == "" ? "0" : SubtypeList.GetAttribute("Default")); }
			set
			{
				SubtypeList.SetAttribute("Default", value.ToString());
				File.Save();
			}
		}

		public IEnumSubtype Subtypes
		{
			get { return new EnumSubtype(SubtypeList == null ? new List<XmlElement>() : SubtypeList.SelectNodes("Subtype").Cast<XmlElement>().ToList()); }
		}

		public void AddSubtype(int SubtypeCode, string SubtypeName)
		{
			if (SubtypeElement(SubtypeCode) != null)
				throw new ArgumentException("The subtype code " + SubtypeCode + " is already in use.");
			XmlElement subtype = (XmlElement)SubtypeList.AppendChild(File.Document.CreateElement("Subtype"));
			subtype.SetAttribute("Code", SubtypeCode.ToString());
			subtype.SetAttribute("Name", SubtypeName);
			File.Save();
		}

		public object get_DefaultValue(int SubtypeCode, string FieldName)
		{
			XmlElement subtype = SubtypeElement(SubtypeCode);
			XmlElement value = subtype == null ? null : subtype.SelectSingleNode("Default[@Field='" + FieldName + "']") as XmlElement;
			return value == null ? DBNull.Value : Row.Parse(((Field)Fields.get_Field(Fields.FindField(FieldName))).Type, value.GetAttribute("Value"));
		}

		public void set_DefaultValue(int SubtypeCode, string FieldName, object Value)
		{
			XmlElement subtype = SubtypeElement(SubtypeCode);
			XmlElement value = subtype.SelectSingleNode("Default[@Field='" + FieldName + "']") as XmlElement ?? (XmlElement)subtype.AppendChild(File.Document.CreateElement("Default"));
			value.SetAttribute("Field", FieldName);
			value.SetAttribute("Value", Row.Format(Value));
			File.Save();
		}

		/// <summary>
		/// The subtype's own domain for the field, or else the field's.
		/// </summary>
		public IDomain get_Domain(int SubtypeCode, string FieldName)
		{
			XmlElement subtype = SubtypeElement(SubtypeCode);
			XmlElement domain = subtype == null ? null : subtype.SelectSingleNode("Domain[@Field='" + FieldName + "']") as XmlElement;
			if (domain != null)
				return Owner.get_DomainByName(domain.GetAttribute("Name"));
			int index = Fields.FindField(FieldName);
			return index < 0 ? null : Fields.get_Field(index).Domain;
		}

		public void set_Domain(int SubtypeCode, string FieldName, IDomain Domain)
		{
			XmlElement subtype = SubtypeElement(SubtypeCode);
			XmlElement domain = subtype.SelectSingleNode("Domain[@Field='" + FieldName + "']") as XmlElement ?? (XmlElement)subtype.AppendChild(File.Document.CreateElement("Domain"));
			domain.SetAttribute("Field", FieldName);
			domain.SetAttribute("Name", Domain.Name);
			File.Save();
		}
	}

	public class FeatureClass : Table, IFeatureClass, IGeoDataset, ITopologyClass
	{
		internal FeatureClass(Workspace owner, XmlElement element) : base(owner, element) { }

		public override esriDatasetType Type { get { return esriDatasetType.esriDTFeatureClass; } }
		public string ShapeFieldName { get { return Element.GetAttribute("ShapeFieldName"); } }
		public esriGeometryType ShapeType { get { return (esriGeometryType)Enum.Parse(typeof(esriGeometryType), Element.GetAttribute("ShapeType")); } }
		public esriFeatureType FeatureType { get { return (esriFeatureType)Enum.Parse(typeof(esriFeatureType), Element.GetAttribute("FeatureType")); } }
		public ISpatialReference SpatialReference { get { return ReadSpatialReference(Element); } }

		internal override Row NewRow()
		{
			return new Feature(this);
		}

		public IEnvelope Extent
		{
			get { return Union(ReadRows().Select(r => ((Feature)r).Shape).Where(s => s != null && !s.IsEmpty).Select(s => s.Envelope), SpatialReference); }
		}

		internal static IEnvelope Union(IEnumerable<IEnvelope> envelopes, ISpatialReference reference)
		{
			EnvelopeClass union = new EnvelopeClass();
			union.SpatialReference = reference;
			foreach (IEnvelope env in envelopes.Where(e => !e.IsEmpty))
			{
				if (union.IsEmpty)
					union.PutCoords(env.XMin, env.YMin, env.XMax, env.YMax);
				else
					union.PutCoords(Math.Min(union.XMin, env.XMin), Math.Min(union.YMin, env.YMin), Math.Max(union.XMax, env.XMax), Math.Max(union.YMax, env.YMax));
			}
			return union;
		}

		public override void Synchronize(esriMetadataSyncAction action, int interval)
		{
			Synchronize(File, Element, SpatialReference, Extent);
		}

		public int FeatureCount(IQueryFilter QueryFilter) { return RowCount(QueryFilter); }
		IFeatureCursor IFeatureClass.Search(IQueryFilter filter, bool Recycling) { return new Cursor(this, ReadRows()); }
		IFeatureCursor IFeatureClass.Insert(bool useBuffering) { return new Cursor(this, null); }
		public IFeatureBuffer CreateFeatureBuffer() { return new Feature(this); }

		// Topology membership
		private XmlElement TopologyEntry
		{
			get { return File.Elements("//Topology/Class").FirstOrDefault(c => c.GetAttribute("Name") == Name); }
		}

		public bool IsInTopology { get { return TopologyEntry != null; } }
		public double Weight { get { return Number(TopologyEntry.GetAttribute("Weight")); } }
		public int XYRank { get { return int.Parse(TopologyEntry.GetAttribute("XYRank")); } }
		public int ZRank { get { return int.Parse(TopologyEntry.GetAttribute("ZRank")); } }
	}

	/// <summary>
	/// A feature class that belongs to a geometric network.
	/// </summary>
	public class NetworkFeatureClass : FeatureClass, INetworkClass
	{
		internal NetworkFeatureClass(Workspace owner, XmlElement element) : base(owner, element) { }

		public IGeometricNetwork GeometricNetwork
		{
			get { return new GeometricNetwork(Owner, File.Find("GeometricNetwork", Element.GetAttribute("Network"))); }
		}
	}

	public class GeometricNetwork : Dataset, IGeometricNetwork
	{
		internal GeometricNetwork(Workspace owner, XmlElement element) : base(owner, element) { }

		public override esriDatasetType Type { get { return esriDatasetType.esriDTGeometricNetwork; } }
		public esriNetworkType NetworkType { get { return (esriNetworkType)Enum.Parse(typeof(esriNetworkType), Element.GetAttribute("NetworkType")); } }

		public IFeatureClass OrphanJunctionFeatureClass
		{
			get { return Element.HasAttribute("Orphan") ? Owner.OpenFeatureClass(Element.GetAttribute("Orphan")) : null; }
		}

		public IEnumFeatureClass get_ClassesByType(esriFeatureType FeatureType)
		{
			return new Enumeration(File.Elements("//FeatureClass[@Network='" + Name + "']").Where(e => e.GetAttribute("FeatureType") == FeatureType.ToString()).Select(e => (IFeatureClass)Wrap(Owner, e)));
		}
	}

	public class Topology : Dataset, ITopology, ITopologyProperties, ITopologyRuleContainer
	{
		internal Topology(Workspace owner, XmlElement element) : base(owner, element) { }

		public override esriDatasetType Type { get { return esriDatasetType.esriDTTopology; } }
		public double ClusterTolerance { get { return Number(Element.GetAttribute("ClusterTolerance")); } }
		public int MaximumGeneratedErrorCount { get { return int.Parse(Element.GetAttribute("MaximumGeneratedErrorCount")); } }

		/// <summary>
		/// EventNotificationOnValidate is ignored in this stub.
		/// </summary>
		public void AddClass(IClass classToAdd, double Weight, int XYRank, int ZRank, bool EventNotificationOnValidate)
		{
			FeatureClass featureClass = (FeatureClass)classToAdd;
			if (featureClass.IsInTopology)
				throw new ArgumentException("The class " + featureClass.Name + " is already in a topology.");
			XmlElement entry = (XmlElement)Element.AppendChild(File.Document.CreateElement("Class"));
			entry.SetAttribute("Name", featureClass.Name);
			entry.SetAttribute("Weight", Weight.ToString("R", CultureInfo.InvariantCulture));
			entry.SetAttribute("XYRank", XYRank.ToString());
			entry.SetAttribute("ZRank", ZRank.ToString());
			File.Save();
		}

		public IEnumFeatureClass Classes
		{
			get { return new Enumeration(Element.SelectNodes("Class").Cast<XmlElement>().Select(c => Owner.OpenFeatureClass(c.GetAttribute("Name")))); }
		}

		public IEnumRule Rules
		{
			get { return new Enumeration(Element.SelectNodes("Rule").Cast<XmlElement>().Select(TopologyRuleClass.Read)); }
		}

		/// <summary>
		/// A rule may name only classes of this topology.
		/// </summary>
		public bool get_CanAddRule(IRule Rule)
		{
			ITopologyRule rule = (ITopologyRule)Rule;
			HashSet<int> ids = new HashSet<int>(Element.SelectNodes("Class").Cast<XmlElement>().Select(c => Owner.OpenFeatureClass(c.GetAttribute("Name")).ObjectClassID));
			return ids.Contains(rule.OriginClassID) && ids.Contains(rule.DestinationClassID);
		}

		public void AddRule(IRule Rule)
		{
			if (!get_CanAddRule(Rule))
				throw new ArgumentException("The rule names a class outside the topology.");
			Element.AppendChild(((TopologyRuleClass)Rule).Write(File.Document));
			File.Save();
		}
	}

	public class TopologyRuleClass : ITopologyRule
	{
		public bool AllDestinationSubtypes { get; set; }
		public bool AllOriginSubtypes { get; set; }
		public int DestinationClassID { get; set; }
		public int DestinationSubtype { get; set; }
		public string Name { get; set; }
		public int OriginClassID { get; set; }
		public int OriginSubtype { get; set; }
		public esriTopologyRuleType TopologyRuleType { get; set; }
		public bool TriggerErrorEvents { get; set; }

		internal static IRule Read(XmlElement e)
		{
			return new TopologyRuleClass
			{
				AllDestinationSubtypes = e.GetAttribute("AllDestinationSubtypes") == "true",
				AllOriginSubtypes = e.GetAttribute("AllOriginSubtypes") == "true",
				DestinationClassID = int.Parse(e.GetAttribute("DestinationClassID")),
				DestinationSubtype = int.Parse(e.GetAttribute("DestinationSubtype")),
				Name = e.GetAttribute("Name"),
				OriginClassID = int.Parse(e.GetAttribute("OriginClassID")),
				OriginSubtype = int.Parse(e.GetAttribute("OriginSubtype")),
				TopologyRuleType = (esriTopologyRuleType)Enum.Parse(typeof(esriTopologyRuleType), e.GetAttribute("TopologyRuleType")),
				TriggerErrorEvents = e.GetAttribute("TriggerErrorEvents") == "true",
			};
		}

		internal XmlElement Write(XmlDocument doc)
		{
			XmlElement e = doc.CreateElement("Rule");
			e.SetAttribute("Name", Name ?? string.Empty);
			e.SetAttribute("TopologyRuleType", TopologyRuleType.ToString());
			e.SetAttribute("OriginClassID", OriginClassID.ToString());
			e.SetAttribute("OriginSubtype", OriginSubtype.ToString());
			e.SetAttribute("AllOriginSubtypes", AllOriginSubtypes ? "true" : "false");
			e.SetAttribute("DestinationClassID", DestinationClassID.ToString());
			e.SetAttribute("DestinationSubtype", DestinationSubtype.ToString());
			e.SetAttribute("AllDestinationSubtypes", AllDestinationSubtypes ? "true" : "false");
			e.SetAttribute("TriggerErrorEvents", TriggerErrorEvents ? "true" : "false");
			return e;
		}
	}

	public class RelationshipClass : Dataset, IRelationshipClass, IClass
	{
		private Fields m_Fields;

		internal RelationshipClass(Workspace owner, XmlElement element) : base(owner, element) { }

		internal static IRelationshipClass Create(Workspace owner, XmlElement parent, string name, IObjectClass origin, IObjectClass destination, string forwardLabel, string backwardLabel, esriRelCardinality cardinality, esriRelNotification notification, bool isComposite, bool isAttributed, IFields fields, string originPrimaryKey, string destPrimaryKey, string originForeignKey, string destForeignKey)
		{
			if (origin == null || destination == null)
				throw new ArgumentNullException(origin == null ? "OriginClass" : "DestinationClass");
			XmlElement e = NewElement(owner, parent, "RelationshipClass", name);
			e.SetAttribute("Origin", ((IDataset)origin).Name);
			e.SetAttribute("Destination", ((IDataset)destination).Name);
			e.SetAttribute("ForwardPathLabel", forwardLabel);
			e.SetAttribute("BackwardPathLabel", backwardLabel);
			e.SetAttribute("Cardinality", cardinality.ToString());
			e.SetAttribute("Notification", notification.ToString());
			e.SetAttribute("IsComposite", isComposite ? "true" : "false");
			e.SetAttribute("IsAttributed", isAttributed ? "true" : "false");
			e.SetAttribute("OriginPrimaryKey", originPrimaryKey);
			e.SetAttribute("DestinationPrimaryKey", destPrimaryKey);
			e.SetAttribute("OriginForeignKey", originForeignKey);
			e.SetAttribute("DestinationForeignKey", destForeignKey);
			if (isAttributed && fields != null)
				WriteFields(e, fields);
			owner.File.Save();
			return new RelationshipClass(owner, e);
		}

		public override esriDatasetType Type { get { return esriDatasetType.esriDTRelationshipClass; } }
		public IObjectClass OriginClass { get { return (IObjectClass)Owner.OpenTable(Element.GetAttribute("Origin")); } }
		public IObjectClass DestinationClass { get { return (IObjectClass)Owner.OpenTable(Element.GetAttribute("Destination")); } }
		public string ForwardPathLabel { get { return Element.GetAttribute("ForwardPathLabel"); } }
		public string BackwardPathLabel { get { return Element.GetAttribute("BackwardPathLabel"); } }
		public esriRelCardinality Cardinality { get { return (esriRelCardinality)Enum.Parse(typeof(esriRelCardinality), Element.GetAttribute("Cardinality")); } }
		public esriRelNotification Notification { get { return (esriRelNotification)Enum.Parse(typeof(esriRelNotification), Element.GetAttribute("Notification")); } }
		public bool IsComposite { get { return Element.GetAttribute("IsComposite") == "true"; } }
		public bool IsAttributed { get { return Element.GetAttribute("IsAttributed") == "true"; } }
		public string OriginPrimaryKey { get { return Element.GetAttribute("OriginPrimaryKey"); } }
		public string DestinationPrimaryKey { get { return Element.GetAttribute("DestinationPrimaryKey"); } }
		public string OriginForeignKey { get { return Element.GetAttribute("OriginForeignKey"); } }
		public string DestinationForeignKey { get { return Element.GetAttribute("DestinationForeignKey"); } }

		public IFields Fields
		{
			get { return m_Fields ?? (m_Fields = new Fields(Element.SelectNodes("Fields/Field").Cast<XmlElement>().Select(f => new Field(f, null)))); }
		}

		public UID CLSID { get { return null; } }
		public UID EXTCLSID { get { return null; } }
		public int FindField(string Name) { return Fields.FindField(Name); }
	}

	internal sealed class EnumSubtype : IEnumSubtype
	{
		private readonly List<XmlElement> m_Items;
		private int m_Next = 0;
		internal EnumSubtype(List<XmlElement> items) { m_Items = items; }
		public void Reset() { m_Next = 0; }

		public string Next(out int SubtypeCode)
		{
			SubtypeCode = 0;
			if (m_Next >= m_Items.Count)
				return null;
			XmlElement subtype = m_Items[m_Next++];
			SubtypeCode = int.Parse(subtype.GetAttribute("Code"));
			return subtype.GetAttribute("Name");
		}
	}

	public class FieldsClass : IFieldsEdit
	{
		private readonly List<IField> m_Fields;

		public FieldsClass() { m_Fields = new List<IField>(); }
		internal FieldsClass(IEnumerable<IField> fields) { m_Fields = fields.ToList(); }

		public int FieldCount { get { return m_Fields.Count; } }
		public IField get_Field(int Index) { return m_Fields[Index]; }
		public int FindField(string Name) { return m_Fields.FindIndex(f => string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase)); }
		public void AddField(IField Field) { m_Fields.Add(Field); }
	}

	public class Fields : FieldsClass
	{
		public Fields() { }
		internal Fields(IEnumerable<IField> fields) : base(fields) { }
	}

	public class FieldClass : IFieldEdit
	{
		private string m_Name;
		private esriFieldType m_Type;
		private int m_Length;
		private IGeometryDef m_GeometryDef;

		public string Name { get { return m_Name; } }
		public virtual string AliasName { get { return m_Name; } }
		public esriFieldType Type { get { return m_Type; } }
		public int Length { get { return m_Length; } }
		public virtual bool Editable { get { return m_Type != esriFieldType.esriFieldTypeOID; } }
		public virtual bool IsNullable { get { return true; } }
		public virtual IDomain Domain { get { return null; } }
		public IGeometryDef GeometryDef { get { return m_GeometryDef; } }
		/// <summary>
		/// Only these four properties can be set in this stub. The library's IFieldEdit also sets
		/// the alias, nullability, editability, domain, default value, precision and scale. A
		/// FieldClass built here therefore always reports its name as its alias, reports itself
		/// nullable, and has no domain.
		/// </summary>
		public string Name_2 { set { m_Name = value; } }
		public esriFieldType Type_2 { set { m_Type = value; } }
		public int Length_2 { set { m_Length = value; } }
		public IGeometryDef GeometryDef_2 { set { m_GeometryDef = value; } }
	}

	/// <summary>
	/// A field of a class in the file.
	/// </summary>
	internal sealed class Field : FieldClass
	{
		private readonly XmlElement m_Element;
		private readonly Table m_Class;

		internal Field(XmlElement element, Table owner)
		{
			m_Element = element;
			m_Class = owner;
			Name_2 = element.GetAttribute("Name");
			Type_2 = (esriFieldType)Enum.Parse(typeof(esriFieldType), element.GetAttribute("Type"));
			Length_2 = element.HasAttribute("Length") ? int.Parse(element.GetAttribute("Length")) : 0;
			if (Type == esriFieldType.esriFieldTypeGeometry)
				GeometryDef_2 = new GeometryDefClass((esriGeometryType)Enum.Parse(typeof(esriGeometryType), element.GetAttribute("GeometryType")), owner == null ? null : Dataset.ReadSpatialReference(owner.Element));
		}

		public override string AliasName { get { return m_Element.HasAttribute("AliasName") ? m_Element.GetAttribute("AliasName") : Name; } }
		public override bool Editable { get { return m_Element.GetAttribute("Editable") != "false"; } }
		public override bool IsNullable { get { return m_Element.GetAttribute("Nullable") != "false"; } }

		public override IDomain Domain
		{
			get { return m_Element.HasAttribute("Domain") && m_Class != null ? m_Class.Owner.get_DomainByName(m_Element.GetAttribute("Domain")) : null; }
		}
	}

	public class GeometryDefClass : IGeometryDefEdit
	{
		private esriGeometryType m_GeometryType;
		private ISpatialReference m_SpatialReference;

		public GeometryDefClass() { }

		internal GeometryDefClass(esriGeometryType type, ISpatialReference reference)
		{
			m_GeometryType = type;
			m_SpatialReference = reference;
		}

		public esriGeometryType GeometryType { get { return m_GeometryType; } }
		ISpatialReference IGeometryDef.SpatialReference { get { return m_SpatialReference; } }
		/// <summary>
		/// In this stub the spatial reference is set through a setter named SpatialReference, not
		/// SpatialReference_2 as in the library's IGeometryDefEdit, which also offers
		/// GeometryType_2 and other setters. A GeometryDefClass made with the public constructor
		/// here keeps the enum's default geometry type.
		/// </summary>
		public ISpatialReference SpatialReference { set { m_SpatialReference = value; } }
	}

	/// <summary>
	/// A row of a table, or a buffer for one. The values follow the class's fields.
	/// </summary>
	public class Row : IRow, IObject
	{
		internal readonly Table Owner;
		internal readonly object[] Values;
		private int m_OID = -1;

		internal Row(Table owner)
		{
			Owner = owner;
			Values = Enumerable.Repeat((object)DBNull.Value, owner.Fields.FieldCount).ToArray();
		}

		public IFields Fields { get { return Owner.Fields; } }
		public int OID { get { return m_OID; } }
		public ITable Table { get { return Owner; } }
		public IObjectClass Class { get { return Owner; } }

		public virtual object get_Value(int Index)
		{
			return Fields.get_Field(Index).Type == esriFieldType.esriFieldTypeOID ? (object)m_OID : Values[Index];
		}

		public virtual void set_Value(int Index, object Value)
		{
			IField field = Fields.get_Field(Index);
			if (!field.Editable)
				throw new InvalidOperationException("The field " + field.Name + " is not editable.");
			Values[Index] = Value ?? DBNull.Value;
		}

		internal virtual Row Read(XmlElement row)
		{
			m_OID = int.Parse(row.GetAttribute("OID"));
			foreach (XmlElement value in row.SelectNodes("Value"))
			{
				int index = Fields.FindField(value.GetAttribute("Field"));
				if (index >= 0)
					Values[index] = Parse(Fields.get_Field(index).Type, value.InnerText);
			}
			return this;
		}

		internal virtual XmlElement Write(XmlDocument doc, int oid)
		{
			XmlElement row = doc.CreateElement("Row");
			row.SetAttribute("OID", oid.ToString());
			for (int i = 0; i < Values.Length; i++)
			{
				IField field = Fields.get_Field(i);
				if (Values[i] == DBNull.Value || field.Type == esriFieldType.esriFieldTypeOID || field.Type == esriFieldType.esriFieldTypeGeometry)
					continue;
				XmlElement value = (XmlElement)row.AppendChild(doc.CreateElement("Value"));
				value.SetAttribute("Field", field.Name);
				value.InnerText = Format(Values[i]);
			}
			return row;
		}

		internal static string Format(object value)
		{
			return value is DateTime ? ((DateTime)value).ToString("o", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		internal static object Parse(esriFieldType type, string text)
		{
			switch (type)
			{
				case esriFieldType.esriFieldTypeSmallInteger: return short.Parse(text, CultureInfo.InvariantCulture);
				case esriFieldType.esriFieldTypeInteger: return int.Parse(text, CultureInfo.InvariantCulture);
				case esriFieldType.esriFieldTypeSingle: return float.Parse(text, CultureInfo.InvariantCulture);
				case esriFieldType.esriFieldTypeDouble: return double.Parse(text, CultureInfo.InvariantCulture);
				case esriFieldType.esriFieldTypeDate: return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
				default: return text;
			}
		}
	}

	public class Feature : Row, IFeature
	{
		private IGeometry m_Shape;

		internal Feature(FeatureClass owner) : base(owner) { }

		public IGeometry Shape
		{
			get { return m_Shape; }
			set { m_Shape = value; }
		}

		private bool IsShapeField(int index)
		{
			return Fields.get_Field(index).Type == esriFieldType.esriFieldTypeGeometry;
		}

		public override object get_Value(int Index)
		{
			return IsShapeField(Index) ? (object)m_Shape ?? DBNull.Value : base.get_Value(Index);
		}

		public override void set_Value(int Index, object Value)
		{
			if (IsShapeField(Index))
				m_Shape = Value as IGeometry;
			else
				base.set_Value(Index, Value);
		}

		internal override Row Read(XmlElement row)
		{
			base.Read(row);
			FeatureClass owner = (FeatureClass)Owner;
			XmlElement shape = row.SelectSingleNode("Shape") as XmlElement;
			GeometryBase geometry = GeometryBase.FromText(owner.ShapeType, shape == null ? null : shape.InnerText);
			geometry.SpatialReference = owner.SpatialReference;
			m_Shape = geometry;
			return this;
		}

		internal override XmlElement Write(XmlDocument doc, int oid)
		{
			XmlElement row = base.Write(doc, oid);
			GeometryBase geometry = m_Shape as GeometryBase;
			if (geometry != null && !geometry.IsEmpty)
				row.AppendChild(doc.CreateElement("Shape")).InnerText = geometry.ToText();
			return row;
		}
	}

	/// <summary>
	/// A search cursor over rows read from the file, or an insert cursor that writes to it.
	/// </summary>
	internal sealed class Cursor : ICursor, IFeatureCursor
	{
		private readonly Table m_Table;
		private readonly List<Row> m_Rows;
		private int m_Next = 0;

		internal Cursor(Table table, List<Row> rows)
		{
			m_Table = table;
			m_Rows = rows;
		}

		public IRow NextRow()
		{
			if (m_Rows == null || m_Next >= m_Rows.Count)
				return null;
			return m_Rows[m_Next++];
		}

		public IFeature NextFeature() { return (IFeature)NextRow(); }
		public object InsertRow(IRowBuffer buffer) { return m_Table.Add((Row)buffer); }
		public object InsertFeature(IFeatureBuffer buffer) { return m_Table.Add((Row)buffer); }
		/// <summary>
		/// Flush saves the whole document in this stub, so it also writes any other pending change
		/// to the same file, not only this cursor's rows.
		/// </summary>
		public void Flush() { m_Table.File.Save(); }
	}
}
