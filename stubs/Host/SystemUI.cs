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

	/// <summary>
	/// A command of the host's user interface: the host hands it itself in OnCreate, asks
	/// Enabled, and calls OnClick.
	/// </summary>
	public interface ICommand
	{
		string Name { get; }
		string Caption { get; }
		bool Enabled { get; }
		void OnCreate(object hook);
		void OnClick();
	}
}
