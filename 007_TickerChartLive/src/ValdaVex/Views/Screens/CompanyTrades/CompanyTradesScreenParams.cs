/*
 * Builds the parameters for a company trades screen, fixing its screen and feature types and
 * optionally its company symbol.
 */
using TickerChartLive.Services.Screens;
using Common;

namespace TickerChartLive.Views.Screens.CompanyTrades
{
    /// <summary>
    /// Represents the parameters of a CompanyTrades Screen.
    /// </summary>
    public class CompanyTradesScreenParams : CompanyDockableScreenParams
    {
        #region Constructors

        public CompanyTradesScreenParams()
        {
            ScreenType        = ScreenType.CompanyTrades;
            FeatureType       = FeatureType.CompanyTrades;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so both types are set before the symbol
        /// is stored.
        /// </summary>
        public CompanyTradesScreenParams(string companySymbol) : this()
        {
            CompanySymbol     = companySymbol;
        }

        #endregion
    }
}
