/*
 * Wraps a native factory that takes an existing feature cursor and an ITransformationMethod and
 * returns an IFeatureCursor. The single Create call is forwarded to the COM class with this Guid.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("CAFD418A-8188-47B9-BA9A-1716F752194D")]
	[ComImport]
	public class TransformedFeatureCursorFactoryClass : TransformedFeatureCursorFactory, ITransformedFeatureCursorFactory
	{
		#region ITransformedFeatureCursorFactory Members

		/// <summary>
		/// Both inputs are passed as interface pointers, so the native factory receives references
		/// to the caller's cursor and method. The result arrives as an interface pointer wrapped
		/// for managed use.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Geodatabase.IFeatureCursor Create([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureCursor featureCursor, [In, MarshalAs(UnmanagedType.Interface)] ITransformationMethod TransformationMethod);
		#endregion
	}
}
