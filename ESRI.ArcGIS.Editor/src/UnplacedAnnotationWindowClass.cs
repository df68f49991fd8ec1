/*
 * Exposes a COM-implemented dockable window to managed code. The class is marked ComImport and
 * every member is an extern InternalCall, so the runtime forwards each call to the underlying COM
 * object and no logic or state lives on the managed side. The one object fills several roles at
 * once: a host can use it as a dockable window definition, as a sink for document, active-view and
 * edit events, and as an accelerator hook.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
	/// <summary>
	/// Constructing this class activates the COM class registered under this GUID.
	/// ClassInterfaceType.None means members are reached through the listed interfaces, and
	/// FCanCreate marks the type as creatable.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), Guid("ED9E9DB5-DA3E-46BF-A554-AEDC491DD123"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class UnplacedAnnotationWindowClass : UnplacedAnnotationWindow, ESRI.ArcGIS.Framework.IDockableWindowDef, ESRI.ArcGIS.ArcMapUI.IDocumentEvents, ESRI.ArcGIS.Carto.IActiveViewEvents, IEditEvents, IEditEvents2, ESRI.ArcGIS.Framework.IAcceleratorHook
	{
		/// <summary>
		/// With no body and InternalCall, the runtime dispatches this through the COM object. The
		/// hook crosses over as an IDispatch pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object hook);

		/// <summary>
		/// The handle comes back as a 32-bit int aliased to OLE_HANDLE, not an IntPtr, so convert
		/// it before passing it to APIs that take one.
		/// </summary>
		public virtual extern int ChildHWND
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
			get;
		}

		/// <summary>
		/// Name and Caption both arrive as BSTRs, which the marshaler converts to managed strings.
		/// </summary>
		public virtual extern string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern string Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnDestroy();

		/// <summary>
		/// UnmanagedType.Struct on an object means the value travels as a VARIANT and is converted
		/// to a matching managed type.
		/// </summary>
		public virtual extern object UserData
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ActiveViewChanged();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MapsChanged();

		/// <summary>
		/// The COM object writes handled, so read it only after the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnContextMenu([In] int x, [In] int y, out bool handled);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void NewDocument();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OpenDocument();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool BeforeCloseDocument();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CloseDocument();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ContentsChanged();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ContentsCleared();

		/// <summary>
		/// The item is marshaled as a VARIANT. ItemDeleted and ItemReordered pass their item the
		/// same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ItemAdded([In, MarshalAs(UnmanagedType.Struct)] object Item);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ItemDeleted([In, MarshalAs(UnmanagedType.Struct)] object Item);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ItemReordered([In, MarshalAs(UnmanagedType.Struct)] object Item, [In] int toIndex);

		/// <summary>
		/// This comes from the active-view events. OnSelectionChanged further down is a separate
		/// entry point from the edit events.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SelectionChanged();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ViewRefreshed([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IActiveView view, [In] ESRI.ArcGIS.Carto.esriViewDrawPhase phase, [In, MarshalAs(UnmanagedType.Struct)] object data, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope envelope);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AfterDraw([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display, [In] ESRI.ArcGIS.Carto.esriViewDrawPhase phase);

		/// <summary>
		/// Index is a 16-bit short, and phase uses esriDrawPhase rather than AfterDraw's
		/// esriViewDrawPhase, so the two values are not interchangeable without a cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AfterItemDraw([In] short Index, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display, ESRI.ArcGIS.esriSystem.esriDrawPhase phase);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FocusMapChanged();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SpatialReferenceChanged();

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
		/// The save flag is passed straight to the COM object, and BeforeStopEditing takes the same
		/// kind of flag.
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

		/// <summary>
		/// Takes the key value as an int and returns the object's bool result for it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool CheckAccelerator([In] int vkey);
	}
}
