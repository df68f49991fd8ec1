/*
 * Exposes a creatable COM piecewise transformation that is defined from matching from and to
 * control points, with identity links and an extent, and that converts points and measures in a
 * given direction. Each conversion comes in four type pairings, double or int in and double or int
 * out, and in two calling shapes: whole managed arrays passed by ref, or a count plus a reference
 * to the first element of a caller buffer. Every member is extern with InternalCall, and the
 * count-based overloads also appear as explicit IPiecewiseTransformation members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.EditorExt
{
    /// <summary>
    /// All three interfaces resolve to one underlying COM object, so defining the transformation
    /// through one interface and transforming through another act on the same object.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("4212862A-ABCD-4EB2-A887-ED20732048D9")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class PiecewiseTransformationClass : PiecewiseTransformation, IPiecewiseTransformationGEN, ESRI.ArcGIS.Geometry.ITransformation, IPiecewiseTransformation
    {
        /// <summary>
        /// In the array form the lengths travel with the arrays, so no count is passed. outMeasures
        /// is ref with Out, so read the result from that variable after the call, because the
        /// marshaler may put a different array object there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformMeasuresFF(ESRI.ArcGIS.Geometry.esriTransformDirection direction, [In] ref double[] inMeasures, [Out, In] ref double[] outMeasures);
        /// <summary>
        /// These follow the same pattern with other pairings: double in and int out here, then int
        /// in with double out, then int in with int out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformMeasuresFI(ESRI.ArcGIS.Geometry.esriTransformDirection direction, [In] ref double[] inMeasures, [Out, In] ref int[] outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformMeasuresIF(ESRI.ArcGIS.Geometry.esriTransformDirection direction, [In] ref int[] inMeasures, [Out, In] ref double[] outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformMeasuresII(ESRI.ArcGIS.Geometry.esriTransformDirection direction, [In] ref int[] inMeasures, [Out, In] ref int[] outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformPointsFF(ESRI.ArcGIS.Geometry.esriTransformDirection direction, [In] ref double[] inPoints, [Out, In] ref double[] outPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformPointsFI(ESRI.ArcGIS.Geometry.esriTransformDirection direction, [In] ref double[] inPoints, [Out, In] ref int[] outPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformPointsIF(ESRI.ArcGIS.Geometry.esriTransformDirection direction, [In] ref int[] inPoints, [Out, In] ref double[] outPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformPointsII(ESRI.ArcGIS.Geometry.esriTransformDirection direction, [In] ref int[] inPoints, [Out, In] ref int[] outPoints);
        /// <summary>
        /// Array form of the definition, where the marshaler carries the lengths of the fromPoints
        /// and toPoints arrays.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DefineFromControlPoints(bool NaturalNeighbor, [In] ref IPoint[] fromPoints, [In] ref IPoint[] toPoints, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnumGeometry identityLinks, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope extent);
        /// <summary>
        /// The FRestricted flag hides this overload from type-library browsers. It takes WKSPointZ
        /// structs for the source and target points instead of IPoint objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        public virtual extern void DefineFromControlPointsEx(bool NaturalNeighbor, [In] ref ESRI.ArcGIS.esriSystem.WKSPointZ[] fromPoints, [In] ref ESRI.ArcGIS.esriSystem.WKSPointZ[] toPoints, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnumGeometry identityLinks, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope extent);
        /// <summary>
        /// In the buffer form, cMeasures says how many values to process, and inMeasures and
        /// outMeasures refer to the first element of caller arrays that hold at least that many
        /// entries. For three measures, call TransformMeasuresFF(direction, 3, ref input[0], ref
        /// output[0]) with arrays of length three or more.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformMeasuresFF(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cMeasures, ref double inMeasures, ref double outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformMeasuresFI(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cMeasures, ref double inMeasures, ref int outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformMeasuresIF(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cMeasures, ref int inMeasures, ref double outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformMeasuresII(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cMeasures, ref int inMeasures, ref int outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformPointsFF(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cPoints, ref double inPoints, ref double outPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformPointsFI(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cPoints, [In] ref double inPoints, ref int outPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformPointsIF(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cPoints, ref int inPoints, ref double outPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void TransformPointsII(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cPoints, ref int inPoints, ref int outPoints);
        /// <summary>
        /// Calls through an IPiecewiseTransformation reference reach these explicit members rather
        /// than the public ones with the same signatures, and both forward to the same COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPiecewiseTransformation.TransformMeasuresFF(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cMeasures, ref double inMeasures, ref double outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPiecewiseTransformation.TransformMeasuresFI(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cMeasures, ref double inMeasures, ref int outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPiecewiseTransformation.TransformMeasuresIF(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cMeasures, ref int inMeasures, ref double outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPiecewiseTransformation.TransformMeasuresII(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cMeasures, ref int inMeasures, ref int outMeasures);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPiecewiseTransformation.TransformPointsFF(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cPoints, ref double inPoints, ref double outPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPiecewiseTransformation.TransformPointsFI(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cPoints, [In] ref double inPoints, ref int outPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPiecewiseTransformation.TransformPointsIF(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cPoints, ref int inPoints, ref double outPoints);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPiecewiseTransformation.TransformPointsII(ESRI.ArcGIS.Geometry.esriTransformDirection direction, int cPoints, ref int inPoints, ref int outPoints);
        /// <summary>
        /// Buffer form of the definition: numPoints is the control-point count, and fromPoints and
        /// toPoints refer to the first IPoint of each caller array. For four control points, pass
        /// ref from[0] and ref to[0] with numPoints 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DefineFromControlPoints(bool NaturalNeighbor, [In] int numPoints, [In, MarshalAs(UnmanagedType.Interface)] ref IPoint fromPoints, [In, MarshalAs(UnmanagedType.Interface)] ref IPoint toPoints, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnumGeometry identityLinks, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope extent);
        /// <summary>
        /// Buffer counterpart of the WKSPointZ overload above, where numPoints counts the structs.
        /// ComAliasName only records the COM type name and does not change how the values are
        /// marshaled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        public virtual extern void DefineFromControlPointsEx(bool NaturalNeighbor, [In] int numPoints, [In, ComAliasName("ESRI.ArcGIS.esriSystem.WKSPointZ")] ref ESRI.ArcGIS.esriSystem.WKSPointZ fromPoints, [In, ComAliasName("ESRI.ArcGIS.esriSystem.WKSPointZ")] ref ESRI.ArcGIS.esriSystem.WKSPointZ toPoints, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnumGeometry identityLinks, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope extent);
    }
}
