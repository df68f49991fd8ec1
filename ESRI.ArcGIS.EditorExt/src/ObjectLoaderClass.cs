/*
 * Exposes a creatable COM loader whose LoadObjects takes an input table with a query filter and an
 * output table with its fields and returns a selection set together with an enumeration of invalid
 * objects. It raises IFeatureProgress events, which managed code receives through
 * IFeatureProgress_Event backed by the connection-point members. Every member is extern with
 * InternalCall and forwards to COM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
    /// <summary>
    /// ComSourceInterfaces names IFeatureProgress as the outgoing interface, which is what lets
    /// managed handlers attach through IFeatureProgress_Event.
    /// </summary>
    [ComSourceInterfaces("ESRI.ArcGIS.Geodatabase.IFeatureProgress, ESRI.ArcGIS.Geodatabase, Version=9.1.0.722, Culture=neutral, PublicKeyToken=8fc3cc631e44ad86\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("A00B572B-12D2-11D3-9F91-00C04F6BDF0E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class ObjectLoaderClass : ObjectLoader, IObjectLoader, IFeatureProgress_Event, ESRI.ArcGIS.Display.IConnectionPointContainer, ESRI.ArcGIS.esriSystem.ISupportErrorInfo
    {
        /// <summary>
        /// The method returns two results: the selection set as the return value, and the
        /// invalid-object enumeration through the out parameter, which the COM side fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Geodatabase.ISelectionSet LoadObjects([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Editor.IEditor Editor, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.ITable inputTable, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IQueryFilter inputQueryFilter, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.ITable outputTable, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFields OutputFields, [In] bool setSubType, [In] int subTypeCode, [In] bool snapToFeatures, [In] bool applyValidation, [In] int flushInterval, [MarshalAs(UnmanagedType.Interface)] out ESRI.ArcGIS.Geodatabase.IEnumInvalidObject ppInvalidObjectEnum);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnumConnectionPoints([MarshalAs(UnmanagedType.Interface)] out ESRI.ArcGIS.Display.IEnumConnectionPoints ppEnum);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FindConnectionPoint([In] ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out ESRI.ArcGIS.Display.IConnectionPoint ppCP);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);
    }
}
