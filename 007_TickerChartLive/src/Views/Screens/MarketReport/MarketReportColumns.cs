namespace TickerChartLive.Views.Screens.MarketReport
{
    /// <summary>
    /// Key of the market reports grid column of the symbol.
    /// </summary>
    public static class CompanyData_Symbol_Column
    {
        public const string COLUMN_KEY = "Symbol";
    }

    /// <summary>
    /// Key of the market reports grid column of the company name.
    /// </summary>
    public static class CompanyData_LongName_Column
    {
        public const string COLUMN_KEY = "Name";
    }

    /// <summary>
    /// Key of the market reports grid column of the last price.
    /// </summary>
    public static class Market_Report_LastPriceColumn
    {
        public const string COLUMN_KEY = "LastPrice";
    }

    /// <summary>
    /// Key of the market reports grid column of the change.
    /// </summary>
    public static class Market_Report_ChangePointColumn
    {
        public const string COLUMN_KEY = "ChangePoint";
    }

    /// <summary>
    /// Key of the market reports grid column of the change percent.
    /// </summary>
    public static class Market_Report_ChangePercentColumn
    {
        public const string COLUMN_KEY = "ChangePercent";
    }

    /// <summary>
    /// Key of the market reports grid column of the volume.
    /// </summary>
    public static class Market_Report_VOLColumn
    {
        public const string COLUMN_KEY = "Volume";
    }

    /// <summary>
    /// Key of the market reports grid column of the value.
    /// </summary>
    public static class Market_Report_ValueColumn
    {
        public const string COLUMN_KEY = "Value";
    }

    /// <summary>
    /// Key of the market reports grid column of the number of trades.
    /// </summary>
    public static class Market_Report_TradesColumn
    {
        public const string COLUMN_KEY = "Trades";
    }
}
