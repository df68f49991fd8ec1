// Stand-in for the host library ESRI.ArcGIS.ArcMapUI, which can't be had here: only what
// this project's files use, declared from the way they use it.
namespace ESRI.ArcGIS.ArcMapUI
{
	public interface IDocumentEvents { }
}
