/*
 * Stores the serializable settings of a company financial reports tab. These are the symbol, the
 * selected statement type, the human resources category, the range and the period. It also keeps
 * whether growth and the two bar charts are shown, and a custom period count.
 */
using System;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class CompanyFinancialReportsProperties : clsTabProperties
    {
        string windowGuid;
        public override string WindowGUID
        {
            get { return windowGuid; }
            set { windowGuid = value; }
        }
        AutoLinkColor autoLink;
        public AutoLinkColor AutoLink
        {
            get { return autoLink; }
            set { autoLink = value; }
        }
        public string Title { get; set; }
        public string Symbol { get; set; }
        public CompanyFinancialStatementType Type { get; set; }
        public CompanyHumanResourcesType HumanResourcesCategory { get; set; }
        public CompanyFinancialStatementRange Range { get; set; }
        public CompanyFinancialStatementPeriod Period { get; set; }
        public bool ReportGrowthState { get; set; }
        public bool ReportBarChartVisibility { get; set; }
        public bool CorporateActionsBarChartVisibility { get; set; }
        public int FinancialReportCustomPeriod { get; set; }
        /// <summary>
        /// A new tab opens on the Overview statement, the Board category and the Annual range with
        /// period Three. All three display switches are on, the custom period is 3, there is no
        /// symbol and AutoLink is None.
        /// </summary>
        public CompanyFinancialReportsProperties()
        {
            WindowGUID = "";
            AutoLink = AutoLinkColor.None;
            Title = "";
            Symbol = "";
            Type = CompanyFinancialStatementType.Overview;
            HumanResourcesCategory = CompanyHumanResourcesType.Board;
            Range = CompanyFinancialStatementRange.Annual;
            Period = CompanyFinancialStatementPeriod.Three;
            ReportGrowthState = true;
            ReportBarChartVisibility = true;
            CorporateActionsBarChartVisibility = true;
            FinancialReportCustomPeriod = 3;
        }
    }
}
