/*
 * Parameters for the trading account balance screen, which set its screen type, feature type and
 * need for an internet connection when constructed.
 */
using Common;
using System.Xml.Serialization;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.Trading.TradeStation
{
    public class TradeStationAccountBalanceScreenParams : ScreenParamsBase
    {
        /// <summary>
        /// The base constructor runs first, so these assignments replace any defaults it sets.
        /// </summary>
        public TradeStationAccountBalanceScreenParams() : base() {
            ScreenType = ScreenType.TradeStationAccountBalance;
            FeatureType = FeatureType.TradingAccountBalanceScreen;
            NeedToBeConnectedToInternet = true;
        }
    }
}
