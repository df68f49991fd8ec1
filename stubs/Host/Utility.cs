// Stand-in for the host library ESRI.ArcGIS.Utility, which can't be had here.
namespace ESRI.ArcGIS.Utility
{
	internal static class NamespaceDoc { }
}
