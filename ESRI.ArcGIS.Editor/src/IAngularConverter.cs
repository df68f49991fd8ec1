/*
 * Declares a COM interface for converting an angle between direction types and units. Each call
 * names the direction type and units, and values go in and out either as doubles or as BSTR
 * strings.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
	[Guid("1B64B6B4-1434-4172-8666-BBF83E5C467B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IAngularConverter
	{
		/// <summary>
		/// Returns a bool instead of throwing, so the caller has to check it.
		/// </summary>
		bool SetAngle([In] double Angle, [In] esriDirectionType dt, [In] esriDirectionUnits du);

		double GetAngle([In] esriDirectionType dt, [In] esriDirectionUnits du);

		bool SetString([In, MarshalAs(UnmanagedType.BStr)] string Angle, [In] esriDirectionType dt, [In] esriDirectionUnits du);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetString([In] esriDirectionType dt, [In] esriDirectionUnits du, [In] int precision);
	}
}
