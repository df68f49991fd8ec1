/*
 * Declares a COM interface whose single method takes a feature cursor and a transformation method
 * and returns another feature cursor. The result can be used wherever an IFeatureCursor is
 * expected.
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
    #region ITransformedFeatureCursorFactory Definition
    [
        ComImport, Guid("2F94CE3A-E981-4D2F-8F5E-91A2B7384F70"),
        TypeLibType(TypeLibTypeFlags.FOleAutomation),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface ITransformedFeatureCursorFactory
    {
        /// <summary>
        /// The return value is marshalled as a COM interface pointer, and the transformation is
        /// supplied as ITransformationMethod from this same namespace.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IFeatureCursor Create([In, MarshalAs(UnmanagedType.Interface)] IFeatureCursor featureCursor, [In, MarshalAs(UnmanagedType.Interface)] ITransformationMethod TransformationMethod);
    }
    #endregion
}
