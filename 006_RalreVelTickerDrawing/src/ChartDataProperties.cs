using TickerChartLib.DataProvider;

namespace RalreVel.TickerDrawing
{
    /// <summary>
    /// Names of the chart's data: the candle fields of the data provider, and the kinds of
    /// value a label is formatted as.
    /// </summary>
    public static class ChartDataProperties
    {
        public const string DateTime = CommonDataProvider.Date;
        public const string Close = CommonDataProvider.Close;
        public const string Volume = CommonDataProvider.Volume;
        public const string Percentage = "Percentage";
        public const string Value = "Value";
    }
}
