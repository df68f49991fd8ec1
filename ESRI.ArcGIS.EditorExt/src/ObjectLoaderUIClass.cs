/*
 * Exposes a creatable COM object that takes an editor, is shown or hidden under a parent window,
 * and keeps an indexed list of source names that can be read, deleted one at a time or all
 * together, and counted. Each member is extern with InternalCall and forwards to COM.
 */
using ESRI.ArcGIS.esriSystem;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
    [Guid("12B8D2A9-152F-11D3-9F97-00C04F6BDF0E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class ObjectLoaderUIClass : ObjectLoaderUI, IObjectLoaderUI, IObjectLoaderUIProperties
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Editor([In, MarshalAs(UnmanagedType.Interface)] ref ESRI.ArcGIS.Editor.IEditor Editor);
        /// <summary>
        /// parentHWnd carries the parent window handle as a 32-bit int, as its OLE_HANDLE alias
        /// marks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Show([In] bool Show, [In] bool simpleLoader, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int parentHWnd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.esriSystem.IName GetSourceFullName([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteSourceFullName([In, MarshalAs(UnmanagedType.Interface)] IName sourceName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteAllSources();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int DataSourceCount();
    }
}
