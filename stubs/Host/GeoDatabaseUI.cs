// Stand-in for the host library ESRI.ArcGIS.GeoDatabaseUI, which can't be had here. The files
// import the namespace and use nothing of it; this type only makes the namespace exist.
namespace ESRI.ArcGIS.GeoDatabaseUI
{
	internal static class NamespaceDoc { }
}
