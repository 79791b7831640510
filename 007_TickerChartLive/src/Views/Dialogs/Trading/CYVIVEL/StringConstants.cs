namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    /// <summary>
    /// The English texts of the dialog, by name.
    /// </summary>
    public static class StringConstants
    {
        public const string Buy = "Buy";
    }
}
