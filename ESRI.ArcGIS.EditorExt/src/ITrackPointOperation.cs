/*
 * Declares a COM interface, bound by its GUID, for an operation that is initialised with a
 * tracking tool and a point.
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
	#region ITrackPointOperation Definition
	[
		ComImport, Guid("F90A44A1-925F-4197-8880-72E229C90EB2"),
		TypeLibType(TypeLibTypeFlags.FOleAutomation),
		InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
	]
	public interface ITrackPointOperation
	{
        /// <summary>
        /// Both arguments cross as COM interface pointers, so any managed object passed here must
        /// itself be exposed to COM as ITrackingTool and IPoint.
        /// </summary>
        void Init([In, MarshalAs(UnmanagedType.Interface)] ITrackingTool tool, [In, MarshalAs(UnmanagedType.Interface)] IPoint point);
	}
	#endregion
}
