using System;
using System.ComponentModel;
using System.Threading;

namespace AsyncUtils
{
	/// <summary>
	/// Runs DoWork on a background thread and raises Completed, Cancelled or Failed on the
	/// thread of the form handed to the constructor.
	/// </summary>
	public abstract class AsyncOperation
	{
		private readonly ISynchronizeInvoke m_Target;
		private Thread m_Thread = null;
		private bool m_CancelRequested = false;
		private bool m_CancelAcknowledged = false;

		public event EventHandler Completed;
		public event EventHandler Cancelled;
		public event ThreadExceptionEventHandler Failed;

		protected AsyncOperation(ISynchronizeInvoke target)
		{
			m_Target = target;
		}

		/// <summary>
		/// Set by CancelAndWait; DoWork polls it and answers with AcknowledgeCancel.
		/// </summary>
		protected bool CancelRequested
		{
			get { lock (this) { return m_CancelRequested; } }
		}

		protected abstract void DoWork();

		public void Start()
		{
			lock (this)
			{
				m_Thread = new Thread(Run);
				m_Thread.IsBackground = true;
				m_Thread.Start();
			}
		}

		/// <summary>
		/// Asks the work to stop and waits until it has ended.
		/// </summary>
		public void CancelAndWait()
		{
			Thread thread;
			lock (this)
			{
				m_CancelRequested = true;
				thread = m_Thread;
			}
			if (thread != null && thread != Thread.CurrentThread)
				thread.Join();
		}

		protected void AcknowledgeCancel()
		{
			lock (this) { m_CancelAcknowledged = true; }
		}

		private void Run()
		{
			try
			{
				DoWork();
			}
			catch (Exception ex)
			{
				Raise(Failed, new ThreadExceptionEventArgs(ex));
				return;
			}
			bool cancelled;
			lock (this) { cancelled = m_CancelAcknowledged; }
			Raise(cancelled ? Cancelled : Completed, EventArgs.Empty);
		}

		// BeginInvoke, so a form that waits in CancelAndWait on its own thread is not deadlocked.
		private void Raise(Delegate handler, EventArgs e)
		{
			if (handler == null)
				return;
			if (m_Target != null && m_Target.InvokeRequired)
				m_Target.BeginInvoke(handler, new object[] { this, e });
			else
				handler.DynamicInvoke(this, e);
		}
	}
}
