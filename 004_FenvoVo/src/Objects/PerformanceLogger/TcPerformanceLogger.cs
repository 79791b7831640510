using System;
using System.Diagnostics;
using System.Reflection;

namespace FenvoVo.Objects.PerformanceLogger
{
    /// <summary>
    /// Times a piece of work: the activity begins when traced and ends when disposed, and its
    /// duration goes to the debug output.
    /// </summary>
    public static class TcPerformanceLogger
    {
        public static IDisposable TraceAvtivity(MethodBase method)
        {
            return new TracedActivity(method);
        }

        private sealed class TracedActivity : IDisposable
        {
            private readonly MethodBase method;
            private readonly Stopwatch stopwatch = Stopwatch.StartNew();

            public TracedActivity(MethodBase method)
            {
                this.method = method;
            }

            public void Dispose()
            {
                stopwatch.Stop();
                string name = method == null ? "?" : method.DeclaringType.FullName + "." + method.Name;
                Debug.WriteLine("Activity " + name + " took " + stopwatch.ElapsedMilliseconds + " ms");
            }
        }
    }
}
