/*
 * Turns COM connection-point events from the attribute window into .NET events. The constructor
 * stores the connection point container. The first handler added looks up the connection point
 * through Init. Each added handler gets its own sink helper, which is advised on the connection
 * point, keeps its cookie, and joins a single list shared by all four events. Removing a handler
 * unadvises its helper. When the last helper across all events goes, the connection point is
 * released and the fields are reset, so the next add calls Init again. Every accessor locks this
 * through Monitor.
 */
namespace ESRI.ArcGIS.Editor
{
    using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Threading;

	internal sealed partial class IAttributeWindowEvents_EventProvider : IAttributeWindowEvents_Event, IDisposable
	{
		/// <summary>
		/// Stored by the constructor; used only by Init to find the connection point.
		/// </summary>
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds the helpers for all four events; null before Init and after the last helper is
		/// removed.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means there are no subscribers; the add accessors use that to decide whether to
		/// call Init.
		/// </summary>
		private UCOMIConnectionPoint m_ConnectionPoint;
		private void Init()
		{
			// The GUID of the events interface identifies which connection point to ask the
			// container for.
			Guid sourceIid = typeof(IAttributeWindowEvents).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref sourceIid, out m_ConnectionPoint);
			m_aEventSinkHelpers = new ArrayList();
		}

		public event IAttributeWindowEvents_OnPositionChangedEventHandler OnPositionChanged
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					// The connection point is found lazily, so no COM lookup happens until
					// something subscribes.
					if (m_ConnectionPoint == null)
						Init();

					IAttributeWindowEvents_SinkHelper sinkHelper = new IAttributeWindowEvents_SinkHelper();
					// Advise returns the cookie straight into the helper's field; remove needs
					// that cookie to unadvise the same sink.
					m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
					sinkHelper.m_OnPositionChangedDelegate = value;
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
					// If nothing has subscribed, the list is null and the count is 0, so removing
					// a handler does nothing.
					int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
					for(int i= 0; i < count; i++)
					{
						IAttributeWindowEvents_SinkHelper sinkHelper = (IAttributeWindowEvents_SinkHelper) m_aEventSinkHelpers[i];
						// Delegate Equals compares target and method. Only the first matching
						// helper is removed, so a handler that was added twice must be removed
						// twice.
						if ((sinkHelper.m_OnPositionChangedDelegate != null) && (sinkHelper.m_OnPositionChangedDelegate.Equals(value)))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// The count was taken before RemoveAt, so 1 means the list is now
							// empty. For example, with one OnActivate helper, count is 1, the
							// helper is removed, and the shared state is torn down.
							if (count == 1)
							{
								// Releasing the connection point's runtime callable wrapper drops
								// the COM reference it held.
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// The loop stops right after removal, so the index shift caused by
							// RemoveAt does not skip or repeat any helper.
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

		public event IAttributeWindowEvents_OnDeactivateEventHandler OnDeactivate
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
						Init();

					IAttributeWindowEvents_SinkHelper sinkHelper = new IAttributeWindowEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
					sinkHelper.m_OnDeactivateDelegate = value;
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
						IAttributeWindowEvents_SinkHelper sinkHelper = (IAttributeWindowEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((sinkHelper.m_OnDeactivateDelegate != null) && (sinkHelper.m_OnDeactivateDelegate.Equals(value)))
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

		public event IAttributeWindowEvents_OnActivateEventHandler OnActivate
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
						Init();

					IAttributeWindowEvents_SinkHelper sinkHelper = new IAttributeWindowEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
					sinkHelper.m_OnActivateDelegate = value;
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
						IAttributeWindowEvents_SinkHelper sinkHelper = (IAttributeWindowEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((sinkHelper.m_OnActivateDelegate != null) && (sinkHelper.m_OnActivateDelegate.Equals(value)))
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

		public event IAttributeWindowEvents_OnSelectionChangedEventHandler OnSelectionChanged
		{
			add
			{
				Monitor.Enter(this);
				try
				{
					if (m_ConnectionPoint == null)
						Init();

					IAttributeWindowEvents_SinkHelper sinkHelper = new IAttributeWindowEvents_SinkHelper();
					m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
					sinkHelper.m_OnSelectionChangedDelegate = value;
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
						IAttributeWindowEvents_SinkHelper sinkHelper = (IAttributeWindowEvents_SinkHelper) m_aEventSinkHelpers[i];
						if ((sinkHelper.m_OnSelectionChangedDelegate != null) && (sinkHelper.m_OnSelectionChangedDelegate.Equals(value)))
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

		/// <summary>
		/// The cast throws InvalidCastException if the object does not implement
		/// UCOMIConnectionPointContainer.
		/// </summary>
		public IAttributeWindowEvents_EventProvider(Object RCWContainer)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer) RCWContainer;
		}

		public void Dispose()
		{
			// Calling Finalize on object through reflection dispatches virtually, so this type's
			// finalizer runs if one is declared. SuppressFinalize then stops the garbage collector
			// from running it again.
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
