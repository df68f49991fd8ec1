/*
 * Defines three GUID-tagged enums that list the commit types, ink collection modes and gestures
 * used with the ETPC names. Each enum is numbered from zero upward without gaps.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
    /// <summary>
    /// The TPC Tool commit types
    /// </summary>
    [Guid("78837DFB-52A3-4CB4-8650-1CBCD26A10A5")]
    public enum ESRITPCToolCommitType
    {
        /// <summary>
        /// The explicit values fix the integers that COM sees, so reordering the members would not
        /// change what each name means across the boundary.
        /// </summary>
        ETPC_Manual = 0,
        ETPC_AutoGraphic = 1,
        ETPC_AutoText = 2,
    }

    /// <summary>
    /// The TPC ink collection modes.
    /// </summary>
    [Guid("A5862AB2-D789-4D6D-8F93-1362E552C443")]
    public enum ESRITPCInkCollectionMode
    {
        ETPC_NotCollecting = 0,
        ETPC_GesturesOnly = 1,
        ETPC_InkAndGestures = 2,
    }

    /// <summary>
    /// The TPC gestures.
    /// </summary>
    [Guid("E1685F69-E1AF-49BD-B61E-AB57046003F7")]
    public enum ESRITPCGestures
    {
        /// <summary>
        /// Gesture values run from 0 to 12 in this order, and any code that stores or exchanges
        /// them as integers depends on this numbering.
        /// </summary>
        ETPC_DownLeft = 0,
        ETPC_RightUp = 1,
        ETPC_Scratchout = 2,
        ETPC_ChevronLeft = 3,
        ETPC_ChevronRight = 4,
        ETPC_ChevronUp = 5,
        ETPC_ChevronDown = 6,
        ETPC_SemiCircleLeft = 7,
        ETPC_SemiCircleRight = 8,
        ETPC_ArrowLeft = 9,
        ETPC_ArrowRight = 10,
        ETPC_ArrowUp = 11,
        ETPC_ArrowDown = 12,
    }
}
