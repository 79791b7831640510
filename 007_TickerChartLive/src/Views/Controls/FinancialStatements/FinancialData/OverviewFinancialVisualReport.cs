/*
 * Which financial report, from income statement to dividends, the overview visual shows.
 */
namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
   public enum OverviewFinancialVisualReport
   {
      IncomeStatement,
      BalanceSheet,
      CashFlow,
      Dividends
   }
}
