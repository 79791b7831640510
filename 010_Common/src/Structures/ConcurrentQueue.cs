/*
 * Wraps a Queue<T> so that every operation runs under one private lock.
 */
using System.Collections.Generic;
namespace Common.Structures
{
	public class ConcurrentQueue<T>
	{
		private Queue<T> _queue;
		private object _syncObj;

		public ConcurrentQueue()
		{
			this._syncObj = new object();
			this._queue = new Queue<T>();
		}

		public void Enqueue(T updateInfo)
		{
			object syncObj = this._syncObj;
			lock (syncObj)
			{
				this._queue.Enqueue(updateInfo);
			}
		}

		/// <summary>
		/// On an empty queue the inner Queue&lt;T&gt; throws InvalidOperationException; Peek
		/// behaves the same way.
		/// </summary>
		public T Dequeue()
		{
			object syncObj = this._syncObj;
			T result;
			lock (syncObj)
			{
				result = this._queue.Dequeue();
			}
			return result;
		}

		public T Peek()
		{
			object syncObj = this._syncObj;
			T result;
			lock (syncObj)
			{
				result = this._queue.Peek();
			}
			return result;
		}

		public int Count()
		{
			object syncObj = this._syncObj;
			int count;
			lock (syncObj)
			{
				count = this._queue.Count;
			}
			return count;
		}

		/// <summary>
		/// Copies the items in FIFO order and clears under the same lock, so an item enqueued at
		/// the same time lands either in the result or in the queue, never lost and never doubled.
		/// </summary>
		public List<T> GetAllItems()
		{
			object syncObj = this._syncObj;
			List<T> result;
			lock (syncObj)
			{
				List<T> list = new List<T>();
				foreach (T current in this._queue)
				{
					list.Add(current);
				}
				this._queue.Clear();
				result = list;
			}
			return result;
		}
	}
}
