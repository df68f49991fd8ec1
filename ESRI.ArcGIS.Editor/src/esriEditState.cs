/*
 * Names three edit states; the default value 0 is esriStateNotEditing.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
	[Guid("929C8DC0-A0E0-11D2-8526-0000F875B9C6")]
	public enum esriEditState
	{
		esriStateNotEditing,
		esriStateEditing,
		esriStateEditingUnfocused
	}
}
