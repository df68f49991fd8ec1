/*
 * Declares the base editor COM interface. It starts and stops an edit session on an IWorkspace,
 * checks for edits, and brackets changes in operations that can be aborted, undone and redone. It
 * can switch undo/redo and event delay on or off, find extensions by UID, and run point-based
 * search and agent drawing; StopOperation's menuText travels as a BSTR.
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
    [ComImport, Guid("2866E6B0-C00B-11D0-802B-0000F8037368"), TypeLibType((short) 256), InterfaceType((short) 1)]
    public interface IEditor
    {
        void StartEditing([In, MarshalAs(UnmanagedType.Interface)] IWorkspace workspace);
        void StopEditing([In] bool saveChanges);
        bool HasEdits();
        void StartOperation();
        void AbortOperation();
        void StopOperation([In, MarshalAs(UnmanagedType.BStr)] string menuText);
        void UndoOperation();
        void RedoOperation();
        void EnableUndoRedo([In] bool enabled);
        void DelayEvents([In] bool delay);
        [return: MarshalAs(UnmanagedType.Interface)]
        IExtension FindExtension([In, MarshalAs(UnmanagedType.Interface)] UID extensionID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGeometry CreateSearchShape([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumFeature SearchSelection([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
        /// <summary>
        /// The device context handle is passed as a 32-bit int tagged with the OLE_HANDLE alias
        /// rather than as an IntPtr.
        /// </summary>
        void InvertAgent([In, MarshalAs(UnmanagedType.Interface)] IPoint loc, [In, ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hdc);
    }
}
