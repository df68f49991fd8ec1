/*
 * Exposes a creatable COM edit operation that is given an adjustment, an editor and a polygon area
 * through Init and is then run, undone and redone through its operation interfaces. Every member
 * is extern with InternalCall, so the runtime forwards each call to the COM object and no managed
 * logic runs. The IEditOperation members are also implemented explicitly, so which entry a call
 * reaches depends on the type of reference the caller holds.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
    /// <summary>
    /// With ComImport and FCanCreate, new LimitedAdjustmentAreaOperationClass() creates the COM
    /// class registered under this Guid, and ClassInterfaceType.None means no class interface is
    /// generated.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("90122750-1789-4770-BC4A-5E5D00377F43")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class LimitedAdjustmentAreaOperationClass : LimitedAdjustmentAreaOperation, ESRI.ArcGIS.SystemUI.IOperation, ILimitedAdjustmentAreaOperation, ESRI.ArcGIS.Carto.IEditOperation
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Do();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Carto.IEditOperation.Do();
        extern string ESRI.ArcGIS.Carto.IEditOperation.MenuString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        extern bool ESRI.ArcGIS.Carto.IEditOperation.CanUndo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        extern bool ESRI.ArcGIS.Carto.IEditOperation.CanRedo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Carto.IEditOperation.Undo();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.Carto.IEditOperation.Redo();
        public virtual extern string MenuString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        public virtual extern bool CanUndo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        public virtual extern bool CanRedo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Undo();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Redo();
        /// <summary>
        /// Init is the only member that takes inputs, and each argument crosses as a COM interface
        /// pointer, so each object passed has to support the interface named in its parameter type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.EditorExt.IAdjustment Adjustment, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Editor.IEditor Editor, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPolygon area);
    }
}
