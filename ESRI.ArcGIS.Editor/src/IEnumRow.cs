/*
 * Declares a COM enumerator of IRow objects that also exposes a read-only Count, so callers can
 * read a size without walking the sequence with Next; Reset takes no arguments.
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
    [ComImport, Guid("014EE840-A498-11D1-846B-0000F875B9C6"), TypeLibType((short) 256), InterfaceType((short) 1)]
    public interface IEnumRow
    {
        [DispId(0x60020000)]
        int Count { get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        IRow Next();
        void Reset();
    }
}
