using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
namespace ESRI.ArcGIS.EditorExt
{
  /// <summary>
  /// The finalisation of the partial providers: it unadvises every sink helper still advised and
  /// releases the connection point, so a later add starts again from Init.
  /// </summary>
  internal static class ProviderFinalization
  {
	  internal static void Release ( ref UCOMIConnectionPoint connectionPoint, ref ArrayList sinkHelpers, Func<object, int> cookie )
	  {
		  if ( connectionPoint != null )
		  {
			  foreach ( object helper in sinkHelpers )
				  connectionPoint.Unadvise ( cookie ( helper ) );
			  Marshal.ReleaseComObject(connectionPoint );
			  connectionPoint = null ;
			  sinkHelpers = null ;
		  }
	  }
  }

  internal sealed partial class IControlPointContainerEvents_EventProvider
  {
	  void Finalize()
	  {
		  Monitor.Enter(this);
		  try
		  {
			  ProviderFinalization.Release ( ref m_ConnectionPoint, ref m_aEventSinkHelpers, helper => ((IControlPointContainerEvents_SinkHelper)helper).m_dwCookie );
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }
  }

  internal sealed partial class ITopologyExtensionEvents_EventProvider
  {
	  void Finalize()
	  {
		  Monitor.Enter(this);
		  try
		  {
			  ProviderFinalization.Release ( ref m_ConnectionPoint, ref m_aEventSinkHelpers, helper => ((ITopologyExtensionEvents_SinkHelper)helper).m_dwCookie );
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }
  }
}
