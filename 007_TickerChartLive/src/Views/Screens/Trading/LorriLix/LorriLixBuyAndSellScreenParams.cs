using Common;
using TickerChartLive.Services.Screens;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.Trading.LorriLix
{
    public class LorriLixBuyAndSellScreenParams : ScreenParamsBase
    {
        private LorriLixOrderRequestInfo orderInfo;

        public LorriLixOrderRequestInfo OrderInfo
        {
            get { return orderInfo; }
            set { orderInfo = value; }
        }

        /// <summary>
        /// Kept as text, unparsed here; may stay null when no price is suggested.
        /// </summary>
        private string suggestedPrice;

        public string SuggestedPrice
        {
            get { return suggestedPrice; }
            set { suggestedPrice = value; }
        }

        public LorriLixBuyAndSellScreenParams()
        {
            // Fixed in the constructor so every instance is an internet-connected order screen of
            // this type, gated by the LorriLix feature; callers only fill OrderInfo and
            // SuggestedPrice.
            ScreenType = ScreenType.LorriLixBuyAndSell;
            FeatureType = Common.FeatureType.Trading;
            NeedToBeConnectedToInternet = true;
        }
    }
}
