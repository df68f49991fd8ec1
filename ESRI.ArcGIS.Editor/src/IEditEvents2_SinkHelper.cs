/*
 * Receives edit event calls from the COM source and forwards each one to the .NET delegate stored
 * for it, doing nothing when that delegate is null. The event provider creates one sink per
 * subscription, sets a single delegate field on it and keeps m_dwCookie from Advise for the later
 * Unadvise.
 */
namespace ESRI.ArcGIS.Editor
{
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	/// <summary>
	/// With no class interface generated, COM callers reach the sink only through the event
	/// interface it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IEditEvents2_SinkHelper : IEditEvents2
	{
		public IEditEvents2_OnSaveEditsEventHandler m_OnSaveEditsDelegate;
		public IEditEvents2_OnStopOperationEventHandler m_OnStopOperationDelegate;
		public IEditEvents2_BeforeStopOperationEventHandler m_BeforeStopOperationDelegate;
		public IEditEvents2_OnStartOperationEventHandler m_OnStartOperationDelegate;
		public IEditEvents2_OnAbortEventHandler m_OnAbortDelegate;
		public IEditEvents2_BeforeStopEditingEventHandler m_BeforeStopEditingDelegate;
		public IEditEvents2_OnVertexDeletedEventHandler m_OnVertexDeletedDelegate;
		public IEditEvents2_OnVertexAddedEventHandler m_OnVertexAddedDelegate;
		public IEditEvents2_OnVertexMovedEventHandler m_OnVertexMovedDelegate;
		public IEditEvents2_OnCurrentZChangedEventHandler m_OnCurrentZChangedDelegate;
		/// <summary>
		/// Written by Advise through an out argument and later passed to Unadvise; 0 until the sink
		/// is advised.
		/// </summary>
		public int m_dwCookie;

		public void OnSaveEdits()
		{
			if (m_OnSaveEditsDelegate != null)
				m_OnSaveEditsDelegate();
		}

		public void OnStopOperation()
		{
			if (m_OnStopOperationDelegate != null)
				m_OnStopOperationDelegate();
		}

		public void BeforeStopOperation()
		{
			if (m_BeforeStopOperationDelegate != null)
				m_BeforeStopOperationDelegate();
		}

		public void OnStartOperation()
		{
			if (m_OnStartOperationDelegate != null)
				m_OnStartOperationDelegate();
		}

		public void OnAbort()
		{
			if (m_OnAbortDelegate != null)
				m_OnAbortDelegate();
		}

		/// <summary>
		/// The save flag from the source goes to the delegate unchanged.
		/// </summary>
		public void BeforeStopEditing(bool save)
		{
			if (m_BeforeStopEditingDelegate != null)
				m_BeforeStopEditingDelegate(save);
		}

		/// <summary>
		/// The point from the source is handed to the delegate as it arrives.
		/// </summary>
		public void OnVertexDeleted(ESRI.ArcGIS.Geometry.IPoint point)
		{
			if (m_OnVertexDeletedDelegate != null)
				m_OnVertexDeletedDelegate(point);
		}

		public void OnVertexAdded(ESRI.ArcGIS.Geometry.IPoint point)
		{
			if (m_OnVertexAddedDelegate != null)
				m_OnVertexAddedDelegate(point);
		}

		public void OnVertexMoved(ESRI.ArcGIS.Geometry.IPoint point)
		{
			if (m_OnVertexMovedDelegate != null)
				m_OnVertexMovedDelegate(point);
		}

		public void OnCurrentZChanged()
		{
			if (m_OnCurrentZChangedDelegate != null)
				m_OnCurrentZChangedDelegate();
		}
		/// <summary>
		/// Internal, so only code in this assembly, such as the event providers, creates sinks;
		/// every delegate starts null, so events with no handler are dropped.
		/// </summary>
		internal IEditEvents2_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnSaveEditsDelegate = null;
			m_OnStopOperationDelegate = null;
			m_BeforeStopOperationDelegate = null;
			m_OnStartOperationDelegate = null;
			m_OnAbortDelegate = null;
			m_BeforeStopEditingDelegate = null;
			m_OnVertexDeletedDelegate = null;
			m_OnVertexAddedDelegate = null;
			m_OnVertexMovedDelegate = null;
			m_OnCurrentZChangedDelegate = null;
		}

	}

}
