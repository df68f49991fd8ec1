/*
 * Declares a runtime-callable wrapper for the COM class named by the Guid. Every member is an
 * extern marked InternalCall, so the CLR forwards each call to the native object and the class
 * holds no managed logic. Callers supply paired from and to displacement points, identity links
 * and an extent, and can then apply the transformation to a feature cursor, a single geometry or a
 * graphic element. ClassInterfaceType.None suppresses a generated class interface, so the native
 * side is reached through the listed interfaces.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt {
    [ComImport]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8237688B-CFB8-43E7-993D-8BEAE8E6B917")]
    public class PiecewiseTransformationMethodClass : PiecewiseTransformationMethod, ITransformationMethodGEN, ITransformationMethod, IPiecewiseTransformationMethod {
        /// <summary>
        /// Array overload: both point arrays go by ref, so the native side is allowed to hand back
        /// different arrays. identifyLinks and extent cross as plain COM interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DefineFromControlPoints(ref ESRI.ArcGIS.Geometry.IPoint[] fromDisplacementPoints, ref ESRI.ArcGIS.Geometry.IPoint[] toDisplacementPoints, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnumGeometry identifyLinks, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope extent);
        /// <summary>
        /// Same signature as the explicit ITransformationMethod.Transform below. A call on a
        /// class-typed reference binds to this public virtual member, and a call through an
        /// ITransformationMethod reference binds to the explicit one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Transform([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ITrackCancel trackCancel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformShape([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry geometry);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformElement([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IElement element);
        /// <summary>
        /// These explicit interface properties are reachable only through an ITransformationMethod
        /// reference. Name arrives as a BSTR and is marshalled into a managed string.
        /// </summary>
        extern string ITransformationMethod.Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        extern int ITransformationMethod.MinNumDisplacementPoints {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        extern bool ITransformationMethod.SupportsIdentityLinks {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Count overload: it takes the number of displacement points plus a single IPoint
        /// reference for each side instead of managed arrays, so the count travels separately from
        /// the points.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DefineFromControlPoints(int numDisplacementPoints, [In, MarshalAs(UnmanagedType.Interface)] ref ESRI.ArcGIS.Geometry.IPoint fromDisplacementPoints, [In, MarshalAs(UnmanagedType.Interface)] ref ESRI.ArcGIS.Geometry.IPoint toDisplacementPoints, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnumGeometry identifyLinks, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope extent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ITransformationMethod.Transform([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ITrackCancel trackCancel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ITransformationMethod.TransformShape([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry geometry);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ITransformationMethod.TransformElement([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IElement element);
    }
}
