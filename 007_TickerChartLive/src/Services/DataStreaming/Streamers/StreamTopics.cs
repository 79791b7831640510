namespace TickerChartLive.Services.DataStreaming.Streamers
{
    /// <summary>
    /// Topics of the general purpose stream: announcements.
    /// </summary>
    public static class AnnouncementTopicService
    {
        public const string ANNOUNCEMENT_TOPIC = "/ANNOUNCEMENT";
    }

    /// <summary>
    /// Topics of the general purpose stream: the analyses of all users (per market), of one user
    /// and the user's own.
    /// </summary>
    public static class AnalysisTopicService
    {
        public const string ALL_ANALYSIS_TOPIC = "/ANALYSIS";
        public const string USER_ANALYSIS_TOPIC = "/USERANALYSIS";
        public const string MY_ANALYSIS_TOPIC = "/MYANALYSIS";
    }

    /// <summary>
    /// Topics of the general purpose stream: the user's alerts and the global ones. The global
    /// topics start with "/GLOBAL", which the subscription filter reads as global analysis.
    /// </summary>
    public static class AlertsTopicService
    {
        public const string ALERT_TOPIC = "/ALERT";
        public const string GLOBAL_ALERTS_TOPIC = "/GLOBAL/ALERTS";
    }

    /// <summary>
    /// Topics of the general purpose stream: the strategy back-testing alerts.
    /// </summary>
    public static class BackTestingAlertTopicService
    {
        public const string BACKTESTINGALERTS_TOPIC = "/BACKTESTINGALERTS";
        public const string GLOBAL_BACKTESTINGALERTS_TOPIC = "/GLOBAL/BACKTESTINGALERTS";
    }

    /// <summary>
    /// Topics of the general purpose stream: the paper trading notifications; the global topic
    /// holds the user's one, so an update of either reaches the paper trading service.
    /// </summary>
    public static class PaperTradingTopicService
    {
        public const string PT_NOTIFICATIONS_TOPIC = "/PTNOTIFICATIONS";
        public const string GLOBAL_PT_NOTIFICATIONS_TOPIC = "/GLOBAL" + PT_NOTIFICATIONS_TOPIC;
    }
}
