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
		/// Finds the connection point and starts an empty helper list. It runs on the first add and
		/// again after the last remove.
		/// </summary>
		private void Init()
		{
			UCOMIConnectionPoint tmp;
			Guid tmpGuid;
			// Interface ID of the connection point, in the byte order that Guid(byte[]) expects.
			byte[] tmpBytes = new byte[16] {17, 19, 225, 7, 21, 214, 209, 17, 162, 27, 8, 0, 9, 182, 242, 43};
			tmpGuid = new Guid(tmpBytes);
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tmp);
			m_ConnectionPoint = tmp;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_SelectionChanged(ISelectionEvents_SelectionChangedEventHandler a)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				ISelectionEvents_SinkHelper tmp = new ISelectionEvents_SinkHelper();
				int cookie = 0;
				// Each subscription is advised separately with its own cookie. A failed Advise
				// adds nothing to the list.
				m_ConnectionPoint.Advise(tmp, out cookie);
				tmp.m_dwCookie = cookie;
				tmp.m_SelectionChangedDelegate = a;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_SelectionChanged(ISelectionEvents_SelectionChangedEventHandler a)
		{
			lock (this)
			{
				// The count is read before removal. Only the first matching helper is removed, and
				// no match changes nothing.
				int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
				if (0 < count)
				{
					int index = 0;
					do
					{
						ISelectionEvents_SinkHelper tmp = (ISelectionEvents_SinkHelper)m_aEventSinkHelpers[index];
						if (tmp.m_SelectionChangedDelegate != null && tmp.m_SelectionChangedDelegate.Equals(a))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
							// The removed helper was the last one, so the connection point is
							// released and the list dropped until the next add.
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
		public ISelectionEvents_EventProvider(object a)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)a;
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}

	}

}
