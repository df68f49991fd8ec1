/*
 * Declares a COM-creatable class that exposes a dimension constructor through
 * IDimensionConstructor and ISupportErrorInfo. Every member is an extern method marked
 * InternalCall, so the runtime forwards each call to the underlying COM object, and no logic runs
 * in managed code. The calls cover startup and shutdown, dimension construction from a geometry
 * and style, and interactive feedback from points or a shape. The declarations impose no order on
 * these calls; any sequencing rules belong to the COM object.
 */
namespace ESRI.ArcGIS.Editor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.esriSystem;
	using ESRI.ArcGIS.Geometry;
    using ESRI.ArcGIS.Carto;

	/// <summary>
	/// With ClassInterfaceType.None, no class interface is generated, so callers reach the members
	/// only through the interfaces the class implements; FCanCreate allows the class to be created
	/// with new.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), Guid("9407BBE9-449C-46D5-A489-DAE8D27E4696"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class AlignedConstructorClass : AlignedConstructor, IDimensionConstructor, ISupportErrorInfo
	{
		/// <summary>
		/// Each MarshalAs(UnmanagedType.Interface) argument is passed to the COM method as an
		/// interface pointer rather than as a managed object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConstructDimension([In, MarshalAs(UnmanagedType.Interface)] IDimensionFeature feature, [In, MarshalAs(UnmanagedType.Interface)] IGeometry Geometry, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyle style);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Startup([In, MarshalAs(UnmanagedType.Interface)] IDimensionEditExtension extension);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Shutdown();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IDisplayFeedback CreateFeedback();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] IPoint point, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyle style);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddFeedbackPoint([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StopFeedback();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StartFeedbackFromShape([In, MarshalAs(UnmanagedType.Interface)] IGeometry shape, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyle style);

		/// <summary>
		/// The interface id is passed by reference, as the COM signature expects.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);
	}
}
