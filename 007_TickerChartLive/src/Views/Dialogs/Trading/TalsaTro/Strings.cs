namespace TickerChartLive.Views.Dialogs.Trading.TalsaTro
{
    /// <summary>
    /// The English texts of the dialog that cancels several orders; each is translated with its
    /// own number where it is shown.
    /// </summary>
    internal static class Strings
    {
        public const string CancelMultipleOrders = "Cancel Multiple Orders";
        public const string DeleteSeveralDialog_PreparingForDelete = "Preparing to cancel the orders ...";
        public const string DeleteSeveralOrders = "Cancel Orders";
        // {0} the order's reference number, {1} its side, {2} the company name.
        public const string DeleteSeveralDialog_DeletingProgressMessage = "Cancelling order {0}: {1} {2}";
    }
}
