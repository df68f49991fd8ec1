// Stand-in for the host library ESRI.ArcGIS.Geometry, which can't be had here: only what
// this project's files use, declared from the way they use it.
namespace ESRI.ArcGIS.Geometry
{
	public interface IEnumGeometry { }
	public interface IEnvelope { }
	public interface IGeometry { }
	public interface IPoint { }
	public interface ISegment { }
	public interface ISpatialReference { }
	public interface ITransformation { }
	public interface ILine { }
	public interface IPolygon { }
	public interface ITransform2D { }
	public enum esriGeometryType { }
	public enum esriGeometryHitPartType { }
	public enum esriTransformDirection { }
}
