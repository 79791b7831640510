using Common;
using TickerChartLive.Services.Screens;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.Trading.TalsaTro
{
    public class TalsaTroBuyAndSellScreenParams : ScreenParamsBase
    {
        private TalsaTroOrderRequestInfo _OrderInfo;
        public TalsaTroOrderRequestInfo OrderInfo
        {
            get { return _OrderInfo; }
            set { _OrderInfo = value; }
        }


        /// <summary>
        /// Kept as a string, so whatever the caller supplies is carried unchanged.
        /// </summary>
        private string _SuggestedPrice;
        public string SuggestedPrice
        {
            get { return _SuggestedPrice; }
            set { _SuggestedPrice = value; }
        }
        public TalsaTroBuyAndSellScreenParams()
        {
            // Fixed per screen type: every instance marks the TalsaTro buy/sell screen, gated by
            // its own licensed feature, and always requires an internet connection before opening.
            this.ScreenType = ScreenType.TalsaTroBuyAndSell;
            this.FeatureType = FeatureType.TradingBuyAndSellScreen;
            this.NeedToBeConnectedToInternet = true;
        }
    }
}
