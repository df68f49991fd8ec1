/*
 * Names four course kinds, implicitly numbered 0 through 3 in order.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
	[Guid("C2E59BFF-45EB-4EB1-9B88-EE24A61C6B16")]
	public enum esriCourseType
	{
		esriCTDirectionDistance,
		esriCTAngleDistance,
		esriCTCurve,
		esriCTTangentCurve
	}
}
