/*
 * Wraps a native COM layer factory behind ILayerFactory, so managed code can ask whether an input
 * object can yield layers and then have them created. Every member is an InternalCall stub
 * forwarded to the COM class with the Guid shown, and names come back as BSTRs converted to
 * managed strings.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("DC920630-3F82-48F6-80EC-59F471A702EC")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class TopologyLayerFactoryClass : TopologyLayerFactory, ESRI.ArcGIS.Carto.ILayerFactory
	{
		#region ILayerFactory Members

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_PublicName();
	
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_LayerCategory();
	
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Carto.IEnumLayer LoadLayers();

		/// <summary>
		/// inputObject is marshaled as a raw IUnknown pointer, so any COM object can be passed.
		/// Create takes the same IUnknown form and returns its layers as an IEnumLayer enumerator.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_CanCreate([In, MarshalAs(UnmanagedType.IUnknown)] object inputObject);
	
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Carto.IEnumLayer Create([In, MarshalAs(UnmanagedType.IUnknown)] object inputObject);
		#endregion
	}
}
