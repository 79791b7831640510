namespace Common
{
    /// <summary>
    /// The common base of the value formatters (FenvoVo's FormattingValuesUtils and the live
    /// program's FormattingValuesUtilsForLive).
    /// </summary>
    public abstract class FormattingValuesUtilsBase
    {
        /// <summary>
        /// The value in the number format that the caller chose for the symbol's market.
        /// </summary>
        public string ToStringFormattedAccordingToMarket(string symbol, double value, string format)
        {
            // A format named after the value ("PB_CashFormat", "LastTradPrice", a currency) is no
            // number format (it would print its own letters): the market's default is used.
            if (!System.Text.RegularExpressions.Regex.IsMatch(format ?? "", @"^([A-Za-z]\d{0,2}|[^A-Za-z]*)$"))
                format = "";
            return ConversionUtils.ToString(value, format);
        }

        /// <summary>
        /// The value with the given number of decimal places.
        /// </summary>
        public string ToStringFormattedAccordingToMarket(string symbol, double value, int decimalPlaces)
        {
            return ToStringFormattedAccordingToMarket(symbol, value, "F" + ConversionUtils.ToString(decimalPlaces));
        }

        /// <summary>
        /// The value in the symbol market's default number format.
        /// </summary>
        public string ToStringFormattedAccordingToMarket(string symbol, double value)
        {
            return ToStringFormattedAccordingToMarket(symbol, value, "");
        }

        /// <summary>
        /// The value rounded to the decimal places the caller prefers for the symbol's market.
        /// </summary>
        public double RoundAccordingToMarket(string symbol, double value, int preferredDecimalPlaces)
        {
            return System.Math.Round(value, preferredDecimalPlaces);
        }

        /// <summary>
        /// The decimal places shown for the symbol's market: the ones the caller prefers, as the
        /// rounding above uses.
        /// </summary>
        public int NumberOfDecimalPlaceForMarket(string symbol, int preferredDecimalPlaces)
        {
            return preferredDecimalPlaces;
        }
    }
}
