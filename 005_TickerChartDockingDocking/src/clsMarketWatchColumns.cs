namespace TickerChartDocking.Docking
{
    /// <summary>
    /// Header texts of the value columns that the portfolio windows add after their own.
    /// </summary>
    public static class clsMarketWatchColumns
    {
        public const string AV_COL_Header = "AV";
        public const string IV_COL_Header = "IV";
    }
}
