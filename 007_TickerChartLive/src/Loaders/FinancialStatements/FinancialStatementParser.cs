/*
 * Translates the app's enum values for report period, statement type and overview report into the
 * exact strings the server expects. Each method is an independent switch with no shared state. Any
 * value without a case returns null, so callers must check for null before using the result.
 */
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.FinancialStatements
{
    public class FinancialStatementParser
    {
        /// <summary>
        /// MApăm la un format special - datele noi
        /// </summary>
        public string MapCompanyReportRangeToServerFormat(CompanyFinancialStatementRange curRange)
        {
            switch (curRange)
            {
                case CompanyFinancialStatementRange.Annual:
                    return "Annual";
                case CompanyFinancialStatementRange.Quarter:
                    return "Quarterly";
                case CompanyFinancialStatementRange.Semi_Annual:
                    // Unlike the other range strings, this one contains a space.
                    return "Semi Annual";
                default:
                    // Any other range value leaves the switch and reaches the null return below.
                    break;
            }
            return null;
        }
        /// <summary>
        /// Mapez updated
        /// </summary>
        public string MapCompanyReportTypeToServerFormat(FinancialStatementReportType curReportType)
        {
            switch (curReportType)
            {
                case FinancialStatementReportType.IncomeStatement:
                    return "IncomeStatement";
                case FinancialStatementReportType.BalanceSheet:
                    return "BalanceSheet";
                case FinancialStatementReportType.CashFlow:
                    return "CashFlow";
            }
            // There is no default case, so any other value, including an integer cast to the enum,
            // ends here as null.
            return null;
        }

        /// <summary>
        /// Mapparea in elemntele server-ului
        /// </summary>
        public string MapOverviewFinancialVisualReportTypeToServerFormat(TickerChartLive.Views.Controls.FinancialStatements.FinancialData.OverviewFinancialVisualReport curReportType)
        {
            switch (curReportType)
            {
                case Views.Controls.FinancialStatements.FinancialData.OverviewFinancialVisualReport.IncomeStatement:
                    return "IncomeStatement";
                case Views.Controls.FinancialStatements.FinancialData.OverviewFinancialVisualReport.BalanceSheet:
                    return "BalanceSheet";
                case Views.Controls.FinancialStatements.FinancialData.OverviewFinancialVisualReport.CashFlow:
                    return "CashFlow";
                // Dividends is mapped only here, not by the statement type mapping above.
                case Views.Controls.FinancialStatements.FinancialData.OverviewFinancialVisualReport.Dividends:
                    return "Dividends";
            }
            return null;
        }
    }
}
