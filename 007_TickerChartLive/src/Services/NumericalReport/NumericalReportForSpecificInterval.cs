/*
 * Pairs a company symbol with an interval string in an immutable object whose values are fixed at
 * construction.
 */
namespace TickerChartLive.Services.NumericalReport
{
    public class NumericalReportForSpecificInterval
    {
        public string Symbol
        {
            get; private set;
        }
        public string Interval
        {
            get; private set;
        }

        public NumericalReportForSpecificInterval(string  companySymbol, string interval) {
            Symbol = companySymbol;
            Interval = interval;
        }
    }
}
