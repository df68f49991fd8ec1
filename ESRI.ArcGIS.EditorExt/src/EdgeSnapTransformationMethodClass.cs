/*
 * Declares a creatable COM-imported transformation method class whose extern members all run in
 * the native object. It implements ITransformationMethodGEN, ITransformationMethod and
 * IEdgeSnapTransformationMethod. DefineFromControlPoints comes in two overloads: one takes ref
 * arrays of from and to points, and the other takes a count plus a ref to a single point. Some
 * ITransformationMethod members are implemented explicitly, so they can only be reached through
 * that interface type.
 */
using System;
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.EditorExt {
    [ComImport()]
    [Guid("A687E354-0258-48FD-A5D2-1D06400D80A1")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class EdgeSnapTransformationMethodClass : EdgeSnapTransformationMethod, ESRI.ArcGIS.EditorExt.ITransformationMethodGEN, ESRI.ArcGIS.EditorExt.ITransformationMethod, ESRI.ArcGIS.EditorExt.IEdgeSnapTransformationMethod {
        /// <summary>
        /// The point arrays are passed by ref, so any array the native side assigns is copied back
        /// into the caller's variables after the call.
        /// </summary>
        public extern virtual void DefineFromControlPoints(
                        ref ESRI.ArcGIS.Geometry.IPoint[] fromDisplacementPoints, 
                        ref ESRI.ArcGIS.Geometry.IPoint[] toDisplacementPoints, 
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnumGeometry identifyLinks, 
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope extent);

        /// <summary>
        /// These public Transform, TransformShape and TransformElement methods sit beside explicit
        /// ITransformationMethod versions further down, and the static type of the calling
        /// reference decides which declaration is bound.
        /// </summary>
        public extern virtual void Transform(
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor, 
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ITrackCancel trackCancel);
        
        public extern virtual void TransformShape([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry geometry);
        public extern virtual void TransformElement([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IElement element);
        /// <summary>
        /// Name, MinNumDisplacementPoints and SupportsIdentityLinks are read-only and are reachable
        /// only through an ITransformationMethod reference.
        /// </summary>
        extern string ESRI.ArcGIS.EditorExt.ITransformationMethod.Name {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        extern int ESRI.ArcGIS.EditorExt.ITransformationMethod.MinNumDisplacementPoints {
            get;
        }
        extern bool ESRI.ArcGIS.EditorExt.ITransformationMethod.SupportsIdentityLinks {
            get;
        }
        /// <summary>
        /// Unlike the array overload, this one passes the point count separately from the two ref
        /// IPoint arguments.
        /// </summary>
        public extern virtual void DefineFromControlPoints(
                        int numDisplacementPoints, 
                        [In, MarshalAs(UnmanagedType.Interface)] ref ESRI.ArcGIS.Geometry.IPoint fromDisplacementPoints, 
                        [In, MarshalAs(UnmanagedType.Interface)] ref ESRI.ArcGIS.Geometry.IPoint toDisplacementPoints, 
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnumGeometry identifyLinks, 
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope extent);
        
        /// <summary>
        /// The explicit Transform takes the same feature cursor and cancel tracker as the public
        /// overload, passed as interface pointers.
        /// </summary>
        extern void ESRI.ArcGIS.EditorExt.ITransformationMethod.Transform(
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor, 
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ITrackCancel trackCancel);
        extern void ESRI.ArcGIS.EditorExt.ITransformationMethod.TransformShape([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry geometry);
        extern void ESRI.ArcGIS.EditorExt.ITransformationMethod.TransformElement([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IElement element);
    }
}
