/*
 * Declares a COM enumerator of dimension constructors with the same Reset and Next shape as the
 * annotation enumerator; Next hands back one IDimensionConstructor interface pointer per call.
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
    [ComImport, TypeLibType((short) 256), Guid("56F0A5D1-0367-412B-876A-6FD06D1F058F"), InterfaceType((short) 1)]
    public interface IEnumDimensionConstructor
    {
        void Reset();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDimensionConstructor Next();
    }
}
