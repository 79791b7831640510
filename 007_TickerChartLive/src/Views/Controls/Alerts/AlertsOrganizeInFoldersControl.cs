namespace TickerChartLive.Views.Controls.Alerts
{
    /// <summary>
    /// The folders that alerts are organised in.
    /// </summary>
    public class AlertsOrganizeInFoldersControl
    {
        // The group of the alerts set on a few chosen symbols rather than on a market; their
        // equation is saved as its text.
        public const string FOLDER_A_FEW_SYMBOLS = "A_FEW_SYMBOLS";
    }
}
