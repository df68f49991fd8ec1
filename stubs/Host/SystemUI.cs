// Stand-in for the host library ESRI.ArcGIS.SystemUI, which can't be had here: only what
// this project's files use, declared from the way they use it.
namespace ESRI.ArcGIS.SystemUI
{
	public interface IOperation
	{
		void Do();
		string MenuString { get; }
		bool CanUndo { get; }
		bool CanRedo { get; }
		void Undo();
		void Redo();
	}
}
