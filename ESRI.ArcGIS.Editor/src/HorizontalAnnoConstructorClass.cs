/*
 * Declares a managed wrapper for a COM annotation constructor with the same members as
 * FollowFeatureAnnoConstructorClass. It differs only in GUID and coclass, and every member is
 * extern. Startup takes the editor, a series of feedback calls follows, BeforeStoreAnnotation
 * receives the feature and sketch geometry, and key events arrive as raw ints.
 */
using System;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Editor
{
	/// <summary>
	/// This GUID is what makes interop create the horizontal variant instead of the follow-feature
	/// one.
	/// </summary>
	[Guid("22FD5F9D-A22F-4BDC-AC4E-129FB0575212")]	
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(2)]
	[ComImport]
	public class HorizontalAnnoConstructorClass : HorizontalAnnoConstructor, IAnnotationConstructor, ESRI.ArcGIS.esriSystem.ISupportErrorInfo
	{
		public virtual extern void Startup([In, MarshalAs(UnmanagedType.Interface)] IEditor pEditor);

		public virtual extern void Shutdown();

		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IDisplayFeedback CreateFeedback();

		public virtual extern void StartFeedback([In, MarshalAs(UnmanagedType.Interface)] IPoint point);

		public virtual extern void AddFeedbackPoint([In, MarshalAs(UnmanagedType.Interface)] IPoint point);

		public virtual extern void UpdateFeedback();

		public virtual extern void StopFeedback();

		public virtual extern void BeforeStoreAnnotation([In, MarshalAs(UnmanagedType.Interface)] IAnnotationFeature annotationFeature, [In, MarshalAs(UnmanagedType.Interface)] IGeometry sketchGeometry);

		/// <summary>
		/// keyState and shift are passed through as plain ints.
		/// </summary>
		public virtual extern void OnKeyDown([In] int keyState, [In] int shift);

		public virtual extern void OnKeyUp([In] int keyState, [In] int shift);

		public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);
	}
}
