using System;
using System.Diagnostics;

namespace Common
{
    /// <summary>
    /// Times a named piece of drawing code: it starts when made and, when disposed at the end of
    /// the using block, writes the name and the milliseconds spent to the debug output.
    /// </summary>
    public sealed class CGraphicsMeasurement : IDisposable
    {
        private readonly string name;
        private readonly Stopwatch stopwatch;

        public CGraphicsMeasurement(string name)
        {
            this.name = name;
            stopwatch = Stopwatch.StartNew();
        }

        public void Dispose()
        {
            stopwatch.Stop();
            Debug.WriteLine(name + ": " + stopwatch.Elapsed.TotalMilliseconds + " ms");
        }
    }
}
