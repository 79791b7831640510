/*
 * Holds five string constants; each value is its name with the underscores turned into spaces, so
 * looking a text up by constant or by value gives the same key.
 */
namespace TickerChartLive.Views.Dialogs.Alerts
{
    /// <summary>
    /// The English texts of the delete-several alerts dialog, by name.
    /// </summary>
    public static class _TickerChartLiveResources
    {
        public const string ALERTS_DELETE_DIALOG_TITLE = "ALERTS DELETE DIALOG TITLE";
        public const string DELETING_ALERTS_WITH_DOTS = "DELETING ALERTS WITH DOTS";
        public const string ERROR_DELETING_SEVERAL_ALERTS = "ERROR DELETING SEVERAL ALERTS";
        public const string PREPARING_FOR_DELETE_WITHOUT_DOTS = "PREPARING FOR DELETE WITHOUT DOTS";
        public const string SEVERAL_ALERTS_DELETED_SUCCESFULLY = "SEVERAL ALERTS DELETED SUCCESFULLY";
    }
}
