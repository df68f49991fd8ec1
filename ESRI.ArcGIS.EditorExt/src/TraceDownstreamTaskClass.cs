/*
 * Provides a managed handle on a native downstream trace task. ComImport makes construction
 * activate the COM class with this Guid, and both ITraceTask calls are forwarded to that object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
	[Guid("D1817633-B971-11D2-BABD-00C04FA33C20")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class TraceDownstreamTaskClass : TraceDownstreamTask, ITraceTask, ITraceTaskResults
	{
		#region ITraceTask Members

		/// <summary>
		/// The utility network analysis extension is passed as an interface pointer, so the task
		/// receives a reference to the caller's extension object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.Interface)] IUtilityNetworkAnalysisExt utilityNetworkAnalysis);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnTraceExecution();
		#endregion
	}
}
