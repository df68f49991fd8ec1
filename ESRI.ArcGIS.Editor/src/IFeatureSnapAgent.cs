/*
 * Declares a feature snap agent COM interface that extends ISnapAgent and redeclares its Snap
 * method, so that the method has a slot in this interface's own vtable.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Editor
{
    [ComImport, Guid("2866E6B4-C00B-11D0-802B-0000F8037368"), TypeLibType((short) 256), InterfaceType((short) 1)]
    public interface IFeatureSnapAgent : ISnapAgent
    {
        new bool Snap([In, MarshalAs(UnmanagedType.Interface)] IGeometry geom, [In, MarshalAs(UnmanagedType.Interface)] IPoint point, [In] double tolerance);
    }
}
