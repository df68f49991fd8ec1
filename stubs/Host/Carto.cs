// Stand-in for the host library ESRI.ArcGIS.Carto, which can't be had here: only what
// this project's files use, declared from the way they use it.
namespace ESRI.ArcGIS.Carto
{
	/// <summary>
	/// The interfaces here that have no members are empty only in this stub; the library's versions
	/// declare properties and methods, and code compiled against this stub cannot call them.
	/// </summary>
	public interface IAnnotationFeature { }
	public interface IDimensionFeature { }
	public interface IDimensionStyle { }
	public interface IDimensionStyles { }
	public interface IElement { }
	public interface IFeatureLayer { }
	public interface ILayer { }
	public interface IMap { }
	public interface IActiveView { }
	public interface IActiveViewEvents { }
	[System.Runtime.InteropServices.Guid("07E11311-D615-11D1-A21B-080009B6F22B")]
	public interface ISelectionEvents
	{
		void SelectionChanged();
	}
	public interface IBoundsProperties { }
	public interface IEditOperation
	{
		void Do();
		string MenuString { get; }
		bool CanUndo { get; }
		bool CanRedo { get; }
		void Undo();
		void Redo();
	}
	public interface IElementEditVertices { }
	public interface IElementOperation { }
	public interface IElementProperties { }
	public interface IElementProperties2
	{
		string Name { get; set; }
		string Type { get; set; }
		bool AutoTransform { get; set; }
		object CustomProperty { get; set; }
	}
	public interface IEnumLayer { }
	public interface IFeatureIDSet { }
	public interface IFeatureRenderer { }
	public interface IGraphicElement { }
	public interface ILayerFactory { }
	public interface ILineElement
	{
		ESRI.ArcGIS.Display.ILineSymbol Symbol { get; set; }
	}
	public interface IMarkerElement
	{
		ESRI.ArcGIS.Display.IMarkerSymbol Symbol { get; set; }
	}
	public interface IEnumElement { }
	public enum esriViewDrawPhase { }
}
