/*
 * Declares managed views of COM interfaces for editing: event sinks for edit, sketch, vertex and
 * operation notifications, sketch and layer control, selection hit-test caches and sketch
 * extensions, plus one delegate per event method. Each interface is ComImport with IUnknown
 * layout, so the runtime calls through the COM vtable in exactly the order members are declared
 * here, and the GUIDs bind each declaration to its COM counterpart. No method uses PreserveSig, so
 * a failing HRESULT becomes a managed exception and any return value comes from the retval slot.
 * Nothing here holds state or implementation.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Carto;

namespace ESRI.ArcGIS.Editor {
	// Interface definitions
	
	[Guid("44276913-98C1-11D1-8464-0000F875B9C6")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IEditEvents
	{
		/// <summary>
		/// These members map to consecutive vtable entries after the IUnknown methods. Inserting,
		/// removing or reordering one shifts every later call onto the wrong COM method.
		/// </summary>
		void OnSelectionChanged();

		void OnCurrentLayerChanged();

		void OnCurrentTaskChanged();

		void OnSketchModified();

		void OnSketchFinished();

		void AfterDrawSketch([In, MarshalAs(UnmanagedType.Interface)] IDisplay pDpy);

		void OnStartEditing();

		/// <summary>
		/// With default COM marshalling a managed bool crosses as a VARIANT_BOOL, so the COM side's
		/// parameter type must agree.
		/// </summary>
		void OnStopEditing([In] bool save);

		void OnConflictsDetected();

		void OnUndo();

		void OnRedo();

		/// <summary>
		/// Each feature callback receives the affected object as an in-only interface. A sink can
		/// call methods on it but cannot replace the caller's reference.
		/// </summary>
		void OnCreateFeature([In, MarshalAs(UnmanagedType.Interface)] IObject obj);

		void OnChangeFeature([In, MarshalAs(UnmanagedType.Interface)] IObject obj);

		void OnDeleteFeature([In, MarshalAs(UnmanagedType.Interface)] IObject obj);
    }

	/// <summary>
	/// IEditEvents2 does not derive from IEditEvents, so its vtable starts fresh after IUnknown. An
	/// object that needs both sets of notifications implements both interfaces.
	/// </summary>
	[Guid("910794B0-106F-4B0E-A102-0C47B8D0FDFC")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IEditEvents2
	{
		void OnCurrentZChanged();

		void OnVertexMoved([In, MarshalAs(UnmanagedType.Interface)] IPoint point);

		void OnVertexAdded([In, MarshalAs(UnmanagedType.Interface)] IPoint point);

		void OnVertexDeleted([In, MarshalAs(UnmanagedType.Interface)] IPoint point);

		void BeforeStopEditing([In] bool save);

		void OnAbort();

		void OnStartOperation();

		void BeforeStopOperation();

		void OnStopOperation();

		void OnSaveEdits();
    }
	/// <summary>
	/// Each delegate mirrors one event method, with the same parameters and marshalling. If an
	/// interface signature changes, the matching delegate must change with it. Each delegate is
	/// hidden from COM, so it is for managed use only.
	/// </summary>
	[ComVisible(false)]
	public delegate void IEditEvents_OnSelectionChangedEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_OnCurrentLayerChangedEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_OnCurrentTaskChangedEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_OnSketchModifiedEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_OnSketchFinishedEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_AfterDrawSketchEventHandler([In, MarshalAs(UnmanagedType.Interface)] IDisplay pDpy);

	[ComVisible(false)]
	public delegate void IEditEvents_OnStartEditingEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_OnStopEditingEventHandler([In] bool save);

	[ComVisible(false)]
	public delegate void IEditEvents_OnConflictsDetectedEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_OnUndoEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_OnRedoEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_OnCreateFeatureEventHandler([In, MarshalAs(UnmanagedType.Interface)] IObject obj);

	[ComVisible(false)]
	public delegate void IEditEvents_OnChangeFeatureEventHandler([In, MarshalAs(UnmanagedType.Interface)] IObject obj);

	[ComVisible(false)]
	public delegate void IEditEvents_OnDeleteFeatureEventHandler([In, MarshalAs(UnmanagedType.Interface)] IObject obj);

	[ComVisible(false)]
	public delegate void IEditEvents2_OnCurrentZChangedEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents2_OnVertexMovedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPoint point);

	[ComVisible(false)]
	public delegate void IEditEvents2_OnVertexAddedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPoint point);

	[ComVisible(false)]
	public delegate void IEditEvents2_OnVertexDeletedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPoint point);

	[ComVisible(false)]
	public delegate void IEditEvents2_BeforeStopEditingEventHandler([In] bool save);

	[ComVisible(false)]
	public delegate void IEditEvents2_OnAbortEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents2_OnStartOperationEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents2_BeforeStopOperationEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents2_OnStopOperationEventHandler();
	
	[ComVisible(false)]
	public delegate void IEditEvents2_OnSaveEditsEventHandler();

	[Guid("021D7FFF-9018-454A-9827-CFA428531DE6")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IEditLocation
	{
		/// <summary>
		/// The property takes two vtable slots, getter then setter. The DispId serves dispatch
		/// callers and does not change the IUnknown slot order.
		/// </summary>
		[DispId(1610678272)]
		IPoint Location { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }
	}

	[Guid("6CD39A83-B457-11D1-8470-0000F875B9C6")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IEditLayers
	{
		/// <summary>
		/// IsEditable's bool comes from the retval slot, so a failing HRESULT throws rather than
		/// returning false.
		/// </summary>
		void SetCurrentLayer([In, MarshalAs(UnmanagedType.Interface)] IFeatureLayer layer, [In] int subtype);

		bool IsEditable([In, MarshalAs(UnmanagedType.Interface)] IFeatureLayer layer);
	}
		
	/// <summary>
	/// IEditEvents3 is a separate single-method interface with its own vtable, not an extension of
	/// the earlier event interfaces.
	/// </summary>
	[Guid("C922EA53-634F-4042-9BBE-D1A485E7D265")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IEditEvents3
	{
		void BeforeDrawSketch([In, MarshalAs(UnmanagedType.Interface)] IDisplay pDpy);
	}
		
	[ComVisible(false)]
	public delegate void IEditEvents3_BeforeDrawSketchEventHandler([In, MarshalAs(UnmanagedType.Interface)] IDisplay pDpy);

	[Guid("5B4165C1-F521-11D3-8278-0080C7E20671")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IEditSelectionCache2
	{
		/// <summary>
		/// HitTest comes before Initialize here, unlike in IEditSelectionCache, so the two layouts
		/// differ and must not be reordered to match.
		/// </summary>
		bool HitTest([In, MarshalAs(UnmanagedType.Interface)] IPoint loc);
		void Initialize([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor, [In] int sizePixels, [In] bool blockTopoFeatures);
	}

	[Guid("C92EEB31-31EC-4220-B030-F55FE7D2E6EE")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IEditSelectionCache3
	{
		bool HitTest([In, MarshalAs(UnmanagedType.Interface)] IPoint loc);
		/// <summary>
		/// Initialize takes the same three arguments as in IEditSelectionCache2 plus annoOnly. It
		/// is a distinct COM signature, so the cache must be cast to this interface to reach it.
		/// </summary>
		void Initialize([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor, [In] int sizePixels, [In] bool blockTopoFeatures, [In] bool annoOnly);
	}
	
	[Guid("6B998EAF-871B-11D3-9F4F-00C04F6BC979")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IEditSelectionCache
	{
		/// <summary>
		/// In this interface Initialize precedes HitTest, which fixes a slot order different from
		/// the two later cache interfaces.
		/// </summary>
		void Initialize([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor, [In] int sizePixels);

		bool HitTest([In, MarshalAs(UnmanagedType.Interface)] IPoint loc);
	}
	
	[Guid("6D3A6F67-9115-11D1-8461-0000F875B9C6")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IEditSketch
	{
		/// <summary>
		/// AddPoint returns nothing, so success shows only as the absence of an exception.
		/// </summary>
		void AddPoint([In, MarshalAs(UnmanagedType.Interface)] IPoint point, [In] bool allowUndo);

		void RefreshSketch();

		void FinishSketch();

		void FinishSketchPart();

		void ModifySketch();
    }

	/// <summary>
	/// A ComImport interface does not inherit its base's vtable slots in managed code. IEditSketch2
	/// therefore redeclares the IEditSketch methods among its own members, and their positions
	/// here, interleaved with the properties, define the slots used when calling through this
	/// interface.
	/// </summary>
	[Guid("F8CF41AC-6F8A-4892-B0F7-2E0668B8CBA0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IEditSketch2 : IEditSketch
	{
		[DispId(1610678272)]
		int Part { get; }

		[DispId(1610678273)]
		int Segment { get; }

		[DispId(1610678274)]
		int Vertex { get; }

		/// <summary>
		/// GeometryType has a getter and a setter and takes two slots. Part, Segment and Vertex are
		/// read-only and take one slot each.
		/// </summary>
		[DispId(1610678275)]
		esriGeometryType GeometryType { get; [param: In] set; }

		[DispId(1610678277)]
		IGeometry Geometry { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] set; }

		/// <summary>
		/// These redeclared methods hide the IEditSketch members with the same signatures. Calls
		/// through an IEditSketch2 reference use the slots declared at this position.
		/// </summary>
		void AddPoint([In, MarshalAs(UnmanagedType.Interface)] IPoint point, [In] bool allowUndo);

		void RefreshSketch();

		void FinishSketch();

		void FinishSketchPart();

		[DispId(1610678283)]
		IPoint LastPoint { [return: MarshalAs(UnmanagedType.Interface)] get; }

		void ModifySketch();
		
		/// <summary>
		/// The three vertex methods each take the point as an in-only interface and return nothing.
		/// </summary>
		void VertexAdded([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
		
		void VertexDeleted([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
		
		void VertexMoved([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
	}

	[Guid("CDFF8835-DEC8-433F-8EF7-5B754165D168")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IEditSketchExtension
	{
		/// <summary>
		/// Applies returns its bool through the retval slot. Applies and Activate both receive the
		/// editor as an interface, while Deactivate takes no arguments.
		/// </summary>
		bool Applies([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor);
		void Activate([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor);
		void Deactivate();
		/// <summary>
		/// BeforeStoreFeature receives the feature and a geometry as separate in-only interfaces.
		/// </summary>
		void BeforeStoreFeature([In, MarshalAs(UnmanagedType.Interface)] IFeature feature, [In, MarshalAs(UnmanagedType.Interface)] IGeometry Geometry);
		/// <summary>
		/// Interface-typed returns come back as runtime-callable wrappers, and a null COM pointer
		/// arrives as null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] IGeometry CreateSketchGeometry([In, MarshalAs(UnmanagedType.Interface)] IFeature feature);
		[return: MarshalAs(UnmanagedType.Interface)] IDisplayFeedback CreateFeedback();
		/// <summary>
		/// StartFeedback begins from a point and StartFeedbackFromShape from a whole geometry.
		/// StopFeedback returns a geometry as an interface.
		/// </summary>
		void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
		[return: MarshalAs(UnmanagedType.Interface)] IGeometry StopFeedback();
		void StartFeedbackFromShape([In, MarshalAs(UnmanagedType.Interface)] IGeometry shape);
	}
}
