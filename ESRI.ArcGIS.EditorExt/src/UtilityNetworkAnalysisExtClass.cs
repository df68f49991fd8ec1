/*
 * Declares a COM-imported class that gives managed code a network-analysis extension. Every member
 * is an extern method marked InternalCall, so the runtime sends each call to the COM object
 * registered under the class Guid rather than to a C# body. Callers pass in geometric networks and
 * feature layers, add junction and edge flags and barriers, set weight filters by element type,
 * and pass result element IDs through SetResults or CreateSelection. The MarshalAs attributes fix
 * how each value crosses the COM boundary: interfaces as interface pointers, the name as a BSTR,
 * and object arguments as VARIANTs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.NetworkAnalysis;
namespace ESRI.ArcGIS.EditorExt
{
    /// <summary>
    /// Because of ComImport, new creates the COM object through this Guid. ClassInterfaceType.None
    /// generates no class interface, so COM clients reach the members only through the listed
    /// interfaces.
    /// </summary>
    [ComImport,
    ClassInterface(ClassInterfaceType.None),
    Guid("98528F9B-B971-11D2-BABD-00C04FA33C20"),
    TypeLibType(TypeLibTypeFlags.FCanCreate),
    ComVisible(true)]
    public class UtilityNetworkAnalysisExtClass : ESRI.ArcGIS.EditorExt.UtilityNetworkAnalysisExt, ESRI.ArcGIS.esriSystem.IExtension, INetworkAnalysisExt, IUtilityNetworkAnalysisExt, INetworkAnalysisExtFlags, INetworkAnalysisExtBarriers, INetworkAnalysisExtWeights, INetworkAnalysisExtWeightFilter, INetworkAnalysisExtResults, INetworkAnalysisExtResultColor, ITraceTasks, ESRI.ArcGIS.esriSystem.ISupportErrorInfo, IUtilityNetworkAnalysisExtFlow, IFlowLayerState
    {
        #region IExtension Members
        /// <summary>
        /// The BSTR returned by COM is turned into a managed string by the marshaler.
        /// </summary>
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// The value travels by reference as a VARIANT, so any boxed value can be sent. The In
        /// attribute keeps the marshaler from copying changes back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Startup([In] [MarshalAs(UnmanagedType.Struct)] ref object initializationData);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown();
        #endregion
        #region INetworkAnalysisExt Members
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddNetwork([In] [MarshalAs(UnmanagedType.Interface)] IGeometricNetwork geometricNetwork);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteNetwork([In] [MarshalAs(UnmanagedType.Interface)] IGeometricNetwork geometricNetwork);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddLayer([In] [MarshalAs(UnmanagedType.Interface)] ILayer Layer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DropLayer([In] [MarshalAs(UnmanagedType.Interface)] ILayer Layer);
        /// <summary>
        /// Nothing on the managed side checks index, so an out-of-range value is handled by the COM
        /// implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFeatureLayer get_FeatureLayer([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddEdgeFlag([In] [MarshalAs(UnmanagedType.Interface)] IEdgeFlagDisplay EdgeFlag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IJunctionFlagDisplay get_JunctionFlag([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddJunctionFlag([In] [MarshalAs(UnmanagedType.Interface)] IJunctionFlagDisplay JunctionFlag);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearFlags();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddJunctionBarrier([In] [MarshalAs(UnmanagedType.Interface)] IJunctionFlagDisplay barrier);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEdgeFlagDisplay get_EdgeBarrier([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddEdgeBarrier([In] [MarshalAs(UnmanagedType.Interface)] IEdgeFlagDisplay barrier);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDisabledLayer([In] [MarshalAs(UnmanagedType.Interface)] IFeatureLayer disabledLayer, [In] bool isDisabled);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetDisabledLayer([In] [MarshalAs(UnmanagedType.Interface)] IFeatureLayer pFeatureLayer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearBarriers();
        /// <summary>
        /// One call fills both out parameters with interface pointers. Because they are out,
        /// callers need not set them first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateElementBarriers([MarshalAs(UnmanagedType.Interface)] out INetElementBarriers junctionBarriers, [MarshalAs(UnmanagedType.Interface)] out INetElementBarriers edgeBarriers);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateSelectionBarriers([MarshalAs(UnmanagedType.Interface)] out ISelectionSetBarriers selectionBarriers);
        #endregion
        #region INetworkAnalysisExtWeights Members
        /// <summary>
        /// elementType chooses which filter is read. The filter type and the not flag come back
        /// through out parameters rather than a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFilterType([In] ESRI.ArcGIS.Geodatabase.esriElementType elementType, out ESRI.ArcGIS.NetworkAnalysis.esriNetWeightFilterType weightFilterType, out bool applyNotOperator);
        /// <summary>
        /// Both bounds come back as VARIANTs, so callers get boxed objects and must cast them to
        /// the weight's actual type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFilterRange([In] ESRI.ArcGIS.Geodatabase.esriElementType elementType, [In] int index, [MarshalAs(UnmanagedType.Struct)] out object fromValue, [MarshalAs(UnmanagedType.Struct)] out object toValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFilterType([In] ESRI.ArcGIS.Geodatabase.esriElementType elementType, [In] ESRI.ArcGIS.NetworkAnalysis.esriNetWeightFilterType weightFilterType, [In] bool applyNotOperator);
        /// <summary>
        /// The bounds go as VARIANTs, so any boxed value can be passed. Nothing on the managed side
        /// checks their types or their order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddFilterRange([In] ESRI.ArcGIS.Geodatabase.esriElementType elementType, [In] [MarshalAs(UnmanagedType.Struct)] object fromValue, [In] [MarshalAs(UnmanagedType.Struct)] object toValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearRanges([In] ESRI.ArcGIS.Geodatabase.esriElementType elementType);
        #endregion
        #region INetworkAnalysisExtResults Members
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearResults();
        /// <summary>
        /// Junction and edge element IDs come in separate enumerators, one for each element type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetResults([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IEnumNetEID junctionEIDs, [In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IEnumNetEID edgeEIDs);
        /// <summary>
        /// It takes the same pair of element-ID enumerators as SetResults, junctions first and then
        /// edges.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateSelection([In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IEnumNetEID junctionEIDs, [In] [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IEnumNetEID edgeEIDs);
        #endregion
        #region ISupportErrorInfo Members
        /// <summary>
        /// Passing riid by ref sends a pointer to the GUID, as the COM signature requires. The In
        /// attribute stops the marshaler from copying it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);
        #endregion
        #region IUtilityNetworkAnalysisExtFlow Members
        /// <summary>
        /// Layer and flag go as an interface pointer and a marshaled bool. GetFlowLayerState takes
        /// the same kind of layer argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFlowLayerState([In] [MarshalAs(UnmanagedType.Interface)] IFeatureLayer pFeatureLayer, [In] bool ShowFlow);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetFlowLayerState([In] [MarshalAs(UnmanagedType.Interface)] IFeatureLayer pFeatureLayer);
        #endregion
    }

}
