// Stand-in for the host library ESRI.ArcGIS.Display, which can't be had here: only what
// this project's files use, declared from the way they use it.
namespace ESRI.ArcGIS.Display
{
	public interface IConnectionPoint { }
	public interface IConnectionPointContainer { }
	public interface IEnumConnectionPoints { }
	public interface IDisplay { }
	public interface IDisplayFeedback { }
	public interface IFillSymbol { }
	public interface ILineSymbol { }
	public interface IMarkerSymbol { }
	public interface IScreenDisplay { }
	public interface ISymbol { }
	public interface ISelectionTracker { }
}
