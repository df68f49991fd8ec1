/*
 * Selects whether snap tolerance is measured in pixels (0) or map units (1).
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
	[Guid("F2EDD530-E2D5-11D2-9F28-00C04F6BC979")]
	public enum esriSnapToleranceUnits
	{
		esriSnapTolerancePixels,
		esriSnapToleranceMapUnits
	}
}
