#region

using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Views.Dialogs.Trading.CYVIVEL;
using TickerChartLive_Properties;

#endregion

namespace TickerChartLive.Views.Dialogs.Trading.TradeStation
{
    /// <summary>
    /// The TradeStation floating buy/sell bar: the CYVIVEL bar with the TradeStation service, order sides and theme colours.
    /// </summary>
    public class TradeStationFloatingBuySellDialog : CYVIVELFloatingBuySellDialog
    {
        /// <summary>
        /// Set by GetInstance and cleared in Closing. After the form closes, the next GetInstance
        /// builds a fresh form with a new subscription and timer.
        /// </summary>
        public static new TradeStationFloatingBuySellDialog Instance;

        public static new TradeStationFloatingBuySellDialog GetInstance
        {
            get
            {
                if (Instance == null)
                {
                    Instance = new TradeStationFloatingBuySellDialog();
                }
                return Instance;
            }
        }

        public TradeStationFloatingBuySellDialog()
        {
            Name = "TradeStationFloatingBuySellDialog";
        }

        /// <summary>
        /// The bar keeps its narrow width until the last used account has a market, and takes the
        /// wide width of the paper trading bar for a market account.
        /// </summary>
        public void RecalculateSizeDependingOnMarket()
        {
            var currentMarket = TradeStationService.Instance.Accounts.GetAccountMarket(TradeStationService.Instance.LastUsedAccountName);
            if (string.IsNullOrEmpty(currentMarket))
            {
                ClientSize = new Size(243, 46);
            }
            else
            {
                ClientSize = new Size(324, 46);
            }
            Refresh();
        }

        protected override void ClearInstance()
        {
            Instance = null;
        }

        protected override IBroker BrokerService
        {
            get { return TradeStationService.Instance; }
        }

        protected override Color FloatingBuySell_BackColor => ObtaRia.Main.CurrentTheme.TradeStation_FloatingBuySell_BackColor;
        protected override Color FloatingBuySell_BorderColor => ObtaRia.Main.CurrentTheme.TradeStation_FloatingBuySell_BorderColor;
        protected override Color FloatingBuySell_DotsColor => ObtaRia.Main.CurrentTheme.TradeStation_FloatingBuySell_DotsColor;
        protected override Color FloatingBuySell_Buy_BackColor => ObtaRia.Main.CurrentTheme.TradeStation_FloatingBuySell_Buy_BackColor;
        protected override Color FloatingBuySell_Buy_HighlightBackColor => ObtaRia.Main.CurrentTheme.TradeStation_FloatingBuySell_Buy_HighlightBackColor;
        protected override Color FloatingBuySell_Buy_TextColor => ObtaRia.Main.CurrentTheme.TradeStation_FloatingBuySell_Buy_TextColor;
        protected override Color FloatingBuySell_Buy_ValueColor => ObtaRia.Main.CurrentTheme.TradeStation_FloatingBuySell_Buy_ValueColor;
        protected override Color FloatingBuySell_Buy_HighlightFontColor => ObtaRia.Main.CurrentTheme.TradeStation_FloatingBuySell_Buy_HighlightFontColor;
        protected override Color FloatingBuySell_Sell_BackColor => ObtaRia.Main.CurrentTheme.TradeStation_FloatingBuySell_Sell_BackColor;
        protected override Color FloatingBuySell_Sell_HighlightBackColor => ObtaRia.Main.CurrentTheme.TradeStation_FloatingBuySell_Sell_HighlightBackColor;
        protected override Color FloatingBuySell_Sell_TextColor => ObtaRia.Main.CurrentTheme.TradeStation_FloatingBuySell_Sell_TextColor;
        protected override Color FloatingBuySell_Sell_ValueColor => ObtaRia.Main.CurrentTheme.TradeStation_FloatingBuySell_Sell_ValueColor;
        protected override Color FloatingBuySell_Sell_HighlightFontColor => ObtaRia.Main.CurrentTheme.TradeStation_FloatingBuySell_Sell_HighlightFontColor;
        protected override Color FloatingBuySell_Symbol_TextColor => ObtaRia.Main.CurrentTheme.TradeStation_FloatingBuySell_Symbol_TextColor;
        protected override Color FloatingBuySell_Symbol_ValueColor => ObtaRia.Main.CurrentTheme.TradeStation_FloatingBuySell_Symbol_ValueColor;

        protected override void OpenOrderScreen(bool isBuy)
        {
            var orderInfo = TradeStationService.Instance.CreateNewOrder(isBuy ? TradeStationOrderAction.Buy : TradeStationOrderAction.Sell, mActiveSymbol, 0);

            // A null order from the service means no order can be built, and the click does
            // nothing.
            if (orderInfo == null)
                return;

            TradeStationService.Instance.OpenBuySellScreen(GetAParentForBuySellScreen(), null, orderInfo);
        }
    }
}
