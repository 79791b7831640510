namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    /// <summary>
    /// The keys of the order confirm dialog's grid columns.
    /// </summary>
    public static class CYVIVELConst
    {
        public const string NameColumnKey = "NameColumnKey";
        public const string OrderBasicValue = "OrderBasicValue";
        public const string OrderCommission = "OrderCommission";
        public const string OrderValue = "OrderValue";
        public const string PriceOrTypeColumnKey = "PriceOrTypeColumnKey";
        public const string QuantityColumnKey = "QuantityColumnKey";
    }
}
