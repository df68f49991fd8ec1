// Stand-in for the host library ESRI.ArcGIS.esriSystem, which can't be had here: only what
// this project's files use, declared from the way they use it.
namespace ESRI.ArcGIS.esriSystem
{
	public interface IExtension
	{
		string Name { get; }
	}
	public interface IName { }
	public interface IStream { }
	public interface ISupportErrorInfo { }
	public interface ITrackCancel { }
	public interface UID { }
	public interface IPersist { }
	public interface IPersistStream
	{
		void GetClassID(out System.Guid pClassID);
	}
	public interface IClone { }
	public interface IPropertySupport { }
	public interface IXMLSerialize { }
	public interface IXMLSerializeData { }
	public struct WKSPoint
	{
		public double X;
		public double Y;
	}
	public struct WKSPointZ
	{
		public double X;
		public double Y;
		public double Z;
	}
	public struct _ULARGE_INTEGER
	{
		public ulong QuadPart;
	}
	public enum esriDrawPhase { }
}
