// Stand-in for the host library ESRI.ArcGIS.NetworkAnalysis, which can't be had here: only what
// this project's files use, declared from the way they use it.
namespace ESRI.ArcGIS.NetworkAnalysis
{
	public interface IFlowLayerState { }
	public interface IEdgeFlagDisplay { }
	public interface IJunctionFlagDisplay { }
	public interface INetElementBarriers { }
	public interface ISelectionSetBarriers { }
	public enum esriNetWeightFilterType { }
}
