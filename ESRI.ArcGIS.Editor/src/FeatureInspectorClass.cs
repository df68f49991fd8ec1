/*
 * Declares a managed wrapper for a COM object that is identified by its GUID. Every member is
 * extern, so each call goes through interop to the native object and no logic runs in C#. The
 * class gathers several interfaces: row inspection, connection points, object-class callbacks and
 * a selection-changed event. ComImport tells the runtime to create the native object when the
 * class is constructed.
 */
using System;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Editor
{
	[Guid("6278B130-3858-11D2-84C7-0000F875B9C6")]	
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(ESRI.ArcGIS.Carto.ISelectionEvents))]
	[TypeLibType(2)]
	[ComImport]
	public class FeatureInspectorClass : FeatureInspector, IObjectInspector, ISelectionEvents_Event, IObjectInspectorPanel, IConnectionPointContainer, IObjectClassEvents
	{
		/// <summary>
		/// Both arguments cross as COM interface pointers: the enumerator of rows to show and the
		/// editor that they belong to.
		/// </summary>
		public virtual extern void Inspect([In, MarshalAs(UnmanagedType.Interface)] IEnumRow objects, [In, MarshalAs(UnmanagedType.Interface)] IEditor Editor);

		public virtual extern void Clear();

		public virtual extern void Copy([In, MarshalAs(UnmanagedType.Interface)] IRow srcRow);

		/// <summary>
		/// Out parameters receive interface pointers that the native object fills in.
		/// FindConnectionPoint takes the interface ID by ref, matching the GUID pointer in the COM
		/// signature.
		/// </summary>
		public virtual extern void EnumConnectionPoints([MarshalAs(UnmanagedType.Interface)] out IEnumConnectionPoints ppEnum);

		public virtual extern void FindConnectionPoint([In] ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out IConnectionPoint ppCP);

		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.Interface)] IObject obj);

		public virtual extern void OnDelete([In, MarshalAs(UnmanagedType.Interface)] IObject obj);

		public virtual extern void OnChange([In, MarshalAs(UnmanagedType.Interface)] IObject obj);

		/// <summary>
		/// These add and remove a SelectionChanged handler of ISelectionEvents_Event through
		/// interop, and they should be called as a pair for each handler.
		/// </summary>
		public virtual extern void add_SelectionChanged(ISelectionEvents_SelectionChangedEventHandler handler);

		public virtual extern void remove_SelectionChanged(ISelectionEvents_SelectionChangedEventHandler handler);
	}
}
