/*
 * Formats and rounds quote values for display through one shared FormattingValuesUtilsForLive
 * instance, built on FormattingValuesUtilsBase. FormatField is the main path: it takes a field
 * key, a raw string value and a symbol, handles a few keys by name, and otherwise picks a format
 * from the column's ColumnValueFormat in AvailableColumnsService. Market-aware formatting and
 * rounding are left to base-class methods, and the two extension classes let callers make those
 * calls on a symbol string. The other helpers build decimal format strings, snap values to a tick
 * size, and convert or pick out digits.
 */
using System;
using System.Linq;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Markets;

namespace Common
{
    class FormattingValuesUtilsForLive : FormattingValuesUtilsBase
    {
        public static FormattingValuesUtilsForLive _instance;

        // Singelton
        public static FormattingValuesUtilsForLive Instance
        {
            get
            {
                // The instance is created on the first read of Instance and reused after that.
                if (_instance == null)
                    _instance = new FormattingValuesUtilsForLive();
                return _instance;
            }
        }

        // Public members
        /// <summary>
        /// The value with at least numberOfForcedDecimals and at most decimalPlaces decimals.
        /// </summary>
        public string ToStringFormattedAccordingToDecimalPlaces(double value, int decimalPlaces, int numberOfForcedDecimals)
        {
            // For decimalPlaces 4 and numberOfForcedDecimals 2 the format is "0.00##", so 3.14159
            // gives "3.1416" and 3.1 gives "3.10". Math.Max stops the optional part from going
            // negative when more decimals are forced than allowed. The current culture supplies
            // the decimal separator.
            return value.ToString("0." + new string('0', numberOfForcedDecimals) + new string('#', Math.Max(0, decimalPlaces - numberOfForcedDecimals)));
        }

        /// <summary>
        /// The value rounded to the nearest multiple of the tick size; a tick size of zero or less
        /// leaves it as it is.
        /// </summary>
        public double RoundAccordingToTickSize(double tickSize, double value)
        {
            // With tickSize 0.05 and value 1.23: 1.23 / 0.05 = 24.6, which rounds to 25 ticks, and
            // 25 * 0.05 = 1.25. The outer round to 10 decimals removes floating-point noise left
            // by the multiply. Math.Round rounds an exact midpoint to the even tick count.
            return tickSize > 0 ? Math.Round(Math.Round(value / tickSize) * tickSize, 10) : value;
        }

        /// <summary>
        /// Returns the display text for a field's raw value. It returns null only when LAST SALE
        /// has no company info for the symbol. If anything throws, the error is logged and the
        /// original input string is returned.
        /// </summary>
        public string FormatField(string key, string value, string symbol)
        {
            try
            {

                #region Pay attention to these variables

                // "N/A" goes back unchanged and is never parsed as a number.
                if (value == "N/A")
                    return "N/A";

                #endregion

                #region Handle special cases

                // Change field to include $ sign, in such cases
                if (key == "LAST SALE")
                {
                    double dValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(value);
                    // The symbol's market decides the precision, so the company lookup must
                    // succeed before anything is formatted.
                    var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
                    if (companyInfo == null)
                        return null;
                    string marketCode = companyInfo.Market.Abrv;

                    string roundFormat = "#,##0.00";
                    // Forex prices get five decimals and every other market gets two, both with
                    // thousands grouping.
                    if (marketCode == MarketCodesStringBuilder.Instance.GetMarketCode(MarketCodesEnum.FOREX))
                        roundFormat = "#,##0.00000";
                    value = ToStringFormattedAccordingToMarket(symbol, dValue, roundFormat);
                    return value;
                }

                if (key == "VOLUME")
                {
                    // Showing the volume after seperating it with "," symbol
                    string volumeAfterConversion = ConversionUtils.ToString(ConversionUtils.ToDouble_WithHandlingSpecificValues(value), "#,##0");
                    return volumeAfterConversion;
                }

                if (key == "RSI")
                {
                    var dRSI = ConversionUtils.ToDouble_WithHandlingSpecificValues(value);
                    return ToStringFormattedAccordingToMarket(symbol, dRSI, "#,##0.00");
                }

                #endregion

                // --------------------------------
                ColumnValueFormat columnValueFormat = AvailableColumnsService.Instance.GetColumnInfo_ColumnValueFormat(key);

                switch (columnValueFormat)
                {
                    case ColumnValueFormat.IntegerValue:
                        return ConversionUtils.ToString(ConversionUtils.ToDouble_WithHandlingSpecificValues(value), "#,##0");

                    case ColumnValueFormat.DoubleValue:
                        return ConversionUtils.ToString(ConversionUtils.ToDouble_WithHandlingSpecificValues(value));

                    case ColumnValueFormat.Double2DecimalValue:
                        return ToStringFormattedAccordingToMarket(symbol, ConversionUtils.ToDouble_WithHandlingSpecificValues(value), "#,##0.00");

                    case ColumnValueFormat.Double3DecimalValue:
                        return ToStringFormattedAccordingToMarket(symbol, ConversionUtils.ToDouble_WithHandlingSpecificValues(value), "#,##0.000");

                    case ColumnValueFormat.StringValue:
                        return value;

                    case ColumnValueFormat.UnsetValue:
                        // A column with no format set is shown with two decimals if its value is
                        // numeric, and as the raw text otherwise.
                        if (ConversionUtils.IsNumeric(value))
                        {
                            return ToStringFormattedAccordingToMarket(symbol, ConversionUtils.ToDouble_WithHandlingSpecificValues(value), "#,##0.00");
                        }
                        else
                            return value;

                    default:
                        return value;

                }

            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            // Reached only after an exception. value is reassigned only just before its return, so
            // this is the caller's original string.
            return value;
        }
        // * Replacing other languages numbers by English numbers *
        // ------------------------------------------------------
        public string ToEnglishNumbers(string input)
        {
            var output = "";
            // Char.IsDigit accepts any Unicode decimal digit, for example Arabic-Indic digits.
            // GetNumericValue turns each one into its 0–9 value, so "٣٤" becomes "34". All other
            // characters are copied unchanged.
            for (var j = 0; j < input.Length; ++j)
            {
                if(Char.IsDigit(input[j]))
                {
                    output = output + Char.GetNumericValue(input, j);
                }
                else
                {
                    output = output + input[j];
                }
            }
            return output;
        }
        //-------------------------------------------------------
        // * Getting English numbers only from string *
        // -------------------------------------------
        public string GetNumbers(string input)
        {
            // Keeps every Unicode decimal digit as it stands and drops the rest. Non-Latin digits
            // are not converted here, so use ToEnglishNumbers to get ASCII digits.
            return new string(input.Where(c => Char.IsDigit(c)).ToArray());
        }
        //-------------------------------------------------------
    }

    /// <summary>
    /// A price rounded by its symbol's market, written as <c>symbol.RoundAccordingToMarket(price)</c>.
    /// </summary>
    public static class MarketRoundingExtensions
    {
        public static double RoundAccordingToMarket(this string symbol, double value)
        {
            // The decimal count comes from NumberOfDecimalPlaceForMarket for this symbol, called
            // with 3, and is passed to the base class's RoundAccordingToMarket.
            return FormattingValuesUtilsForLive.Instance.RoundAccordingToMarket(symbol, value, FormattingValuesUtilsForLive.Instance.NumberOfDecimalPlaceForMarket(symbol, 3));
        }
    }
}

namespace Common
{
    /// <summary>
    /// A value formatted for the market of the symbol it is called on.
    /// </summary>
    static class FormattingValuesUtilsForLiveExtensions
    {
        public static string ToStringFormattedAccordingToMarket(this string symbol, double value)
        {
            // Forwards to the two-argument market formatting method on the shared instance.
            return FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, value);
        }
    }
}
