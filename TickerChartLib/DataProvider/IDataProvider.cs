namespace TickerChartLib.DataProvider
{
    /// <summary>
    /// The bars a formula runs over: one double array per field ("Open", "High", "Low", "Close",
    /// "Volume", "DateTime", "AdjClose"), all of the same length.
    /// </summary>
    public interface IDataProvider
    {
        double[] this[string Name] { get; }
        int Count { get; }
        DataCycle DataCycle { get; set; }
        IDataProvider BaseDataProvider { get; set; }

        /// <summary>
        /// A company's financial figure over the bars (for the financial indicators).
        /// </summary>
        FormulaData GetCompanyFinancialIndicatorData(FormulaBase formula);

        /// <summary>
        /// The liquidity flowing in, out, and net, in value and in volume, one value per bar.
        /// </summary>
        double[] GetHistoricalLiquidityInflowValue();
        double[] GetHistoricalLiquidityOutflowValue();
        double[] GetHistoricalLiquidityNetValue();
        double[] GetHistoricalLiquidityInflowVolume();
        double[] GetHistoricalLiquidityOutflowVolume();
        double[] GetHistoricalLiquidityNetVolume();

        /// <summary>
        /// The value as text, with the decimal places of the market of the bars.
        /// </summary>
        string ToStringFormattedAccordingToMarket(string key, double value);
    }
}
