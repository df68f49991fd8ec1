/*
 * Declares a COM enumerator over field pairs: each Next call yields a source IField and a target
 * IField through two out parameters instead of a return value, and Reset returns nothing.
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
    [ComImport, TypeLibType((short) 256), Guid("07009C64-183B-4AA9-801F-AD8665449C79"), InterfaceType((short) 1)]
    public interface IEnumFieldMap
    {
        void Next([MarshalAs(UnmanagedType.Interface)] out IField ppSourceField, [MarshalAs(UnmanagedType.Interface)] out IField ppTargetField);
        void Reset();
    }
}
