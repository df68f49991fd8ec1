/*
 * Names sketch constraint kinds; zero, the default, is esriConstraintNone.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
	[Guid("AF74B360-4344-11D2-84D7-0000F875B9C6")]
	public enum esriSketchConstraint
	{
		esriConstraintNone,
		esriConstraintAngle,
		esriConstraintDistance
	}
}
