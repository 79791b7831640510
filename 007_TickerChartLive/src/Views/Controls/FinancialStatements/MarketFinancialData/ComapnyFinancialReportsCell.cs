/*
 * Holds one company's financial reports record for a grid cell, with the cell's drawing bounds, a
 * flag saying whether any report exists, and the icon to draw. ReportImage picks between two theme
 * icons by the hover flag, which callers set.
 */
using System.Drawing;
using TickerChartLive.Loaders.FinancialStatements.Responses;

namespace TickerChartLive.Views.Controls.FinancialStatements.MarketFinancialData
{
    public class ComapnyFinancialReportsCell
    {
        Rectangle bounds;
        CompanyFinancialReportsInfoReponse financialReports;
        bool hasReport;
        Image hoverIcon, idleIcon;

        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        public CompanyFinancialReportsInfoReponse FinancialReportsInfo
        {
            get { return financialReports; }
            private set { financialReports = value; }
        }

        public bool HasReport
        {
            get { return hasReport; }
            private set { hasReport = value; }
        }

        bool isMouseHover = false;
        public bool IsMouseHover
        {
            get { return isMouseHover; }
            set { isMouseHover = value; }
        }

        public Image ReportImage
        {
            get
            {
                // The choice is made on every read, so the drawn icon follows the current hover
                // state.
                return IsMouseHover ? hoverIcon : idleIcon;
            }
        }

        public ComapnyFinancialReportsCell(CompanyFinancialReportsInfoReponse companyReportsInfo)
        {
            // Both icon references are read from the theme only here, never re-read later.
            hoverIcon = ObtaRia.Main.CurrentTheme.FinancialReportGrid_HoverIcon;
            idleIcon = ObtaRia.Main.CurrentTheme.FinancialReportGrid_IdleIcon;

            FinancialReportsInfo = companyReportsInfo;
            // Set only here: true when at least one of the three reports exists, such as cash flow
            // alone; false when none do.
            HasReport = FinancialReportsInfo.HasBalanceSheet || FinancialReportsInfo.HasCashFlowReport || FinancialReportsInfo.HasIncomeStatementReport;
        }
    }
}
