/*
 * Holds settings for an instant liquidity company screen: the parameterless constructor fixes the
 * screen and feature type and defaults the liquidity type, and the symbol overload builds on those
 * defaults.
 */
using Common;
using TickerChartLib;
using TickerChartLive.Services.Screens;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.InstantLiquidity
{
    public class InstantLiquidityScreenParams : CompanyDockableScreenParams
    {

        private InstantLiquidity_Type _instantLiquidityType;
        public InstantLiquidity_Type InstantLiquidityType
        {
            get { return _instantLiquidityType; }
            set { _instantLiquidityType = value; }
        }

        public InstantLiquidityScreenParams()
        {
			BaseObject.RunStoppingMethod(typeof(InstantLiquidityScreenParams));
            ScreenType = ScreenType.InstantLiquidity;
            FeatureType = FeatureType.InstantLiquidity;
            // New screens cover all exchanges until a caller sets another type.
            InstantLiquidityType = InstantLiquidity_Type.AllExchanges;
        }

        /// <summary>
        /// Chaining to this() sets the screen, feature and liquidity defaults before the symbol is
        /// assigned.
        /// </summary>
        public InstantLiquidityScreenParams(string companySymbol) : this()
        {
			BaseObject.RunStoppingMethod(typeof(InstantLiquidityScreenParams));
			CompanySymbol = companySymbol;
        }

    }
}
