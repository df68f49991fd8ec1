/*
 * Provides a managed handle on a native path trace task that also implements
 * ITracePathTaskResults. Construction activates the COM class with this Guid, and the ITraceTask
 * calls are forwarded to it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("C6E19B35-F1B2-11D2-9F68-00C04F6BDF0E")]
	[ComImport]
	public class TracePathTaskClass : TracePathTask, ITraceTask, ITraceTaskResults, ITracePathTaskResults
	{
		#region ITraceTask Members

	
		/// <summary>
		/// The analysis extension crosses as an interface pointer. OnTraceExecution, which follows,
		/// takes no arguments and returns nothing to managed code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.Interface)] IUtilityNetworkAnalysisExt utilityNetworkAnalysis);
	
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnTraceExecution();
		#endregion
	}
}
