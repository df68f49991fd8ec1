/*
 * Acts as the COM event sink for edit tool moves. Each callback passes its point to its delegate
 * if one is set, and does nothing otherwise. The event provider creates one helper per handler,
 * sets only one delegate on it, and stores the cookie returned by Advise.
 */
namespace ESRI.ArcGIS.Editor
{
    using System.Runtime.InteropServices;

	/// <summary>
	/// With no class interface, COM sees this object only through IEditToolEvents.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IEditToolEvents_SinkHelper : IEditToolEvents
	{
		public IEditToolEvents_OnFinishMoveEventHandler m_OnFinishMoveDelegate;
		public IEditToolEvents_OnMoveEventHandler m_OnMoveDelegate;
		public IEditToolEvents_OnBeginMoveEventHandler m_OnBeginMoveDelegate;
		/// <summary>
		/// Holds the value returned by Advise; the provider passes it to Unadvise when the handler
		/// is removed.
		/// </summary>
		public int m_dwCookie;
		public void OnFinishMove(ESRI.ArcGIS.Geometry.IPoint point)
		{
			if (m_OnFinishMoveDelegate != null)
				m_OnFinishMoveDelegate(point);

		}
		public void OnMove(ESRI.ArcGIS.Geometry.IPoint point)
		{
			if (m_OnMoveDelegate != null)
				m_OnMoveDelegate(point);
		}
		public void OnBeginMove(ESRI.ArcGIS.Geometry.IPoint point)
		{
			if (m_OnBeginMoveDelegate != null)
				m_OnBeginMoveDelegate(point);

		}
		/// <summary>
		/// The constructor is internal, so only this assembly can create helpers; it starts every
		/// delegate as null and the cookie as 0.
		/// </summary>
		internal IEditToolEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnFinishMoveDelegate = null;
			m_OnMoveDelegate = null;
			m_OnBeginMoveDelegate = null;
		}
	}
}
