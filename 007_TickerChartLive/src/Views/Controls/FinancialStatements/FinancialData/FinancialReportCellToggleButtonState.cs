/*
 * Expand, toggle or collapse state of a financial report cell's button.
 */
namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
   public enum FinancialReportCellToggleButtonState
   {
      Expand,
      Toggle,
      Collapse
   }
}
