/*
 * Turns .NET subscriptions to the sketch-drawing event into COM connection-point advisories, one
 * sink helper per handler. The first add finds the connection point through Init, each add advises
 * a new sink and stores it in a list, and each remove unadvises the first sink whose delegate
 * equals the handler. When the last sink is removed, the connection point is released and both
 * fields are nulled; all of this runs under a lock on the instance.
 */
namespace ESRI.ArcGIS.Editor
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	internal sealed partial class IEditEvents3_EventProvider : IEditEvents3_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Called under the lock and only while m_ConnectionPoint is null; looks up the point by
		/// the IID of the event interface and starts an empty sink list.
		/// </summary>
		private void Init()
		{
			// The interface ID of the connection point.
			Guid sourceIid = typeof(IEditEvents3).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref sourceIid, out m_ConnectionPoint);
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_BeforeDrawSketch(IEditEvents3_BeforeDrawSketchEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents3_SinkHelper sinkHelper = new IEditEvents3_SinkHelper();
				// Advised before the delegate is set; the sink ignores any call made while that
				// field is still null.
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_BeforeDrawSketchDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_BeforeDrawSketch(IEditEvents3_BeforeDrawSketchEventHandler handler)
		{
			lock (this)
			{
				// count is taken before removal, so count <= 1 below means the removed sink was
				// the last one and the connection point is released.
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						IEditEvents3_SinkHelper sinkHelper = (IEditEvents3_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_BeforeDrawSketchDelegate != null && sinkHelper.m_BeforeDrawSketchDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// Only one sink is removed, even if the same handler was added more
							// than once.
							break;
						}
						index++;
					}
					while(index < count);
				}
			}
		}
		/// <summary>
		/// Stores the container only; the cast throws if it is not a connection-point container,
		/// and the lookup waits for the first add.
		/// </summary>
		public IEditEvents3_EventProvider(object container)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
		}

		/// <summary>
		/// Runs Finalize directly, then GC.SuppressFinalize keeps the runtime from finalizing this
		/// instance again.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}

	}

}
