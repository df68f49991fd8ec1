using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Editor
{
	/// <summary>
	/// Source interface of the traverse window. The provider asks the window's container for the
	/// connection point of this id, and each sink helper implements it.
	/// </summary>
	[ComImport, Guid("E62F974F-D2BA-460D-BC8E-D6A94C793F77"), TypeLibType((short) 0x110), InterfaceType((short) 1)]
	public interface ITraverseWindowEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnPositionChanged();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnDeactivate();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnActivate();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnSetFinishPoint();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnSetStartPoint();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnLoadTraverse();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnAddCourse();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnChangeCurveDirectionType();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnChangeTurnDirection();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnChangeCurveParameter([In] int parameter);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnSetFocusToMeasure([In] int measure);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnChangeCourseType();
	}

	/// <summary>
	/// Handler delegates for the traverse window events, one per method of the source interface.
	/// </summary>
	[ComVisible(false)]
	public delegate void ITraverseWindowEvents_OnPositionChangedEventHandler();
	[ComVisible(false)]
	public delegate void ITraverseWindowEvents_OnDeactivateEventHandler();
	[ComVisible(false)]
	public delegate void ITraverseWindowEvents_OnActivateEventHandler();
	[ComVisible(false)]
	public delegate void ITraverseWindowEvents_OnSetFinishPointEventHandler();
	[ComVisible(false)]
	public delegate void ITraverseWindowEvents_OnSetStartPointEventHandler();
	[ComVisible(false)]
	public delegate void ITraverseWindowEvents_OnLoadTraverseEventHandler();
	[ComVisible(false)]
	public delegate void ITraverseWindowEvents_OnAddCourseEventHandler();
	[ComVisible(false)]
	public delegate void ITraverseWindowEvents_OnChangeCurveDirectionTypeEventHandler();
	[ComVisible(false)]
	public delegate void ITraverseWindowEvents_OnChangeTurnDirectionEventHandler();
	[ComVisible(false)]
	public delegate void ITraverseWindowEvents_OnChangeCurveParameterEventHandler([In] int parameter);
	[ComVisible(false)]
	public delegate void ITraverseWindowEvents_OnSetFocusToMeasureEventHandler([In] int measure);
	[ComVisible(false)]
	public delegate void ITraverseWindowEvents_OnChangeCourseTypeEventHandler();
	[ComVisible(false)]
	public delegate void ISelectionEvents_SelectionChangedEventHandler();

	/// <summary>
	/// Managed face of IAttributeWindowEvents: adding a handler makes the provider advise a sink helper on the
	/// source's connection point; removing it unadvises that helper.
	/// </summary>
	[ComEventInterface(typeof(IAttributeWindowEvents), typeof(IAttributeWindowEvents_EventProvider)), TypeLibType((short) 0x10), ComVisible(false)]
	public interface IAttributeWindowEvents_Event
	{
		event IAttributeWindowEvents_OnPositionChangedEventHandler OnPositionChanged;
		event IAttributeWindowEvents_OnDeactivateEventHandler OnDeactivate;
		event IAttributeWindowEvents_OnActivateEventHandler OnActivate;
		event IAttributeWindowEvents_OnSelectionChangedEventHandler OnSelectionChanged;
	}

	/// <summary>
	/// Managed face of IEditToolEvents: adding a handler makes the provider advise a sink helper on the
	/// source's connection point; removing it unadvises that helper.
	/// </summary>
	[ComEventInterface(typeof(IEditToolEvents), typeof(IEditToolEvents_EventProvider)), TypeLibType((short) 0x10), ComVisible(false)]
	public interface IEditToolEvents_Event
	{
		event IEditToolEvents_OnFinishMoveEventHandler OnFinishMove;
		event IEditToolEvents_OnMoveEventHandler OnMove;
		event IEditToolEvents_OnBeginMoveEventHandler OnBeginMove;
	}

	/// <summary>
	/// Managed face of ITraverseWindowEvents: adding a handler makes the provider advise a sink helper on the
	/// source's connection point; removing it unadvises that helper.
	/// </summary>
	[ComEventInterface(typeof(ITraverseWindowEvents), typeof(ITraverseWindowEvents_EventProvider)), TypeLibType((short) 0x10), ComVisible(false)]
	public interface ITraverseWindowEvents_Event
	{
		event ITraverseWindowEvents_OnPositionChangedEventHandler OnPositionChanged;
		event ITraverseWindowEvents_OnDeactivateEventHandler OnDeactivate;
		event ITraverseWindowEvents_OnActivateEventHandler OnActivate;
		event ITraverseWindowEvents_OnSetFinishPointEventHandler OnSetFinishPoint;
		event ITraverseWindowEvents_OnSetStartPointEventHandler OnSetStartPoint;
		event ITraverseWindowEvents_OnLoadTraverseEventHandler OnLoadTraverse;
		event ITraverseWindowEvents_OnAddCourseEventHandler OnAddCourse;
		event ITraverseWindowEvents_OnChangeCurveDirectionTypeEventHandler OnChangeCurveDirectionType;
		event ITraverseWindowEvents_OnChangeTurnDirectionEventHandler OnChangeTurnDirection;
		event ITraverseWindowEvents_OnChangeCurveParameterEventHandler OnChangeCurveParameter;
		event ITraverseWindowEvents_OnSetFocusToMeasureEventHandler OnSetFocusToMeasure;
		event ITraverseWindowEvents_OnChangeCourseTypeEventHandler OnChangeCourseType;
	}

	/// <summary>
	/// Managed face of IEditEvents. Its members are the add and remove methods that the provider
	/// writes out by name; each add advises one sink helper on the source's connection point.
	/// </summary>
	[ComEventInterface(typeof(IEditEvents), typeof(IEditEvents_EventProvider)), TypeLibType((short) 0x10), ComVisible(false)]
	public interface IEditEvents_Event
	{
		void add_OnDeleteFeature(IEditEvents_OnDeleteFeatureEventHandler handler);
		void remove_OnDeleteFeature(IEditEvents_OnDeleteFeatureEventHandler handler);
		void add_OnChangeFeature(IEditEvents_OnChangeFeatureEventHandler handler);
		void remove_OnChangeFeature(IEditEvents_OnChangeFeatureEventHandler handler);
		void add_OnCreateFeature(IEditEvents_OnCreateFeatureEventHandler handler);
		void remove_OnCreateFeature(IEditEvents_OnCreateFeatureEventHandler handler);
		void add_OnRedo(IEditEvents_OnRedoEventHandler handler);
		void remove_OnRedo(IEditEvents_OnRedoEventHandler handler);
		void add_OnUndo(IEditEvents_OnUndoEventHandler handler);
		void remove_OnUndo(IEditEvents_OnUndoEventHandler handler);
		void add_OnConflictsDetected(IEditEvents_OnConflictsDetectedEventHandler handler);
		void remove_OnConflictsDetected(IEditEvents_OnConflictsDetectedEventHandler handler);
		void add_OnStopEditing(IEditEvents_OnStopEditingEventHandler handler);
		void remove_OnStopEditing(IEditEvents_OnStopEditingEventHandler handler);
		void add_OnStartEditing(IEditEvents_OnStartEditingEventHandler handler);
		void remove_OnStartEditing(IEditEvents_OnStartEditingEventHandler handler);
		void add_AfterDrawSketch(IEditEvents_AfterDrawSketchEventHandler handler);
		void remove_AfterDrawSketch(IEditEvents_AfterDrawSketchEventHandler handler);
		void add_OnSketchFinished(IEditEvents_OnSketchFinishedEventHandler handler);
		void remove_OnSketchFinished(IEditEvents_OnSketchFinishedEventHandler handler);
		void add_OnSketchModified(IEditEvents_OnSketchModifiedEventHandler handler);
		void remove_OnSketchModified(IEditEvents_OnSketchModifiedEventHandler handler);
		void add_OnCurrentTaskChanged(IEditEvents_OnCurrentTaskChangedEventHandler handler);
		void remove_OnCurrentTaskChanged(IEditEvents_OnCurrentTaskChangedEventHandler handler);
		void add_OnCurrentLayerChanged(IEditEvents_OnCurrentLayerChangedEventHandler handler);
		void remove_OnCurrentLayerChanged(IEditEvents_OnCurrentLayerChangedEventHandler handler);
		void add_OnSelectionChanged(IEditEvents_OnSelectionChangedEventHandler handler);
		void remove_OnSelectionChanged(IEditEvents_OnSelectionChangedEventHandler handler);
	}

	/// <summary>
	/// Managed face of IEditEvents2. Its members are the add and remove methods that the provider
	/// writes out by name; each add advises one sink helper on the source's connection point.
	/// </summary>
	[ComEventInterface(typeof(IEditEvents2), typeof(IEditEvents2_EventProvider)), TypeLibType((short) 0x10), ComVisible(false)]
	public interface IEditEvents2_Event
	{
		void add_OnSaveEdits(IEditEvents2_OnSaveEditsEventHandler handler);
		void remove_OnSaveEdits(IEditEvents2_OnSaveEditsEventHandler handler);
		void add_OnStopOperation(IEditEvents2_OnStopOperationEventHandler handler);
		void remove_OnStopOperation(IEditEvents2_OnStopOperationEventHandler handler);
		void add_BeforeStopOperation(IEditEvents2_BeforeStopOperationEventHandler handler);
		void remove_BeforeStopOperation(IEditEvents2_BeforeStopOperationEventHandler handler);
		void add_OnStartOperation(IEditEvents2_OnStartOperationEventHandler handler);
		void remove_OnStartOperation(IEditEvents2_OnStartOperationEventHandler handler);
		void add_OnAbort(IEditEvents2_OnAbortEventHandler handler);
		void remove_OnAbort(IEditEvents2_OnAbortEventHandler handler);
		void add_BeforeStopEditing(IEditEvents2_BeforeStopEditingEventHandler handler);
		void remove_BeforeStopEditing(IEditEvents2_BeforeStopEditingEventHandler handler);
		void add_OnVertexDeleted(IEditEvents2_OnVertexDeletedEventHandler handler);
		void remove_OnVertexDeleted(IEditEvents2_OnVertexDeletedEventHandler handler);
		void add_OnVertexAdded(IEditEvents2_OnVertexAddedEventHandler handler);
		void remove_OnVertexAdded(IEditEvents2_OnVertexAddedEventHandler handler);
		void add_OnVertexMoved(IEditEvents2_OnVertexMovedEventHandler handler);
		void remove_OnVertexMoved(IEditEvents2_OnVertexMovedEventHandler handler);
		void add_OnCurrentZChanged(IEditEvents2_OnCurrentZChangedEventHandler handler);
		void remove_OnCurrentZChanged(IEditEvents2_OnCurrentZChangedEventHandler handler);
	}

	/// <summary>
	/// Managed face of IEditEvents3. Its members are the add and remove methods that the provider
	/// writes out by name; each add advises one sink helper on the source's connection point.
	/// </summary>
	[ComEventInterface(typeof(IEditEvents3), typeof(IEditEvents3_EventProvider)), TypeLibType((short) 0x10), ComVisible(false)]
	public interface IEditEvents3_Event
	{
		void add_BeforeDrawSketch(IEditEvents3_BeforeDrawSketchEventHandler handler);
		void remove_BeforeDrawSketch(IEditEvents3_BeforeDrawSketchEventHandler handler);
	}

	/// <summary>
	/// Managed face of ESRI.ArcGIS.Carto.ISelectionEvents. Its members are the add and remove methods that the provider
	/// writes out by name; each add advises one sink helper on the source's connection point.
	/// </summary>
	[ComEventInterface(typeof(ESRI.ArcGIS.Carto.ISelectionEvents), typeof(ISelectionEvents_EventProvider)), TypeLibType((short) 0x10), ComVisible(false)]
	public interface ISelectionEvents_Event
	{
		void add_SelectionChanged(ISelectionEvents_SelectionChangedEventHandler handler);
		void remove_SelectionChanged(ISelectionEvents_SelectionChangedEventHandler handler);
	}

}
