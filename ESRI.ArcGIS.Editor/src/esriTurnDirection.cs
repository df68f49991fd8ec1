/*
 * Names the two turn directions: left is 0 and right is 1.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
	[Guid("013B274C-ABFC-4C07-8470-2DAEFDC9BB72")]
	public enum esriTurnDirection
	{
		esriTDLeft,
		esriTDRight
	}
}
