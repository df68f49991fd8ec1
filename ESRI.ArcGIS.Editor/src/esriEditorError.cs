/*
 * Holds one error code, 514, and any other integer matches no member.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
	[Guid("C3D6F36C-8303-4F08-BFB0-2C0F4470BDCF")]
	public enum esriEditorError
	{
		E_EDITOR_CANTEDITAIWORKSPACE = 514
	}
}
