/*
 * Carries the settings for opening the company financial data screen: it adds a statement type and
 * a statement range to the company dockable screen parameters, and its constructors set the fixed
 * screen type, feature and internet requirement.
 */
using TickerChartLive.Services;
using TickerChartLive.Services.Screens;

using Common;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.FinancialStatements.FinancialData
{
    public class CompanyFinancialDataScreenParams : CompanyDockableScreenParams
    {
        #region Properties

        private CompanyFinancialStatementType _companyFinancialStatementType;
        private CompanyFinancialStatementRange _companyFinancialStatementRange;

        public CompanyFinancialStatementType CompanyFinancialStatementType
        {
            get { return _companyFinancialStatementType; }
            set { _companyFinancialStatementType = value; }
        }

        public CompanyFinancialStatementRange CompanyFinancialStatementRange
        {
            get { return _companyFinancialStatementRange; }
            set { _companyFinancialStatementRange = value; }
        }
        #endregion

        /// <summary>
        /// Fixes the screen type, the feature and the internet requirement, whatever symbol is
        /// later supplied.
        /// </summary>
        public CompanyFinancialDataScreenParams()
        {
            ScreenType = ScreenType.CompanyFinancialData;
            FeatureType = Common.FeatureType.CompanyFinancialStatements;
            NeedToBeConnectedToInternet = true;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the fixed settings are applied before the
        /// symbol is stored.
        /// </summary>
        public CompanyFinancialDataScreenParams(string companySymbol)
            : this()
        {
            CompanySymbol = companySymbol;
        }
    }
}
