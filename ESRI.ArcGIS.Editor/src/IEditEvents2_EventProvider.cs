namespace ESRI.ArcGIS.Editor
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	internal sealed partial class IEditEvents2_EventProvider : IEditEvents2_Event, IDisposable
	{
		/// <summary>
		/// COM source object passed to the constructor. It is only queried for the connection
		/// point.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one helper per subscription, for all events of this interface together. It is null
		/// before the first add and after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Stays null until the first subscription, and goes back to null once the last
		/// subscription is removed.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the connection point and starts an empty helper list. It runs lazily on the first
		/// add and again after the last remove has released the point.
		/// </summary>
		private void Init()
		{
			UCOMIConnectionPoint tmp;
			Guid tmpGuid;
			// These 16 bytes are the interface ID of the connection point, in the byte order that
			// Guid(byte[]) expects.
			byte[] tmpBytes = new byte[16] {176, 148, 7, 145, 111, 16, 14, 75, 161, 2, 12, 71, 184, 208, 253, 252};
			tmpGuid = new Guid(tmpBytes);
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tmp);
			m_ConnectionPoint = tmp;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_OnSaveEdits(IEditEvents2_OnSaveEditsEventHandler a)
		{
			// The lock serialises every add and remove, so Init, Advise and list changes never
			// interleave.
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper tmp = new IEditEvents2_SinkHelper();
				int cookie = 0;
				// Each subscription is advised separately and gets its own cookie. If Advise
				// throws, the helper is never added to the list.
				m_ConnectionPoint.Advise(tmp, out cookie);
				tmp.m_dwCookie = cookie;
				// The delegate is assigned only after Advise returns. A callback that arrives in
				// between finds it null and is ignored.
				tmp.m_OnSaveEditsDelegate = a;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		/// <summary>
		/// Removes only the first helper whose delegate equals the handler, so a handler added
		/// twice needs two removes. If nothing matches, nothing changes.
		/// </summary>
		public void remove_OnSaveEdits(IEditEvents2_OnSaveEditsEventHandler a)
		{
			lock (this)
			{
				// The count is read before RemoveAt. The loop breaks right after the single
				// removal, so the stale bound is never used again.
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper tmp = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						// Helpers subscribed to other events have this field null and are skipped.
						if (tmp.m_OnSaveEditsDelegate != null && tmp.m_OnSaveEditsDelegate.Equals(a))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							// Unadvise uses the cookie saved when this helper was added.
							m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
							// The count is taken before removal, so 1 means the list is now empty.
							// Because all events share the list, the point is released only when
							// no subscription of any kind remains. The next add then calls Init
							// again.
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
		/// Same pattern as add_OnSaveEdits: a new helper and its own Advise for each subscription.
		/// </summary>
		public void add_OnStopOperation(IEditEvents2_OnStopOperationEventHandler a)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper tmp = new IEditEvents2_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(tmp, out cookie);
				tmp.m_dwCookie = cookie;
				tmp.m_OnStopOperationDelegate = a;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		/// <summary>
		/// Same pattern as remove_OnSaveEdits, matched on the OnStopOperation delegate.
		/// </summary>
		public void remove_OnStopOperation(IEditEvents2_OnStopOperationEventHandler a)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper tmp = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (tmp.m_OnStopOperationDelegate != null && tmp.m_OnStopOperationDelegate.Equals(a))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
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

		public void add_BeforeStopOperation(IEditEvents2_BeforeStopOperationEventHandler a)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper tmp = new IEditEvents2_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(tmp, out cookie);
				tmp.m_dwCookie = cookie;
				tmp.m_BeforeStopOperationDelegate = a;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_BeforeStopOperation(IEditEvents2_BeforeStopOperationEventHandler a)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper tmp = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (tmp.m_BeforeStopOperationDelegate != null && tmp.m_BeforeStopOperationDelegate.Equals(a))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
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

		public void add_OnStartOperation(IEditEvents2_OnStartOperationEventHandler a)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper tmp = new IEditEvents2_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(tmp, out cookie);
				tmp.m_dwCookie = cookie;
				tmp.m_OnStartOperationDelegate = a;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_OnStartOperation(IEditEvents2_OnStartOperationEventHandler a)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper tmp = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (tmp.m_OnStartOperationDelegate != null && tmp.m_OnStartOperationDelegate.Equals(a))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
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

		public void add_OnAbort(IEditEvents2_OnAbortEventHandler a)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper tmp = new IEditEvents2_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(tmp, out cookie);
				tmp.m_dwCookie = cookie;
				tmp.m_OnAbortDelegate = a;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_OnAbort(IEditEvents2_OnAbortEventHandler a)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper tmp = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (tmp.m_OnAbortDelegate != null && tmp.m_OnAbortDelegate.Equals(a))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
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
		/// The handler receives the bool argument that the source passes to BeforeStopEditing.
		/// </summary>
		public void add_BeforeStopEditing(IEditEvents2_BeforeStopEditingEventHandler a)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper tmp = new IEditEvents2_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(tmp, out cookie);
				tmp.m_dwCookie = cookie;
				tmp.m_BeforeStopEditingDelegate = a;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_BeforeStopEditing(IEditEvents2_BeforeStopEditingEventHandler a)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper tmp = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (tmp.m_BeforeStopEditingDelegate != null && tmp.m_BeforeStopEditingDelegate.Equals(a))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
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

		public void add_OnVertexDeleted(IEditEvents2_OnVertexDeletedEventHandler a)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper tmp = new IEditEvents2_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(tmp, out cookie);
				tmp.m_dwCookie = cookie;
				tmp.m_OnVertexDeletedDelegate = a;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_OnVertexDeleted(IEditEvents2_OnVertexDeletedEventHandler a)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper tmp = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (tmp.m_OnVertexDeletedDelegate != null && tmp.m_OnVertexDeletedDelegate.Equals(a))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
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

		public void add_OnVertexAdded(IEditEvents2_OnVertexAddedEventHandler a)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper tmp = new IEditEvents2_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(tmp, out cookie);
				tmp.m_dwCookie = cookie;
				tmp.m_OnVertexAddedDelegate = a;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_OnVertexAdded(IEditEvents2_OnVertexAddedEventHandler a)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper tmp = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (tmp.m_OnVertexAddedDelegate != null && tmp.m_OnVertexAddedDelegate.Equals(a))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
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

		public void add_OnVertexMoved(IEditEvents2_OnVertexMovedEventHandler a)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper tmp = new IEditEvents2_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(tmp, out cookie);
				tmp.m_dwCookie = cookie;
				tmp.m_OnVertexMovedDelegate = a;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_OnVertexMoved(IEditEvents2_OnVertexMovedEventHandler a)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper tmp = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (tmp.m_OnVertexMovedDelegate != null && tmp.m_OnVertexMovedDelegate.Equals(a))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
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

		public void add_OnCurrentZChanged(IEditEvents2_OnCurrentZChangedEventHandler a)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents2_SinkHelper tmp = new IEditEvents2_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(tmp, out cookie);
				tmp.m_dwCookie = cookie;
				tmp.m_OnCurrentZChangedDelegate = a;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_OnCurrentZChanged(IEditEvents2_OnCurrentZChangedEventHandler a)
		{
			lock (this)
			{
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents2_SinkHelper tmp = (IEditEvents2_SinkHelper)m_aEventSinkHelpers[index];
						if (tmp.m_OnCurrentZChangedDelegate != null && tmp.m_OnCurrentZChangedDelegate.Equals(a))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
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
		/// Nothing is connected here; the first add does that. A source that is not a connection
		/// point container throws InvalidCastException.
		/// </summary>
		public IEditEvents2_EventProvider(object a)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)a;
		}

		/// <summary>
		/// Runs the finalisation logic now, then suppresses the finalizer so it does not run a
		/// second time.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}

	}

}
