/*
 * Names three curve direction kinds, numbered 0 to 2 in order.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
	[Guid("B33AFCEC-B886-4C38-B175-0FBE06773D51")]
	public enum esriCurveDirectionType
	{
		esriCDTChord,
		esriCDTRadial,
		esriCDTTangent
	}
}
