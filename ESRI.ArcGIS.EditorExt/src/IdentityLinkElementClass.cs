/*
 * Exposes a creatable COM class, identified by its CLSID, for an identity-link element: a graphic
 * marker element that can be drawn, hit-tested, moved, rotated, scaled, serialized to XML or a
 * stream, and cloned. Every member is extern, so constructing the class creates the native object
 * and each call is forwarded to it; no logic runs in managed code. ClassInterfaceType.None means
 * the class exposes only the interfaces it lists, and members that two interfaces share a name for
 * are split between public and explicit implementations.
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
    #region IdentityLinkElement Definition
    /// <summary>
    /// FCanCreate marks the class as creatable, so constructing it asks COM for an instance of this
    /// CLSID.
    /// </summary>
    [
        ComImport, Guid("3F02A810-EA52-437F-92D1-D8A3EB1A6B8B"),
        TypeLibType(TypeLibTypeFlags.FCanCreate),
        ClassInterface(ClassInterfaceType.None)
    ]
    public class IdentityLinkElementClass : IdentityLinkElement, ESRI.ArcGIS.Carto.IElement, ESRI.ArcGIS.Carto.IElementProperties, ESRI.ArcGIS.Carto.IElementProperties2, IIdentityLinkElement, ESRI.ArcGIS.Carto.IGraphicElement, ESRI.ArcGIS.Carto.IBoundsProperties, ESRI.ArcGIS.Geometry.ITransform2D, ESRI.ArcGIS.Carto.IMarkerElement, ESRI.ArcGIS.esriSystem.IXMLSerialize, ESRI.ArcGIS.esriSystem.IPropertySupport, ESRI.ArcGIS.esriSystem.IPersistStream, ESRI.ArcGIS.esriSystem.IClone
    {
        /// <summary>
        /// The getter and setter each carry their own MarshalAs, so the geometry travels as a COM
        /// interface pointer in both directions.
        /// </summary>
        public virtual extern ESRI.ArcGIS.Geometry.IGeometry Geometry
        {
            [return: MarshalAs(UnmanagedType.Interface)] get;
            [param: In, MarshalAs(UnmanagedType.Interface)] set;
        }
        /// <summary>
        /// QueryBounds and QueryOutline take an envelope and a polygon from the caller instead of
        /// returning new ones, so the caller must create those objects first.
        /// </summary>
        public virtual extern void QueryBounds([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope Bounds);
        public virtual extern void QueryOutline([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPolygon Outline);
        public virtual extern ESRI.ArcGIS.Display.ISelectionTracker SelectionTracker
        {
            [return: MarshalAs(UnmanagedType.Interface)] get;
        }
        public virtual extern bool HitTest([In] double x, [In] double y, [In] double Tolerance);
        /// <summary>
        /// Draw receives an ITrackCancel alongside the display, so a long draw can be cancelled
        /// through it.
        /// </summary>
        public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ITrackCancel trackCancel);
        /// <summary>
        /// Activate and Deactivate form a pair, and only Activate receives the display.
        /// </summary>
        public virtual extern void Activate([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display);
        public virtual extern void Deactivate();
        public virtual extern bool Locked
        {
            get;
            [param: In] set;
        }

        /// <summary>
        /// These public Name, Type, AutoTransform and CustomProperty members answer
        /// IElementProperties; strings marshal as BSTR and CustomProperty as a VARIANT through
        /// UnmanagedType.Struct.
        /// </summary>
        public virtual extern string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        public virtual extern string Type
        {
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        public virtual extern bool AutoTransform
        {
            get;
            [param: In] set;
        }
        public virtual extern object CustomProperty
        {
            [return: MarshalAs(UnmanagedType.Struct)] get;
            [param: In, MarshalAs(UnmanagedType.Struct)] set;
        }

        /// <summary>
        /// IElementProperties2 declares the same four properties, so they are implemented
        /// explicitly and reached only through an IElementProperties2 reference, while the public
        /// ones above serve every other call.
        /// </summary>
        extern string ESRI.ArcGIS.Carto.IElementProperties2.Name
        {
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        extern string ESRI.ArcGIS.Carto.IElementProperties2.Type
        {
            [return: MarshalAs(UnmanagedType.BStr)] get;
            [param: In, MarshalAs(UnmanagedType.BStr)] set;
        }
        extern bool ESRI.ArcGIS.Carto.IElementProperties2.AutoTransform
        {
            get;
            [param: In] set;
        }
        extern object ESRI.ArcGIS.Carto.IElementProperties2.CustomProperty
        {
            [return: MarshalAs(UnmanagedType.Struct)] get;
            [param: In, MarshalAs(UnmanagedType.Struct)] set;
        }
        public virtual extern bool CanRotate();
        public virtual extern double ReferenceScale
        {
            get;
            [param: In] set;
        }

        /// <summary>
        /// SpatialReference is read and written as an interface pointer; FixedAspectRatio is
        /// settable, but FixedSize has only a getter.
        /// </summary>
        public virtual extern ESRI.ArcGIS.Geometry.ISpatialReference SpatialReference
        {
            [return: MarshalAs(UnmanagedType.Interface)] get;
            [param: In, MarshalAs(UnmanagedType.Interface)] set;
        }

        public virtual extern bool FixedAspectRatio
        {
            get;
            [param: In] set;
        }
        public virtual extern bool FixedSize
        {
            get;
        }

        /// <summary>
        /// These five members implement ITransform2D: Move shifts by dx and dy, MoveVector by a
        /// line's displacement, Scale and Rotate act about a given origin, and Transform applies an
        /// ITransformation in the stated direction.
        /// </summary>
        public virtual extern void Move(double dx, double dy);
        public virtual extern void MoveVector([MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.ILine v);
        public virtual extern void Scale([MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint Origin, double sx, double sy);
        public virtual extern void Rotate([MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint Origin, double rotationAngle);
        public virtual extern void Transform(ESRI.ArcGIS.Geometry.esriTransformDirection direction, [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.ITransformation transformation);

        /// <summary>
        /// Symbol is implemented explicitly for IMarkerElement, so the marker symbol is read or set
        /// only after casting to that interface.
        /// </summary>
        extern ESRI.ArcGIS.Display.IMarkerSymbol ESRI.ArcGIS.Carto.IMarkerElement.Symbol
        {
            [return: MarshalAs(UnmanagedType.Interface)] get;
            [param: In, MarshalAs(UnmanagedType.Interface)] set;
        }

        /// <summary>
        /// Serialize and Deserialize write and read the element through an IXMLSerializeData object
        /// supplied by the caller.
        /// </summary>
        public virtual extern void Serialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IXMLSerializeData data);
        public virtual extern void Deserialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IXMLSerializeData data);

        /// <summary>
        /// These four members implement IPropertySupport, and every object they take or return
        /// crosses as a raw IUnknown pointer.
        /// </summary>
        public virtual extern bool Applies([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
        public virtual extern bool CanApply([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object get_Current([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Apply([In, MarshalAs(UnmanagedType.IUnknown)] object NewObject);

        /// <summary>
        /// These five members implement IPersistStream: GetClassID reports the CLSID, Load and Save
        /// use an IStream, and GetSizeMax returns a _ULARGE_INTEGER.
        /// </summary>
        public virtual extern void GetClassID(out System.Guid pClassID);
        public virtual extern void IsDirty();
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IStream pstm);
        /// <summary>
        /// fClearDirty is an int used as a COM BOOL, where any nonzero value counts as true.
        /// </summary>
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IStream pstm, [In] int fClearDirty);
        public virtual extern void GetSizeMax(out ESRI.ArcGIS.esriSystem._ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Clone, Assign, IsEqual and IsIdentical implement IClone, taking and returning other
        /// objects as IClone pointers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.esriSystem.IClone Clone();
        public virtual extern void Assign([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IClone src);
        public virtual extern bool IsEqual([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IClone other);
        public virtual extern bool IsIdentical([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IClone other);
    }
    #endregion
}
