/*
 * Declares a managed wrapper for another COM dimension constructor. Its member list is the same as
 * FreeAlignedConstructorClass, differing only in its GUID and coclass. All members are extern and
 * forwarded through interop, so any difference in behavior lies in the native object the GUID
 * selects.
 */
using System;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Editor
{
	/// <summary>
	/// The GUID selects which native coclass gets created, so this is the only value that tells
	/// this wrapper apart from the aligned one.
	/// </summary>
	[Guid("A0192A90-F100-4CF3-857E-89A2D7C94AC9")]	
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(2)]
	[ComImport]
	public class FreeLinearConstructorClass : FreeLinearConstructor, IDimensionConstructor, ESRI.ArcGIS.esriSystem.ISupportErrorInfo {
		/// <summary>
		/// Feature, geometry and style cross as interface pointers.
		/// </summary>
		public virtual extern void ConstructDimension([In, MarshalAs(UnmanagedType.Interface)] IDimensionFeature feature, [In, MarshalAs(UnmanagedType.Interface)] IGeometry Geometry, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyle style);

		public virtual extern void Startup([In, MarshalAs(UnmanagedType.Interface)] IDimensionEditExtension extension);

		public virtual extern void Shutdown();

		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IDisplayFeedback CreateFeedback();

		/// <summary>
		/// A style argument is required alongside the starting point.
		/// </summary>
		public virtual extern void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] IPoint point, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyle style);

		public virtual extern void AddFeedbackPoint([In, MarshalAs(UnmanagedType.Interface)] IPoint point);

		public virtual extern void StopFeedback();

		/// <summary>
		/// This starts feedback from an existing shape rather than from a point.
		/// </summary>
		public virtual extern void StartFeedbackFromShape([In, MarshalAs(UnmanagedType.Interface)] IGeometry shape, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyle style);

		public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);
	}
}
