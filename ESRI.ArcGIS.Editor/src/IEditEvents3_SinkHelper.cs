/*
 * Receives the sketch-drawing call from the COM source and passes the display to the stored
 * delegate when one is set; m_dwCookie holds the Advise cookie used to unadvise it.
 */
namespace ESRI.ArcGIS.Editor
{
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IEditEvents3_SinkHelper : IEditEvents3
	{
		public IEditEvents3_BeforeDrawSketchEventHandler m_BeforeDrawSketchDelegate;
		public int m_dwCookie;

		public void BeforeDrawSketch(ESRI.ArcGIS.Display.IDisplay pDpy)
		{
			if (m_BeforeDrawSketchDelegate != null)
				m_BeforeDrawSketchDelegate(pDpy);
		}
		internal IEditEvents3_SinkHelper()
		{
			m_dwCookie = 0;
			m_BeforeDrawSketchDelegate = null;
		}

	}

}
