namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    /// <summary>
    /// The keys of the quote fields that the dialog reads from the streamed updates.
    /// </summary>
    public static class QuotesCollection
    {
        public const string ASK = "ASK";
        public const string BID = "BID";
        public const string CHANGE_PERCENT = "CHANGE_PERCENT";
        public const string ENGLISH_DESCRIPTION = "ENGLISH_DESCRIPTION";
    }
}
