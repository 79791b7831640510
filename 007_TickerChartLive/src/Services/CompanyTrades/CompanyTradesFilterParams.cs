using TickerChartLive_Properties;

namespace TickerChartLive.Services.CompanyTrades
{
    /// <summary>
    /// Hold data for a single company trades filter record.
    /// </summary>
    public class CompanyTradesFilterParams
    {
        /// <summary>
        /// Filter operation  that we would like to apply.
        /// </summary>
        public CompanyTradesFilterOperation FilterOperation { get; set; }

        /// <summary>
        /// Column that we should apply the specified filter on.
        /// </summary>
        public CompanyTradesFilterColumn FilterColumn { get; set; }

        /// <summary>
        /// A single value for filtration.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Upper Value in order to apply filtration between to vakues.
        /// </summary>
        public double ValueToValue { get; set; }

        /// <summary>
        /// Value is the single comparison value; ValueToValue is only the upper bound when the
        /// operation compares between two values.
        /// </summary>
        public CompanyTradesFilterParams(CompanyTradesFilterOperation filterOperation, double value, double valueToValue, CompanyTradesFilterColumn filterColumn)
        {
            this.FilterOperation = filterOperation;
            this.FilterColumn = filterColumn;
            this.ValueToValue = valueToValue;
            this.Value = value;
        }
    }
}
