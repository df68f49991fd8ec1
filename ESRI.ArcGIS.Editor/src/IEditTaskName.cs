/*
 * Declares a one-member COM interface that exposes an edit task's unique name as a read-only
 * string marshalled from a BSTR.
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
    [ComImport, TypeLibType((short) 256), Guid("16B50AFC-51B0-4261-A4F8-1B568FA1D79E"), InterfaceType((short) 1)]
    public interface IEditTaskName
    {
        /// <summary>
        /// Only a getter is declared, so callers cannot set the name through this interface.
        /// </summary>
        [DispId(0x60020000)]
        string UniqueName { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
