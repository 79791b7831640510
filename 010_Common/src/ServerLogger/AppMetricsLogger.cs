using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Common
{
    /// <summary>
    /// Usage metrics of the application's pages: each page opened is noted in the local log by
    /// the name of the class that opened it.
    /// </summary>
    public static class AppMetricsLogger
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogPageAccessed()
        {
            var page = new StackFrame(1).GetMethod().DeclaringType;
            ServerLogger.ServerLogger.Instance.LogInfoLocally("Page accessed: " + (page == null ? "" : page.Name));
        }
    }
}
