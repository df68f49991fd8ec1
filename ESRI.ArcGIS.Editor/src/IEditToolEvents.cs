/*
 * Declares the three move callbacks of an edit tool as a vtable-bound COM interface, together with
 * one delegate per callback whose signature matches it, each taking the IPoint location.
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
    /// <summary>
    /// The delegates are marked ComVisible(false), so they are not exposed to COM; each must keep
    /// the same parameter list as its interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEditToolEvents_OnBeginMoveEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPoint loc);

    [ComVisible(false)]
    public delegate void IEditToolEvents_OnFinishMoveEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPoint loc);

    [ComVisible(false)]
    public delegate void IEditToolEvents_OnMoveEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPoint loc);

    [ComImport, TypeLibType((short) 256), InterfaceType((short) 1), Guid("20C9BB7A-2035-4454-A17B-A812B6E400B6")]
    public interface IEditToolEvents
    {
        void OnBeginMove([In, MarshalAs(UnmanagedType.Interface)] IPoint loc);
        void OnMove([In, MarshalAs(UnmanagedType.Interface)] IPoint loc);
        void OnFinishMove([In, MarshalAs(UnmanagedType.Interface)] IPoint loc);
    }
}
