namespace ESRI.ArcGIS.Editor
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;
	using System.Threading;

	/// <summary>
	/// The finalisation of the partial providers, and the Dispose of the other two: it unadvises
	/// every sink helper still advised and releases the connection point, so a later add starts
	/// again from Init.
	/// </summary>
	internal static class ProviderFinalization
	{
		internal static void Release(ref UCOMIConnectionPoint connectionPoint, ref ArrayList sinkHelpers, Func<object, int> cookie)
		{
			if (connectionPoint != null)
			{
				foreach (object helper in sinkHelpers)
					connectionPoint.Unadvise(cookie(helper));
				Marshal.ReleaseComObject(connectionPoint);
				connectionPoint = null;
				sinkHelpers = null;
			}
		}
	}

	internal sealed partial class IEditEvents2_EventProvider
	{
		void Finalize()
		{
			lock (this)
				ProviderFinalization.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, helper => ((IEditEvents2_SinkHelper)helper).m_dwCookie);
		}
	}

	internal sealed partial class IEditEvents3_EventProvider
	{
		void Finalize()
		{
			lock (this)
				ProviderFinalization.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, helper => ((IEditEvents3_SinkHelper)helper).m_dwCookie);
		}
	}

	internal sealed partial class ISelectionEvents_EventProvider
	{
		void Finalize()
		{
			lock (this)
				ProviderFinalization.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, helper => ((ISelectionEvents_SinkHelper)helper).m_dwCookie);
		}
	}

	/// <summary>
	/// These two Dispose through object.Finalize by reflection, which dispatches to the finalizer.
	/// </summary>
	internal sealed partial class IAttributeWindowEvents_EventProvider
	{
		~IAttributeWindowEvents_EventProvider()
		{
			Monitor.Enter(this);
			try
			{
				ProviderFinalization.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, helper => ((IAttributeWindowEvents_SinkHelper)helper).m_dwCookie);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
	}

	internal sealed partial class IEditToolEvents_EventProvider
	{
		~IEditToolEvents_EventProvider()
		{
			Monitor.Enter(this);
			try
			{
				ProviderFinalization.Release(ref m_ConnectionPoint, ref m_aEventSinkHelpers, helper => ((IEditToolEvents_SinkHelper)helper).m_dwCookie);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
	}
}
