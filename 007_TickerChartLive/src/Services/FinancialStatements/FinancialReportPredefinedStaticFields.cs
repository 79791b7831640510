/*
 * Holds the predefined report fields as a static JSON string, set once to an empty array; the
 * instance constructor does nothing.
 */
namespace TickerChartLive.Services.FinancialStatements
{
    public class FinancialReportPredefinedStaticFields
    {
        public static readonly string FinancialReportStaticFieldsDataJson;

        public FinancialReportPredefinedStaticFields()
        {
        }

        static FinancialReportPredefinedStaticFields()
        {
            FinancialReportStaticFieldsDataJson = "[]";
        }
    }
}
