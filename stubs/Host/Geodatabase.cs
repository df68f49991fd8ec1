// Stand-in for the host library ESRI.ArcGIS.Geodatabase, which can't be had here: only what
// this project's files use, declared from the way they use it. GeodatabaseFile.cs and
// Datasets.cs beside it do the work on the stand-in's personal geodatabase file.
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
	public interface IConflictClass { }
	public interface IEnumIDs { }
	public interface IEnumNetEID { }
	public interface IFeatureProgress { }
	public interface IObjectClassEvents { }
	public interface ISelectionSet { }
	public interface ITopologyErrorFeature { }
	public interface IEnumFeature { }
	public interface IEnumInvalidObject { }
	public interface IRule { }

	/// <summary>
	/// This enumeration has no members here, so none of its values has a name in this stub. The
	/// library's enumeration names network element kinds, such as junctions and edges.
	/// </summary>
	public enum esriElementType { }

	public enum esriDatasetType
	{
		esriDTAny = 1,
		esriDTContainer = 2,
		esriDTGeo = 3,
		esriDTFeatureDataset = 4,
		esriDTFeatureClass = 5,
		esriDTTable = 10,
		esriDTRelationshipClass = 11,
		esriDTGeometricNetwork = 13,
		esriDTTopology = 15,
	}

	public enum esriFieldType
	{
		esriFieldTypeSmallInteger = 0,
		esriFieldTypeInteger = 1,
		esriFieldTypeSingle = 2,
		esriFieldTypeDouble = 3,
		esriFieldTypeString = 4,
		esriFieldTypeDate = 5,
		esriFieldTypeOID = 6,
		esriFieldTypeGeometry = 7,
		esriFieldTypeBlob = 8,
		esriFieldTypeGUID = 10,
		esriFieldTypeGlobalID = 11,
	}

	public enum esriFeatureType
	{
		esriFTSimple = 1,
		esriFTSimpleJunction = 7,
		esriFTSimpleEdge = 8,
		esriFTComplexJunction = 9,
		esriFTComplexEdge = 10,
		esriFTAnnotation = 11,
	}

	public enum esriSchemaLock
	{
		esriSharedSchemaLock = 1,
		esriExclusiveSchemaLock = 2,
	}

	public enum esriMetadataSyncAction
	{
		esriMSAAccessed = 0,
		esriMSAAlways = 1,
		esriMSACreated = 2,
		esriMSANotCreated = 3,
		esriMSAOverwrite = 4,
	}

	public enum esriRelCardinality
	{
		esriRelCardinalityOneToOne = 1,
		esriRelCardinalityOneToMany = 2,
		esriRelCardinalityManyToMany = 3,
	}

	public enum esriRelNotification
	{
		esriRelNotificationNone = 1,
		esriRelNotificationForward = 2,
		esriRelNotificationBackward = 3,
		esriRelNotificationBoth = 4,
	}

	public enum esriNetworkType
	{
		esriNTUtilityNetwork = 1,
		esriNTStreetNetwork = 2,
	}

	public enum esriTopologyRuleType
	{
		esriTRTAny = -1,
		esriTRTFeatureLargerThanClusterTolerance = 1,
		esriTRTAreaNoOverlap = 3,
		esriTRTAreaNoGaps = 4,
		esriTRTLineNoOverlap = 13,
		esriTRTLineNoIntersection = 14,
		esriTRTLineNoDangles = 15,
		esriTRTPointCoveredByLine = 32,
	}

	public interface IWorkspace
	{
		string PathName { get; }
		IPropertySet ConnectionProperties { get; }
		IEnumDataset get_Datasets(esriDatasetType datasetType);
	}

	public interface IFeatureWorkspace
	{
		IFeatureClass OpenFeatureClass(string Name);
		ITable OpenTable(string Name);
		IFeatureDataset OpenFeatureDataset(string Name);
		IFeatureDataset CreateFeatureDataset(string Name, ISpatialReference SpatialReference);
		IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword);
		ITable CreateTable(string Name, IFields Fields, UID CLSID, UID EXTCLSID, string ConfigKeyword);
		IRelationshipClass CreateRelationshipClass(string relClassName, IObjectClass OriginClass, IObjectClass DestinationClass, string forwardLabel, string backwardLabel, esriRelCardinality Cardinality, esriRelNotification Notification, bool IsComposite, bool IsAttributed, IFields relAttrFields, string OriginPrimaryKey, string destPrimaryKey, string OriginForeignKey, string destForeignKey);
	}

	public interface IFeatureWorkspaceManage2
	{
		string GetObjectClassNameByID(int objectClassID);
	}

	public interface IWorkspaceEdit
	{
		void StartEditing(bool withUndoRedo);
		void StartEditOperation();
		void StopEditOperation();
		void StopEditing(bool saveEdits);
	}

	public interface IWorkspaceDomains
	{
		IDomain get_DomainByName(string Name);
		int AddDomain(IDomain Domain);
	}

	public interface IWorkspaceDomains2 : IWorkspaceDomains
	{
		IEnumDomain Domains { get; }
	}

	public interface IDatabaseCompact
	{
		bool CanCompact();
		void Compact();
	}

	public interface IWorkspaceFactory
	{
		IWorkspaceName Create(string parentDirectory, string Name, IPropertySet ConnectionProperties, int hWnd);
		IWorkspace OpenFromFile(string fileName, int hWnd);
	}

	public interface IWorkspaceName
	{
		string WorkspaceFactoryProgID { get; set; }
		IPropertySet ConnectionProperties { get; set; }
		string PathName { get; set; }
	}

	public interface IDatasetName
	{
		string Name { get; set; }
		IWorkspaceName WorkspaceName { get; set; }
	}

	public interface ITableName { }

	public interface IDataset
	{
		string Name { get; }
		esriDatasetType Type { get; }
		IWorkspace Workspace { get; }
		IEnumDataset Subsets { get; }
		IName FullName { get; }
		bool CanDelete();
		void Delete();
	}

	public interface IEnumDataset
	{
		void Reset();
		IDataset Next();
	}

	public interface IGeoDataset
	{
		ISpatialReference SpatialReference { get; }
		IEnvelope Extent { get; }
	}

	public interface IFeatureDataset : IDataset
	{
		IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword);
	}

	public interface IFeatureClassContainer
	{
		IEnumFeatureClass Classes { get; }
	}

	public interface IEnumFeatureClass
	{
		void Reset();
		IFeatureClass Next();
	}

	public interface IClass
	{
		IFields Fields { get; }
		UID CLSID { get; }
		UID EXTCLSID { get; }
		int FindField(string Name);
	}

	public interface IObjectClass : IClass
	{
		int ObjectClassID { get; }
		string AliasName { get; }
	}

	public interface IClassSchemaEdit
	{
		void AlterAliasName(string Name);
	}

	public interface ISchemaLock
	{
		void ChangeSchemaLock(esriSchemaLock schemaLock);
	}

	public interface ITable : IClass
	{
		int RowCount(IQueryFilter QueryFilter);
		ICursor Search(IQueryFilter QueryFilter, bool Recycling);
		ICursor Insert(bool useBuffering);
		IRowBuffer CreateRowBuffer();
	}

	public interface IFeatureClass : IObjectClass
	{
		string ShapeFieldName { get; }
		esriGeometryType ShapeType { get; }
		esriFeatureType FeatureType { get; }
		int FeatureCount(IQueryFilter QueryFilter);
		IFeatureCursor Search(IQueryFilter filter, bool Recycling);
		IFeatureCursor Insert(bool useBuffering);
		IFeatureBuffer CreateFeatureBuffer();
	}

	public interface IRowBuffer
	{
		IFields Fields { get; }
		object get_Value(int Index);
		void set_Value(int Index, object Value);
	}

	public interface IRow : IRowBuffer
	{
		int OID { get; }
		ITable Table { get; }
	}

	public interface IObject : IRow
	{
		IObjectClass Class { get; }
	}

	public interface IFeatureBuffer : IRowBuffer
	{
		IGeometry Shape { get; set; }
	}

	public interface IFeature : IObject, IFeatureBuffer
	{
	}

	public interface ICursor
	{
		IRow NextRow();
		object InsertRow(IRowBuffer buffer);
		void Flush();
	}

	public interface IFeatureCursor
	{
		IFeature NextFeature();
		object InsertFeature(IFeatureBuffer buffer);
		void Flush();
	}

	public interface IQueryFilter
	{
		string SubFields { get; set; }
	}

	public interface IFields
	{
		int FieldCount { get; }
		IField get_Field(int Index);
		int FindField(string Name);
	}

	public interface IFieldsEdit : IFields
	{
		void AddField(IField Field);
	}

	public interface IField
	{
		string Name { get; }
		string AliasName { get; }
		esriFieldType Type { get; }
		int Length { get; }
		bool Editable { get; }
		bool IsNullable { get; }
		IDomain Domain { get; }
		IGeometryDef GeometryDef { get; }
	}

	public interface IFieldEdit : IField
	{
		string Name_2 { set; }
		esriFieldType Type_2 { set; }
		int Length_2 { set; }
		IGeometryDef GeometryDef_2 { set; }
	}

	public interface IGeometryDef
	{
		esriGeometryType GeometryType { get; }
		ISpatialReference SpatialReference { get; }
	}

	public interface IGeometryDefEdit : IGeometryDef
	{
		/// <summary>
		/// This property can only be set, and it hides the getter inherited from IGeometryDef, so
		/// code cannot read SpatialReference through this interface. The library puts this setter
		/// under the name SpatialReference_2 instead, in the same way as the Name_2 and Type_2
		/// setters on IFieldEdit.
		/// </summary>
		ISpatialReference SpatialReference { set; }
	}

	public interface IDomain
	{
		string Name { get; }
	}

	public interface IEnumDomain
	{
		void Reset();
		IDomain Next();
	}

	public interface ISubtypes
	{
		bool HasSubtype { get; }
		string SubtypeFieldName { get; set; }
		int DefaultSubtypeCode { get; set; }
		IEnumSubtype Subtypes { get; }
		void AddSubtype(int SubtypeCode, string SubtypeName);
		object get_DefaultValue(int SubtypeCode, string FieldName);
		void set_DefaultValue(int SubtypeCode, string FieldName, object Value);
		IDomain get_Domain(int SubtypeCode, string FieldName);
		void set_Domain(int SubtypeCode, string FieldName, IDomain Domain);
	}

	public interface IEnumSubtype
	{
		void Reset();
		string Next(out int SubtypeCode);
	}

	public interface IRelationshipClass
	{
		IObjectClass OriginClass { get; }
		IObjectClass DestinationClass { get; }
		string ForwardPathLabel { get; }
		string BackwardPathLabel { get; }
		esriRelCardinality Cardinality { get; }
		esriRelNotification Notification { get; }
		bool IsComposite { get; }
		bool IsAttributed { get; }
		string OriginPrimaryKey { get; }
		string DestinationPrimaryKey { get; }
		string OriginForeignKey { get; }
		string DestinationForeignKey { get; }
	}

	public interface IRelationshipClassContainer
	{
		IEnumRelationshipClass RelationshipClasses { get; }
		IRelationshipClass CreateRelationshipClass(string relClassName, IObjectClass OriginClass, IObjectClass DestinationClass, string forwardLabel, string backwardLabel, esriRelCardinality Cardinality, esriRelNotification Notification, bool IsComposite, bool IsAttributed, IFields relAttrFields, string OriginPrimaryKey, string destPrimaryKey, string OriginForeignKey, string destForeignKey);
	}

	public interface IEnumRelationshipClass
	{
		void Reset();
		IRelationshipClass Next();
	}

	public interface IGeometricNetwork
	{
		esriNetworkType NetworkType { get; }
		IFeatureClass OrphanJunctionFeatureClass { get; }
		IEnumFeatureClass get_ClassesByType(esriFeatureType FeatureType);
	}

	public interface INetworkClass
	{
		IGeometricNetwork GeometricNetwork { get; }
	}

	public interface ITopologyContainer2
	{
		int TopologyCount { get; }
		ITopology get_Topology(int Index);
		ITopology CreateTopology(string Name, double ClusterTolerance, int maxGeneratedErrorCount, string ConfigurationKeyword);
	}

	public interface ITopology
	{
		double ClusterTolerance { get; }
		int MaximumGeneratedErrorCount { get; }
		void AddClass(IClass classToAdd, double Weight, int XYRank, int ZRank, bool EventNotificationOnValidate);
	}

	public interface ITopologyProperties
	{
		IEnumFeatureClass Classes { get; }
	}

	public interface ITopologyClass
	{
		bool IsInTopology { get; }
		double Weight { get; }
		int XYRank { get; }
		int ZRank { get; }
	}

	public interface ITopologyRuleContainer
	{
		IEnumRule Rules { get; }
		bool get_CanAddRule(IRule Rule);
		void AddRule(IRule Rule);
	}

	public interface IEnumRule
	{
		void Reset();
		IRule Next();
	}

	public interface ITopologyRule : IRule
	{
		bool AllDestinationSubtypes { get; set; }
		bool AllOriginSubtypes { get; set; }
		int DestinationClassID { get; set; }
		int DestinationSubtype { get; set; }
		string Name { get; set; }
		int OriginClassID { get; set; }
		int OriginSubtype { get; set; }
		esriTopologyRuleType TopologyRuleType { get; set; }
		bool TriggerErrorEvents { get; set; }
	}

	public interface IMetadata
	{
		IPropertySet Metadata { get; set; }
		void Synchronize(esriMetadataSyncAction action, int interval);
	}

	public interface IMetadataExport
	{
		void Export(IMetadata metadata, string outputFile);
	}

	public interface IMetadataImport
	{
		void Import(string inputFile, IMetadata metadata);
	}
}
