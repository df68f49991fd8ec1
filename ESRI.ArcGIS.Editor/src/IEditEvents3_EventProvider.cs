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
		/// Finds the connection point and starts an empty helper list. It runs on the first add and
		/// again after the last remove.
		/// </summary>
		private void Init()
		{
			UCOMIConnectionPoint tmp;
			Guid tmpGuid;
			// Interface ID of the connection point, in the byte order that Guid(byte[]) expects.
			byte[] tmpBytes = new byte[16] {83, 234, 34, 201, 79, 99, 66, 64, 155, 190, 209, 164, 133, 231, 210, 101};
			tmpGuid = new Guid(tmpBytes);
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tmp);
			m_ConnectionPoint = tmp;
			m_aEventSinkHelpers = new ArrayList();
		}

		public void add_BeforeDrawSketch(IEditEvents3_BeforeDrawSketchEventHandler a)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				IEditEvents3_SinkHelper tmp = new IEditEvents3_SinkHelper();
				int cookie = 0;
				// Each subscription gets its own helper and cookie. If Advise fails, nothing is
				// added to the list.
				m_ConnectionPoint.Advise(tmp, out cookie);
				tmp.m_dwCookie = cookie;
				tmp.m_BeforeDrawSketchDelegate = a;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_BeforeDrawSketch(IEditEvents3_BeforeDrawSketchEventHandler a)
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
						IEditEvents3_SinkHelper tmp = (IEditEvents3_SinkHelper)m_aEventSinkHelpers[index];
						if (tmp.m_BeforeDrawSketchDelegate != null && tmp.m_BeforeDrawSketchDelegate.Equals(a))
						{
							m_aEventSinkHelpers.RemoveAt(index);
							m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
							// The removed helper was the last one, so the connection point is
							// released. The next add runs Init again.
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
		public IEditEvents3_EventProvider(object a)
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
