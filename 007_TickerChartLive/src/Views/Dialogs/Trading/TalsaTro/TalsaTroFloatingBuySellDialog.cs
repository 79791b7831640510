/*
 * Adapts the inherited floating buy/sell bar to the TalsaTro broker. A single shared form lives in
 * a static field that GetInstance fills and ClearInstance empties. Both the broker the bar uses
 * and the order ticket come from TalsaTroService.Instance, and all colours are the current theme's
 * TalsaTro entries. OpenOrderScreen maps the buy or sell flag to a TalsaTroOrderSide, requests an
 * order for mActiveSymbol, and opens the order screen only when the service returns one.
 */
#region

using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Views.Dialogs.Trading.CYVIVEL;
using TickerChartLive_Properties;

#endregion

namespace TickerChartLive.Views.Dialogs.Trading.TalsaTro
{
    /// <summary>
    /// The TalsaTro floating buy/sell bar: the CYVIVEL bar with the TalsaTro service, order sides and theme colours.
    /// </summary>
    public class TalsaTroFloatingBuySellDialog : CYVIVELFloatingBuySellDialog
    {
        /// <summary>
        /// Set by GetInstance and cleared in Closing. After the form closes, the next GetInstance
        /// builds a fresh form with a new subscription and timer.
        /// </summary>
        public static new TalsaTroFloatingBuySellDialog Instance;

        /// <summary>
        /// Creates the form lazily on first read and keeps returning it until ClearInstance sets
        /// the field to null. The new modifier means a read through a CYVIVELFloatingBuySellDialog
        /// reference gets the base member instead of this one.
        /// </summary>
        public static new TalsaTroFloatingBuySellDialog GetInstance
        {
            get
            {
                if (Instance == null)
                {
                    Instance = new TalsaTroFloatingBuySellDialog();
                }
                return Instance;
            }
        }

        public TalsaTroFloatingBuySellDialog()
        {
            Name = "TalsaTroFloatingBuySellDialog";
        }

        /// <summary>
        /// Clears this class's own Instance, which hides the base field, so a later GetInstance
        /// builds a fresh TalsaTro form.
        /// </summary>
        protected override void ClearInstance()
        {
            Instance = null;
        }

        /// <summary>
        /// Returns the same service instance that OpenOrderScreen calls, so the bar and its orders
        /// use one TalsaTro service.
        /// </summary>
        protected override IBroker BrokerService
        {
            get { return TalsaTroService.Instance; }
        }

        /// <summary>
        /// None of these colours is stored. Each get reads ObtaRia.Main.CurrentTheme again, so a
        /// new theme is picked up whenever the base class next asks.
        /// </summary>
        protected override Color FloatingBuySell_BackColor => ObtaRia.Main.CurrentTheme.TalsaTro_FloatingBuySell_BackColor;
        protected override Color FloatingBuySell_BorderColor => ObtaRia.Main.CurrentTheme.TalsaTro_FloatingBuySell_BorderColor;
        protected override Color FloatingBuySell_DotsColor => ObtaRia.Main.CurrentTheme.TalsaTro_FloatingBuySell_DotsColor;
        protected override Color FloatingBuySell_Buy_BackColor => ObtaRia.Main.CurrentTheme.TalsaTro_FloatingBuySell_Buy_BackColor;
        protected override Color FloatingBuySell_Buy_HighlightBackColor => ObtaRia.Main.CurrentTheme.TalsaTro_FloatingBuySell_Buy_HighlightBackColor;
        protected override Color FloatingBuySell_Buy_TextColor => ObtaRia.Main.CurrentTheme.TalsaTro_FloatingBuySell_Buy_TextColor;
        protected override Color FloatingBuySell_Buy_ValueColor => ObtaRia.Main.CurrentTheme.TalsaTro_FloatingBuySell_Buy_ValueColor;
        protected override Color FloatingBuySell_Buy_HighlightFontColor => ObtaRia.Main.CurrentTheme.TalsaTro_FloatingBuySell_Buy_HighlightFontColor;
        protected override Color FloatingBuySell_Sell_BackColor => ObtaRia.Main.CurrentTheme.TalsaTro_FloatingBuySell_Sell_BackColor;
        protected override Color FloatingBuySell_Sell_HighlightBackColor => ObtaRia.Main.CurrentTheme.TalsaTro_FloatingBuySell_Sell_HighlightBackColor;
        protected override Color FloatingBuySell_Sell_TextColor => ObtaRia.Main.CurrentTheme.TalsaTro_FloatingBuySell_Sell_TextColor;
        protected override Color FloatingBuySell_Sell_ValueColor => ObtaRia.Main.CurrentTheme.TalsaTro_FloatingBuySell_Sell_ValueColor;
        protected override Color FloatingBuySell_Sell_HighlightFontColor => ObtaRia.Main.CurrentTheme.TalsaTro_FloatingBuySell_Sell_HighlightFontColor;
        protected override Color FloatingBuySell_Symbol_TextColor => ObtaRia.Main.CurrentTheme.TalsaTro_FloatingBuySell_Symbol_TextColor;
        protected override Color FloatingBuySell_Symbol_ValueColor => ObtaRia.Main.CurrentTheme.TalsaTro_FloatingBuySell_Symbol_ValueColor;

        protected override void OpenOrderScreen(bool isBuy)
        {
            // When isBuy is true the side is TalsaTroOrderSide.BUY, otherwise SELL. The third
            // argument is always 0.
            var orderInfo = TalsaTroService.Instance.CreateNewOrder(isBuy ? TalsaTroOrderSide.BUY : TalsaTroOrderSide.SELL, mActiveSymbol, 0);

            // A null order from the service means no order can be built, and the click does
            // nothing.
            if (orderInfo == null)
                return;

            // This broker's OpenBuySellScreen takes four arguments. The second and the fourth are
            // both null, and the parent comes from GetAParentForBuySellScreen.
            TalsaTroService.Instance.OpenBuySellScreen(GetAParentForBuySellScreen(), null, orderInfo, null);
        }
    }
}
