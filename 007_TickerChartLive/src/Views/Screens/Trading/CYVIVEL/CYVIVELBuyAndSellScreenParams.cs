using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.Trading.CYVIVEL
{
    /// <summary>
    /// Screen parameters for the CYVIVEL buy/sell order screen; the constructor fixes which screen and
    /// feature it opens, so callers only supply the order and price.
    /// </summary>
    public class CYVIVELBuyAndSellScreenParams : ScreenParamsBase
    {
        private TickerChartLive_Properties.CYVIVELNewOrderRequestInfo orderInfo;
        public TickerChartLive_Properties.CYVIVELNewOrderRequestInfo OrderInfo
        {
            get => orderInfo;
            set => orderInfo = value;
        }

        /// <summary>
        /// Held as text, not parsed here.
        /// </summary>
        private string _suggestedPrice;
        public string SuggestedPrice
        {
            get => _suggestedPrice;
            set => _suggestedPrice = value;
        }

        public CYVIVELBuyAndSellScreenParams() : base()
        {
            ScreenType = ScreenType.CYVIVELBuyAndSell;
            FeatureType = FeatureType.TradingBuyAndSellScreen;
            // Opening this screen requires an internet connection.
            NeedToBeConnectedToInternet = true;
        }
    }
}
