/*
 * Provides a managed handle on a native upstream trace task. Construction activates the COM class
 * with this Guid, and both ITraceTask calls are forwarded to that native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("FD31AD61-B971-11D2-BABD-00C04FA33C20")]
	[ComImport]
	public class TraceUpstreamTaskClass : TraceUpstreamTask, ITraceTask, ITraceTaskResults
	{
		#region ITraceTask Members

	
		/// <summary>
		/// OnCreate receives the utility network analysis extension as an interface pointer, which
		/// is the same signature the downstream and path tasks use.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.Interface)] IUtilityNetworkAnalysisExt utilityNetworkAnalysis);
	
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnTraceExecution();

		#endregion
	}
}
