namespace TickerChartLive.Views.Dialogs.Trading.LorriLix
{
    /// <summary>
    /// The keys of the quote fields that the dialog reads from the streamed updates.
    /// </summary>
    public static class TcFieldNames
    {
        public const string Bid = "Bid";
        public const string Offer = "Offer";
    }
}
