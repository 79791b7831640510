using Common;

namespace TickerChartLive.Services.MarketsDataFormat
{
    /// <summary>
    /// The kinds of value a price-board cell holds; each picks how DataFormaterFactory shows it.
    /// </summary>
    public static class PriceBoardColumns
    {
        public const string NUMBER = "NUMBER";
        public const string NUMBER_WITH_GROUPING = "NUMBER_WITH_GROUPING";
        public const string PERCENTAGE = "PERCENTAGE";
        public const string SYMBOL = "SYMBOL";
        public const string TEMPLATE = "TEMPLATE";
        public const string TEXT = "TEXT";
        public const string TIME_DESCRIPTION = "TIME_DESCRIPTION";
    }

    /// <summary>
    /// Formats a cell value by the kind of value it is: numbers and percentages with two
    /// decimals (grouped by thousands for NUMBER_WITH_GROUPING); text kinds, and any value that is
    /// not a number, are shown as they are.
    /// </summary>
    public class DataFormaterFactory
    {
        private static DataFormaterFactory _instance;

        /// <summary>
        /// Lazily created without locking, like the other services.
        /// </summary>
        public static DataFormaterFactory Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new DataFormaterFactory();
                return _instance;
            }
        }

        public string FormatField(string valueKind, string value, string symbol)
        {
            if (!ConversionUtils.IsNumeric(value))
                return value;

            switch (valueKind)
            {
                case PriceBoardColumns.NUMBER:
                case PriceBoardColumns.PERCENTAGE:
                    return ConversionUtils.ToString(ConversionUtils.ToDouble_WithHandlingSpecificValues(value), "0.00");

                case PriceBoardColumns.NUMBER_WITH_GROUPING:
                    return ConversionUtils.ToString(ConversionUtils.ToDouble_WithHandlingSpecificValues(value), "#,##0.00");

                default:
                    return value;
            }
        }
    }
}
