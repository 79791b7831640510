namespace TickerChartLive.Services
{
    /// <summary>
    /// Constants of the live application.
    /// </summary>
    public static class LiveConstants
    {
        /// <summary>
        /// Name of the mutex the live application holds while it runs (ApplicationUpdaterService
        /// takes it as MutexID); the updater's IsTickerChartLiveRunning checks the same name.
        /// </summary>
        public const string LIVE_APP_UPDATER_MUTEX_ID = "TICKERCHART_Live_4_0_0_IS_UNIQUE_SOFTWARE";
    }
}
