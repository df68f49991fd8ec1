/*
 * Declares managed views of COM interfaces from the editor type library, plus four delegate types
 * shaped like the methods of the attribute-window event interface. None of these types holds data
 * or logic. Each interface is marked ComImport with an IID, and each member or accessor carries a
 * runtime-implemented MethodImpl, so a call goes straight to a slot in the native object's vtable.
 * Slot positions come from the order in which members are declared, which is why IConflictsWindow2
 * declares its base members again with new instead of only inheriting them. Values cross the
 * boundary as COM interfaces, BSTR strings, doubles, ints, enums and out or ref parameters, as
 * each MarshalAs states.
 */
namespace ESRI.ArcGIS.Editor
{
	using ESRI.ArcGIS.Display;
	using ESRI.ArcGIS.esriSystem;
	using ESRI.ArcGIS.Geometry;
	using ESRI.ArcGIS.Geodatabase;
	using ESRI.ArcGIS.Carto;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// The Guid is the IID used when a COM object is cast to this type, so changing it makes the
	/// cast fail. InterfaceType 1 marks an IUnknown-based vtable interface rather than a dispatch
	/// one.
	/// </summary>
	[ComImport, TypeLibType((short) 0x100), Guid("E7DF3443-4572-4056-B075-BF69E77A0FA6"), InterfaceType((short) 1)]
	public interface IAnnotationConstructor
	{
		/// <summary>
		/// InternalCall with a Runtime code type means there is no managed body; the runtime
		/// forwards the call to the vtable slot fixed by this member's position, so inserting or
		/// reordering members shifts every later slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Startup([In, MarshalAs(UnmanagedType.Interface)] IEditor pEditor);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Shutdown();
		/// <summary>
		/// The feedback object comes back as an interface pointer, and the methods below receive
		/// only points or nothing at all.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IDisplayFeedback CreateFeedback();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void AddFeedbackPoint([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
		/// <summary>
		/// UpdateFeedback and StopFeedback take no arguments, so whatever they act on must already
		/// be held by the implementing object from the earlier feedback calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void UpdateFeedback();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void StopFeedback();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnKeyDown([In] int keyState, [In] int shift);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnKeyUp([In] int keyState, [In] int shift);
		/// <summary>
		/// Receives the annotation feature together with the sketch geometry in one call, so an
		/// implementation can read both at once.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void BeforeStoreAnnotation([In, MarshalAs(UnmanagedType.Interface)] IAnnotationFeature annotationFeature, [In, MarshalAs(UnmanagedType.Interface)] IGeometry sketchGeometry);
	}
	

	[ComImport, TypeLibType((short) 0x100), Guid("4F0B9F27-487F-47E1-BCD9-1FC13AAE594A"), InterfaceType((short) 1)]
	public interface IAttributeTransfer
	{
		/// <summary>
		/// The name is passed by reference as a BSTR marked In and Out, so the caller's string
		/// variable can be replaced by the callee rather than a new value being returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Name([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pName);

		/// <summary>
		/// Set-only: managed code can assign a field map here but cannot read one back through this
		/// property.
		/// </summary>
		[DispId(1610678273)]
		IFieldMap FieldMap { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void DeleteFieldMap([In, MarshalAs(UnmanagedType.Interface)] IFieldMap pFieldMap);
		/// <summary>
		/// Looks up a map by a pair of object classes, source first and target second; what comes
		/// back for a pair with no map is not fixed by this declaration.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFieldMap FindFieldMap([In, MarshalAs(UnmanagedType.Interface)] IObjectClass pSourceTable, [In, MarshalAs(UnmanagedType.Interface)] IObjectClass pTargetTable);
		/// <summary>
		/// Success is reported through the out bool and not through a return value, so callers must
		/// check pSuccessful after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Transfer([In, MarshalAs(UnmanagedType.Interface)] IFieldMap pFieldMap, [In, MarshalAs(UnmanagedType.Interface)] IRow pSourceRow, [In, MarshalAs(UnmanagedType.Interface)] IRow pTargetRow, out bool pSuccessful);
	}
	

	/// <summary>
	/// Both names are read and written as BSTRs through separate get and set accessors, which
	/// occupy separate vtable slots.
	/// </summary>
	[ComImport, InterfaceType((short) 1), Guid("8CBF9342-FA22-4AB4-AD58-6D7D3CD7C5C5"), TypeLibType((short) 0x100)]
	public interface IAttributeTransferDefaultSettings
	{
		[DispId(1610678272)]
		string SourceName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(1610678274)]
		string TargetName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
	}
	

	/// <summary>
	/// Members here take no arguments and return nothing; TypeLibType 0x110 adds the hidden flag to
	/// the automation flag used by the other interfaces.
	/// </summary>
	[ComImport, Guid("AF97D767-9C26-400D-A176-37D67B6D3BD2"), TypeLibType((short) 0x110), InterfaceType((short) 1)]
	public interface IAttributeWindowEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnSelectionChanged();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnActivate();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnDeactivate();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OnPositionChanged();
	}
	
	/// <summary>
	/// ComVisible(false) keeps these delegates out of COM; each matches one parameterless void
	/// method of IAttributeWindowEvents.
	/// </summary>
	[ComVisible(false)]
	public delegate void IAttributeWindowEvents_OnActivateEventHandler();
	[ComVisible(false)]
	public delegate void IAttributeWindowEvents_OnDeactivateEventHandler();
	[ComVisible(false)]
	public delegate void IAttributeWindowEvents_OnPositionChangedEventHandler();
	[ComVisible(false)]
	public delegate void IAttributeWindowEvents_OnSelectionChangedEventHandler();

	/// <summary>
	/// The symbols are indexed by esriVersion, and C# cannot declare a named indexed property, so
	/// each getter and setter appears as a plain get_ or set_ method.
	/// </summary>
	[ComImport, InterfaceType((short) 1), TypeLibType((short) 0x100), Guid("121A14E1-96B0-11D2-8526-0000F875B9C6")]
	public interface IConflictDisplay
	{
		/// <summary>
		/// Returns the marker symbol kept for the given version value; the setter below takes the
		/// same version followed by the symbol.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMarkerSymbol get_MarkerSymbol([In] esriVersion vers);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void set_MarkerSymbol([In] esriVersion vers, [In, MarshalAs(UnmanagedType.Interface)] IMarkerSymbol symbol);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILineSymbol get_LineSymbol([In] esriVersion vers);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void set_LineSymbol([In] esriVersion vers, [In, MarshalAs(UnmanagedType.Interface)] ILineSymbol symbol);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFillSymbol get_FillSymbol([In] esriVersion vers);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void set_FillSymbol([In] esriVersion vers, [In, MarshalAs(UnmanagedType.Interface)] IFillSymbol symbol);
	}

	/// <summary>
	/// Base conflicts interface; IConflictsWindow2 below repeats its members because COM interop
	/// does not place inherited members in a derived interface's vtable.
	/// </summary>
	[ComImport, InterfaceType((short) 1), TypeLibType((short) 0x100), Guid("121A14E0-96B0-11D2-8526-0000F875B9C6")]
	public interface IConflictsWindow
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool HasConflicts();
		/// <summary>
		/// Returns an ID enumerator for one conflict class, using the same accessor-method form as
		/// the symbol properties above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IEnumIDs get_IDs([In, MarshalAs(UnmanagedType.Interface)] IConflictClass conflictClass);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Reset();
		/// <summary>
		/// Finds the table for a conflict class in the version chosen by the esriVersion argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ITable FindTable([In, MarshalAs(UnmanagedType.Interface)] IConflictClass conflictClass, [In] esriVersion vers);
	}

	
	/// <summary>
	/// The vtable follows this declaration order: Visible's accessors come first, then the
	/// redeclared base members mixed with the new ones.
	/// </summary>
	[ComImport, InterfaceType((short) 1), Guid("903F0C5B-B203-48D9-A136-797934CAE895"), TypeLibType((short) 0x100)]
	public interface IConflictsWindow2 : IConflictsWindow
	{
		[DispId(1610678272)] bool Visible 
		{ [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get;[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; 
		}
		/// <summary>
		/// The new modifier hides the inherited member in C# so this slot is bound at this position
		/// in the derived vtable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		new bool HasConflicts();
		[DispId(1610678275)]
		int CurrentRow { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
		[DispId(1610678276)]
		IConflictClass CurrentClass { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
		[DispId(1610678277)]
		int ClassCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
		/// <summary>
		/// IndexerName("Class") gives the indexer the metadata name Class, so it matches the COM
		/// property while C# code reaches it as window[index].
		/// </summary>
		[DispId(1610678278), IndexerName("Class")]
		IConflictClass this[[In] int index] 
		{ [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new IEnumIDs get_IDs([In, MarshalAs(UnmanagedType.Interface)] IConflictClass conflictClass);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		new void Reset();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ITable FindTable([In, MarshalAs(UnmanagedType.Interface)] IConflictClass conflictClass, [In] esriVersion vers);
		/// <summary>
		/// RemoveClass takes the same IConflictClass objects that the indexer and CurrentClass hand
		/// out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void RemoveClass([In, MarshalAs(UnmanagedType.Interface)] IConflictClass conflictClass);
	}
	/// <summary>
	/// Course interface: segments are added from geometry plus two scalar factors, and the whole
	/// course can be cloned.
	/// </summary>
	[ComImport, Guid("FC110CCF-4F67-4FA9-9C9E-065D913A3A09"), TypeLibType((short) 0x100), InterfaceType((short) 1)]
	public interface ICourse
    {
        /// <summary>
        /// AddSegment returns the created segment as ISegment, so a caller need not search for it
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISegment AddSegment([In, MarshalAs(UnmanagedType.Interface)] IGeometry geom, [In] double distanceFactor, [In] double angularOffset);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICourse Clone();
        /// <summary>
        /// The description is built with an IEditor passed in and comes back as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor);
    }
	/// <summary>
	/// Each control point pairs digitizer coordinates with map coordinates.
	/// </summary>
	[ComImport, TypeLibType((short) 0x100), InterfaceType((short) 1), Guid("D319724C-DB13-11D2-9F26-00C04F6BC979")]
	public interface IDigitizerSetup
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearControlPoints();
        /// <summary>
        /// One control point is read by index, and its four coordinates come back through out
        /// parameters in the same order that AddControlPoint takes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetControlPoint([In] int index, out double xDigitizer, out double yDigitizer, out double xMap, out double yMap);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddControlPoint([In] double xDigitizer, [In] double yDigitizer, [In] double xMap, [In] double yMap);
    }
	/// <summary>
	/// Unlike the annotation constructor, Startup here takes a dimension edit extension, and the
	/// feedback start calls also take a dimension style.
	/// </summary>
	[ComImport, TypeLibType((short) 0x100), Guid("3099C3CE-6630-4065-92B0-9009EAAB1303"), InterfaceType((short) 1)]
	public interface IDimensionConstructor
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConstructDimension([In, MarshalAs(UnmanagedType.Interface)] IDimensionFeature feature, [In, MarshalAs(UnmanagedType.Interface)] IGeometry Geometry, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyle style);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Startup([In, MarshalAs(UnmanagedType.Interface)] IDimensionEditExtension extension);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Shutdown();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDisplayFeedback CreateFeedback();
        /// <summary>
        /// StartFeedback begins from a single point, while StartFeedbackFromShape below begins from
        /// an existing geometry; both take a style.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] IPoint point, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyle style);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddFeedbackPoint([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopFeedback();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StartFeedbackFromShape([In, MarshalAs(UnmanagedType.Interface)] IGeometry shape, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyle style);
    }

	/// <summary>
	/// Modal dialog that returns an IDimensionStyle for a feature class, starting from a style
	/// passed in to copy.
	/// </summary>
	[ComImport, Guid("58DFE9F1-1DC0-438D-A6C1-5F0DDD1A9D10"), InterfaceType((short) 1), TypeLibType((short) 0x100)]
	public interface IDimensionStyleDialog
    {
        /// <summary>
        /// hWndParent is a window handle declared as an OLE_HANDLE int; it names the window the
        /// dialog is shown over.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IDimensionStyle DoModal([In, MarshalAs(UnmanagedType.Interface)] IFeatureClass FeatureClass, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyle copyStyle, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hWndParent);
    }
	/// <summary>
	/// Import dialog: AddNameCheck supplies a style collection, and the two modal calls either
	/// import into a destination collection or return a single selected style.
	/// </summary>
	[Guid("733466C0-3205-4C39-926D-B8D3D758FC1D"), InterfaceType((short) 1), TypeLibType((short) 0x100), ComImport]
	public interface IDimensionStyleImportDialog
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddNameCheck([In, MarshalAs(UnmanagedType.Interface)] IDimensionStyles nameCheckStyles);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DoModalImport([In, MarshalAs(UnmanagedType.Interface)] IFeatureClass SourceClass, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyles destinationStyles, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hWndParent);
        /// <summary>
        /// The selection is returned as an interface pointer; unlike DoModalImport, this call takes
        /// no destination collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        IDimensionStyle DoModalSelect([In, MarshalAs(UnmanagedType.Interface)] IFeatureClass SourceClass, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hWndParent);
    }
	
	/// <summary>
	/// Converts a distance given as text into a double.
	/// </summary>
	[ComImport, InterfaceType((short) 1), TypeLibType((short) 0x100), Guid("26384D1E-5ABC-42C9-A3B8-87C915FEEFB5")]
	public interface IDistanceConverter
	{
		/// <summary>
		/// The BSTR value is read together with a spatial reference passed as pUnits, so that
		/// reference is part of how the number is worked out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		double GetValue([In, MarshalAs(UnmanagedType.BStr)] string val, [In, MarshalAs(UnmanagedType.Interface)] ISpatialReference pUnits);
	}
	

}
