/*
 * Parameters for the index analysis screen, which reuse the market-dockable screen settings and
 * fix both the screen type and the feature type to index analysis.
 */
using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.IndexAnalysis
{
    public class IndexAnalysisScreenParams : MarketDockableScreenParams
    {
        ///<summary>
        /// Constructor.
        ///</summary>
        public IndexAnalysisScreenParams() : base()
        {
            // These are assigned after the base constructor has run, so they replace any values it
            // sets.
            ScreenType = ScreenType.IndexAnalysis;
            FeatureType = FeatureType.IndexAnalysis;
        }
    }
}
