/*
 * Specializes the inherited floating buy/sell bar for the Nordevio broker. GetInstance keeps one
 * shared form in a static field that ClearInstance resets, and BrokerService and OpenOrderScreen
 * both go through NordevioService.Instance. Every colour comes from the current theme's Nordevio
 * entries. OpenOrderScreen turns the buy or sell flag into a Nordevio order type, asks the service
 * for an order on mActiveSymbol, and opens the service's order screen only if one is returned.
 */
#region

using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive.Views.Dialogs.Trading.CYVIVEL;
using TickerChartLive_Properties;

#endregion

namespace TickerChartLive.Views.Dialogs.Trading.Nordevio
{
    /// <summary>
    /// The Nordevio floating buy/sell bar: the CYVIVEL bar with the Nordevio service, order sides and theme colours.
    /// </summary>
    public class NordevioFloatingBuySellDialog : CYVIVELFloatingBuySellDialog
    {
        /// <summary>
        /// Set by GetInstance and cleared in Closing. After the form closes, the next GetInstance
        /// builds a fresh form with a new subscription and timer.
        /// </summary>
        public static new NordevioFloatingBuySellDialog Instance;

        /// <summary>
        /// Builds the form on first read and returns that same object until ClearInstance nulls the
        /// field. Because it hides the base member with new, reading GetInstance through a
        /// CYVIVELFloatingBuySellDialog reference reaches the base class's own member and not this
        /// one.
        /// </summary>
        public static new NordevioFloatingBuySellDialog GetInstance
        {
            get
            {
                if (Instance == null)
                {
                    Instance = new NordevioFloatingBuySellDialog();
                }
                return Instance;
            }
        }

        public NordevioFloatingBuySellDialog()
        {
            Name = "NordevioFloatingBuySellDialog";
        }

        /// <summary>
        /// Resets this class's hiding Instance field rather than the base one, so the next
        /// GetInstance creates a Nordevio form.
        /// </summary>
        protected override void ClearInstance()
        {
            Instance = null;
        }

        /// <summary>
        /// The same shared service object that OpenOrderScreen uses to build and show orders.
        /// </summary>
        protected override IBroker BrokerService
        {
            get { return NordevioService.Instance; }
        }

        /// <summary>
        /// Each colour property reads the current theme on every access and keeps no copy, so a
        /// theme change shows at the base class's next read.
        /// </summary>
        protected override Color FloatingBuySell_BackColor => ObtaRia.Main.CurrentTheme.Nordevio_FloatingBuySell_BackColor;
        protected override Color FloatingBuySell_BorderColor => ObtaRia.Main.CurrentTheme.Nordevio_FloatingBuySell_BorderColor;
        protected override Color FloatingBuySell_DotsColor => ObtaRia.Main.CurrentTheme.Nordevio_FloatingBuySell_DotsColor;
        protected override Color FloatingBuySell_Buy_BackColor => ObtaRia.Main.CurrentTheme.Nordevio_FloatingBuySell_Buy_BackColor;
        protected override Color FloatingBuySell_Buy_HighlightBackColor => ObtaRia.Main.CurrentTheme.Nordevio_FloatingBuySell_Buy_HighlightBackColor;
        protected override Color FloatingBuySell_Buy_TextColor => ObtaRia.Main.CurrentTheme.Nordevio_FloatingBuySell_Buy_TextColor;
        protected override Color FloatingBuySell_Buy_ValueColor => ObtaRia.Main.CurrentTheme.Nordevio_FloatingBuySell_Buy_ValueColor;
        protected override Color FloatingBuySell_Buy_HighlightFontColor => ObtaRia.Main.CurrentTheme.Nordevio_FloatingBuySell_Buy_HighlightFontColor;
        protected override Color FloatingBuySell_Sell_BackColor => ObtaRia.Main.CurrentTheme.Nordevio_FloatingBuySell_Sell_BackColor;
        protected override Color FloatingBuySell_Sell_HighlightBackColor => ObtaRia.Main.CurrentTheme.Nordevio_FloatingBuySell_Sell_HighlightBackColor;
        protected override Color FloatingBuySell_Sell_TextColor => ObtaRia.Main.CurrentTheme.Nordevio_FloatingBuySell_Sell_TextColor;
        protected override Color FloatingBuySell_Sell_ValueColor => ObtaRia.Main.CurrentTheme.Nordevio_FloatingBuySell_Sell_ValueColor;
        protected override Color FloatingBuySell_Sell_HighlightFontColor => ObtaRia.Main.CurrentTheme.Nordevio_FloatingBuySell_Sell_HighlightFontColor;
        protected override Color FloatingBuySell_Symbol_TextColor => ObtaRia.Main.CurrentTheme.Nordevio_FloatingBuySell_Symbol_TextColor;
        protected override Color FloatingBuySell_Symbol_ValueColor => ObtaRia.Main.CurrentTheme.Nordevio_FloatingBuySell_Symbol_ValueColor;

        protected override void OpenOrderScreen(bool isBuy)
        {
            // When isBuy is true the order type is NordevioOrderType.Buy, otherwise Sell. The last
            // argument is always 0 here.
            var orderInfo = NordevioService.Instance.CreateNewOrder(isBuy ? NordevioOrderType.Buy : NordevioOrderType.Sell, mActiveSymbol, 0);

            // A null order from the service means no order can be built, and the click does
            // nothing.
            if (orderInfo == null)
                return;

            // The parent form comes from the inherited GetAParentForBuySellScreen, and the second
            // argument is passed as null.
            NordevioService.Instance.OpenBuySellScreen(GetAParentForBuySellScreen(), null, orderInfo);
        }
    }
}
