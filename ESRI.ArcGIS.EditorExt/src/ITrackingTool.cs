/*
 * Declares an IUnknown-based COM interface for a tool whose points can be added and removed
 * through the native vtable.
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
	#region ITrackingTool Definition
	[
		ComImport, Guid("87A34574-42D6-4AAF-BEB6-A527CBFD29D1"),
		TypeLibType(TypeLibTypeFlags.FOleAutomation),
		InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
	]
	public interface ITrackingTool
	{
		/// <summary>
		/// Add and Remove are reached by vtable slot in declaration order, so swapping these two
		/// lines would send callers to the wrong method.
		/// </summary>
		void Add([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
		void Remove([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
	}
	#endregion
}
