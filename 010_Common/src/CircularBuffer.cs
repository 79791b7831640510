/*
 * Keeps the last Length items in a fixed array, with each Add overwriting the oldest slot once the
 * array is full. The indexer counts from the oldest slot. For example, with Length 3, adding a, b,
 * c and then d leaves nextFree at 1, so index 0 reads b and index 2 reads d.
 */
using System.Collections.Generic;

namespace Common {
    public class CircularBuffer<T> {
        protected T[] circularBuffer;
        protected int nextFree;
        public int Length {
            get; private set;
        }

        public CircularBuffer(int length) {
            Length = length;
            circularBuffer = new T[Length];
            nextFree = 0;
        }

        public virtual void Add(T obj) {
            circularBuffer[nextFree] = obj;
            nextFree = (nextFree + 1) % Length;
        }
        // Indexer declaration
        public T this[int Index] {
            get {
                return circularBuffer[(Index + nextFree) % Length];
            }
            set {
                circularBuffer[(Index + nextFree) % Length] = value;
            }
        }
        public T[] Items
        {
            get
            {
                // Returns a copy of the array in storage order, not oldest-first, and it includes
                // default values for slots that were never filled.
                return (new List<T>(circularBuffer)).ToArray();
            }
        }

        public void Clear() {
            circularBuffer = new T[Length];
            nextFree = 0;
        }
    }
}
