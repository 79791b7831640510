using Common;

namespace TickerChartLive.Services.FinancialStatements
{
    /// <summary>
    /// Turns a financial value into its display text by the kind of axis it is shown on.
    /// </summary>
    public class TcValueConvertorService
    {
        /// <summary>
        /// INT: a whole number with thousands separators; PRCT: a percentage number with up to
        /// two decimals (the caller adds the "%").
        /// </summary>
        public enum AxisType
        {
            INT,
            PRCT
        }

        private static readonly TcValueConvertorService _instance = new TcValueConvertorService();

        public static TcValueConvertorService Instance
        {
            get { return _instance; }
        }

        public string ToStringFormattedAccordingToMarket(string symbol, double value, AxisType axisType)
        {
            return ConversionUtils.ToString(value, axisType == AxisType.PRCT ? "#,##0.##" : "#,##0");
        }
    }
}
