/*
 * Extends the editor COM interface with read-only access to the application, edit state, map,
 * screen display, edit and scratch workspaces, the edit selection and its count. It also exposes
 * the list of edit tasks, the current task, the selection anchor and a location point, plus a
 * reset of the auxiliary anchor location. COM interop does not append a base interface's slots, so
 * the IEditor members are redeclared in this body, and the vtable is laid out purely by the
 * declaration order here.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.Editor
{
    [ComImport, TypeLibType((short) 256), Guid("7FA2AABD-A885-4F52-B538-969E8B464CBC"), InterfaceType((short) 1)]
    public interface IEditor2 : IEditor
    {
        [DispId(0x60020000)]
        AppRef Parent { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020001)]
        esriEditState EditState { get; }
        [DispId(0x60020002)]
        IMap Map { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020003)]
        IScreenDisplay Display { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020004)]
        IWorkspace EditWorkspace { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020005)]
        IWorkspace ScratchWorkspace { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// These new redeclarations hide the IEditor versions on this type and give them slots in
        /// IEditor2's own table, interleaved with the properties; their order must not change.
        /// </summary>
        new void StartEditing([In, MarshalAs(UnmanagedType.Interface)] IWorkspace workspace);
        new void StopEditing([In] bool saveChanges);
        new bool HasEdits();
        new void StartOperation();
        new void AbortOperation();
        new void StopOperation([In, MarshalAs(UnmanagedType.BStr)] string menuText);
        new void UndoOperation();
        new void RedoOperation();
        new void EnableUndoRedo([In] bool enabled);
        new void DelayEvents([In] bool delay);
        [DispId(0x60020010)]
        IEnumFeature EditSelection { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x60020011)]
        int SelectionCount { get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        IExtension FindExtension([In, MarshalAs(UnmanagedType.Interface)] UID extensionID);
        [DispId(0x60020013)]
        int TaskCount { get; }
        /// <summary>
        /// IndexerName makes the indexer appear as a property named Task to COM and other
        /// languages, while C# callers write editor[index]; TaskCount gives the number of tasks to
        /// index over.
        /// </summary>
        [DispId(0x60020014), IndexerName("Task")]
        IEditTask this[[In] int index] { [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// CurrentTask is the only settable property in this interface; the setter takes the task
        /// as a COM interface pointer.
        /// </summary>
        [DispId(0x60020015)]
        IEditTask CurrentTask { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface), In] set; }
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeometry CreateSearchShape([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumFeature SearchSelection([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
        new void InvertAgent([In, MarshalAs(UnmanagedType.Interface)] IPoint loc, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hdc);
        [DispId(0x6002001a)]
        IAnchorPoint SelectionAnchor { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x6002001b)]
        IPoint Location { [return: MarshalAs(UnmanagedType.Interface)] get; }
        void ResetAuxiliarySelectionAnchorLocation();
    }
}
