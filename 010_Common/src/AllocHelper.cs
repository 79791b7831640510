using System.Collections.Concurrent;
using System.Diagnostics;

namespace Common
{
    /// <summary>
    /// Counts the objects made of each class that calls CreateAllocCounter from its constructor.
    /// </summary>
    public static class AllocHelper
    {
        private static readonly ConcurrentDictionary<string, int> _allocCounters = new ConcurrentDictionary<string, int>();

        /// <summary>
        /// Adds one to the count of the class whose constructor called this.
        /// </summary>
        public static void CreateAllocCounter()
        {
            var callerType = new StackFrame(1, false).GetMethod()?.DeclaringType;
            var key = callerType == null ? string.Empty : callerType.FullName;
            _allocCounters.AddOrUpdate(key, 1, (name, count) => count + 1);
        }

    }
}
