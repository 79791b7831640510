/*
 * A bounded blocking queue: Enqueue waits while maxSize items are held, and Peek and Dequeue wait
 * while it is empty, all coordinated through Monitor on the inner queue.
 */
using System.Collections.Generic;
using System.Threading;
namespace Common
{
	public class SyncQueue<T>
	{
		private readonly Queue<T> _queue;
		private readonly int _maxSize;

		public SyncQueue(int maxSize)
		{
			this._queue = new Queue<T>();
			this._maxSize = maxSize;
		}

		public int Count
		{
			get
			{
				// Read without taking the lock, so it gives only a momentary count.
				return this._queue.Count;
			}
		}

		public void Enqueue(T item)
		{
			Queue<T> queue = this._queue;
			lock (queue)
			{
				while (this._queue.Count >= this._maxSize)
				{
					Monitor.Wait(this._queue);
				}
				this._queue.Enqueue(item);
				// Going from empty to one item wakes threads waiting in Peek or Dequeue.
				if (this._queue.Count == 1)
				{
					Monitor.PulseAll(this._queue);
				}
			}
		}

		public T Peek()
		{
			Queue<T> queue = this._queue;
			T result;
			lock (queue)
			{
				while (this._queue.Count == 0)
				{
					Monitor.Wait(this._queue);
				}
				T item = this._queue.Peek();
				if (this._queue.Count == this._maxSize - 1)
				{
					Monitor.PulseAll(this._queue);
				}
				result = item;
			}
			return result;
		}

		public T Dequeue()
		{
			Queue<T> queue = this._queue;
			T result;
			lock (queue)
			{
				while (this._queue.Count == 0)
				{
					Monitor.Wait(this._queue);
				}
				T item = this._queue.Dequeue();
				// Dropping to maxSize - 1 frees one slot, so threads blocked in Enqueue are woken.
				if (this._queue.Count == this._maxSize - 1)
				{
					Monitor.PulseAll(this._queue);
				}
				result = item;
			}
			return result;
		}
	}
}
