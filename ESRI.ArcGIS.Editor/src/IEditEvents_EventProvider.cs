/*
 * Connects .NET event handlers to a COM object's IEditEvents connection point, with one sink
 * object per subscribed handler. IEditEvents_EventProvider wraps the source object's connection
 * point container. Each add_ accessor creates an IEditEvents_SinkHelper, advises it on the
 * connection point, stores the handler in the matching delegate field and keeps the helper in a
 * list. COM then calls the helper's IEditEvents methods, and the helper invokes its delegate when
 * that field is set. Each remove_ accessor unadvises and drops the first helper whose field equals
 * the handler, and releases the connection point once the last helper is gone, so a later add
 * starts again from Init.
 */
namespace ESRI.ArcGIS.Editor
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// With ClassInterfaceType.None no class interface is generated, so COM reaches this sink only
	/// through the IEditEvents interface it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IEditEvents_SinkHelper : IEditEvents
	{
		/// <summary>
		/// The provider sets only one of these delegate fields on each helper and leaves the rest
		/// null, so a helper receives every IEditEvents callback but forwards only the one kind its
		/// handler was registered for.
		/// </summary>
		public IEditEvents_OnDeleteFeatureEventHandler m_OnDeleteFeatureDelegate;
		public IEditEvents_OnChangeFeatureEventHandler m_OnChangeFeatureDelegate;
		public IEditEvents_OnCreateFeatureEventHandler m_OnCreateFeatureDelegate;
		public IEditEvents_OnRedoEventHandler m_OnRedoDelegate;
		public IEditEvents_OnUndoEventHandler m_OnUndoDelegate;
		public IEditEvents_OnConflictsDetectedEventHandler m_OnConflictsDetectedDelegate;
		public IEditEvents_OnStopEditingEventHandler m_OnStopEditingDelegate;
		public IEditEvents_OnStartEditingEventHandler m_OnStartEditingDelegate;
		public IEditEvents_AfterDrawSketchEventHandler m_AfterDrawSketchDelegate;
		public IEditEvents_OnSketchFinishedEventHandler m_OnSketchFinishedDelegate;
		public IEditEvents_OnSketchModifiedEventHandler m_OnSketchModifiedDelegate;
		public IEditEvents_OnCurrentTaskChangedEventHandler m_OnCurrentTaskChangedDelegate;
		public IEditEvents_OnCurrentLayerChangedEventHandler m_OnCurrentLayerChangedDelegate;
		public IEditEvents_OnSelectionChangedEventHandler m_OnSelectionChangedDelegate;
		/// <summary>
		/// Cookie returned by Advise for this helper; the provider passes it back to Unadvise to
		/// detach exactly this sink.
		/// </summary>
		public Int32  m_dwCookie;
		
							/// <summary>
							/// Each callback checks its delegate for null before invoking it,
							/// because most fields on a given helper stay null and a callback may
							/// also arrive between Advise and the assignment of the handler.
							/// </summary>
							public void OnDeleteFeature ( ESRI.ArcGIS.Geodatabase.IObject obj ) 
						{
						  if( this.m_OnDeleteFeatureDelegate != null )
							this.m_OnDeleteFeatureDelegate( obj );
						}
							public void OnChangeFeature ( ESRI.ArcGIS.Geodatabase.IObject obj ) 
						{
						  if( this.m_OnChangeFeatureDelegate != null )
							this.m_OnChangeFeatureDelegate( obj );
						}
							public void OnCreateFeature ( ESRI.ArcGIS.Geodatabase.IObject obj ) 
						{
						  if( this.m_OnCreateFeatureDelegate != null )
							this.m_OnCreateFeatureDelegate( obj );
						}
							public void OnRedo () 
						{
						  if( this.m_OnRedoDelegate != null )
							this.m_OnRedoDelegate();
						}
							public void OnUndo () 
						{
						  if( this.m_OnUndoDelegate != null )
							this.m_OnUndoDelegate();
						}
							public void OnConflictsDetected () 
						{
						  if( this.m_OnConflictsDetectedDelegate != null )
							this.m_OnConflictsDetectedDelegate();
						}
							/// <summary>
							/// The save flag from the connection point is passed to the handler
							/// unchanged.
							/// </summary>
							public void OnStopEditing ( bool save ) 
						{
						  if( this.m_OnStopEditingDelegate != null )
							this.m_OnStopEditingDelegate( save );
						}
							public void OnStartEditing () 
						{
						  if( this.m_OnStartEditingDelegate != null )
							this.m_OnStartEditingDelegate();
						}
							/// <summary>
							/// The display object from the connection point is handed straight to
							/// the handler.
							/// </summary>
							public void AfterDrawSketch ( ESRI.ArcGIS.Display.IDisplay disp ) 
						{
						  if( this.m_AfterDrawSketchDelegate != null )
							this.m_AfterDrawSketchDelegate( disp );
						}
							public void OnSketchFinished () 
						{
						  if( this.m_OnSketchFinishedDelegate != null )
							this.m_OnSketchFinishedDelegate();
						}
							public void OnSketchModified () 
						{
						  if( this.m_OnSketchModifiedDelegate != null )
							this.m_OnSketchModifiedDelegate();
						}
							public void OnCurrentTaskChanged () 
						{
						  if( this.m_OnCurrentTaskChangedDelegate != null )
							this.m_OnCurrentTaskChangedDelegate();
						}
							public void OnCurrentLayerChanged () 
						{
						  if( this.m_OnCurrentLayerChangedDelegate != null )
							this.m_OnCurrentLayerChangedDelegate();
						}
							public void OnSelectionChanged () 
						{
						  if( this.m_OnSelectionChangedDelegate != null )
							this.m_OnSelectionChangedDelegate();
						}
		
		/// <summary>
		/// Internal, so only code in this assembly creates helpers; the cookie stays 0 until Advise
		/// writes the real value into it.
		/// </summary>
		internal IEditEvents_SinkHelper()
		{
			m_dwCookie                    = 0;
			m_OnDeleteFeatureDelegate     = null;
			m_OnChangeFeatureDelegate     = null;
			m_OnCreateFeatureDelegate     = null;
			m_OnRedoDelegate              = null;
			m_OnUndoDelegate              = null;
			m_OnConflictsDetectedDelegate = null;
			m_OnStopEditingDelegate       = null;
			m_OnStartEditingDelegate      = null;
			m_AfterDrawSketchDelegate     = null;
			m_OnSketchFinishedDelegate    = null;
			m_OnSketchModifiedDelegate    = null;
			m_OnCurrentTaskChangedDelegate = null;
			m_OnCurrentLayerChangedDelegate = null;
			m_OnSelectionChangedDelegate  = null;
		}

	};
	/// <summary>
	/// Exposes the IEditEvents_Event accessors over one COM source object. It holds at most one
	/// connection point and one list of helpers, and both are null before the first add and again
	/// after the last matching remove.
	/// </summary>
	internal sealed class IEditEvents_EventProvider : IEditEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and never cleared here; Init asks it for the connection
		/// point each time the provider goes from no subscribers to one.
		/// </summary>
		private UCOMIConnectionPointContainer  m_ConnectionPointContainer;
		/// <summary>
		/// One entry per successful add, in the order added; removal searches it from the start, so
		/// the earliest matching helper is removed first.
		/// </summary>
		private System.Collections.ArrayList   m_aEventSinkHelpers;
		/// <summary>
		/// Null means no subscribers are attached; every add_ accessor tests this to decide whether
		/// Init must run first.
		/// </summary>
		private UCOMIConnectionPoint           m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for the IEditEvents interface ID and starts an empty
		/// helper list; it runs under the caller's lock and only while m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			Guid sourceIid = typeof(IEditEvents).GUID;

			// The GUID of the IEditEvents type is the interface ID the container matches; if it
			// has no such point, the call fails with an exception and the list below is never
			// created.
			m_ConnectionPointContainer.FindConnectionPoint( ref sourceIid, out m_ConnectionPoint );
			m_aEventSinkHelpers   = new System.Collections.ArrayList();
		}


							/// <summary>
							/// Each call adds a separate sink and a separate advise, even for a
							/// handler already added. Adding the same handler twice gives two
							/// helpers, two cookies and two invocations per deletion; it then takes
							/// two removes to detach both.
							/// </summary>
							public void add_OnDeleteFeature ( IEditEvents_OnDeleteFeatureEventHandler handler ) 
						{
						  // Every add_ and remove_ accessor locks the same provider instance, so
						  // the list, the connection point and the Init or release step change
						  // together and never interleave.
						  lock( this )
						  {
							// True on the first add and again after a remove has released the
							// connection point, which resets the provider to its starting state.
							if( this.m_ConnectionPoint == null )
							  this.Init();
							IEditEvents_SinkHelper sinkHelper = new IEditEvents_SinkHelper();
							// Advise runs before the handler is stored; a deletion reported in
							// between reaches the helper while its delegate is still null and is
							// dropped by the null check.
							m_ConnectionPoint.Advise( sinkHelper, out sinkHelper.m_dwCookie );
							sinkHelper.m_OnDeleteFeatureDelegate = handler;
							// Added only after Advise returns, so if Advise throws, the list holds
							// no helper without a cookie.
							this.m_aEventSinkHelpers.Add( sinkHelper );
						  }
						}
							/// <summary>
							/// Finds the first helper whose delete delegate equals the handler,
							/// unadvises it, and releases the connection point if that helper was
							/// the only one.
							/// </summary>
							public void remove_OnDeleteFeature ( IEditEvents_OnDeleteFeatureEventHandler handler ) 
						{
						  lock( this )
						  {
							// dwCookie here holds the helper count before any removal. With a null
							// list it is 0, so the loop is skipped and the release test below
							// fails on its first comparison, leaving the null list untouched.
							Int32 dwCookie = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
							for( int i = 0; i < dwCookie; ++i )
							{
							  IEditEvents_SinkHelper sinkHelper = 
								(IEditEvents_SinkHelper) m_aEventSinkHelpers[i];
							  // Delegate Equals compares target and method, so a new delegate
							  // built from the same instance method matches. Helpers registered
							  // for other events have a null field here and are skipped.
							  if( sinkHelper.m_OnDeleteFeatureDelegate != null && 
								sinkHelper.m_OnDeleteFeatureDelegate.Equals( handler ) )
							  {
								// Removing the helper and then breaking out keeps the loop from
								// reading indexes that shifted down after RemoveAt; only one
								// helper is removed per call.
								m_aEventSinkHelpers.RemoveAt( i );
								m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
								break;
							  }
							}
							// Compares the count taken before removal. Example: with 3 helpers the
							// count is 3, one is removed, 2 remain, and the connection point is
							// kept. With 1 helper the count is 1, it is removed, and the
							// connection point is released. A handler that matched nothing leaves
							// the one helper advised, and the point with it.
							if( dwCookie == 1 && m_aEventSinkHelpers.Count == 0 )  // back to zero now
							{
							  // Drops the runtime wrapper's reference to the connection point;
							  // nulling both fields makes the next add run Init and build a fresh
							  // list.
							  System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
							  m_ConnectionPoint   = null;
							  m_aEventSinkHelpers = null;
							}
						  }
						}
							/// <summary>
							/// Same steps as add_OnDeleteFeature, storing the handler in the change
							/// delegate. A provider holding one delete handler and one change
							/// handler has two helpers in one list, sharing one connection point.
							/// </summary>
							public void add_OnChangeFeature ( IEditEvents_OnChangeFeatureEventHandler handler ) 
						{
						  lock( this )
						  {
							if( this.m_ConnectionPoint == null )
							  this.Init();
							IEditEvents_SinkHelper sinkHelper = new IEditEvents_SinkHelper();
							m_ConnectionPoint.Advise( sinkHelper, out sinkHelper.m_dwCookie );
							sinkHelper.m_OnChangeFeatureDelegate = handler;
							this.m_aEventSinkHelpers.Add( sinkHelper );
						  }
						}
							/// <summary>
							/// Only helpers whose change delegate equals the handler match; a
							/// delete handler made from the same method is a different delegate
							/// type and never passes through here.
							/// </summary>
							public void remove_OnChangeFeature ( IEditEvents_OnChangeFeatureEventHandler handler ) 
						{
						  lock( this )
						  {
							Int32 dwCookie = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
							for( int i = 0; i < dwCookie; ++i )
							{
							  IEditEvents_SinkHelper sinkHelper = 
								(IEditEvents_SinkHelper) m_aEventSinkHelpers[i];
							  if( sinkHelper.m_OnChangeFeatureDelegate != null && 
								sinkHelper.m_OnChangeFeatureDelegate.Equals( handler ) )
							  {
								m_aEventSinkHelpers.RemoveAt( i );
								m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
								break;
							  }
							}
							// Example: after one delete and one change handler are added, this
							// sees a count of 2 and keeps the connection point; removing the
							// delete handler afterwards sees a count of 1 and releases it.
							if( dwCookie == 1 && m_aEventSinkHelpers.Count == 0 )  // back to zero now
							{
							  System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
							  m_ConnectionPoint   = null;
							  m_aEventSinkHelpers = null;
							}
						  }
						}
							/// <summary>
							/// The handler receives the created object passed in by the connection
							/// point.
							/// </summary>
							public void add_OnCreateFeature ( IEditEvents_OnCreateFeatureEventHandler handler ) 
						{
						  lock( this )
						  {
							if( this.m_ConnectionPoint == null )
							  this.Init();
							IEditEvents_SinkHelper sinkHelper = new IEditEvents_SinkHelper();
							m_ConnectionPoint.Advise( sinkHelper, out sinkHelper.m_dwCookie );
							sinkHelper.m_OnCreateFeatureDelegate = handler;
							this.m_aEventSinkHelpers.Add( sinkHelper );
						  }
						}
							/// <summary>
							/// The release test counts helpers of every event kind, so the
							/// connection point stays while any handler of any kind is still
							/// attached.
							/// </summary>
							public void remove_OnCreateFeature ( IEditEvents_OnCreateFeatureEventHandler handler ) 
						{
						  lock( this )
						  {
							Int32 dwCookie = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
							for( int i = 0; i < dwCookie; ++i )
							{
							  IEditEvents_SinkHelper sinkHelper = 
								(IEditEvents_SinkHelper) m_aEventSinkHelpers[i];
							  if( sinkHelper.m_OnCreateFeatureDelegate != null && 
								sinkHelper.m_OnCreateFeatureDelegate.Equals( handler ) )
							  {
								m_aEventSinkHelpers.RemoveAt( i );
								m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
								break;
							  }
							}
							if( dwCookie == 1 && m_aEventSinkHelpers.Count == 0 )  // back to zero now
							{
							  System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
							  m_ConnectionPoint   = null;
							  m_aEventSinkHelpers = null;
							}
						  }
						}
							/// <summary>
							/// Redo and undo callbacks carry no arguments, so these helpers just
							/// invoke the handler.
							/// </summary>
							public void add_OnRedo ( IEditEvents_OnRedoEventHandler handler ) 
						{
						  lock( this )
						  {
							if( this.m_ConnectionPoint == null )
							  this.Init();
							IEditEvents_SinkHelper sinkHelper = new IEditEvents_SinkHelper();
							m_ConnectionPoint.Advise( sinkHelper, out sinkHelper.m_dwCookie );
							sinkHelper.m_OnRedoDelegate = handler;
							this.m_aEventSinkHelpers.Add( sinkHelper );
						  }
						}
							/// <summary>
							/// Removing a redo handler that was never added finds no match. With
							/// one other helper left, the count is 1, but the list still holds 1,
							/// so nothing is released.
							/// </summary>
							public void remove_OnRedo ( IEditEvents_OnRedoEventHandler handler ) 
						{
						  lock( this )
						  {
							Int32 dwCookie = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
							for( int i = 0; i < dwCookie; ++i )
							{
							  IEditEvents_SinkHelper sinkHelper = 
								(IEditEvents_SinkHelper) m_aEventSinkHelpers[i];
							  if( sinkHelper.m_OnRedoDelegate != null && 
								sinkHelper.m_OnRedoDelegate.Equals( handler ) )
							  {
								m_aEventSinkHelpers.RemoveAt( i );
								m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
								break;
							  }
							}
							if( dwCookie == 1 && m_aEventSinkHelpers.Count == 0 )  // back to zero now
							{
							  System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
							  m_ConnectionPoint   = null;
							  m_aEventSinkHelpers = null;
							}
						  }
						}
							/// <summary>
							/// The same lazy Init applies; the first handler added of any kind
							/// attaches the provider.
							/// </summary>
							public void add_OnUndo ( IEditEvents_OnUndoEventHandler handler ) 
						{
						  lock( this )
						  {
							if( this.m_ConnectionPoint == null )
							  this.Init();
							IEditEvents_SinkHelper sinkHelper = new IEditEvents_SinkHelper();
							m_ConnectionPoint.Advise( sinkHelper, out sinkHelper.m_dwCookie );
							sinkHelper.m_OnUndoDelegate = handler;
							this.m_aEventSinkHelpers.Add( sinkHelper );
						  }
						}
							/// <summary>
							/// The removed helper is unadvised with its own cookie, so other
							/// helpers registered for undo keep receiving calls.
							/// </summary>
							public void remove_OnUndo ( IEditEvents_OnUndoEventHandler handler ) 
						{
						  lock( this )
						  {
							Int32 dwCookie = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
							for( int i = 0; i < dwCookie; ++i )
							{
							  IEditEvents_SinkHelper sinkHelper = 
								(IEditEvents_SinkHelper) m_aEventSinkHelpers[i];
							  if( sinkHelper.m_OnUndoDelegate != null && 
								sinkHelper.m_OnUndoDelegate.Equals( handler ) )
							  {
								m_aEventSinkHelpers.RemoveAt( i );
								m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
								break;
							  }
							}
							if( dwCookie == 1 && m_aEventSinkHelpers.Count == 0 )  // back to zero now
							{
							  System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
							  m_ConnectionPoint   = null;
							  m_aEventSinkHelpers = null;
							}
						  }
						}
							/// <summary>
							/// Each conflicts handler gets its own sink, so one detection is
							/// delivered once per registered helper.
							/// </summary>
							public void add_OnConflictsDetected ( IEditEvents_OnConflictsDetectedEventHandler handler ) 
						{
						  lock( this )
						  {
							if( this.m_ConnectionPoint == null )
							  this.Init();
							IEditEvents_SinkHelper sinkHelper = new IEditEvents_SinkHelper();
							m_ConnectionPoint.Advise( sinkHelper, out sinkHelper.m_dwCookie );
							sinkHelper.m_OnConflictsDetectedDelegate = handler;
							this.m_aEventSinkHelpers.Add( sinkHelper );
						  }
						}
							/// <summary>
							/// Breaks after the first match; if the same conflicts handler was
							/// added twice, one helper stays advised after this call.
							/// </summary>
							public void remove_OnConflictsDetected ( IEditEvents_OnConflictsDetectedEventHandler handler ) 
						{
						  lock( this )
						  {
							Int32 dwCookie = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
							for( int i = 0; i < dwCookie; ++i )
							{
							  IEditEvents_SinkHelper sinkHelper = 
								(IEditEvents_SinkHelper) m_aEventSinkHelpers[i];
							  if( sinkHelper.m_OnConflictsDetectedDelegate != null && 
								sinkHelper.m_OnConflictsDetectedDelegate.Equals( handler ) )
							  {
								m_aEventSinkHelpers.RemoveAt( i );
								m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
								break;
							  }
							}
							if( dwCookie == 1 && m_aEventSinkHelpers.Count == 0 )  // back to zero now
							{
							  System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
							  m_ConnectionPoint   = null;
							  m_aEventSinkHelpers = null;
							}
						  }
						}
							/// <summary>
							/// The handler added here later receives the save flag that
							/// OnStopEditing forwards.
							/// </summary>
							public void add_OnStopEditing ( IEditEvents_OnStopEditingEventHandler handler ) 
						{
						  lock( this )
						  {
							if( this.m_ConnectionPoint == null )
							  this.Init();
							IEditEvents_SinkHelper sinkHelper = new IEditEvents_SinkHelper();
							m_ConnectionPoint.Advise( sinkHelper, out sinkHelper.m_dwCookie );
							sinkHelper.m_OnStopEditingDelegate = handler;
							this.m_aEventSinkHelpers.Add( sinkHelper );
						  }
						}
							/// <summary>
							/// A handler removed from inside its own callback changes the list
							/// under the same lock that the add_ and remove_ accessors hold.
							/// </summary>
							public void remove_OnStopEditing ( IEditEvents_OnStopEditingEventHandler handler ) 
						{
						  lock( this )
						  {
							Int32 dwCookie = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
							for( int i = 0; i < dwCookie; ++i )
							{
							  IEditEvents_SinkHelper sinkHelper = 
								(IEditEvents_SinkHelper) m_aEventSinkHelpers[i];
							  if( sinkHelper.m_OnStopEditingDelegate != null && 
								sinkHelper.m_OnStopEditingDelegate.Equals( handler ) )
							  {
								m_aEventSinkHelpers.RemoveAt( i );
								m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
								break;
							  }
							}
							if( dwCookie == 1 && m_aEventSinkHelpers.Count == 0 )  // back to zero now
							{
							  System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
							  m_ConnectionPoint   = null;
							  m_aEventSinkHelpers = null;
							}
						  }
						}
							/// <summary>
							/// A start-editing handler added after editing has begun is not called
							/// for that session by anything shown here; it waits for the next start
							/// callback.
							/// </summary>
							public void add_OnStartEditing ( IEditEvents_OnStartEditingEventHandler handler ) 
						{
						  lock( this )
						  {
							if( this.m_ConnectionPoint == null )
							  this.Init();
							IEditEvents_SinkHelper sinkHelper = new IEditEvents_SinkHelper();
							m_ConnectionPoint.Advise( sinkHelper, out sinkHelper.m_dwCookie );
							sinkHelper.m_OnStartEditingDelegate = handler;
							this.m_aEventSinkHelpers.Add( sinkHelper );
						  }
						}
							/// <summary>
							/// Example: with helpers for start, stop and delete, removing the start
							/// handler sees a count of 3 and leaves 2 advised.
							/// </summary>
							public void remove_OnStartEditing ( IEditEvents_OnStartEditingEventHandler handler ) 
						{
						  lock( this )
						  {
							Int32 dwCookie = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
							for( int i = 0; i < dwCookie; ++i )
							{
							  IEditEvents_SinkHelper sinkHelper = 
								(IEditEvents_SinkHelper) m_aEventSinkHelpers[i];
							  if( sinkHelper.m_OnStartEditingDelegate != null && 
								sinkHelper.m_OnStartEditingDelegate.Equals( handler ) )
							  {
								m_aEventSinkHelpers.RemoveAt( i );
								m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
								break;
							  }
							}
							if( dwCookie == 1 && m_aEventSinkHelpers.Count == 0 )  // back to zero now
							{
							  System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
							  m_ConnectionPoint   = null;
							  m_aEventSinkHelpers = null;
							}
						  }
						}
							/// <summary>
							/// The handler receives the display passed to AfterDrawSketch on its
							/// helper.
							/// </summary>
							public void add_AfterDrawSketch ( IEditEvents_AfterDrawSketchEventHandler handler ) 
						{
						  lock( this )
						  {
							if( this.m_ConnectionPoint == null )
							  this.Init();
							IEditEvents_SinkHelper sinkHelper = new IEditEvents_SinkHelper();
							m_ConnectionPoint.Advise( sinkHelper, out sinkHelper.m_dwCookie );
							sinkHelper.m_AfterDrawSketchDelegate = handler;
							this.m_aEventSinkHelpers.Add( sinkHelper );
						  }
						}
							/// <summary>
							/// Matching uses only the after-draw-sketch field, so helpers for other
							/// sketch events are skipped.
							/// </summary>
							public void remove_AfterDrawSketch ( IEditEvents_AfterDrawSketchEventHandler handler ) 
						{
						  lock( this )
						  {
							Int32 dwCookie = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
							for( int i = 0; i < dwCookie; ++i )
							{
							  IEditEvents_SinkHelper sinkHelper = 
								(IEditEvents_SinkHelper) m_aEventSinkHelpers[i];
							  if( sinkHelper.m_AfterDrawSketchDelegate != null && 
								sinkHelper.m_AfterDrawSketchDelegate.Equals( handler ) )
							  {
								m_aEventSinkHelpers.RemoveAt( i );
								m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
								break;
							  }
							}
							if( dwCookie == 1 && m_aEventSinkHelpers.Count == 0 )  // back to zero now
							{
							  System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
							  m_ConnectionPoint   = null;
							  m_aEventSinkHelpers = null;
							}
						  }
						}
							/// <summary>
							/// The sketch-finished handler is stored on its own helper, apart from
							/// any sketch-modified handler.
							/// </summary>
							public void add_OnSketchFinished ( IEditEvents_OnSketchFinishedEventHandler handler ) 
						{
						  lock( this )
						  {
							if( this.m_ConnectionPoint == null )
							  this.Init();
							IEditEvents_SinkHelper sinkHelper = new IEditEvents_SinkHelper();
							m_ConnectionPoint.Advise( sinkHelper, out sinkHelper.m_dwCookie );
							sinkHelper.m_OnSketchFinishedDelegate = handler;
							this.m_aEventSinkHelpers.Add( sinkHelper );
						  }
						}
							/// <summary>
							/// When this removes the last helper of any kind, the connection point
							/// is released and m_aEventSinkHelpers becomes null until the next add.
							/// </summary>
							public void remove_OnSketchFinished ( IEditEvents_OnSketchFinishedEventHandler handler ) 
						{
						  lock( this )
						  {
							Int32 dwCookie = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
							for( int i = 0; i < dwCookie; ++i )
							{
							  IEditEvents_SinkHelper sinkHelper = 
								(IEditEvents_SinkHelper) m_aEventSinkHelpers[i];
							  if( sinkHelper.m_OnSketchFinishedDelegate != null && 
								sinkHelper.m_OnSketchFinishedDelegate.Equals( handler ) )
							  {
								m_aEventSinkHelpers.RemoveAt( i );
								m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
								break;
							  }
							}
							if( dwCookie == 1 && m_aEventSinkHelpers.Count == 0 )  // back to zero now
							{
							  System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
							  m_ConnectionPoint   = null;
							  m_aEventSinkHelpers = null;
							}
						  }
						}
							/// <summary>
							/// Each add costs one Advise on the connection point, so registering
							/// many handlers for sketch changes means many sinks on that point.
							/// </summary>
							public void add_OnSketchModified ( IEditEvents_OnSketchModifiedEventHandler handler ) 
						{
						  lock( this )
						  {
							if( this.m_ConnectionPoint == null )
							  this.Init();
							IEditEvents_SinkHelper sinkHelper = new IEditEvents_SinkHelper();
							m_ConnectionPoint.Advise( sinkHelper, out sinkHelper.m_dwCookie );
							sinkHelper.m_OnSketchModifiedDelegate = handler;
							this.m_aEventSinkHelpers.Add( sinkHelper );
						  }
						}
							/// <summary>
							/// The count is read once before the loop; because the loop breaks
							/// right after RemoveAt, the lower count afterwards is never read by
							/// the loop.
							/// </summary>
							public void remove_OnSketchModified ( IEditEvents_OnSketchModifiedEventHandler handler ) 
						{
						  lock( this )
						  {
							Int32 dwCookie = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
							for( int i = 0; i < dwCookie; ++i )
							{
							  IEditEvents_SinkHelper sinkHelper = 
								(IEditEvents_SinkHelper) m_aEventSinkHelpers[i];
							  if( sinkHelper.m_OnSketchModifiedDelegate != null && 
								sinkHelper.m_OnSketchModifiedDelegate.Equals( handler ) )
							  {
								m_aEventSinkHelpers.RemoveAt( i );
								m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
								break;
							  }
							}
							if( dwCookie == 1 && m_aEventSinkHelpers.Count == 0 )  // back to zero now
							{
							  System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
							  m_ConnectionPoint   = null;
							  m_aEventSinkHelpers = null;
							}
						  }
						}
							/// <summary>
							/// The handler takes no arguments; it is only told that the task
							/// changed.
							/// </summary>
							public void add_OnCurrentTaskChanged ( IEditEvents_OnCurrentTaskChangedEventHandler handler ) 
						{
						  lock( this )
						  {
							if( this.m_ConnectionPoint == null )
							  this.Init();
							IEditEvents_SinkHelper sinkHelper = new IEditEvents_SinkHelper();
							m_ConnectionPoint.Advise( sinkHelper, out sinkHelper.m_dwCookie );
							sinkHelper.m_OnCurrentTaskChangedDelegate = handler;
							this.m_aEventSinkHelpers.Add( sinkHelper );
						  }
						}
							/// <summary>
							/// Like the other remove_ accessors, this does nothing when no helpers
							/// exist, rather than failing on the null list.
							/// </summary>
							public void remove_OnCurrentTaskChanged ( IEditEvents_OnCurrentTaskChangedEventHandler handler ) 
						{
						  lock( this )
						  {
							Int32 dwCookie = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
							for( int i = 0; i < dwCookie; ++i )
							{
							  IEditEvents_SinkHelper sinkHelper = 
								(IEditEvents_SinkHelper) m_aEventSinkHelpers[i];
							  if( sinkHelper.m_OnCurrentTaskChangedDelegate != null && 
								sinkHelper.m_OnCurrentTaskChangedDelegate.Equals( handler ) )
							  {
								m_aEventSinkHelpers.RemoveAt( i );
								m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
								break;
							  }
							}
							if( dwCookie == 1 && m_aEventSinkHelpers.Count == 0 )  // back to zero now
							{
							  System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
							  m_ConnectionPoint   = null;
							  m_aEventSinkHelpers = null;
							}
						  }
						}
							/// <summary>
							/// Same pattern: lock, initialize the connection point when needed,
							/// advise a new helper, store the handler, then add the helper to the
							/// list.
							/// </summary>
							public void add_OnCurrentLayerChanged ( IEditEvents_OnCurrentLayerChangedEventHandler handler ) 
						{
						  lock( this )
						  {
							if( this.m_ConnectionPoint == null )
							  this.Init();
							IEditEvents_SinkHelper sinkHelper = new IEditEvents_SinkHelper();
							m_ConnectionPoint.Advise( sinkHelper, out sinkHelper.m_dwCookie );
							sinkHelper.m_OnCurrentLayerChangedDelegate = handler;
							this.m_aEventSinkHelpers.Add( sinkHelper );
						  }
						}
							/// <summary>
							/// A helper is unadvised only when its current-layer delegate equals
							/// the handler; otherwise its cookie stays advised.
							/// </summary>
							public void remove_OnCurrentLayerChanged ( IEditEvents_OnCurrentLayerChangedEventHandler handler ) 
						{
						  lock( this )
						  {
							Int32 dwCookie = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
							for( int i = 0; i < dwCookie; ++i )
							{
							  IEditEvents_SinkHelper sinkHelper = 
								(IEditEvents_SinkHelper) m_aEventSinkHelpers[i];
							  if( sinkHelper.m_OnCurrentLayerChangedDelegate != null && 
								sinkHelper.m_OnCurrentLayerChangedDelegate.Equals( handler ) )
							  {
								m_aEventSinkHelpers.RemoveAt( i );
								m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
								break;
							  }
							}
							if( dwCookie == 1 && m_aEventSinkHelpers.Count == 0 )  // back to zero now
							{
							  System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
							  m_ConnectionPoint   = null;
							  m_aEventSinkHelpers = null;
							}
						  }
						}
							/// <summary>
							/// Last of the add_ accessors, and it works like the rest.
							/// </summary>
							public void add_OnSelectionChanged ( IEditEvents_OnSelectionChangedEventHandler handler ) 
						{
						  lock( this )
						  {
							if( this.m_ConnectionPoint == null )
							  this.Init();
							IEditEvents_SinkHelper sinkHelper = new IEditEvents_SinkHelper();
							m_ConnectionPoint.Advise( sinkHelper, out sinkHelper.m_dwCookie );
							sinkHelper.m_OnSelectionChangedDelegate = handler;
							this.m_aEventSinkHelpers.Add( sinkHelper );
						  }
						}
							/// <summary>
							/// After this removal, a count of 1 going to 0 resets the provider; any
							/// other outcome keeps the connection point.
							/// </summary>
							public void remove_OnSelectionChanged ( IEditEvents_OnSelectionChangedEventHandler handler ) 
						{
						  lock( this )
						  {
							Int32 dwCookie = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;
							for( int i = 0; i < dwCookie; ++i )
							{
							  IEditEvents_SinkHelper sinkHelper = 
								(IEditEvents_SinkHelper) m_aEventSinkHelpers[i];
							  if( sinkHelper.m_OnSelectionChangedDelegate != null && 
								sinkHelper.m_OnSelectionChangedDelegate.Equals( handler ) )
							  {
								m_aEventSinkHelpers.RemoveAt( i );
								m_ConnectionPoint.Unadvise( sinkHelper.m_dwCookie );
								break;
							  }
							}
							if( dwCookie == 1 && m_aEventSinkHelpers.Count == 0 )  // back to zero now
							{
							  System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
							  m_ConnectionPoint   = null;
							  m_aEventSinkHelpers = null;
							}
						  }
						}

		/// <summary>
		/// Only stores the container; no connection point is looked up until the first handler is
		/// added.
		/// </summary>
		public IEditEvents_EventProvider(object pUnk)
		{
			// If the object does not implement the container interface, this cast throws
			// InvalidCastException and no provider is built.
			this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) pUnk;
		}

		#region IDisposable Members

		/// <summary>
		/// Unadvises every helper still advised and releases the connection point, then
		/// suppresses finalization.
		/// </summary>
		public void Dispose()
		{
			// Taken around the release, so no add_ or remove_ accessor can change the list or the
			// connection point while helpers are being detached.
			lock( this )
			  ProviderFinalization.Release( ref m_ConnectionPoint, ref m_aEventSinkHelpers, helper => ((IEditEvents_SinkHelper) helper).m_dwCookie );
			GC.SuppressFinalize( this );
		}

		#endregion
	};

}
