namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
    /// <summary>
    /// Class to hold the Cell associated data
    /// </summary>
    public class FieldDataInfo
    {
        /// <summary>
        /// The value of the field
        /// </summary>
        public double NonGrowthValue { get; set; }

        /// <summary>
        /// Formatted value of the field
        /// </summary>
        public string FormattedNonGrowthValue { get; set; }

        /// <summary>
        /// Formatted Growth rate value
        /// </summary>
        public string FormattedGrowthValue { get; set; }

        /// <summary>
        /// Growth factor of the field's value 
        /// </summary>
        public double GrowthValue { get; set; }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public FieldDataInfo() : base()
        {
        }

    }

}
