using System;
using System.Runtime.InteropServices;
using System.Threading;
namespace ESRI.ArcGIS.EditorExt
{
  /// <summary>
  /// The other halves of the partial providers: the finalisation that Dispose runs. It unadvises
  /// every sink helper still advised and releases the connection point, so a later add starts
  /// again from Init.
  /// </summary>
  internal sealed partial class IControlPointContainerEvents_EventProvider
  {
	  void Finalize()
	  {
		  Monitor.Enter(this);
		  try
		  {
			  if ( m_ConnectionPoint != null )
			  {
				  foreach ( IControlPointContainerEvents_SinkHelper helper in m_aEventSinkHelpers )
					  m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
				  Marshal.ReleaseComObject(m_ConnectionPoint );
				  m_ConnectionPoint = null ;
				  m_aEventSinkHelpers = null ;
			  }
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
			  if ( m_ConnectionPoint != null )
			  {
				  foreach ( ITopologyExtensionEvents_SinkHelper helper in m_aEventSinkHelpers )
					  m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
				  Marshal.ReleaseComObject(m_ConnectionPoint );
				  m_ConnectionPoint = null ;
				  m_aEventSinkHelpers = null ;
			  }
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }
  }
}
