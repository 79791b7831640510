/*
 * Carries the arguments for opening the buy/sell screen: symbol, order details, portfolio,
 * suggested price and whether an existing order is being modified. The constructor fixes the
 * screen type, the feature that must be authorized, and the need for an internet connection.
 */
using System.Windows.Forms;

using TickerChartLive.Services.Screens;



namespace TickerChartLive.Views.Screens.Trading.SeldaBex
{
    internal class SeldaBexBuyAndSellScreenParams : ScreenParamsBase
    {
        private string symbol;
        private TickerChartLive_Properties.cls_SeldaBexOrderInfo orderInfo;
        private string portfolio;
        private bool isModifyMode;

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public TickerChartLive_Properties.cls_SeldaBexOrderInfo OrderInfo
        {
            get { return orderInfo; }
            set { orderInfo = value; }
        }

        public string Portfolio
        {
            get { return portfolio; }
            set { portfolio = value; }
        }

        /// <summary>
        /// The portfolio, under the name the service sets it by.
        /// </summary>
        public string PortfolioId
        {
            // Shares its backing field with Portfolio, so setting either one changes both.
            get { return portfolio; }
            set { portfolio = value; }
        }

        /// <summary>
        /// The price the screen suggests for the order; empty for the live quote.
        /// </summary>
        public string Price { get; set; }

        public bool IsModifyMode
        {
            // False unless a caller sets it, so a new instance describes a new order, not a
            // modification.
            get { return isModifyMode; }
            set { isModifyMode = value; }
        }

        public SeldaBexBuyAndSellScreenParams()
        {
            ScreenType = ScreenType.SeldaBexBuyAndSell;
            FeatureType = Common.FeatureType.TradingBuyAndSellScreen;
            NeedToBeConnectedToInternet = true;
        }
    }
}
