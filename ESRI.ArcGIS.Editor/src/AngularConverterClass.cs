/*
 * Declares a COM-creatable angle converter whose extern InternalCall methods forward to the COM
 * object. They set or read an angle as a double or as a string, each time in a caller-chosen
 * direction type and direction unit.
 */
namespace ESRI.ArcGIS.Editor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
	using ESRI.ArcGIS.esriSystem;

	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("4D380153-9B16-41AC-8F9F-A23D9C2DDFE4")]
	public class AngularConverterClass : AngularConverter, IAngularConverter
	{
		/// <summary>
		/// The bool result comes straight back from the COM call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool SetAngle([In] double Angle, [In] esriDirectionType dt, [In] esriDirectionUnits du);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern double GetAngle([In] esriDirectionType dt, [In] esriDirectionUnits du);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool SetString([In, MarshalAs(UnmanagedType.BStr)] string Angle, [In] esriDirectionType dt, [In] esriDirectionUnits du);
		/// <summary>
		/// The string comes back as a BSTR that interop turns into a managed string; precision is
		/// passed through unchanged as an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetString([In] esriDirectionType dt, [In] esriDirectionUnits du, [In] int precision);
	}
}
