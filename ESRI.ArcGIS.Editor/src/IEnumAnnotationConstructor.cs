/*
 * Declares a two-method COM enumerator over annotation constructors: Next returns one
 * IAnnotationConstructor pointer per call and Reset takes no arguments, so the cursor position is
 * held by the implementing object.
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
    [ComImport, InterfaceType((short) 1), Guid("555F0C28-D598-4E22-8FD0-94D17518C0B3"), TypeLibType((short) 256)]
    public interface IEnumAnnotationConstructor
    {
        void Reset();
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnnotationConstructor Next();
    }
}
