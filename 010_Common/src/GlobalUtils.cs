using System;
using System.Diagnostics;

namespace Common
{
    public static class GlobalUtils
    {
        /// <summary>
        /// Times the block of a using statement; when asked to, writes the method it ran in and
        /// the milliseconds it took to the debug output when the block ends.
        /// </summary>
        public class clsPerfMon : IDisposable
        {
            private readonly bool _writeElapsedTime;
            private readonly string _methodName;
            private readonly Stopwatch _stopwatch;

            public clsPerfMon(bool writeElapsedTime)
            {
                _writeElapsedTime = writeElapsedTime;
                var method = new StackFrame(1, false).GetMethod();
                _methodName = method == null ? string.Empty : method.DeclaringType + "." + method.Name;
                _stopwatch = Stopwatch.StartNew();
            }

            public void Dispose()
            {
                _stopwatch.Stop();
                if (_writeElapsedTime)
                {
                    Debug.WriteLine(string.Format("{0}: {1} ms", _methodName, _stopwatch.ElapsedMilliseconds));
                }
            }
        }
    }
}
