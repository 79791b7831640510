using System.Diagnostics;
using System.Reflection;

namespace TickerChartLive.Services.Logging
{
    /// <summary>
    /// Writes to the local log which class is being built, so a log read afterwards shows the
    /// path the application took through its screens.
    /// </summary>
    public class LoggerService
    {
        #region Singelton
        private static LoggerService _instance;
        public static LoggerService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LoggerService();
                }
                return _instance;
            }
        }
        private LoggerService()
        {
        }
        #endregion

        /// <summary>
        /// Logs the full name of the calling method's class.
        /// </summary>
        public void TrackClassPath()
        {
            MethodBase caller = new StackFrame(1).GetMethod();
            Common.ServerLogger.ServerLogger.Instance.LogInfoLocally(caller.DeclaringType.FullName);
        }
    }
}
