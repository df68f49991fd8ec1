using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Framework;

namespace ESRI.ArcGIS.Editor
{
	/// <summary>
	/// Interfaces that the editor's classes and members name. Those with no members here are only
	/// passed through or implemented by the COM classes, which hold their own members.
	/// </summary>
	[ComImport, Guid("6AD5A0E3-2AF6-51B6-A7DE-3BD54B21CAB4"), TypeLibType((short) 0x100), InterfaceType((short) 1)]
	public interface IAnchorPoint
	{
	}

	[ComImport, Guid("839F21B1-D5B3-5EF1-86A0-2BA801A6BE9F"), TypeLibType((short) 0x100), InterfaceType((short) 1)]
	public interface IDimensionEditExtension
	{
	}

	[ComImport, Guid("881214FE-B134-5678-A92C-91F034C4176A"), TypeLibType((short) 0x100), InterfaceType((short) 1)]
	public interface IFieldMap
	{
	}

	[ComImport, Guid("D636FE9E-9D6C-5AB0-BCF0-225631F15C18"), TypeLibType((short) 0x100), InterfaceType((short) 1)]
	public interface IObjectInspector
	{
	}

	[ComImport, Guid("56EFBEC2-DE41-5B4F-92CF-9D133AC69535"), TypeLibType((short) 0x100), InterfaceType((short) 1)]
	public interface IObjectInspectorPanel
	{
	}

	[ComImport, Guid("C7172D28-94BB-5E03-95A1-3264B4BB984C"), TypeLibType((short) 0x100), InterfaceType((short) 1)]
	public interface ISnapAgentFeedback
	{
	}

	/// <summary>
	/// A snap agent moves the point onto the geometry when it lies within the tolerance.
	/// </summary>
	[ComImport, Guid("1C9231B4-28BF-5081-AD4A-B9E253550E8E"), TypeLibType((short) 0x100), InterfaceType((short) 1)]
	public interface ISnapAgent
	{
		string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool Snap([In, MarshalAs(UnmanagedType.Interface)] IGeometry geom, [In, MarshalAs(UnmanagedType.Interface)] IPoint point, [In] double tolerance);
	}

	/// <summary>
	/// Class interfaces: each takes the id of its class's default interface, and new on it creates
	/// the COM class named by CoClass.
	/// </summary>
	[ComImport, Guid("3099C3CE-6630-4065-92B0-9009EAAB1303"), CoClass(typeof(AlignedConstructorClass))]
	public interface AlignedConstructor : IDimensionConstructor
	{
	}

	[ComImport, Guid("1B64B6B4-1434-4172-8666-BBF83E5C467B"), CoClass(typeof(AngularConverterClass))]
	public interface AngularConverter : IAngularConverter
	{
	}

	[ComImport, Guid("D636FE9E-9D6C-5AB0-BCF0-225631F15C18"), CoClass(typeof(FeatureInspectorClass))]
	public interface FeatureInspector : IObjectInspector, ISelectionEvents_Event
	{
	}

	[ComImport, Guid("2866E6B4-C00B-11D0-802B-0000F8037368"), CoClass(typeof(FeatureSnapClass))]
	public interface FeatureSnap : IFeatureSnapAgent
	{
	}

	[ComImport, Guid("E7DF3443-4572-4056-B075-BF69E77A0FA6"), CoClass(typeof(FollowFeatureAnnoConstructorClass))]
	public interface FollowFeatureAnnoConstructor : IAnnotationConstructor
	{
	}

	[ComImport, Guid("3099C3CE-6630-4065-92B0-9009EAAB1303"), CoClass(typeof(FreeAlignedConstructorClass))]
	public interface FreeAlignedConstructor : IDimensionConstructor
	{
	}

	[ComImport, Guid("3099C3CE-6630-4065-92B0-9009EAAB1303"), CoClass(typeof(FreeLinearConstructorClass))]
	public interface FreeLinearConstructor : IDimensionConstructor
	{
	}

	[ComImport, Guid("E7DF3443-4572-4056-B075-BF69E77A0FA6"), CoClass(typeof(HorizontalAnnoConstructorClass))]
	public interface HorizontalAnnoConstructor : IAnnotationConstructor
	{
	}

	[ComImport, Guid("73014724-F610-540B-8DD4-600C25561472"), CoClass(typeof(UnplacedAnnotationWindowClass))]
	public interface UnplacedAnnotationWindow : ESRI.ArcGIS.Framework.IDockableWindowDef
	{
	}
}
