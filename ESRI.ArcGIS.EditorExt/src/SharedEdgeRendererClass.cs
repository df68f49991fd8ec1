/*
 * Declares a runtime-callable wrapper for a COM feature renderer named by the Guid, with every
 * extern member marked InternalCall and forwarded to native code. Its rendering members let a host
 * check CanRender, adjust a query filter, draw a cursor for a given draw phase, and look up
 * per-feature symbols. Its IPersist and IPersistStream members save and restore the renderer's
 * state through a COM IStream.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
    [ComImport]
    [Guid("0D52F4DC-E043-4830-916C-3C365921A300")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(2)]
    public class SharedEdgeRendererClass : SharedEdgeRenderer, ESRI.ArcGIS.Carto.IFeatureRenderer, ESRI.ArcGIS.esriSystem.IPersist, ESRI.ArcGIS.esriSystem.IPersistStream
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanRender([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureClass featClass, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display);

        /// <summary>
        /// Receives the feature class and the query filter that will produce the features passed to
        /// Draw.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrepareFilter([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureClass fc, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IQueryFilter queryFilter);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Draw([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureCursor cursor, [In] ESRI.ArcGIS.esriSystem.esriDrawPhase DrawPhase, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay Display, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ITrackCancel trackCancel);

        /// <summary>
        /// The get_ methods marked SpecialName are accessors for the argument-taking properties
        /// SymbolByFeature and RenderPhase, so they appear as methods carrying their parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Display.ISymbol get_SymbolByFeature([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeature Feature);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern bool get_RenderPhase([In] ESRI.ArcGIS.esriSystem.esriDrawPhase DrawPhase);

        /// <summary>
        /// Setter-only accessor for ExclusionSet; its argument keeps the name p0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_ExclusionSet([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IFeatureIDSet p0);
        /// <summary>
        /// The public GetClassID answers calls made through IPersist or the class type. The
        /// explicit one answers calls made through IPersistStream.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.esriSystem.IPersistStream.GetClassID(out System.Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IStream pstm);
        /// <summary>
        /// fClearDirty is an int flag passed straight through to the native Save.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IStream pstm, [In] int fClearDirty);
        /// <summary>
        /// The size bound comes back in an _ULARGE_INTEGER struct through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax([Out] out ESRI.ArcGIS.esriSystem._ULARGE_INTEGER pcbSize);
    }
}
