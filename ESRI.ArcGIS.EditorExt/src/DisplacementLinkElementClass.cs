/*
 * Declares a COM-imported, creatable class that gives managed code access to a native displacement
 * link element through thirteen element, graphics, transform, persistence and cloning interfaces.
 * Every member is extern and has no managed body, so each call goes through the runtime-callable
 * wrapper to the native object registered under the class GUID. The marshaling attributes decide
 * how arguments cross that boundary: interfaces travel as COM interface pointers, strings as BSTRs
 * and object values as VARIANTs. Some properties appear both as public get_/set_ methods and as
 * explicit interface properties, so which member a caller reaches depends on the type of the
 * reference it holds.
 */
using System;
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.EditorExt {
    /// <summary>
    /// ComImport and the Guid attribute bind this type to a native coclass, so new creates that
    /// coclass through COM, which FCanCreate allows; ClassInterfaceType.None means no extra class
    /// interface is generated, leaving only the listed interfaces visible to COM.
    /// </summary>
    [ComImport()]
    [Guid("6E8F2D84-F96D-4E6A-9B5E-86389FCF1FFA")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class DisplacementLinkElementClass : DisplacementLinkElement, ESRI.ArcGIS.Carto.IElement, ESRI.ArcGIS.Carto.IElementProperties, ESRI.ArcGIS.Carto.IElementProperties2, IDisplacementLinkElement, ESRI.ArcGIS.Carto.IGraphicElement, ESRI.ArcGIS.Carto.IBoundsProperties, ESRI.ArcGIS.Geometry.ITransform2D, ESRI.ArcGIS.esriSystem.IPropertySupport, ESRI.ArcGIS.Carto.IElementEditVertices, ESRI.ArcGIS.Carto.ILineElement, ESRI.ArcGIS.esriSystem.IXMLSerialize, ESRI.ArcGIS.esriSystem.IPersistStream, ESRI.ArcGIS.esriSystem.IClone {
        /// <summary>
        /// Returned interfaces come back as COM interface pointers, and the runtime wraps them, so
        /// callers receive a wrapper around the native geometry.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ESRI.ArcGIS.Geometry.IGeometry get_Geometry();
        public extern virtual void set_Geometry([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IGeometry pGeometry);
        /// <summary>
        /// QueryBounds and QueryOutline return nothing and take the envelope or polygon as an [In]
        /// interface argument, so any result can only come back through that caller-supplied
        /// object, which must already exist before the call.
        /// </summary>
        public extern virtual void QueryBounds(
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display, 
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IEnvelope Bounds);
        
        public extern virtual void QueryOutline(
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display, 
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPolygon Outline);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ESRI.ArcGIS.Display.ISelectionTracker get_SelectionTracker();
        
        
        public extern virtual bool HitTest(
                        [In] double x, 
                        [In] double y, 
                        [In] double Tolerance);
        
        /// <summary>
        /// Draw receives an ITrackCancel alongside the display, so the native drawing code is
        /// handed a cancel tracker together with the target display.
        /// </summary>
        public extern virtual void Draw(
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display, 
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ITrackCancel trackCancel);
        
        public extern virtual void Activate([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display);
        
        public extern virtual void Deactivate();
        
        public extern virtual bool get_Locked();
        
        public extern virtual void set_Locked([In] bool pLocked);
        
        /// <summary>
        /// Name and Type cross the boundary as BSTRs, so a managed null or empty string is
        /// converted to its BSTR form on the way in, and the returned BSTR is turned back into a
        /// managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Name();
        
        public extern virtual void set_Name([In, MarshalAs(UnmanagedType.BStr)] string Name);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Type();
        public extern virtual void set_Type([In, MarshalAs(UnmanagedType.BStr)] string Name);
        

        public extern virtual bool get_AutoTransform();
        
        public extern virtual void set_AutoTransform([In] bool AutoTransform);
        
        /// <summary>
        /// UnmanagedType.Struct on an object parameter means a COM VARIANT, so only values that the
        /// interop layer can convert to a VARIANT can be stored in CustomProperty.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        public extern virtual object get_CustomProperty();
        
        public extern virtual void set_CustomProperty([In, MarshalAs(UnmanagedType.Struct)] object CustomProperty);
        /// <summary>
        /// The IElementProperties2 properties are implemented explicitly, so they are reachable
        /// only through a reference typed as IElementProperties2 and not on the class itself.
        /// </summary>
        extern string ESRI.ArcGIS.Carto.IElementProperties2.Name {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern string ESRI.ArcGIS.Carto.IElementProperties2.Type {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        extern bool ESRI.ArcGIS.Carto.IElementProperties2.AutoTransform {
            get;
            [param: In()]
            set;
        }
        extern object ESRI.ArcGIS.Carto.IElementProperties2.CustomProperty {
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        public extern virtual bool CanRotate();
        
        public extern virtual double get_ReferenceScale();
        
        public extern virtual void set_ReferenceScale([In] double ReferenceScale);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ESRI.ArcGIS.Geometry.ISpatialReference get_SpatialReference();
        
        public extern virtual void set_SpatialReference([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.ISpatialReference spatialRef);
        
        public extern virtual bool get_FixedAspectRatio();
        public extern virtual void set_FixedAspectRatio([In] bool flag);
        public extern virtual bool get_FixedSize();
        
        
        /// <summary>
        /// These transform members carry no [In] attribute, but non-ref parameters still marshal
        /// inward only, so the direction matches the members above.
        /// </summary>
        public extern virtual void Move(
                        double dx, 
                        double dy);
        
        public extern virtual void MoveVector([MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.ILine v);
        
        public extern virtual void Scale(
                        [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint Origin, 
                        double sx, 
                        double sy);
        
        public extern virtual void Rotate(
                        [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint Origin, 
                        double rotationAngle);
        
        public extern virtual void Transform(
                        ESRI.ArcGIS.Geometry.esriTransformDirection direction, 
                        [MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.ITransformation transformation);
        
        /// <summary>
        /// The IPropertySupport members take and return bare IUnknown values, so callers must cast
        /// each result to the interface they need before using it.
        /// </summary>
        public extern virtual bool Applies([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
        
        public extern virtual bool CanApply([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
        
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public extern virtual object get_Current([In, MarshalAs(UnmanagedType.IUnknown)] object pUnk);
        
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public extern virtual object Apply([In, MarshalAs(UnmanagedType.IUnknown)] object NewObject);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ESRI.ArcGIS.Display.ISelectionTracker GetMoveVerticesSelectionTracker();
        
        public extern virtual bool get_MovingVertices();
        
        public extern virtual void set_MovingVertices([In] bool flag);
        
        /// <summary>
        /// Symbol is an explicit ILineElement property, so the line symbol can only be read or set
        /// through an ILineElement reference.
        /// </summary>
        extern ESRI.ArcGIS.Display.ILineSymbol ESRI.ArcGIS.Carto.ILineElement.Symbol {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Serialize and Deserialize exchange state through an IXMLSerializeData object supplied by
        /// the caller.
        /// </summary>
        public extern virtual void Serialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IXMLSerializeData data);
        
        public extern virtual void Deserialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IXMLSerializeData data);
        
        /// <summary>
        /// The class ID comes back through an out parameter instead of a return value.
        /// </summary>
        public extern virtual void GetClassID(out System.Guid pClassID);
        
        public extern virtual void IsDirty();
        
        public extern virtual void Load([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IStream pstm);
        
        /// <summary>
        /// fClearDirty is the COM BOOL passed as an int: zero means false, and any nonzero value
        /// means true.
        /// </summary>
        public extern virtual void Save(
                        [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IStream pstm, 
                        [In] int fClearDirty);
        
        /// <summary>
        /// The maximum size is reported through an out _ULARGE_INTEGER, the COM struct that holds
        /// an unsigned 64-bit count.
        /// </summary>
        public extern virtual void GetSizeMax(out ESRI.ArcGIS.esriSystem._ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Clone returns an IClone, so callers must cast the copy back to the element interface
        /// they need; Assign, IsEqual and IsIdentical likewise take the other object as an IClone.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual ESRI.ArcGIS.esriSystem.IClone Clone();
        
        public extern virtual void Assign([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IClone src);
        
        public extern virtual bool IsEqual([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IClone other);
        
        public extern virtual bool IsIdentical([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IClone other);
    }
}
