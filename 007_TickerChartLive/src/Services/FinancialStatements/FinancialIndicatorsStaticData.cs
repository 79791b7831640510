/*
 * Exposes a static JSON string of financial indicators, set once to an empty array.
 */
namespace TickerChartLive.Services.FinancialStatements
{
    public static class FinancialIndicatorsStaticData
    {
        public static readonly string FinancialIndicatorsStaticDataJson;

        static FinancialIndicatorsStaticData()
        {
            FinancialIndicatorsStaticDataJson = "[]";
        }
    }
}
