/*
 * Turns .NET event subscriptions for the edit events into COM connection-point advisories. Each
 * add_ call finds the connection point on the container passed to the constructor if it is not
 * already held, creates a fresh sink helper, advises it, stores the handler in that sink's field
 * for the one event and keeps the sink in a shared list. Each remove_ call finds the first sink
 * whose field for that event equals the handler, unadvises it by its cookie and drops it from the
 * list. When the last sink of any event goes, the connection point is released and both fields are
 * nulled, so the next add starts again through Init. Every add and remove locks on the instance,
 * which guards the list and connection point they share.
 */
namespace ESRI.ArcGIS.Editor
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	internal sealed partial class IEditEvents2_EventProvider : IEditEvents2_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor; Init asks it for the connection point whenever that point
		/// is needed and not held.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// One entry per added handler, across all ten events; created by Init and set to null
		/// together with m_ConnectionPoint when the last sink is removed.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means no connection is held, which each add_ method tests to decide whether to call
		/// Init first.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point by the IID of the event interface and starts an empty sink
		/// list; callers run it under the lock and only when m_ConnectionPoint is null. If the
		/// lookup throws, the list is left as it was.
		/// </summary>
		private void Init()
		{
			// The interface ID of the connection point.
			Guid sourceIid = typeof(IEditEvents2).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref sourceIid, out m_ConnectionPoint);
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each subscription gets its own sink and its own Advise call, so adding the same handler
		/// twice gives two sinks and two calls per event. The sink's other delegate fields stay
		/// null, so it passes on only OnSaveEdits.
		/// </summary>
		public void add_OnSaveEdits(IEditEvents2_OnSaveEditsEventHandler handler)
		{
			lock (this)
			{
				// Either the first subscription, or the first since the last sink was removed and
				// the connection point released.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper sinkHelper = new IEditEvents2_SinkHelper();
				// The sink is advised before its delegate is set; an event arriving in between
				// meets a null field and the sink ignores it. If Advise throws, the sink is never
				// added to the list.
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnSaveEditsDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Removes at most one subscription: the first sink, in add order, whose OnSaveEdits
		/// delegate equals the handler. A handler never added, or a null list, leaves everything
		/// unchanged. Example: with two sinks, removing the first sees count 2, unadvises it and
		/// keeps the connection point; removing the second then sees count 1 and releases it.
		/// </summary>
		public void remove_OnSaveEdits(IEditEvents2_OnSaveEditsEventHandler handler)
		{
			lock (this)
			{
				// count is read before any removal and includes sinks for every event, so count <=
				// 1 below means the sink being removed was the only one left.
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper sinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						// Sinks added for other events have this field null and are skipped;
						// delegate Equals compares target and method.
						if (sinkHelper.m_OnSaveEditsDelegate != null && sinkHelper.m_OnSaveEditsDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							// The cookie that Advise returned identifies this sink to the source.
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// That was the last sink: release the connection point and null both
							// fields so the next add_ call runs Init again.
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// Leaving here also keeps the loop from indexing past the end, since
							// RemoveAt shortened the list while count was not updated.
							break;
						}
						index++;
					}
					while(index < count);
				}
			}
		}

		/// <summary>
		/// Same steps as add_OnSaveEdits, with the handler stored in the sink's OnStopOperation
		/// field.
		/// </summary>
		public void add_OnStopOperation(IEditEvents2_OnStopOperationEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper sinkHelper = new IEditEvents2_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnStopOperationDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Same search as remove_OnSaveEdits, matching on the OnStopOperation field; the count
		/// covers sinks of all events, so the connection point survives while any other
		/// subscription remains.
		/// </summary>
		public void remove_OnStopOperation(IEditEvents2_OnStopOperationEventHandler handler)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper sinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnStopOperationDelegate != null && sinkHelper.m_OnStopOperationDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
					while(index < count);
				}
			}
		}

		/// <summary>
		/// Same steps as add_OnSaveEdits, with the handler stored in the BeforeStopOperation field.
		/// </summary>
		public void add_BeforeStopOperation(IEditEvents2_BeforeStopOperationEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper sinkHelper = new IEditEvents2_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_BeforeStopOperationDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Removes the first sink whose BeforeStopOperation delegate equals the handler, in the
		/// same way as remove_OnSaveEdits.
		/// </summary>
		public void remove_BeforeStopOperation(IEditEvents2_BeforeStopOperationEventHandler handler)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper sinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_BeforeStopOperationDelegate != null && sinkHelper.m_BeforeStopOperationDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
					while(index < count);
				}
			}
		}

		/// <summary>
		/// Same steps as add_OnSaveEdits, using the OnStartOperation field.
		/// </summary>
		public void add_OnStartOperation(IEditEvents2_OnStartOperationEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper sinkHelper = new IEditEvents2_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnStartOperationDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Removes the first sink whose OnStartOperation delegate equals the handler, in the same
		/// way as remove_OnSaveEdits.
		/// </summary>
		public void remove_OnStartOperation(IEditEvents2_OnStartOperationEventHandler handler)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper sinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnStartOperationDelegate != null && sinkHelper.m_OnStartOperationDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
					while(index < count);
				}
			}
		}

		/// <summary>
		/// Same steps as add_OnSaveEdits, using the OnAbort field.
		/// </summary>
		public void add_OnAbort(IEditEvents2_OnAbortEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper sinkHelper = new IEditEvents2_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnAbortDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Removes the first match on the OnAbort field, in the same way as remove_OnSaveEdits.
		/// </summary>
		public void remove_OnAbort(IEditEvents2_OnAbortEventHandler handler)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper sinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnAbortDelegate != null && sinkHelper.m_OnAbortDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
					while(index < count);
				}
			}
		}

		/// <summary>
		/// Same steps as add_OnSaveEdits; the handler stored here takes the save flag the sink
		/// receives.
		/// </summary>
		public void add_BeforeStopEditing(IEditEvents2_BeforeStopEditingEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper sinkHelper = new IEditEvents2_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_BeforeStopEditingDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Removes the first match on the BeforeStopEditing field, in the same way as
		/// remove_OnSaveEdits.
		/// </summary>
		public void remove_BeforeStopEditing(IEditEvents2_BeforeStopEditingEventHandler handler)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper sinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_BeforeStopEditingDelegate != null && sinkHelper.m_BeforeStopEditingDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
					while(index < count);
				}
			}
		}

		/// <summary>
		/// Same steps as add_OnSaveEdits; the handler stored here receives the point passed to the
		/// sink.
		/// </summary>
		public void add_OnVertexDeleted(IEditEvents2_OnVertexDeletedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper sinkHelper = new IEditEvents2_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnVertexDeletedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Removes the first match on the OnVertexDeleted field, in the same way as
		/// remove_OnSaveEdits.
		/// </summary>
		public void remove_OnVertexDeleted(IEditEvents2_OnVertexDeletedEventHandler handler)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper sinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnVertexDeletedDelegate != null && sinkHelper.m_OnVertexDeletedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
					while(index < count);
				}
			}
		}

		/// <summary>
		/// Same steps as add_OnSaveEdits, using the OnVertexAdded field.
		/// </summary>
		public void add_OnVertexAdded(IEditEvents2_OnVertexAddedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper sinkHelper = new IEditEvents2_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnVertexAddedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Removes the first match on the OnVertexAdded field, in the same way as
		/// remove_OnSaveEdits.
		/// </summary>
		public void remove_OnVertexAdded(IEditEvents2_OnVertexAddedEventHandler handler)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper sinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnVertexAddedDelegate != null && sinkHelper.m_OnVertexAddedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
					while(index < count);
				}
			}
		}

		/// <summary>
		/// Same steps as add_OnSaveEdits, using the OnVertexMoved field.
		/// </summary>
		public void add_OnVertexMoved(IEditEvents2_OnVertexMovedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper sinkHelper = new IEditEvents2_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnVertexMovedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Removes the first match on the OnVertexMoved field, in the same way as
		/// remove_OnSaveEdits.
		/// </summary>
		public void remove_OnVertexMoved(IEditEvents2_OnVertexMovedEventHandler handler)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper sinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnVertexMovedDelegate != null && sinkHelper.m_OnVertexMovedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
					while(index < count);
				}
			}
		}

		/// <summary>
		/// Same steps as add_OnSaveEdits, using the OnCurrentZChanged field.
		/// </summary>
		public void add_OnCurrentZChanged(IEditEvents2_OnCurrentZChangedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper sinkHelper = new IEditEvents2_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnCurrentZChangedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		/// <summary>
		/// Removes the first match on the OnCurrentZChanged field, in the same way as
		/// remove_OnSaveEdits.
		/// </summary>
		public void remove_OnCurrentZChanged(IEditEvents2_OnCurrentZChangedEventHandler handler)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper sinkHelper = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_OnCurrentZChangedDelegate != null && sinkHelper.m_OnCurrentZChangedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
					while(index < count);
				}
			}
		}
		/// <summary>
		/// Only stores the container, cast to the connection-point container interface; a failed
		/// cast throws here, while the connection lookup waits for the first add_ call.
		/// </summary>
		public IEditEvents2_EventProvider(object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		/// <summary>
		/// Runs Finalize directly, then GC.SuppressFinalize keeps the runtime from finalizing this
		/// instance a second time.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}

	}

}
