/*
 * Members carry explicit, non-contiguous values, so integer conversions must use those values, not
 * positions.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
	[Guid("3FF1C5DA-BD2A-4F86-A29E-A89089A81BF1")]
	public enum esriDirectionUnits
	{
		esriDURadians = 9101,
		esriDUDecimalDegrees = 2,
		esriDUDegreesMinutesSeconds = 3,
		esriDUGradians = 9105,
		esriDUGons = 9106
	}
}
