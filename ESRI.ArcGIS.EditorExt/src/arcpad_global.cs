/*
 * Defines two COM-visible enumerations: the extent choices for an export, and a run of error
 * codes.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
    [Guid("E7C29926-5527-47FB-B98C-286D3F5357A5"),
    ComVisible(true)]
    public enum esriAPSpatialExtentOption
    {
        esriAPExportCurrentExtent = 0,
        esriAPExportFullExtent = 1,
        esriAPExportCurrentSelectionExtent = 2,
        esriAPExportGraphicSelectionExtent = 3
    }

    [Guid("FDE6C72B-96FB-430E-B8E9-DE3E0F97BC8F"),
    ComVisible(true)]
    public enum arcpadError
    {
        /// <summary>
        /// unchecked is needed because 0x80040101 is larger than int.MaxValue, so the cast wraps to
        /// a negative int. Each later code is one more than the code before it.
        /// </summary>
        ARCPAD_E_OPERATION_FAILED = unchecked((int)0x80040101),
        ARCPAD_E_LAYER_ALREADY_EXISTS = ARCPAD_E_OPERATION_FAILED + 1,
        ARCPAD_E_NO_CHANGED_ROWS = ARCPAD_E_LAYER_ALREADY_EXISTS + 1,
        ARCPAD_E_EXTENT_OUTSIDE_OF_LAYERS = ARCPAD_E_NO_CHANGED_ROWS + 1,
        ARCPAD_E_NOT_EDITABLE = ARCPAD_E_EXTENT_OUTSIDE_OF_LAYERS + 1,
        ARCPAD_E_INCONSISTENT_SPATIALREFERENCE = ARCPAD_E_NOT_EDITABLE + 1
    }
}
