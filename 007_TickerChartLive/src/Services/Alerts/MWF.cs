/*
 * Holds nine string constants, each equal to its own name, so a column key stored as text matches
 * the constant's identifier exactly.
 */
namespace TickerChartLive.Services.Alerts
{
    /// <summary>
    /// The keys of the alerts center grid's columns.
    /// </summary>
    public static class MWF
    {
        /// <summary>
        /// Being const, these values are compiled into each caller, so changing one means
        /// rebuilding every assembly that reads it.
        /// </summary>
        public const string ALERT_ACTIONS = "ALERT_ACTIONS";
        public const string ALERT_NAME = "ALERT_NAME";
        public const string ALERT_STATUS = "ALERT_STATUS";
        public const string ALERT_INTERVAL = "ALERT_INTERVAL";
        public const string ALERT_EQUATION = "ALERT_EQUATION";
        public const string ALERT_SMART_ORDER = "ALERT_SMART_ORDER";
        public const string ALERT_TRIGGER_INTERVAL = "ALERT_TRIGGER_INTERVAL";
        public const string ALERT_LAST_ACHIEVED = "ALERT_LAST_ACHIEVED";
        public const string ALERT_EXPIRE_TIME = "ALERT_EXPIRE_TIME";
    }
}
