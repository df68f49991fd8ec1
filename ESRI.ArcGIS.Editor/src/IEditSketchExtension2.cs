/*
 * Declares a COM interface through which the editor consults a sketch extension. It covers whether
 * the extension applies to an IEditor, activation and deactivation, and a hook before a feature is
 * stored with a geometry. It also reports vertex insert, delete and move permissions and the
 * sketch geometry type, and builds a sketch geometry from a feature. Feedback runs in stages: a
 * Create method returns an IDisplayFeedback, Start methods take a point or a shape, and
 * StopFeedback hands back an IGeometry; a parallel pre-sketch feedback set and key-down/key-up
 * callbacks complete it.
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
    /// InterfaceType 1 is ComInterfaceType.InterfaceIsIUnknown, so calls go through vtable slots in
    /// declaration order; moving, adding or removing a member shifts every later slot and breaks
    /// calls into the implementing object.
    /// </summary>
    [ComImport, TypeLibType((short) 256), Guid("26CA7BB7-17F5-42D6-8AEC-D8A231B7F92E"), InterfaceType((short) 1)]
    public interface IEditSketchExtension2
    {
        bool Applies([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor);
        void Activate([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor);
        void Deactivate();
        void BeforeStoreFeature([In, MarshalAs(UnmanagedType.Interface)] IFeature feature, [In, MarshalAs(UnmanagedType.Interface)] IGeometry Geometry);
        [DispId(0x60020004)]
        bool CanInsertVertices { get; }
        [DispId(0x60020005)]
        bool CanDeleteVertices { get; }
        [DispId(0x60020006)]
        bool CanMoveVertices { get; }
        [DispId(0x60020007)]
        esriGeometryType SketchGeometryType { get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeometry CreateSketchGeometry([In, MarshalAs(UnmanagedType.Interface)] IFeature feature);
        [DispId(0x60020009)]
        bool HasFeedback { get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        IDisplayFeedback CreateFeedback();
        void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeometry StopFeedback();
        void StartFeedbackFromShape([In, MarshalAs(UnmanagedType.Interface)] IGeometry shape);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDisplayFeedback CreatePreSketchFeedback();
        void StartPreSketchFeedback([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
        void StopPreSketchFeedback();
        void OnKeyDown([In] int keyState, [In] int shift);
        void OnKeyUp([In] int keyState, [In] int shift);
    }
}
