namespace TickerChartLive.Views.Screens.MarketPreOpen
{
    /// <summary>
    /// Keys of the pre-open grid's columns, the names its available columns carry, which are also
    /// the keys of the quote fields it receives.
    /// </summary>
    public static class GridColumnKey
    {
        public const string Company = "Company";
        public const string CompanySymbol = "CompanySymbol";
        public const string Price = "Price";
        public const string Close = "Close";
        public const string Change = "Change";
        public const string LastPrice = "LastPrice";
        public const string Volume = "Volume";
        public const string ChangePercent = "ChangePercent";
        public const string ChangeSinceTheOpen = "ChangeSinceTheOpen";
        public const string TotalBuyTradesValue = "TotalBuyTradesValue";
        public const string TotalSaleTradesValue = "TotalSaleTradesValue";
        public const string Lock = "Lock";
        public const string SingleBrokerGridImage = "SingleBrokerGridImage";
    }
}
