using System;
using System.Collections.Generic;
using System.Threading;

namespace Common.AsyncWorker
{
	/// <summary>
	/// Runs queued requests one at a time on a background thread. A request added under the key of
	/// one still waiting replaces it, so only the newest of them runs. Due requests run in the order
	/// of their RequestAge; one whose RequestAge is still ahead waits for it.
	/// </summary>
	public class AsyncWorker
	{
		private static readonly AsyncWorker instance = new AsyncWorker();

		private readonly object syncRoot = new object();
		private readonly List<KeyValuePair<string, clsRequestInfo>> pendingRequests = new List<KeyValuePair<string, clsRequestInfo>>();
		private readonly Thread workerThread;

		public static AsyncWorker GetInstance
		{
			get
			{
				return instance;
			}
		}

		private AsyncWorker()
		{
			this.workerThread = new Thread(this.Work);
			this.workerThread.IsBackground = true;
			this.workerThread.Name = "AsyncWorker";
			this.workerThread.Start();
		}

		public void AddRequest(string key, clsRequestInfo requestInfo)
		{
			lock (this.syncRoot)
			{
				this.pendingRequests.RemoveAll(pending => pending.Key == key);
				this.pendingRequests.Add(new KeyValuePair<string, clsRequestInfo>(key, requestInfo));
				Monitor.PulseAll(this.syncRoot);
			}
		}

		private clsRequestInfo TakeNextRequest()
		{
			lock (this.syncRoot)
			{
				while (true)
				{
					int nextIndex = -1;
					for (int index = 0; index < this.pendingRequests.Count; index++)
					{
						if (nextIndex == -1 || this.pendingRequests[index].Value.RequestAge < this.pendingRequests[nextIndex].Value.RequestAge)
						{
							nextIndex = index;
						}
					}
					if (nextIndex == -1)
					{
						Monitor.Wait(this.syncRoot);
						continue;
					}
					TimeSpan wait = this.pendingRequests[nextIndex].Value.RequestAge - DateTime.Now;
					if (wait > TimeSpan.Zero)
					{
						Monitor.Wait(this.syncRoot, wait);
						continue;
					}
					clsRequestInfo next = this.pendingRequests[nextIndex].Value;
					this.pendingRequests.RemoveAt(nextIndex);
					return next;
				}
			}
		}

		private void Work()
		{
			while (true)
			{
				clsRequestInfo requestInfo = this.TakeNextRequest();
				try
				{
					requestInfo.Run();
				}
				catch (Exception ex)
				{
					Common.ServerLogger.ServerLogger.Instance.LogError(ex);
				}
			}
		}
	}
}
