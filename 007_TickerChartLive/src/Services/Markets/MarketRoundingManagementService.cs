using System;
using Common;

namespace TickerChartLive.Services.Markets
{
    /// <summary>
    /// Rounds and formats a company's prices for display: fields by their column key (through the
    /// live field formatter), values by decimal places and by the market's tick size.
    /// </summary>
    public class MarketRoundingManagementService
    {
        private static MarketRoundingManagementService _instance;

        /// <summary>
        /// Lazily created without locking, like the other services.
        /// </summary>
        public static MarketRoundingManagementService Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new MarketRoundingManagementService();
                return _instance;
            }
        }

        private MarketRoundingManagementService()
        {
        }

        public string FormatField(string key, string value, string symbol)
        {
            return FormattingValuesUtilsForLive.Instance.FormatField(key, value, symbol);
        }

        /// <summary>
        /// At least numberOfForcedDecimals and at most decimalPlaces digits after the point.
        /// </summary>
        public string ToStringFormattedAccordingToDecimalPlaces(double value, int decimalPlaces, int numberOfForcedDecimals)
        {
            return ConversionUtils.ToString(value, "#,##0." + new string('0', numberOfForcedDecimals) + new string('#', Math.Max(0, decimalPlaces - numberOfForcedDecimals)));
        }

        /// <summary>
        /// The value rounded to the two decimals that prices are shown with.
        /// </summary>
        public double RoundAccordingToMarket(string symbol, double value)
        {
            return RoundAccordingToMarket(symbol, value, 2);
        }

        public double RoundAccordingToMarket(string symbol, double value, int preferredDecimalPlaces)
        {
            return Math.Round(value, preferredDecimalPlaces);
        }

        /// <summary>
        /// The value moved to the nearest multiple of the tick size; a tick size of zero or less
        /// leaves it as it is.
        /// </summary>
        public double RoundAccordingToTickSize(double tickSize, double value)
        {
            return tickSize > 0 ? Math.Round(value / tickSize) * tickSize : value;
        }
    }
}
