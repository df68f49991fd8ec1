/*
 * Wraps a COM object that holds an indexed list of feature classes, which callers add to, search,
 * remove from by index and clear. Each extern InternalCall member forwards straight to the COM
 * side.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
    [Guid("3D04C0F1-845B-4BD5-AAD3-FAF7F73D4FE3")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class MapTopologyClass : MapTopology, IMapTopology
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveClass([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearClasses();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddClass([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureClass fclass);
        /// <summary>
        /// The returned int is a position of the same kind that RemoveClass takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FindClass([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureClass fclass);
    }
}
