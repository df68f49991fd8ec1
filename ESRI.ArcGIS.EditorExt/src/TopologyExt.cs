/*
 * Defines three COM-visible enumerations for topology symbols, topology event hints and which
 * features an analysis covers, each with a fixed Guid so COM clients see a stable type identity.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
    [Guid("01084232-F7D9-4AC6-BF20-897B108907EF"),
    ComVisible(true)]
    public enum esriTopologyElementSymbol
    {
        /// <summary>
        /// Each later member is built from the one before, so the values are 1, 2 and 3; changing
        /// this value moves both.
        /// </summary>
        esriTESelectedNodeSymbol = 1,
        esriTESelectedEdgeSymbol = esriTESelectedNodeSymbol + 1,
        esriTENodeSymbol = esriTESelectedEdgeSymbol + 1
    }

    [Guid("218FAF18-4F04-48FF-A8A4-F074CDA2BFE6"),
    ComVisible(true)]
    public enum esriTEEventHint
    {
        esriTENone = 0,
        esriTEFixedActiveErrors = 1,
        esriTEDeletedActiveErrors = 2,
        esriTEValidate = 3,
    }

    [Guid("8090102B-F2CA-11D2-9F6A-00C04F6BDF0E"),
    ComVisible(true)]
    public enum esriAnalysisType
    {
        esriAnalysisOnAllFeatures = 0,
        esriAnalysisOnSelectedFeatures = 1,
        esriAnalysisOnNonSelectedFeatures = 2
    }
}
