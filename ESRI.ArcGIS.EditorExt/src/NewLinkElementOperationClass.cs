/*
 * Exposes a creatable COM element operation that is handed a name and an enumeration of elements
 * and is then run, undone and redone. Each member is extern with InternalCall and forwards to the
 * COM object. The IOperation members are implemented both explicitly and as public virtual
 * members, so a call through an IOperation reference reaches the explicit entries and a call
 * through the class reference reaches the public ones.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("35920C4D-019E-464D-841F-BAAD21A4E1BD")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class NewLinkElementOperationClass : NewLinkElementOperation, ESRI.ArcGIS.Carto.IElementOperation, ESRI.ArcGIS.SystemUI.IOperation, INewLinkElementOperation
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Do();
        extern string ESRI.ArcGIS.SystemUI.IOperation.MenuString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        extern bool ESRI.ArcGIS.SystemUI.IOperation.CanUndo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        extern bool ESRI.ArcGIS.SystemUI.IOperation.CanRedo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// When a class has both an explicit and a public member with this signature, C# binds
        /// IOperation.Do to the explicit one, so the public Do above does not serve IOperation
        /// references.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.SystemUI.IOperation.Do();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.SystemUI.IOperation.Undo();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ESRI.ArcGIS.SystemUI.IOperation.Redo();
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
        /// Name and Elements have only setters, so values handed to the COM object cannot be read
        /// back through this wrapper.
        /// </summary>
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        public virtual extern ESRI.ArcGIS.Carto.IEnumElement Elements
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
    }
}
