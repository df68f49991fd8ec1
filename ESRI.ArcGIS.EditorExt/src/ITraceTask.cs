/*
 * Declares a COM interface, matched to native code by its GUID, for a trace task. The task
 * receives the utility network analysis extension when it is created and is later told to run its
 * trace.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.GeoDatabaseUI;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.NetworkAnalysis;
namespace ESRI.ArcGIS.EditorExt
{
    #region ITraceTask Definition
    [
        ComImport, Guid("E8F51E63-B968-11D2-BABD-00C04FA33C20"),
        TypeLibType(TypeLibTypeFlags.FOleAutomation),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface ITraceTask
    {
        /// <summary>
        /// Because the interface is IUnknown-based, calls go by vtable position, so OnCreate and
        /// OnTraceExecution must keep this declaration order.
        /// </summary>
        void OnCreate([In, MarshalAs(UnmanagedType.Interface)] IUtilityNetworkAnalysisExt utilityNetworkAnalysis);
        void OnTraceExecution();
    }
    #endregion
}
