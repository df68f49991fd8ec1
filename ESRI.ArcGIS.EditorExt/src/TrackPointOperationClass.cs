/*
 * Wraps a native COM operation object that is initialised from a tracking tool and a point through
 * Init. It exposes the object through IOperation, ITrackPointOperation and IEditOperation. Because
 * IOperation and IEditOperation declare members with identical names, one set is public and the
 * other is implemented explicitly, and each call reaches the native object through the interface
 * used to make it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.EditorExt
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("81DA63DD-D15C-4D2F-833C-547B991B81D6")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class TrackPointOperationClass : TrackPointOperation, ESRI.ArcGIS.SystemUI.IOperation, ESRI.ArcGIS.EditorExt.ITrackPointOperation, ESRI.ArcGIS.Carto.IEditOperation
	{
		#region IOperation Members

	
		/// <summary>
		/// The public members implement IOperation. The string getter converts a BSTR, and the bool
		/// getters forward to that interface's members on the native object.
		/// </summary>
		public virtual extern string MenuString
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	
		public virtual extern bool CanUndo
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	
		public virtual extern bool CanRedo
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Do();
	
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Undo();
	
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Redo();
		#endregion
	
		#region ITrackPointOperation Members
	
		/// <summary>
		/// Both arguments are marshaled as interface pointers, so the native object receives
		/// references to the caller's tool and point, not copies.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Init([In, MarshalAs(UnmanagedType.Interface)] ITrackingTool tool, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point);
		#endregion 

		#region IEditOperation Properties
		/// <summary>
		/// IEditOperation repeats the IOperation member names, so its members are implemented
		/// explicitly. A call made through an IEditOperation reference is dispatched to that
		/// interface on the COM object, and these members cannot be reached from a
		/// TrackPointOperationClass variable without a cast.
		/// </summary>
		extern string ESRI.ArcGIS.Carto.IEditOperation.MenuString
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		extern bool ESRI.ArcGIS.Carto.IEditOperation.CanUndo
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		extern bool ESRI.ArcGIS.Carto.IEditOperation.CanRedo
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		#endregion 
		#region IEditOperation Members

		/// <summary>
		/// The explicit Do, Undo and Redo likewise reach only the IEditOperation members. Whether
		/// they behave like the public IOperation versions depends on the native object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Carto.IEditOperation.Do();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Carto.IEditOperation.Undo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Carto.IEditOperation.Redo();
		#endregion
	}
}
