using System;

namespace Common.AsyncWorker
{
	/// <summary>
	/// One piece of work for the AsyncWorker: the method to run, the parameters it is handed, and
	/// the time (RequestAge) before which it must not run.
	/// </summary>
	public class clsRequestInfo
	{
		public delegate void DelegateMethodName(object[] parameters);

		public delegate void DelegateCompleted();

		/// <summary>
		/// Raised on the worker thread after MethodName has run.
		/// </summary>
		public event DelegateCompleted Completed;

		public string RequestID { get; private set; }

		public DelegateMethodName MethodName { get; set; }

		/// <summary>
		/// Handed to MethodName as object[].
		/// </summary>
		public object Parameters { get; set; }

		/// <summary>
		/// The request runs no earlier than this time.
		/// </summary>
		public DateTime RequestAge { get; set; }

		public clsRequestInfo(string requestID) : this(requestID, 0)
		{
		}

		/// <summary>
		/// delayMilliseconds puts RequestAge that far past now.
		/// </summary>
		public clsRequestInfo(string requestID, double delayMilliseconds)
		{
			this.RequestID = requestID;
			this.RequestAge = DateTime.Now.AddMilliseconds(delayMilliseconds);
		}

		internal void Run()
		{
			if (this.MethodName != null)
			{
				this.MethodName((object[])this.Parameters);
			}
			DelegateCompleted completed = this.Completed;
			if (completed != null)
			{
				completed();
			}
		}
	}
}
