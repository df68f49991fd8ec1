namespace ESRI.ArcGIS.Editor
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The other halves of the partial providers: the finalisation that Dispose runs. It unadvises
	/// every sink helper still advised and releases the connection point, so a later add starts
	/// again from Init.
	/// </summary>
	internal sealed partial class IEditEvents2_EventProvider
	{
		void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint != null)
				{
					foreach (IEditEvents2_SinkHelper tmp in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
		}
	}

	internal sealed partial class IEditEvents3_EventProvider
	{
		void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint != null)
				{
					foreach (IEditEvents3_SinkHelper tmp in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
		}
	}

	internal sealed partial class ISelectionEvents_EventProvider
	{
		void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint != null)
				{
					foreach (ISelectionEvents_SinkHelper tmp in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
		}
	}

	/// <summary>
	/// These two Dispose through object.Finalize by reflection, which dispatches to the finalizer.
	/// </summary>
	internal sealed partial class IAttributeWindowEvents_EventProvider
	{
		~IAttributeWindowEvents_EventProvider()
		{
			lock (this)
			{
				if (m_ConnectionPoint != null)
				{
					foreach (IAttributeWindowEvents_SinkHelper tmp in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
		}
	}

	internal sealed partial class IEditToolEvents_EventProvider
	{
		~IEditToolEvents_EventProvider()
		{
			lock (this)
			{
				if (m_ConnectionPoint != null)
				{
					foreach (IEditToolEvents_SinkHelper tmp in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
		}
	}
}
