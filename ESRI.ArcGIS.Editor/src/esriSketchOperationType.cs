/*
 * Names four sketch operation kinds numbered 0 to 3, with zero, the default, being the general
 * case.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
	[Guid("2306FA3E-2D40-4EBC-BBF5-F11FDA619601")]
	public enum esriSketchOperationType
	{
		esriSketchOperationGeneral,
		esriSketchOperationVertexAdded,
		esriSketchOperationVertexDeleted,
		esriSketchOperationVertexMoved
	}
}
