namespace TickerChartLib
{
    /// <summary>The names of the bars' base values in the data provider.</summary>
    public static class OHLCBaseValues
    {
        /// <summary>The bar's period: its date and time.</summary>
        public const string HPeriod = DataProvider.CommonDataProvider.Date;
    }
}
