/*
 * Holds the settings for opening the buy-and-sell order screen: the caller sets the account, order
 * and edit flag, while the constructor fixes the screen type, feature and connectivity
 * requirement.
 */
using System.Windows.Forms;
using TickerChartLive_Properties;
using TickerChartLive;
using TickerChartLive.Services.Screens;
using Common;

namespace TickerChartLive.Views.Screens.Trading.TradeStation
{
    public class TradeStationBuyAndSellScreenParams : ScreenParamsBase
    {
        public string AccountName { get; set; }
        public TradeStationOrderInfo OrderInfo { get; set; }
        public bool EditMode { get; set; }
        /// <summary>
        /// Calls App.Initialize before assigning the fixed screen values; account, order and edit
        /// flag stay unset until the caller assigns them.
        /// </summary>
        public TradeStationBuyAndSellScreenParams()
        {
            App.Initialize();
            ScreenType = ScreenType.TradeStationBuyAndSell;
            FeatureType = FeatureType.TradingBuyAndSellScreen;
            NeedToBeConnectedToInternet = true;
        }
    }
}
