/*
 * Declares a managed wrapper for a COM snapping object whose members are all extern, so each call
 * is forwarded to native code. It exposes several interfaces: snapping, stream persistence,
 * extension lifetime, feedback, edit-session events and object-class events. Where two interfaces
 * share a member name, one version is public and the other is an explicit interface
 * implementation. A caller therefore reaches a different declaration depending on which interface
 * type it holds.
 */
using System;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Editor
{
	[Guid("5E81B7CA-CE16-11D0-802D-0000F8037368")]	
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(2)]
	[ComImport]
	public class FeatureSnapClass : FeatureSnap, IFeatureSnapAgent, ISnapAgent, ESRI.ArcGIS.esriSystem.IPersist, ESRI.ArcGIS.esriSystem.IPersistStream, ESRI.ArcGIS.esriSystem.IExtension, ISnapAgentFeedback, IEditEvents, IObjectClassEvents    {
		/// <summary>
		/// Takes a geometry, a point and a double tolerance. It returns a bool and passes all three
		/// arguments straight to the native object.
		/// </summary>
		public virtual extern bool Snap([In, MarshalAs(UnmanagedType.Interface)] IGeometry geom, [In, MarshalAs(UnmanagedType.Interface)] IPoint point, [In] double tolerance);

		/// <summary>
		/// This is an explicit implementation, so Name and Snap here can be reached only through an
		/// ISnapAgent reference, never through the class type.
		/// </summary>
		extern string ISnapAgent.Name
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		extern bool ISnapAgent.Snap([In, MarshalAs(UnmanagedType.Interface)] IGeometry geom, [In, MarshalAs(UnmanagedType.Interface)] IPoint point, [In] double tolerance);

		public virtual extern void GetClassID(out System.Guid pClassID);

		/// <summary>
		/// IPersist.GetClassID is the public one, while this overload is reachable only through
		/// IPersistStream. Both write the class GUID to an out parameter.
		/// </summary>
		extern void ESRI.ArcGIS.esriSystem.IPersistStream.GetClassID(out System.Guid pClassID);

		public virtual extern void IsDirty();

		public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

		/// <summary>
		/// fClearDirty is a plain int flag that is passed unchanged. It is not a bool, so the
		/// caller supplies the integer value that the native side expects.
		/// </summary>
		public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

		/// <summary>
		/// The maximum size comes back in the interop _ULARGE_INTEGER struct rather than a .NET
		/// ulong.
		/// </summary>
		public virtual extern void GetSizeMax(out ESRI.ArcGIS.esriSystem._ULARGE_INTEGER pcbSize);

		/// <summary>
		/// This is a separate explicit Name for IExtension, so it does not clash with
		/// ISnapAgent.Name even though both are string getters marshaled as BSTR.
		/// </summary>
		extern string IExtension.Name
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, passed by ref.
		/// </summary>
		public virtual extern void Startup([In, MarshalAs(UnmanagedType.Struct)] ref object initializationData);

		public virtual extern void Shutdown();

		/// <summary>
		/// The edit-event callbacks from here through OnDeleteFeature belong to IEditEvents.
		/// </summary>
		public virtual extern void OnSelectionChanged();

		public virtual extern void OnCurrentLayerChanged();

		public virtual extern void OnCurrentTaskChanged();

		public virtual extern void OnSketchModified();

		public virtual extern void OnSketchFinished();

		public virtual extern void AfterDrawSketch([In, MarshalAs(UnmanagedType.Interface)] IDisplay pDpy);

		public virtual extern void OnStartEditing();

		public virtual extern void OnStopEditing([In] bool save);

		public virtual extern void OnConflictsDetected();

		public virtual extern void OnUndo();

		public virtual extern void OnRedo();

		public virtual extern void OnCreateFeature([In, MarshalAs(UnmanagedType.Interface)] IObject obj);

		public virtual extern void OnChangeFeature([In, MarshalAs(UnmanagedType.Interface)] IObject obj);

		public virtual extern void OnDeleteFeature([In, MarshalAs(UnmanagedType.Interface)] IObject obj);

		/// <summary>
		/// These three callbacks come from IObjectClassEvents and are separate from the edit-event
		/// feature callbacks above.
		/// </summary>
		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.Interface)] IObject obj);

		public virtual extern void OnDelete([In, MarshalAs(UnmanagedType.Interface)] IObject obj);

		public virtual extern void OnChange([In, MarshalAs(UnmanagedType.Interface)] IObject obj);
	}
}
