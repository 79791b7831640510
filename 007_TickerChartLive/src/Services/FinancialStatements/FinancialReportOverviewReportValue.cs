/*
 * Holds one symbol's current and previous value plus display text for an overview report, with an
 * update flag.
 */
namespace TickerChartLive.Services.FinancialStatements
{
    public class FinancialReportOverviewReportValue
    {
        #region Properties (5) 

        public string Symbol { get; set; }


        public string FormattedValue { get; set; }


        public double NewValue { get; set; }


        public double OldValue { get; set; }


        public bool IsUpdated { get; set; }

        #endregion Properties 

        #region Constructors (1) 

        public FinancialReportOverviewReportValue(string symbol)
        {
            Symbol = symbol;
            // NaN marks that no value has been received yet.
            NewValue = double.NaN;
            OldValue = double.NaN;
        }

        #endregion Constructors 
    }
}
