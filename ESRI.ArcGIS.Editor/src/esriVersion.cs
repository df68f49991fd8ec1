/*
 * Names three version kinds, numbered 0 to 2 in declared order.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
	[Guid("121A14E2-96B0-11D2-8526-0000F875B9C6")]
	public enum esriVersion
	{
		esriReconcileVersion,
		esriPreReconcileVersion,
		esriStartEditingVersion
	}
}
