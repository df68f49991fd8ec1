/*
 * Declares a runtime-callable wrapper for the COM class named by the Guid, with every extern
 * member marked InternalCall so calls go straight to the native object. It exposes the same
 * define-then-apply transformation surface as the other transformation wrappers. It also
 * implements ITransformationMethodRMSError, which reports fit error per control point and as a
 * single RMS figure. With ClassInterfaceType.None, callers work through the listed interfaces
 * rather than a generated class interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt {
    [ComImport]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("42696D4B-EF6D-4DF0-9415-BE0E8F1D3F8B")]
    public class ProjectiveTransformationMethodClass : ProjectiveTransformationMethod,
         ITransformationMethodGEN, ITransformationMethod, IProjectiveTransformationMethod, ITransformationMethodRMSError
    {
        /// <summary>
        /// Point arrays pass by ref without a MarshalAs attribute, so they take the interop default
        /// for array parameters. The links enumeration and the extent are passed as COM interface
        /// pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DefineFromControlPoints(ref ESRI.ArcGIS.Geometry.IPoint[] fromDisplacementPoints, ref ESRI.ArcGIS.Geometry.IPoint[] toDisplacementPoints, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnumGeometry identifyLinks, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope extent);

        /// <summary>
        /// Public twin of the explicit ITransformationMethod.Transform further down. Which one runs
        /// depends on whether the caller holds the class type or the interface type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Transform([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ITrackCancel trackCancel);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformShape([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry geometry);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformElement([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IElement element);

        /// <summary>
        /// Explicit implementation, visible only after casting to ITransformationMethod. The string
        /// comes back from native code as a BSTR.
        /// </summary>
        extern string ITransformationMethod.Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return : MarshalAs(UnmanagedType.BStr)]
            get;
        }

        extern int ITransformationMethod.MinNumDisplacementPoints
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        extern bool ITransformationMethod.SupportsIdentityLinks
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Overload with an explicit numDisplacementPoints and a single ref IPoint per side, in
        /// place of the array version above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DefineFromControlPoints(int numDisplacementPoints, [In, MarshalAs(UnmanagedType.Interface)] ref ESRI.ArcGIS.Geometry.IPoint fromDisplacementPoints, [In, MarshalAs(UnmanagedType.Interface)] ref ESRI.ArcGIS.Geometry.IPoint toDisplacementPoints, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnumGeometry identifyLinks, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope extent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ITransformationMethod.Transform([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ITrackCancel trackCancel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ITransformationMethod.TransformShape([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry geometry);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ITransformationMethod.TransformElement([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IElement element);
        /// <summary>
        /// Returns one control point's error through an out double rather than a return value. The
        /// wrapper passes index to the native object unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetControlPointError([In] int index, out double toError);
        /// <summary>
        /// Returns the RMS error over the defined control points, again through an out double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetRMSError(out double toError);
    }
}
