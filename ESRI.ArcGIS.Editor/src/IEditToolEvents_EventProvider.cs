/*
 * Applies the same connection-point bridging to edit tool events: finishing a move, a move, and
 * beginning a move. Each added handler gets its own advised sink helper with a cookie, stored in
 * one shared list. The connection point is found on the first add and released when the last
 * helper is removed, and all accessors lock this through Monitor.
 */
namespace ESRI.ArcGIS.Editor
{
    using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Threading;

	internal sealed partial class IEditToolEvents_EventProvider : IEditToolEvents_Event, IDisposable
	{
		/// <summary>
		/// Set only in the constructor and read only by Init.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Shared by all three move events; null until Init and again after the last removal.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		private UCOMIConnectionPoint m_ConnectionPoint;
		private void Init()
		{
			// The GUID of IEditToolEvents selects the connection point for these move callbacks.
			Guid sourceIid = typeof(IEditToolEvents).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref sourceIid, out m_ConnectionPoint);
			m_aEventSinkHelpers = new ArrayList();
		}

		public event IEditToolEvents_OnFinishMoveEventHandler OnFinishMove
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					// After a full teardown, the connection point is null, so this call finds it
					// again.
					if (m_ConnectionPoint == null)
						Init();

					IEditToolEvents_SinkHelper sinkHelper = new IEditToolEvents_SinkHelper();
					// The helper is advised before its delegate is set. A callback that arrives in
					// between finds a null delegate, and the helper skips it.
					m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
					sinkHelper.m_OnFinishMoveDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}

			remove
			{
				Monitor.Enter(this);
				try
				{
					// With no subscriptions, the list is null, so the loop does not run.
					int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int i= 0; i < count; i++)
					{
						IEditToolEvents_SinkHelper sinkHelper = (IEditToolEvents_SinkHelper) m_aEventSinkHelpers[i];
						// Only helpers created for OnFinishMove carry this delegate; helpers for
						// other events have null here and never match.
						if ((sinkHelper.m_OnFinishMoveDelegate != null) && (sinkHelper.m_OnFinishMoveDelegate.Equals(value)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// A count of 1 before removal means the shared list is now empty, so
							// the connection point is released and both fields are cleared
							// together.
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		public event IEditToolEvents_OnMoveEventHandler OnMove
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
						Init();

					IEditToolEvents_SinkHelper sinkHelper = new IEditToolEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
					sinkHelper.m_OnMoveDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}

			remove
			{
				Monitor.Enter(this);
				try
				{
					int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int i= 0; i < count; i++)
					{
						IEditToolEvents_SinkHelper sinkHelper = (IEditToolEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((sinkHelper.m_OnMoveDelegate != null) && (sinkHelper.m_OnMoveDelegate.Equals(value)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								// The same teardown as the other events, because all three share
								// one connection point and one list.
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		public event IEditToolEvents_OnBeginMoveEventHandler OnBeginMove
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
						Init();

					IEditToolEvents_SinkHelper sinkHelper = new IEditToolEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
					sinkHelper.m_OnBeginMoveDelegate = value;
					m_aEventSinkHelpers.Add(sinkHelper);
				}
				finally
				{
					Monitor.Exit(this);
				}
			}

			remove
			{
				Monitor.Enter(this);
				try
				{
					int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int i= 0; i < count; i++)
					{
						IEditToolEvents_SinkHelper sinkHelper = (IEditToolEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((sinkHelper.m_OnBeginMoveDelegate != null) && (sinkHelper.m_OnBeginMoveDelegate.Equals(value)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count == 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
				finally
				{
					Monitor.Exit(this);
				}
			}
		}

		public IEditToolEvents_EventProvider(Object RCWContainer)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer) RCWContainer;
		}

		public void Dispose()
		{
			// Object's Finalize is invoked virtually through reflection, which runs this type's
			// finalizer if one is declared. SuppressFinalize then keeps the garbage collector from
			// calling it again.
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
