/*
 * Bridges COM connection-point events to .NET delegates for two event interfaces, and provides a
 * delegate-backed implementation of a progress callback interface. Each event provider wraps an
 * object that implements a connection-point container. On the first handler added, it looks up the
 * connection point for its event interface. Each added handler gets its own sink helper,
 * registered with Advise and tracked in a list with the cookie it was given. Removing a handler
 * unadvises its helper, and removing the last one releases the connection point so that a later
 * add looks it up again. A lock on the provider instance serializes all add and remove calls.
 */
using System;
using ESRI.ArcGIS.esriSystem;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Display;
namespace ESRI.ArcGIS.EditorExt
{
  /// <summary>
  /// COM sink for control point events. With ClassInterfaceType.None, COM sees only the implemented
  /// event interface and no generated class interface. Each instance holds at most the delegate
  /// that its provider assigned, so the other callback is a no-op.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class IControlPointContainerEvents_SinkHelper : IControlPointContainerEvents
  {

	  public IControlPointContainerEvents_ControlPointDeletedEventHandler m_ControlPointDeletedDelegate;
	  public IControlPointContainerEvents_ControlPointAddedEventHandler m_ControlPointAddedDelegate;
	  /// <summary>
	  /// Cookie filled in by Advise and later passed to Unadvise; it stays 0 until the helper is
	  /// advised.
	  /// </summary>
	  public int m_dwCookie ;

	  /// <summary>
	  /// Forwards the callback only when a handler is attached, so a helper advised for the other
	  /// event ignores this one; the point is passed by ref through to the handler.
	  /// </summary>
	  public void ControlPointDeleted ( string name,ref WKSPoint point)
	  {
		  if ( m_ControlPointDeletedDelegate != null ) m_ControlPointDeletedDelegate ( name,ref point) ;
	  }

	  public void ControlPointAdded ( string name,ref WKSPoint point)
	  {
		  if ( m_ControlPointAddedDelegate != null ) m_ControlPointAddedDelegate ( name,ref point) ;
	  }

	  /// <summary>
	  /// Internal constructor: only code in this assembly, such as the providers, creates helpers.
	  /// </summary>
	  internal IControlPointContainerEvents_SinkHelper()
	  {
		  m_dwCookie = 0 ;
		  m_ControlPointDeletedDelegate = null ;
		  m_ControlPointAddedDelegate = null ;
	  }
  }

  

  internal sealed partial class IControlPointContainerEvents_EventProvider : IControlPointContainerEvents_Event , IDisposable
  {

	  /// <summary>
	  /// Set once by the constructor and used only in Init to find the connection point again after
	  /// it has been released.
	  /// </summary>
	  private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer ;
	  /// <summary>
	  /// One helper per added handler, in add order; null until the first add and again after the
	  /// last handler is removed.
	  /// </summary>
	  private System.Collections.ArrayList m_aEventSinkHelpers ;
	  /// <summary>
	  /// Null both before the first add and after the last removal, and Init is keyed off that null
	  /// check.
	  /// </summary>
	  private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint ;

	  /// <summary>
	  /// Looks up the connection point by the GUID of the event interface and starts an empty
	  /// helper list. Both fields are reset together, so every add after a full removal begins with
	  /// a fresh list.
	  /// </summary>
	  private void Init()
	  {
		  Guid sourceIid = typeof(IControlPointContainerEvents).GUID ;
		  m_ConnectionPointContainer.FindConnectionPoint ( ref sourceIid ,out m_ConnectionPoint) ;
		  m_aEventSinkHelpers = new System.Collections.ArrayList() ;
	  }

	  /// <summary>
	  /// Adding the same handler twice creates two helpers and two COM subscriptions, so the
	  /// handler runs twice per event.
	  /// </summary>
	  public void add_ControlPointDeleted ( IControlPointContainerEvents_ControlPointDeletedEventHandler handler )
	  {
		  Monitor.Enter(this);
		  try
		  {
			  // Lazy lookup: the container is queried only when a handler is actually attached.
			  if ( m_ConnectionPoint == null ) Init ();
			  IControlPointContainerEvents_SinkHelper helper = new IControlPointContainerEvents_SinkHelper ();
			  // Advise writes the cookie directly into the helper's field. The delegate is
			  // assigned only afterwards, so a callback arriving in between finds a null delegate
			  // and is skipped. If Advise throws, the helper is never added to the list, and the
			  // finally block still releases the lock.
			  m_ConnectionPoint.Advise ( helper , out helper.m_dwCookie) ;
			  helper.m_ControlPointDeletedDelegate = handler ;
			  m_aEventSinkHelpers.Add ( helper );
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }

	  /// <summary>
	  /// Removes one subscription whose delegate equals the given handler. Removing a handler that
	  /// was never added, or removing before any add, changes nothing.
	  /// </summary>
	  public void remove_ControlPointDeleted ( IControlPointContainerEvents_ControlPointDeletedEventHandler handler )
	  {
		  Monitor.Enter(this);
		  try
		  {
			  // Count is taken once before the loop; this is safe because the loop exits right
			  // after its only RemoveAt.
			  Int32 count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count ;
			  for ( Int32 index = 0;index < count;index++ )
			  {
				  IControlPointContainerEvents_SinkHelper helper = (IControlPointContainerEvents_SinkHelper) m_aEventSinkHelpers[index];
				  // Delegate equality compares target and method, so an equal but separately
				  // created delegate still matches. Helpers holding the other event's delegate
				  // have null here and are skipped.
				  if ( helper.m_ControlPointDeletedDelegate != null && (helper.m_ControlPointDeletedDelegate.Equals ( handler ))  )
				  {
					  m_aEventSinkHelpers.RemoveAt ( index );
					  m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
					  // Count is the size before removal, so 1 means the list is now empty. For
					  // example, with one handler added, count is 1: the helper is removed and
					  // unadvised, then the connection point is released and both fields become
					  // null, and the next add calls Init again.
					  if ( count == 1 )
					  {
						  Marshal.ReleaseComObject(m_ConnectionPoint );
						  m_ConnectionPoint = null ;
						  m_aEventSinkHelpers = null ;
					  }
					  // Stops at the first match, so a handler added twice needs two removals.
					  break ;
				  }
			  }
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }

	  /// <summary>
	  /// Same flow as the deleted-event add, but it sets the added-event delegate on a new helper.
	  /// </summary>
	  public void add_ControlPointAdded ( IControlPointContainerEvents_ControlPointAddedEventHandler handler )
	  {
		  Monitor.Enter(this);
		  try
		  {
			  if ( m_ConnectionPoint == null ) Init ();
			  IControlPointContainerEvents_SinkHelper helper = new IControlPointContainerEvents_SinkHelper ();
			  m_ConnectionPoint.Advise ( helper , out helper.m_dwCookie) ;
			  helper.m_ControlPointAddedDelegate = handler ;
			  m_aEventSinkHelpers.Add ( helper );
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }

	  /// <summary>
	  /// Mirrors the deleted-event remove, matching on the added-event delegate. Both events share
	  /// one list and one connection point, so the release happens only when the last helper of
	  /// either kind is gone.
	  /// </summary>
	  public void remove_ControlPointAdded ( IControlPointContainerEvents_ControlPointAddedEventHandler handler )
	  {
		  Monitor.Enter(this);
		  try
		  {
			  Int32 count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count ;
			  for ( Int32 index = 0;index < count;index++ )
			  {
				  IControlPointContainerEvents_SinkHelper helper = (IControlPointContainerEvents_SinkHelper) m_aEventSinkHelpers[index];
				  if ( helper.m_ControlPointAddedDelegate != null && (helper.m_ControlPointAddedDelegate.Equals ( handler ))  )
				  {
					  m_aEventSinkHelpers.RemoveAt ( index );
					  m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
					  if ( count == 1 )
					  {
						  Marshal.ReleaseComObject(m_ConnectionPoint );
						  m_ConnectionPoint = null ;
						  m_aEventSinkHelpers = null ;
					  }
					  break ;
				  }
			  }
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }

	  /// <summary>
	  /// Casting throws InvalidCastException if the object is not a connection-point container. No
	  /// COM call is made until the first add.
	  /// </summary>
	  public IControlPointContainerEvents_EventProvider ( System.Object container )
	  {
		  m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer) container ;
	  }

	  /// <summary>
	  /// Runs the finalization cleanup, then suppresses the finalizer so the garbage collector does
	  /// not run it a second time.
	  /// </summary>
	  public void  Dispose()
	  {
		  Finalize();
		  System.GC.SuppressFinalize(this);
	  }
  }

  /// <summary>
  /// COM sink for topology extension events. As with the control point sink, each instance is
  /// advised for one event, and only that event's delegate is set.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class ITopologyExtensionEvents_SinkHelper : ITopologyExtensionEvents
  {

	  public ITopologyExtensionEvents_OnTopologySelectionChangedEventHandler m_OnTopologySelectionChangedDelegate;
	  public ITopologyExtensionEvents_OnErrorDeletedEventHandler m_OnErrorDeletedDelegate;
	  public ITopologyExtensionEvents_OnActiveErrorsChangedEventHandler m_OnActiveErrorsChangedDelegate;
	  public ITopologyExtensionEvents_OnCurrentTopologyChangedEventHandler m_OnCurrentTopologyChangedDelegate;
	  public ITopologyExtensionEvents_OnValidateEventHandler m_OnValidateDelegate;
	  /// <summary>
	  /// Cookie from Advise, used by the provider's Unadvise for this helper.
	  /// </summary>
	  public int m_dwCookie ;

	  public void OnTopologySelectionChanged ()
	  {
		  if ( m_OnTopologySelectionChangedDelegate != null ) m_OnTopologySelectionChangedDelegate () ;
	  }

	  public void OnErrorDeleted ( ITopologyErrorFeature error)
	  {
		  if ( m_OnErrorDeletedDelegate != null ) m_OnErrorDeletedDelegate ( error) ;
	  }

	  /// <summary>
	  /// The change hint from COM is handed to the handler unchanged.
	  /// </summary>
	  public void OnActiveErrorsChanged ( esriTEEventHint changeType)
	  {
		  if ( m_OnActiveErrorsChangedDelegate != null ) m_OnActiveErrorsChangedDelegate ( changeType) ;
	  }

	  public void OnCurrentTopologyChanged ()
	  {
		  if ( m_OnCurrentTopologyChangedDelegate != null ) m_OnCurrentTopologyChangedDelegate () ;
	  }

	  public void OnValidate ()
	  {
		  if ( m_OnValidateDelegate != null ) m_OnValidateDelegate () ;
	  }

	  internal ITopologyExtensionEvents_SinkHelper()
	  {
		  m_dwCookie = 0 ;
		  m_OnTopologySelectionChangedDelegate = null ;
		  m_OnErrorDeletedDelegate = null ;
		  m_OnActiveErrorsChangedDelegate = null ;
		  m_OnCurrentTopologyChangedDelegate = null ;
		  m_OnValidateDelegate = null ;
	  }
  }

  

  internal sealed partial class ITopologyExtensionEvents_EventProvider : ITopologyExtensionEvents_Event , IDisposable
  {

	  /// <summary>
	  /// Same roles as in the control point provider. Here five event kinds share one helper list
	  /// and one connection point.
	  /// </summary>
	  private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer ;
	  private System.Collections.ArrayList m_aEventSinkHelpers ;
	  private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint ;

	  /// <summary>
	  /// Uses the topology events interface GUID to find its connection point.
	  /// </summary>
	  private void Init()
	  {
		  Guid sourceIid = typeof(ITopologyExtensionEvents).GUID ;
		  m_ConnectionPointContainer.FindConnectionPoint ( ref sourceIid ,out m_ConnectionPoint) ;
		  m_aEventSinkHelpers = new System.Collections.ArrayList() ;
	  }

	  /// <summary>
	  /// Every add, whichever event it is for, creates its own helper and its own Advise cookie.
	  /// </summary>
	  public void add_OnTopologySelectionChanged ( ITopologyExtensionEvents_OnTopologySelectionChangedEventHandler handler )
	  {
		  Monitor.Enter(this);
		  try
		  {
			  if ( m_ConnectionPoint == null ) Init ();
			  ITopologyExtensionEvents_SinkHelper helper = new ITopologyExtensionEvents_SinkHelper ();
			  m_ConnectionPoint.Advise ( helper , out helper.m_dwCookie) ;
			  helper.m_OnTopologySelectionChangedDelegate = handler ;
			  m_aEventSinkHelpers.Add ( helper );
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }

	  /// <summary>
	  /// Only helpers whose selection-changed delegate is set can match, so handlers for other
	  /// events are never removed here.
	  /// </summary>
	  public void remove_OnTopologySelectionChanged ( ITopologyExtensionEvents_OnTopologySelectionChangedEventHandler handler )
	  {
		  Monitor.Enter(this);
		  try
		  {
			  Int32 count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count ;
			  for ( Int32 index = 0;index < count;index++ )
			  {
				  ITopologyExtensionEvents_SinkHelper helper = (ITopologyExtensionEvents_SinkHelper) m_aEventSinkHelpers[index];
				  if ( helper.m_OnTopologySelectionChangedDelegate != null && (helper.m_OnTopologySelectionChangedDelegate.Equals ( handler ))  )
				  {
					  m_aEventSinkHelpers.RemoveAt ( index );
					  m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
					  // For example, with one selection handler and one validate handler attached,
					  // removing the selection handler sees count 2 and keeps the connection
					  // point. Removing the validate handler afterwards sees count 1 and releases
					  // it.
					  if ( count == 1 )
					  {
						  Marshal.ReleaseComObject(m_ConnectionPoint );
						  m_ConnectionPoint = null ;
						  m_aEventSinkHelpers = null ;
					  }
					  break ;
				  }
			  }
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }

	  public void add_OnErrorDeleted ( ITopologyExtensionEvents_OnErrorDeletedEventHandler handler )
	  {
		  Monitor.Enter(this);
		  try
		  {
			  if ( m_ConnectionPoint == null ) Init ();
			  ITopologyExtensionEvents_SinkHelper helper = new ITopologyExtensionEvents_SinkHelper ();
			  m_ConnectionPoint.Advise ( helper , out helper.m_dwCookie) ;
			  helper.m_OnErrorDeletedDelegate = handler ;
			  m_aEventSinkHelpers.Add ( helper );
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }

	  public void remove_OnErrorDeleted ( ITopologyExtensionEvents_OnErrorDeletedEventHandler handler )
	  {
		  Monitor.Enter(this);
		  try
		  {
			  Int32 count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count ;
			  for ( Int32 index = 0;index < count;index++ )
			  {
				  ITopologyExtensionEvents_SinkHelper helper = (ITopologyExtensionEvents_SinkHelper) m_aEventSinkHelpers[index];
				  if ( helper.m_OnErrorDeletedDelegate != null && (helper.m_OnErrorDeletedDelegate.Equals ( handler ))  )
				  {
					  m_aEventSinkHelpers.RemoveAt ( index );
					  m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
					  if ( count == 1 )
					  {
						  Marshal.ReleaseComObject(m_ConnectionPoint );
						  m_ConnectionPoint = null ;
						  m_aEventSinkHelpers = null ;
					  }
					  break ;
				  }
			  }
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }

	  public void add_OnActiveErrorsChanged ( ITopologyExtensionEvents_OnActiveErrorsChangedEventHandler handler )
	  {
		  Monitor.Enter(this);
		  try
		  {
			  if ( m_ConnectionPoint == null ) Init ();
			  ITopologyExtensionEvents_SinkHelper helper = new ITopologyExtensionEvents_SinkHelper ();
			  m_ConnectionPoint.Advise ( helper , out helper.m_dwCookie) ;
			  helper.m_OnActiveErrorsChangedDelegate = handler ;
			  m_aEventSinkHelpers.Add ( helper );
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }

	  public void remove_OnActiveErrorsChanged ( ITopologyExtensionEvents_OnActiveErrorsChangedEventHandler handler )
	  {
		  Monitor.Enter(this);
		  try
		  {
			  Int32 count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count ;
			  for ( Int32 index = 0;index < count;index++ )
			  {
				  ITopologyExtensionEvents_SinkHelper helper = (ITopologyExtensionEvents_SinkHelper) m_aEventSinkHelpers[index];
				  if ( helper.m_OnActiveErrorsChangedDelegate != null && (helper.m_OnActiveErrorsChangedDelegate.Equals ( handler ))  )
				  {
					  m_aEventSinkHelpers.RemoveAt ( index );
					  m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
					  if ( count == 1 )
					  {
						  Marshal.ReleaseComObject(m_ConnectionPoint );
						  m_ConnectionPoint = null ;
						  m_aEventSinkHelpers = null ;
					  }
					  break ;
				  }
			  }
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }

	  public void add_OnCurrentTopologyChanged ( ITopologyExtensionEvents_OnCurrentTopologyChangedEventHandler handler )
	  {
		  Monitor.Enter(this);
		  try
		  {
			  if ( m_ConnectionPoint == null ) Init ();
			  ITopologyExtensionEvents_SinkHelper helper = new ITopologyExtensionEvents_SinkHelper ();
			  m_ConnectionPoint.Advise ( helper , out helper.m_dwCookie) ;
			  helper.m_OnCurrentTopologyChangedDelegate = handler ;
			  m_aEventSinkHelpers.Add ( helper );
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }

	  public void remove_OnCurrentTopologyChanged ( ITopologyExtensionEvents_OnCurrentTopologyChangedEventHandler handler )
	  {
		  Monitor.Enter(this);
		  try
		  {
			  Int32 count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count ;
			  for ( Int32 index = 0;index < count;index++ )
			  {
				  ITopologyExtensionEvents_SinkHelper helper = (ITopologyExtensionEvents_SinkHelper) m_aEventSinkHelpers[index];
				  if ( helper.m_OnCurrentTopologyChangedDelegate != null && (helper.m_OnCurrentTopologyChangedDelegate.Equals ( handler ))  )
				  {
					  m_aEventSinkHelpers.RemoveAt ( index );
					  m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
					  if ( count == 1 )
					  {
						  Marshal.ReleaseComObject(m_ConnectionPoint );
						  m_ConnectionPoint = null ;
						  m_aEventSinkHelpers = null ;
					  }
					  break ;
				  }
			  }
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }

	  /// <summary>
	  /// Same add pattern as the other events, assigning the validate delegate.
	  /// </summary>
	  public void add_OnValidate ( ITopologyExtensionEvents_OnValidateEventHandler handler )
	  {
		  Monitor.Enter(this);
		  try
		  {
			  if ( m_ConnectionPoint == null ) Init ();
			  ITopologyExtensionEvents_SinkHelper helper = new ITopologyExtensionEvents_SinkHelper ();
			  m_ConnectionPoint.Advise ( helper , out helper.m_dwCookie) ;
			  helper.m_OnValidateDelegate = handler ;
			  m_aEventSinkHelpers.Add ( helper );
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }

	  /// <summary>
	  /// Same search-and-release pattern as the other remove methods, matching on the validate
	  /// delegate.
	  /// </summary>
	  public void remove_OnValidate ( ITopologyExtensionEvents_OnValidateEventHandler handler )
	  {
		  Monitor.Enter(this);
		  try
		  {
			  Int32 count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count ;
			  for ( Int32 index = 0;index < count;index++ )
			  {
				  ITopologyExtensionEvents_SinkHelper helper = (ITopologyExtensionEvents_SinkHelper) m_aEventSinkHelpers[index];
				  if ( helper.m_OnValidateDelegate != null && (helper.m_OnValidateDelegate.Equals ( handler ))  )
				  {
					  m_aEventSinkHelpers.RemoveAt ( index );
					  m_ConnectionPoint.Unadvise ( helper.m_dwCookie );
					  if ( count == 1 )
					  {
						  Marshal.ReleaseComObject(m_ConnectionPoint );
						  m_ConnectionPoint = null ;
						  m_aEventSinkHelpers = null ;
					  }
					  break ;
				  }
			  }
		  }
		  finally
		  {
			  Monitor.Exit(this);
		  }
	  }

	  /// <summary>
	  /// Only stores the container; the connection point is looked up on the first add.
	  /// </summary>
	  public ITopologyExtensionEvents_EventProvider ( System.Object container )
	  {
		  m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer) container ;
	  }

	  /// <summary>
	  /// Same disposal order as the control point provider: finalization cleanup first, then
	  /// suppression.
	  /// </summary>
	  public void  Dispose()
	  {
		  Finalize();
		  System.GC.SuppressFinalize(this);
	  }
  }

  /// <summary>
  /// Implements the progress interface by forwarding each call to an optional delegate. Unlike the
  /// event sinks, several delegates may be set at once on one instance.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class IFeatureProgress_SinkHelper : IFeatureProgress
  {

	  /// <summary>
	  /// Cookie field initialised like the event sinks; nothing shown here advises this helper.
	  /// </summary>
	  public IFeatureProgress_get_IsCancelledEventHandler m_get_IsCancelledDelegate;
	  public IFeatureProgress_StepEventHandler m_StepDelegate;
	  public IFeatureProgress_set_StepValueEventHandler m_set_StepValueDelegate;
	  public IFeatureProgress_set_PositionEventHandler m_set_PositionDelegate;
	  public IFeatureProgress_set_MaxFeaturesEventHandler m_set_MaxFeaturesDelegate;
	  public IFeatureProgress_set_MinFeaturesEventHandler m_set_MinFeaturesDelegate;
	  public IFeatureProgress_set_FeatureClassNameEventHandler m_set_FeatureClassNameDelegate;
	  public int m_dwCookie ;

	  /// <summary>
	  /// With no delegate attached, this reports false, so the operation is never treated as
	  /// cancelled.
	  /// </summary>
	  public bool get_IsCancelled()
	  {
		  return m_get_IsCancelledDelegate != null ? m_get_IsCancelledDelegate () : false ;
	  }

	  public void Step ()
	  {
		  if ( m_StepDelegate != null ) m_StepDelegate () ;
	  }

	  /// <summary>
	  /// The setters pass values straight through without checking ranges; with no delegate
	  /// attached, the value is dropped.
	  /// </summary>
	  public void set_StepValue ( int stepValue)
	  {
		  if ( m_set_StepValueDelegate != null ) m_set_StepValueDelegate ( stepValue) ;
	  }

	  public void set_Position ( int position)
	  {
		  if ( m_set_PositionDelegate != null ) m_set_PositionDelegate ( position) ;
	  }

	  public void set_MaxFeatures ( int maxFeatures)
	  {
		  if ( m_set_MaxFeaturesDelegate != null ) m_set_MaxFeaturesDelegate ( maxFeatures) ;
	  }

	  public void set_MinFeatures ( int minFeatures)
	  {
		  if ( m_set_MinFeaturesDelegate != null ) m_set_MinFeaturesDelegate ( minFeatures) ;
	  }

	  public void set_FeatureClassName ( string featureClassName)
	  {
		  if ( m_set_FeatureClassNameDelegate != null ) m_set_FeatureClassNameDelegate ( featureClassName) ;
	  }

	  /// <summary>
	  /// Starts with every delegate null, so every call is a no-op until delegates are assigned.
	  /// </summary>
	  internal IFeatureProgress_SinkHelper()
	  {
		  m_dwCookie = 0 ;
		  m_get_IsCancelledDelegate = null ;
		  m_StepDelegate = null ;
		  m_set_StepValueDelegate = null ;
		  m_set_PositionDelegate = null ;
		  m_set_MaxFeaturesDelegate = null ;
		  m_set_MinFeaturesDelegate = null ;
		  m_set_FeatureClassNameDelegate = null ;
	  }
  }
}
