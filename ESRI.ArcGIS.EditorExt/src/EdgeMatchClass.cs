/*
 * Declares a creatable COM-imported class whose extern members forward through IEdgeMatch to a
 * native edge-match object. Init receives source and destination feature classes, a tolerance, a
 * field map, a hit part type and a one-link-per-to-point flag. FindControlPoints takes an extent
 * and returns two geometry enumerations.
 */
using System;
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.EditorExt {
    [ComImport()]
    [Guid("052774E3-81F0-4582-AA09-87710531831F")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class EdgeMatchClass : EdgeMatch, IEdgeMatch {
        
        public extern virtual void Init(
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureClass src, 
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureClass dest, 
                        [In] double tolerance, 
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Editor.IFieldMap FieldMap, 
                        [In] ESRI.ArcGIS.Geometry.esriGeometryHitPartType hitType, 
                        [In] bool OneLinkPerToPoint);
        
        /// <summary>
        /// Both enumerations are out parameters, so callers pass unassigned variables and receive
        /// runtime wrappers around the native enumerators.
        /// </summary>
        public extern virtual void FindControlPoints(
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope extent, 
                        [MarshalAs(UnmanagedType.Interface)] out ESRI.ArcGIS.Geometry.IEnumGeometry fromPoints, 
                        [MarshalAs(UnmanagedType.Interface)] out ESRI.ArcGIS.Geometry.IEnumGeometry toPoints);
    }
}
