// Stand-in for the host library ESRI.ArcGIS.Framework, which can't be had here: only what
// this project's files use, declared from the way they use it.
namespace ESRI.ArcGIS.Framework
{
	public interface AppRef { }
	public interface IAcceleratorHook { }
	public interface IDockableWindowDef { }

	public interface IStatusBar
	{
		void set_Message(int pane, string message);
	}

	public interface IApplication
	{
		IStatusBar StatusBar { get; }
	}
}
