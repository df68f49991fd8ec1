/*
 * Names four curve parameters, implicitly numbered 0 through 3.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
	[Guid("D77E9E87-EBA3-46B9-AC72-A6229757F818")]
	public enum esriCurveParameter
	{
		esriCPChord,
		esriCPAngle,
		esriCPArc,
		esriCPRadius
	}
}
