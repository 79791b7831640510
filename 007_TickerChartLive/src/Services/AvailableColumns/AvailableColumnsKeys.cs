namespace TickerChartLive.Services.AvailableColumns
{
    /// <summary>
    /// Keys of the liquidity columns (time, totals, inflow, outflow, net and liquidity) in the
    /// available columns and in the liquidity grids.
    /// </summary>
    public static class AvailableColumnsKeys
    {
        public const string Time = "Time";
        public const string Total_Volume = "Total_Volume";
        public const string Total_Value = "Total_Value";
        public const string Inflow_Volume = "Inflow_Volume";
        public const string Inflow_Value = "Inflow_Value";
        public const string Outflow_Volume = "Outflow_Volume";
        public const string Outflow_Value = "Outflow_Value";
        public const string Net_Volume = "Net_Volume";
        public const string Net_Value = "Net_Value";
        public const string Liquidity = "Liquidity";
        public const string Liquidity_percent = "Liquidity_percent";
    }
}
