/*
 * Exposes a native COM topology-editing extension to managed code, with no managed logic of its
 * own: each member is an extern InternalCall stub that the runtime forwards to the COM object
 * created from the CLSID in the Guid attribute. The members fall into groups by interface:
 * topology error and symbol calls, extension startup and shutdown, COM connection points, stream
 * persistence, and sink methods for active-view, edit-session and object-class notifications.
 * Notifications the object raises are declared through ITopologyExtensionEvents, and managed
 * handlers attach to them through the add_/remove_ pairs at the end. All state lives inside the
 * native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
	/// <summary>
	/// ComSourceInterfaces names ITopologyExtensionEvents as the outgoing interface, so managed
	/// events map onto it. ClassInterfaceType.None means no class interface is generated, and
	/// members are reached through the implemented interfaces. FCanCreate marks the coclass as
	/// creatable. ComImport makes new TopologyExtensionClass() activate the registered COM class
	/// instead of building a managed object.
	/// </summary>
	[ComSourceInterfaces(typeof(ITopologyExtensionEvents))]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("C2B54945-2EFA-458E-92B3-C5492FA38D06")]
	[ComImport]
	public class TopologyExtensionClass : TopologyExtension, ITopologyExtension, ITopologyExtensionEvents_Event, ESRI.ArcGIS.esriSystem.IExtension, ESRI.ArcGIS.Display.IConnectionPointContainer, ESRI.ArcGIS.esriSystem.IPersistStream, ESRI.ArcGIS.Carto.IActiveViewEvents, ESRI.ArcGIS.Editor.IEditEvents, ESRI.ArcGIS.Editor.IEditEvents2, ESRI.ArcGIS.Editor.IEditEvents3, ESRI.ArcGIS.Geodatabase.IObjectClassEvents
	{
		#region ITopologyExtension Members

		/// <summary>
		/// None of these extern members has a managed body. InternalCall together with ComImport
		/// makes the runtime dispatch each call to the matching member of the COM interface it
		/// implements. Each signature, including parameter types, MarshalAs settings and return
		/// shape, must stay identical to the interface declaration it implements.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearActiveErrors([In] esriTEEventHint hint);
	
		/// <summary>
		/// The error is marshaled as a pointer to the native ITopologyErrorFeature, so the native
		/// side gets a reference to the caller's object, not a copy. The hint passes through as its
		/// enum integer value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddActiveError([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.ITopologyErrorFeature error, [In] esriTEEventHint hint);
	
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveActiveError([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.ITopologyErrorFeature error, [In] esriTEEventHint hint);
	
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int FindActiveError([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.ITopologyErrorFeature error);
	
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DelayEvents([In] bool delay);
	
		/// <summary>
		/// This symbol property is indexed by geometry type, which C# cannot declare as an ordinary
		/// interface property, so it appears as separate get_ and set_ methods. The returned
		/// ISymbol arrives as an interface pointer wrapped for managed use.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Display.ISymbol get_ErrorSymbol([In] ESRI.ArcGIS.Geometry.esriGeometryType geomType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_ErrorSymbol([In] ESRI.ArcGIS.Geometry.esriGeometryType geomType, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.ISymbol Symbol);
	
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void TopologySelectionChanged();
	
		/// <summary>
		/// This uses the same get_/set_ pattern as the error symbol, but it is keyed by topology
		/// element type instead of geometry type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Display.ISymbol get_TopologySymbol([In] esriTopologyElementSymbol whichType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_TopologySymbol([In] esriTopologyElementSymbol whichType, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.ISymbol Symbol);
	
		public virtual extern string Name
		{
			// Only a getter is declared, so the property is read-only. BStr marshaling turns the
			// native BSTR into a managed string.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		#endregion
	
		#region IExtension Members

	
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Shutdown();

	
		/// <summary>
		/// initializationData is passed by reference as a VARIANT (UnmanagedType.Struct). Because
		/// [In] is combined with ref, the marshaler does not copy changes back, so the caller's
		/// variable is not updated from the native side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Startup([In][MarshalAs(UnmanagedType.Struct)] ref object initializationData);
		#endregion 

		#region IConnectionPointContainer Members
	
		/// <summary>
		/// These follow the standard COM IConnectionPointContainer contract. EnumConnectionPoints
		/// lists the outgoing interfaces the object supports, and FindConnectionPoint looks one up
		/// by the interface ID passed in riid. Results come back through out parameters, not return
		/// values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void EnumConnectionPoints([MarshalAs(UnmanagedType.Interface)]out ESRI.ArcGIS.Display.IEnumConnectionPoints ppEnum);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FindConnectionPoint([In] ref Guid riid, [MarshalAs(UnmanagedType.Interface)]out ESRI.ArcGIS.Display.IConnectionPoint ppCP);
		#endregion 

		#region IPersistStream Members
	
		/// <summary>
		/// These are IPersistStream members, which let a host write the object's state to a COM
		/// stream and restore it later. GetSizeMax reports, in a 64-bit unsigned structure, the
		/// most bytes Save may write.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out Guid pClassID);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IStream pstm);

		/// <summary>
		/// fClearDirty is a COM BOOL carried as an int. A nonzero value asks the object to reset
		/// its dirty state after writing, and zero leaves the state as it is.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IStream pstm, [In] int fClearDirty);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out ESRI.ArcGIS.esriSystem._ULARGE_INTEGER pcbSize);

		#endregion 

		#region IActiveViewEvents Members

	
		/// <summary>
		/// From here on the groups are sink interfaces. Implementing them lets the object be
		/// attached to a view, an edit session or an object class so that it receives their
		/// notifications. A direct call from managed code runs the same native handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ContentsChanged();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ContentsCleared();
		
		/// <summary>
		/// Item is marshaled as a VARIANT, so any COM-compatible value can arrive here as the
		/// managed object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ItemAdded([In, MarshalAs(UnmanagedType.Struct)] object Item);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ItemDeleted([In, MarshalAs(UnmanagedType.Struct)] object Item);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ItemReordered([In, MarshalAs(UnmanagedType.Struct)] object Item, [In] int toIndex);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SelectionChanged();
	
		/// <summary>
		/// The arguments cross in order: view and envelope as interface pointers, phase as an enum
		/// integer, and data as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ViewRefreshed([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IActiveView view, [In] ESRI.ArcGIS.Carto.esriViewDrawPhase phase, [In, MarshalAs(UnmanagedType.Struct)] object data, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope envelope);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AfterDraw([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display, [In] ESRI.ArcGIS.Carto.esriViewDrawPhase phase);
		
		/// <summary>
		/// Index is a 16-bit short, and phase uses the esriSystem draw-phase enum, unlike the Carto
		/// esriViewDrawPhase taken by AfterDraw. The two enum types are distinct and must not be
		/// swapped when these declarations are edited.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AfterItemDraw([In] short Index, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display, ESRI.ArcGIS.esriSystem.esriDrawPhase phase);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FocusMapChanged();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SpatialReferenceChanged();
		#endregion 
		
		#region IEditEvents Members
		
		/// <summary>
		/// In the IEditEvents members, the feature callbacks receive the edited row as an IObject
		/// interface pointer, and the vertex callbacks receive the affected point as an IPoint.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnSelectionChanged();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCurrentLayerChanged();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCurrentTaskChanged();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnSketchModified();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnSketchFinished();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AfterDrawSketch([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay pDpy);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnStartEditing();
		
		/// <summary>
		/// save has no MarshalAs attribute, so a bool on a COM interface method uses the default
		/// marshaling, which is VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnStopEditing([In] bool save);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnConflictsDetected();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnUndo();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnRedo();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreateFeature([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnChangeFeature([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnDeleteFeature([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCurrentZChanged();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnVertexMoved([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnVertexAdded([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnVertexDeleted([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
		#endregion
	
		#region IEditEvents2 Members

	
		/// <summary>
		/// IEditEvents2 adds notifications around stopping an edit session, aborting, bracketing
		/// operations and saving edits.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void BeforeStopEditing([In] bool save);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnAbort();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnStartOperation();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void BeforeStopOperation();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnStopOperation();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnSaveEdits();
		#endregion
	
		#region IEditEvents3 Members

	
		/// <summary>
		/// IEditEvents3 adds a single member here, which takes the same IDisplay argument as
		/// AfterDrawSketch.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void BeforeDrawSketch([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay pDpy);
		#endregion
	
		#region IObjectClassEvents Members

	
		/// <summary>
		/// The IObjectClassEvents members carry the created, deleted or changed row as an IObject
		/// interface pointer, in the same form as the edit-session feature callbacks above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnDelete([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnChange([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
		#endregion

		/// <summary>
		/// These add_/remove_ pairs are the event accessors of ITopologyExtensionEvents_Event.
		/// Subscribing attaches a managed delegate to notifications raised through
		/// ITopologyExtensionEvents. Unsubscribing needs a delegate equal to the one added, or the
		/// handler stays attached.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnTopologySelectionChanged(ITopologyExtensionEvents_OnTopologySelectionChangedEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnTopologySelectionChanged(ITopologyExtensionEvents_OnTopologySelectionChangedEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnErrorDeleted(ITopologyExtensionEvents_OnErrorDeletedEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnErrorDeleted(ITopologyExtensionEvents_OnErrorDeletedEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnActiveErrorsChanged(ITopologyExtensionEvents_OnActiveErrorsChangedEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnActiveErrorsChanged(ITopologyExtensionEvents_OnActiveErrorsChangedEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnCurrentTopologyChanged(ITopologyExtensionEvents_OnCurrentTopologyChangedEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnCurrentTopologyChanged(ITopologyExtensionEvents_OnCurrentTopologyChangedEventHandler handler);

		/// <summary>
		/// OnValidate follows the same pattern. Until a handler is removed, the subscription keeps
		/// the delegate and its target object reachable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnValidate(ITopologyExtensionEvents_OnValidateEventHandler handler);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnValidate(ITopologyExtensionEvents_OnValidateEventHandler handler);
	}
}
