// Stand-in for the host library ESRI.ArcGIS.Geodatabase, which can't be had here: only what
// this project's files use, declared from the way they use it.
namespace ESRI.ArcGIS.Geodatabase
{
	public interface IConflictClass { }
	public interface IEnumIDs { }
	public interface IEnumInvalidObject { }
	public interface IEnumNetEID { }
	public interface IFeature { }
	public interface IFeatureClass { }
	public interface IFeatureCursor { }
	public interface IFeatureProgress { }
	public interface IField { }
	public interface IFields { }
	public interface IGeometricNetwork { }
	public interface IObject { }
	public interface IObjectClass { }
	public interface IObjectClassEvents { }
	public interface IQueryFilter { }
	public interface IRow { }
	public interface ISelectionSet { }
	public interface ITable { }
	public interface ITopologyErrorFeature { }
	public interface IWorkspace { }
	public interface IEnumFeature { }
	public enum esriElementType { }
}
