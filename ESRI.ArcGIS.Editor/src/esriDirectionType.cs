/*
 * Numbering starts at 1, so zero or a default value matches no member.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
	[Guid("97581537-B22B-4815-AC26-E3823575AB17")]
	public enum esriDirectionType
	{
		esriDTNorthAzimuth = 1,
		esriDTSouthAzimuth,
		esriDTPolar,
		esriDTQuadrantBearing
	}
}
