using System;

namespace TickerChartLib.TickerForm
{
    /// <summary>
    /// A scope around a large build of controls: when it ends, the memory that the build left
    /// behind is collected.
    /// </summary>
    public sealed class MemoryMan : IDisposable
    {
        public void Dispose()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
