/*
 * Declares managed views of COM interfaces for an editor extension, covering network flags,
 * results and weight filters, object loading and its dialog, piecewise transformations, tablet
 * input and topology errors, plus delegates that mirror two of the event interfaces. No type here
 * has a managed implementation: each interface is marked ComImport, so a call on a cast COM object
 * goes through that object's vtable into native code. The binding is by slot position, so the
 * order of methods and their exact parameter types are the contract. Reordering, inserting or
 * retyping a member shifts every later slot and breaks calls without a compile error.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.NetworkAnalysis;

namespace ESRI.ArcGIS.EditorExt
{

    #region Interfaces
    /// <summary>
    /// InterfaceType(1) is InterfaceIsIUnknown, so calls are early-bound through the vtable with no
    /// IDispatch. TypeLibType(256) is the FOleAutomation flag, which keeps parameters to
    /// automation-compatible types. The other interfaces carry the same pair.
    /// </summary>
    [ComImport]
    [TypeLibType(256)]
    [InterfaceType(1)]
    [Guid("40BDBFC3-67D4-11D3-9F63-00C04F68E627")]
    public interface INetworkAnalysisExtFlags
    {
        /// <summary>
        /// InternalCall means no managed body exists and the runtime supplies the COM call stub.
        /// Every method in these interfaces is declared this way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddEdgeFlag(IEdgeFlagDisplay EdgeFlag);
        /// <summary>
        /// The getter is a plain method and not an indexed property, so callers write
        /// get_JunctionFlag(i) directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        IJunctionFlagDisplay get_JunctionFlag(int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddJunctionFlag(IJunctionFlagDisplay JunctionFlag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearFlags();
    }

    [ComImport]
    [TypeLibType(256)]
    [InterfaceType(1)]
    [Guid("40BDBFC4-67D4-11D3-9F63-00C04F68E627")]
    public interface INetworkAnalysisExtResults
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearResults();
        /// <summary>
        /// SetResults and CreateSelection take the same pair of enumerators, one for junctions and
        /// one for edges, in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetResults(IEnumNetEID junctionEIDs, IEnumNetEID edgeEIDs);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateSelection(IEnumNetEID junctionEIDs, IEnumNetEID edgeEIDs);
    }

    /// <summary>Interface to create a network weight filter.</summary>
    [ComImport]
    [TypeLibType(256)]
    [InterfaceType(1)]
    [Guid("A4B801B6-736B-11D3-9F67-00C04F68E627")]
    public interface INetworkAnalysisExtWeightFilter
    {
        /// <summary>
        /// Both values come back through out parameters in a single call, so the filter type and
        /// the not-operator flag are always read together for one element type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFilterType(esriElementType elementType, out esriNetWeightFilterType weightFilterType, out bool applyNotOperator);
        /// <summary>
        /// UnmanagedType.Struct marshals each out value as a VARIANT, and the runtime turns it into
        /// a boxed CLR value of the matching type. A VT_R8 result, for example, arrives as a boxed
        /// double, so callers must cast by the actual runtime type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFilterRange(esriElementType elementType, int index, [MarshalAs(UnmanagedType.Struct)] out object fromValue, [MarshalAs(UnmanagedType.Struct)] out object toValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFilterType(esriElementType elementType, esriNetWeightFilterType weightFilterType, bool applyNotOperator);
        /// <summary>
        /// Boxed arguments become VARIANTs typed by their CLR type, so a boxed 5 goes as VT_I4
        /// while 5.0 goes as VT_R8.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddFilterRange(esriElementType elementType, [MarshalAs(UnmanagedType.Struct)] object fromValue, [MarshalAs(UnmanagedType.Struct)] object toValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearRanges(esriElementType elementType);
    }

    [ComImport]
    [TypeLibType(256)]
    [Guid("0B760A57-12D2-11D3-9F91-00C04F6BDF0E")]
    [InterfaceType(1)]
    public interface IObjectLoader
    {
        /// <summary>
        /// Interface-typed parameters go as raw interface pointers, and the bool and int arguments
        /// go by value. In COM interop a bool defaults to VARIANT_BOOL. The selection set is the
        /// return value, and a second result comes back through the out enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISelectionSet LoadObjects([MarshalAs(UnmanagedType.Interface)] IEditor Editor, [MarshalAs(UnmanagedType.Interface)] ITable inputTable, [MarshalAs(UnmanagedType.Interface)] IQueryFilter inputQueryFilter, [MarshalAs(UnmanagedType.Interface)] ITable outputTable, [MarshalAs(UnmanagedType.Interface)] IFields OutputFields, bool setSubType, int subTypeCode, bool snapToFeatures, bool applyValidation, int flushInterval, [MarshalAs(UnmanagedType.Interface)] out IEnumInvalidObject ppInvalidObjectEnum);
    }

    [ComImport]
    [TypeLibType(256)]
    [InterfaceType(1)]
    [Guid("F27600D9-152E-11D3-9F97-00C04F6BDF0E")]
    public interface IObjectLoaderUI
    {
        /// <summary>
        /// With [In] on a ref parameter, the pointer is passed by reference but the marshaller does
        /// not copy a replaced reference back to the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Editor([In] [MarshalAs(UnmanagedType.Interface)] ref IEditor Editor);
        /// <summary>
        /// The parent window handle is declared as a 32-bit int under the OLE_HANDLE alias, so
        /// callers pass the handle converted to int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Show(bool Show, bool simpleLoader, [ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
    }

    [ComImport]
    [TypeLibType(256)]
    [InterfaceType(1)]
    [Guid("BBB6B9DD-1F53-11D3-9FAA-00C04F6BDF0E")]
    public interface IObjectLoaderUIProperties
    {
        /// <summary>
        /// Sources are read by position through this getter, and DataSourceCount is the companion
        /// call for walking them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IName GetSourceFullName(int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteSourceFullName([MarshalAs(UnmanagedType.Interface)] IName sourceName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteAllSources();
        [MethodImpl(MethodImplOptions.InternalCall)]
        int DataSourceCount();
    }

    /// <summary>Interface to create a piecewise transformation class.</summary>
    [ComImport]
    [Guid("3A1C71CD-DE10-48D7-BA93-A5A38BB0C42A")]
    [InterfaceType(1)]
    public interface IPiecewiseTransformation : ITransformation
    {
        /// <summary>
        /// Each ref double or ref int marshals as the address of a single element. To hand over
        /// several values, a caller passes ref to the first element of an array and gives the count
        /// separately. The marshaller does no length check, so the buffer must hold what the count
        /// implies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformMeasuresFF(esriTransformDirection direction, int cMeasures, ref double inMeasures, ref double outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformMeasuresFI(esriTransformDirection direction, int cMeasures, ref double inMeasures, ref int outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformMeasuresIF(esriTransformDirection direction, int cMeasures, ref int inMeasures, ref double outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformMeasuresII(esriTransformDirection direction, int cMeasures, ref int inMeasures, ref int outMeasures);
        /// <summary>
        /// The point variants use the same address-plus-count scheme, and the letter pair follows
        /// the parameter types: FI takes doubles in and writes ints out, IF does the reverse.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformPointsFF(esriTransformDirection direction, int cPoints, ref double inPoints, ref double outPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformPointsFI(esriTransformDirection direction, int cPoints, [In] ref double inPoints, ref int outPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformPointsIF(esriTransformDirection direction, int cPoints, ref int inPoints, ref double outPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformPointsII(esriTransformDirection direction, int cPoints, ref int inPoints, ref int outPoints);
        /// <summary>
        /// Each ref IPoint marshals as a pointer to one interface pointer, with numPoints passed
        /// alongside. This differs from the array form in IPiecewiseTransformationGEN.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DefineFromControlPoints(bool NaturalNeighbor, [In] int numPoints, [In] [MarshalAs(UnmanagedType.Interface)] ref IPoint fromPoints, [In] [MarshalAs(UnmanagedType.Interface)] ref IPoint toPoints, [In] [MarshalAs(UnmanagedType.Interface)] IEnumGeometry identityLinks, [In] [MarshalAs(UnmanagedType.Interface)] IEnvelope extent);
        /// <summary>
        /// TypeLibFunc(1) is the FRestricted flag, which marks this method as hidden from macro and
        /// scripting callers. It takes WKSPointZ structs by reference instead of point objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(1)]
        void DefineFromControlPointsEx(bool NaturalNeighbor, [In] int numPoints, [In] [ComAliasName("ESRI.ArcGIS.esriSystem.WKSPointZ")] ref WKSPointZ fromPoints, [In] [ComAliasName("ESRI.ArcGIS.esriSystem.WKSPointZ")] ref WKSPointZ toPoints, [In] [MarshalAs(UnmanagedType.Interface)] IEnumGeometry identityLinks, [In] [MarshalAs(UnmanagedType.Interface)] IEnvelope extent);
    }

    /// <summary>Interface to create a piecewise transformation class.</summary>
    [ComImport]
    [TypeLibType(256)]
    [Guid("A929744D-36CB-4B4F-8108-597221C9F260")]
    [InterfaceType(1)]
    public interface IPiecewiseTransformationGEN
    {
        /// <summary>
        /// Arrays without MarshalAs in a COM interface default to SAFEARRAY, so each array carries
        /// its own length and no count parameter is needed. Because the output is [In][Out] ref,
        /// the callee may fill or replace the array, so read the variable after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformMeasuresFF(esriTransformDirection direction, [In] ref System.Double[] inMeasures, [In] [Out] ref System.Double[] outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformMeasuresFI(esriTransformDirection direction, [In] ref System.Double[] inMeasures, [In] [Out] ref System.Int32[] outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformMeasuresIF(esriTransformDirection direction, [In] ref System.Int32[] inMeasures, [In] [Out] ref System.Double[] outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformMeasuresII(esriTransformDirection direction, [In] ref System.Int32[] inMeasures, [In] [Out] ref System.Int32[] outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformPointsFF(esriTransformDirection direction, [In] ref System.Double[] inPoints, [In] [Out] ref System.Double[] outPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformPointsFI(esriTransformDirection direction, [In] ref System.Double[] inPoints, [In] [Out] ref System.Int32[] outPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformPointsIF(esriTransformDirection direction, [In] ref System.Int32[] inPoints, [In] [Out] ref System.Double[] outPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformPointsII(esriTransformDirection direction, [In] ref System.Int32[] inPoints, [In] [Out] ref System.Int32[] outPoints);
        /// <summary>
        /// The point arrays travel as SAFEARRAYs of interface pointers. Only the two extra
        /// arguments use an explicit MarshalAs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DefineFromControlPoints(bool NaturalNeighbor, [In] ref IPoint[] fromPoints, [In] ref IPoint[] toPoints, [In] [MarshalAs(UnmanagedType.Interface)] IEnumGeometry identityLinks, [In] [MarshalAs(UnmanagedType.Interface)] IEnvelope extent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(1)]
        void DefineFromControlPointsEx(bool NaturalNeighbor, [In] ref WKSPointZ[] fromPoints, [In] ref WKSPointZ[] toPoints, [In] [MarshalAs(UnmanagedType.Interface)] IEnumGeometry identityLinks, [In] [MarshalAs(UnmanagedType.Interface)] IEnvelope extent);
    }

    [ComImport]
    [Guid("E0972C64-0A30-4088-BE64-6C172648E727")]
    [InterfaceType(1)]
    [TypeLibType(256)]
    public interface ITabletExt
    {
        /// <summary>
        /// C# default values are compiled into the calling code, so a call that omits the argument
        /// sends false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Start([In] bool bGesturesOnly = false);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Stop([In] bool bKeepInk = false);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }

    [ComImport]
    [TypeLibType(256)]
    [InterfaceType(1)]
    [Guid("1C1873A3-FA7F-4320-9E30-A4F60EBF0B3E")]
    public interface ITabletExtEvents
    {
        /// <summary>
        /// hotPoint travels as a VARIANT, and its CLR type depends on what the native side puts in
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnGesture([In] ESRITPCGestures gestureType, [In] [MarshalAs(UnmanagedType.Struct)] object hotPoint);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStart();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnStop();
    }

    /// <summary>
    /// ComVisible(false) keeps these delegates out of COM exports. Their parameter lists must match the event methods above exactly,
    /// including the marshalling attributes, or handler binding fails.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITabletExtEvents_OnGestureEventHandler([In] ESRITPCGestures gestureType, [In] [MarshalAs(UnmanagedType.Struct)] object hotPoint);

    /// <summary>
    /// This delegate matches OnStart: no parameters and no return value.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITabletExtEvents_OnStartEventHandler();

    /// <summary>
    /// This delegate matches OnStop in the same way.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITabletExtEvents_OnStopEventHandler();

    [ComImport]
    [TypeLibType(256)]
    [Guid("371CE055-61E6-491B-8B0B-DE08AB846D0E")]
    [InterfaceType(1)]
    public interface ITopologyExtension
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearActiveErrors([In] esriTEEventHint hint);
        /// <summary>
        /// Adding, removing and clearing active errors each take an esriTEEventHint, and the same
        /// hint type is what OnActiveErrorsChanged receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddActiveError([In] [MarshalAs(UnmanagedType.Interface)] ITopologyErrorFeature error, [In] esriTEEventHint hint);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveActiveError([In] [MarshalAs(UnmanagedType.Interface)] ITopologyErrorFeature error, [In] esriTEEventHint hint);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int FindActiveError([In] [MarshalAs(UnmanagedType.Interface)] ITopologyErrorFeature error);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DelayEvents([In] bool delay);
        /// <summary>
        /// The error symbol is read and written through separate get_ and set_ methods keyed by the
        /// same geometry type value, not through a property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISymbol get_ErrorSymbol([In] esriGeometryType geomType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_ErrorSymbol([In] esriGeometryType geomType, [In] [MarshalAs(UnmanagedType.Interface)] ISymbol Symbol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TopologySelectionChanged();
        /// <summary>
        /// Topology symbols use the same get_/set_ pairing, keyed by esriTopologyElementSymbol.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ISymbol get_TopologySymbol([In] esriTopologyElementSymbol whichType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_TopologySymbol([In] esriTopologyElementSymbol whichType, [In] [MarshalAs(UnmanagedType.Interface)] ISymbol Symbol);
    }

    [ComImport]
    [InterfaceType(1)]
    [TypeLibType(256)]
    [Guid("B975B9A5-5C77-42E2-A70C-C116A435AD2D")]
    public interface ITopologyExtensionEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnValidate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnCurrentTopologyChanged();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnActiveErrorsChanged([In] esriTEEventHint hint);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnErrorDeleted([In] [MarshalAs(UnmanagedType.Interface)] ITopologyErrorFeature topologyError);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnTopologySelectionChanged();
    }

    /// <summary>
    /// These delegates are listed in a different order from the interface methods. Order matters
    /// for slots inside an interface, but not for separate delegate types.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITopologyExtensionEvents_OnActiveErrorsChangedEventHandler([In] esriTEEventHint hint);

    [ComVisible(false)]
    public delegate void ITopologyExtensionEvents_OnCurrentTopologyChangedEventHandler();

    /// <summary>
    /// The error parameter repeats the interface marshaling of OnErrorDeleted exactly, so a handler
    /// receives the same object reference.
    /// </summary>
    [ComVisible(false)]
    public delegate void ITopologyExtensionEvents_OnErrorDeletedEventHandler([In] [MarshalAs(UnmanagedType.Interface)] ITopologyErrorFeature topologyError);

    [ComVisible(false)]
    public delegate void ITopologyExtensionEvents_OnTopologySelectionChangedEventHandler();

    [ComVisible(false)]
    public delegate void ITopologyExtensionEvents_OnValidateEventHandler();
    #endregion
}
