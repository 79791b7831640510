using System;
using System.Runtime.InteropServices;

namespace TickerChartLive.Views.Controls.BackTesting
{
    /// <summary>
    /// Marks the process as DPI aware before controls are built, so Windows does not bitmap-scale
    /// the fixed pixel layouts of the back-testing panels.
    /// </summary>
    internal static class DpiHelper
    {
        [DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();

        public static void DPISupport()
        {
            // The call exists only on Windows (Vista and later).
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6)
            {
                SetProcessDPIAware();
            }
        }
    }
}
