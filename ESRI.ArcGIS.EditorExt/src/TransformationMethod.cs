/*
 * Declares three COM interfaces for transforming geodatabase data. The first defines a
 * transformation from paired from and to control points, identity links and an extent, then
 * applies it to features read from a cursor, to a single geometry or to a graphic element. The
 * second offers the same operations with point arrays in place of a count. The third reports the
 * overall RMS error and a per-control-point error.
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
    #region ITransformationMethod Definition
    [
        ComImport, Guid("FFCC6082-5839-4180-922A-B82A926DD16B"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface ITransformationMethod
    {
        /// <summary>
        /// DispId values tag the three read-only properties, but the interface is IUnknown-based,
        /// so callers still reach them by vtable position.
        /// </summary>
        [DispId(0x60020000)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x60020001)]
        int MinNumDisplacementPoints { get; }
        [DispId(0x60020002)]
        bool SupportsIdentityLinks { get; }
        /// <summary>
        /// numDisplacementPoints gives how many from and to points are passed through the two ref
        /// IPoint parameters, and identity links arrive as an IEnumGeometry.
        /// </summary>
        void DefineFromControlPoints(int numDisplacementPoints, [In, MarshalAs(UnmanagedType.Interface)] ref IPoint fromDisplacementPoints, [In, MarshalAs(UnmanagedType.Interface)] ref IPoint toDisplacementPoints, [In, MarshalAs(UnmanagedType.Interface)] IEnumGeometry identifyLinks, [In, MarshalAs(UnmanagedType.Interface)] IEnvelope extent);
        void Transform([In, MarshalAs(UnmanagedType.Interface)] IFeatureCursor featureCursor, [In, MarshalAs(UnmanagedType.Interface)] ITrackCancel trackCancel);
        void TransformShape([In, MarshalAs(UnmanagedType.Interface)] IGeometry geometry);
        void TransformElement([In, MarshalAs(UnmanagedType.Interface)] IElement element);
    }
    #endregion

    #region ITransformationMethodGEN Definition
    [
        ComImport, Guid("F052E66F-3D03-4285-8EFD-F63A9067A4EF"),
        TypeLibType(TypeLibTypeFlags.FOleAutomation),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface ITransformationMethodGEN
    {
        /// <summary>
        /// Here the point lists are managed arrays passed by ref, so their lengths take the place
        /// of the explicit count.
        /// </summary>
        void DefineFromControlPoints(ref IPoint[] fromDisplacementPoints, ref IPoint[] toDisplacementPoints, [In, MarshalAs(UnmanagedType.Interface)] IEnumGeometry identifyLinks, [In, MarshalAs(UnmanagedType.Interface)] IEnvelope extent);
        void Transform([In, MarshalAs(UnmanagedType.Interface)] IFeatureCursor featureCursor, [In, MarshalAs(UnmanagedType.Interface)] ITrackCancel trackCancel);
        void TransformShape([In, MarshalAs(UnmanagedType.Interface)] IGeometry geometry);
        void TransformElement([In, MarshalAs(UnmanagedType.Interface)] IElement element);
    }
    #endregion

    #region ITransformationMethodRMSError
    [
        ComImport, Guid("D6635D59-1A3E-42BE-93B6-C8DD134D5208"),
        TypeLibType(TypeLibTypeFlags.FOleAutomation),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface ITransformationMethodRMSError
    {
        /// <summary>
        /// index selects a control point, and both errors come back through out doubles rather than
        /// return values.
        /// </summary>
        void GetControlPointError([In] int index, out double toError);
        void GetRMSError(out double toError);
    }
    #endregion
}
