/*
 * Implements the selection events interface for COM and forwards SelectionChanged to the stored
 * delegate when it is not null; m_dwCookie keeps the cookie that Advise returned, for Unadvise.
 */
namespace ESRI.ArcGIS.Editor
{
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ISelectionEvents_SinkHelper : ESRI.ArcGIS.Carto.ISelectionEvents
	{
		public ISelectionEvents_SelectionChangedEventHandler m_SelectionChangedDelegate;
		public int m_dwCookie;

		public void SelectionChanged()
		{
			if (m_SelectionChangedDelegate != null)
				m_SelectionChangedDelegate();
		}
		internal ISelectionEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_SelectionChangedDelegate = null;
		}

	}

}
