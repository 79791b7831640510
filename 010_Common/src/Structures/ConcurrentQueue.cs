/*
 * Wraps a Queue<T> so every operation runs under one private lock, letting threads share it.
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
			lock (this._syncObj)
			{
				this._queue.Enqueue(updateInfo);
			}
		}

		/// <summary>
		/// Throws InvalidOperationException when empty. A Count check and a Dequeue take separate
		/// locks.
		/// </summary>
		public T Dequeue()
		{
			T result;
			lock (this._syncObj)
			{
				result = this._queue.Dequeue();
			}
			return result;
		}

		public T Peek()
		{
			T result;
			lock (this._syncObj)
			{
				result = this._queue.Peek();
			}
			return result;
		}

		public int Count()
		{
			int count;
			lock (this._syncObj)
			{
				count = this._queue.Count;
			}
			return count;
		}

		/// <summary>
		/// Copies and clears under one lock, draining the queue in FIFO order without losing items.
		/// </summary>
		public List<T> GetAllItems()
		{
			List<T> result;
			lock (this._syncObj)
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
