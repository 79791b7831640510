using System;
using Common.ServerLogger;

namespace TickerChartLive.Services
{
    /// <summary>
    /// Writes the steps of the application's loading to the local log, each with the time since
    /// the monitor was first used, so a slow start can be traced.
    /// </summary>
    public class AppLoadMonitor
    {
        private static AppLoadMonitor _instance;

        private readonly DateTime _startTime = DateTime.Now;

        public static AppLoadMonitor Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new AppLoadMonitor();
                return _instance;
            }
        }

        public void ScreenRecorderConstructorStarted()
        {
            LogStep("Screen recorder constructor started");
        }

        private void LogStep(string step)
        {
            ServerLogger.Instance.LogInfoLocally(string.Format("App load: {0} after {1} ms", step, (int)(DateTime.Now - _startTime).TotalMilliseconds));
        }
    }
}
