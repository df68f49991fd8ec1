/*
 * Turns .NET subscriptions to the selection-changed event into COM connection-point advisories on
 * the container given to the constructor. Each add advises a new sink helper holding the handler,
 * finding the connection point through Init first when none is held. Each remove unadvises the
 * first sink whose delegate equals the handler; removing the last one releases the connection
 * point and nulls both fields, so a later add calls Init again. All adds and removes lock on the
 * instance.
 */
namespace ESRI.ArcGIS.Editor
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	internal sealed partial class ISelectionEvents_EventProvider : ISelectionEvents_Event, IDisposable
	{
		private UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// The IID comes from the selection events interface in the Carto namespace, because the
		/// sinks implement that interface.
		/// </summary>
		private void Init()
		{
			// The interface ID of the connection point.
			Guid sourceIid = typeof(ESRI.ArcGIS.Carto.ISelectionEvents).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref sourceIid, out m_ConnectionPoint);
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_SelectionChanged(ISelectionEvents_SelectionChangedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ISelectionEvents_SinkHelper sinkHelper = new ISelectionEvents_SinkHelper();
				// Advise fills the sink's cookie before the delegate is assigned; a call arriving
				// in between meets a null delegate and is ignored.
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_SelectionChangedDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_SelectionChanged(ISelectionEvents_SelectionChangedEventHandler handler)
		{
			lock (this)
			{
				// A null or empty list means nothing is subscribed, so the call does nothing.
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						ISelectionEvents_SinkHelper sinkHelper = (ISelectionEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (sinkHelper.m_SelectionChangedDelegate != null && sinkHelper.m_SelectionChangedDelegate.Equals(handler))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// count was taken before RemoveAt, so this branch runs only when the
							// removed sink was the sole entry.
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
		/// Stores the container only; a failed cast throws here, and the connection lookup waits
		/// for the first add.
		/// </summary>
		public ISelectionEvents_EventProvider(object container)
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
