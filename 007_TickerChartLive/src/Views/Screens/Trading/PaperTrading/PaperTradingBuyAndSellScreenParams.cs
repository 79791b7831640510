/*
 * Parameters for opening the paper trading buy and sell screen. The constructor fixes the screen
 * type, the gating feature and the internet requirement. PortfolioID, OrderInfo and SuggestedPrice
 * are optional values a caller can set; each stays null unless assigned.
 */
using Common;
using TickerChartLive.Services.Screens;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.Trading.PaperTrading
{
    public class PaperTradingBuyAndSellScreenParams : ScreenParamsBase
    {
        private string _portfolioID;
        private cls_PaperTradingOrderInfo _orderInfo;
        private string _suggestedPrice;

        public string PortfolioID
        {
            get { return _portfolioID; }
            set { _portfolioID = value; }
        }

        public cls_PaperTradingOrderInfo OrderInfo
        {
            get { return _orderInfo; }
            set { _orderInfo = value; }
        }

        public string SuggestedPrice
        {
            get { return _suggestedPrice; }
            set { _suggestedPrice = value; }
        }

        public PaperTradingBuyAndSellScreenParams()
        {
            this.ScreenType = ScreenType.PaperTradingBuyAndSell;
            FeatureType = FeatureType.TradingBuyAndSellScreen;
            NeedToBeConnectedToInternet = true;
        }
    }
}
