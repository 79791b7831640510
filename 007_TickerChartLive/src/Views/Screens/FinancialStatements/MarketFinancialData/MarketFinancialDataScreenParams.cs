/*
 * Holds the settings for opening the market financial data screen. These are the financial report
 * category, the indicators category and the grouped-indicators category the screen starts on. The
 * constructor defaults them to balance sheet, valuation and snapshot of key ratios. It also fixes
 * the screen and feature type and marks the screen as needing an internet connection.
 */
using System.Net.Cache;
using System.Windows.Forms;

using Common.ServerLogger;

using TickerChartLive.Services.Screens;

using TickerChartLive.Views.Screens.TickerChartDockContent;

using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Screens.FinancialStatements.MarketFinancialData
{
    /// <summary>
    /// Screen params for financial data screen
    /// </summary>
    public class MarketFinancialDataScreenParams : MarketDockableScreenParams
    {
        /// <summary>
        /// Plain backing fields with no validation. The constructor fills each one through its
        /// property, so a new instance always starts on the three default categories.
        /// </summary>
        private TickerChartLive_Properties.FinancialReportCategory m_FinancialReportCategory;
        private TickerChartLive_Properties.FinancialIndicatorsCategory m_FinancialIndicatorsCategory;
        private TickerChartLive_Properties.FinancialIndicatorsGroupedCategory m_FinancialIndicatorsGroupedCategory;

        /// <summary>
        /// Gets / sets financial report category
        /// </summary>
        public TickerChartLive_Properties.FinancialReportCategory FinancialReportCategory
        {
            get { return m_FinancialReportCategory; }
            set { this.m_FinancialReportCategory = value; }
        }

        /// <summary>
        /// Gets / sets financial indicators category
        /// </summary>
        public TickerChartLive_Properties.FinancialIndicatorsCategory FinancialIndicatorsCategory
        {
            get { return this.m_FinancialIndicatorsCategory; }
            set { this.m_FinancialIndicatorsCategory = value; }
        }

        /// <summary>
        /// Holds the grouped-indicators category and has no summary of its own. Its default is
        /// snapshot of key ratios.
        /// </summary>
        public TickerChartLive_Properties.FinancialIndicatorsGroupedCategory FinancialIndicatorsGroupedCategory
        {
            get { return this.m_FinancialIndicatorsGroupedCategory; }
            set { this.m_FinancialIndicatorsGroupedCategory = value; }
        }

        /// <summary>
        /// Initializes the new instance of the <see cref="MarketFinancialDataScreenParams"/> class
        /// </summary>
        public MarketFinancialDataScreenParams()
        {
            TickerChartLive.Trial.TrialManager.AddObject(this); // this to help in fooling
            this.ScreenType = TickerChartLive.Services.Screens.ScreenType.MarketFinancialData;
            this.FeatureType = Common.FeatureType.FinancialData;
            // The defaults go through the public setters, so callers that want another starting
            // view simply overwrite these properties after construction.
            this.FinancialReportCategory = TickerChartLive_Properties.FinancialReportCategory.BalanceSheet;
            this.FinancialIndicatorsCategory = TickerChartLive_Properties.FinancialIndicatorsCategory.Valuation;
            this.FinancialIndicatorsGroupedCategory = TickerChartLive_Properties.FinancialIndicatorsGroupedCategory.SnapshotOfKeyRatios;
            this.NeedToBeConnectedToInternet = true;
        }
    }
}
