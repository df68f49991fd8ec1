/*
 * Declares a vtable-bound COM interface for an edit task: a BSTR name, activation that receives
 * the editor together with the previously active task, deactivation, and two callbacks for
 * finishing or deleting the sketch.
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
    [ComImport, Guid("6D3A6F62-9115-11D1-8461-0000F875B9C6"), TypeLibType((short) 256), InterfaceType((short) 1)]
    public interface IEditTask
    {
        [DispId(0x60020000)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
        void Activate([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor, [In, MarshalAs(UnmanagedType.Interface)] IEditTask oldTask);
        void Deactivate();
        void OnFinishSketch();
        void OnDeleteSketch();
    }
}
