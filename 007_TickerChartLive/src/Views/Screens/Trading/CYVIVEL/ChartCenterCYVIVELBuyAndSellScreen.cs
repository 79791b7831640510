/*
 * Hosts a CYVIVEL buy-and-sell form as a borderless child that fills this chart-center screen,
 * hiding the inner form's toolbar and this screen's own buttons. Settings are kept in a wrapper
 * object whose BuySellProperties part is shared with the inner form. Reading properties first
 * copies the inner form's current settings into the wrapper, and setting them hands the new part
 * to the inner form. Symbol selection, reset and default-property saving are passed through to the
 * inner form.
 */
using Common;
using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.Trading.CYVIVEL
{
    public class ChartCenterCYVIVELBuyAndSellScreen : ChartCenterBuyAndSellScreen
    {
        ChartCenterCYVIVELBuySellProperties _Properties;
        CYVIVELBuyAndSellScreen _BuyAndSellScreen;

        public override ScreenType Type => ScreenType.ChartCenterCYVIVELBuyAndSell;

        public override Size DefaultSize => new Size(1020, 750);

        public override string GetWatchlistID()
        {

            return null;
        }

        public override Trader TraderType => Trader.TD;

        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading))
                    return false;
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading))
                    return false;
                return true;
            }
        }

        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            return new WindowTitleInfo();
        }

        public TickerChartLive_Properties.clsProperties Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                // Any clsProperties of another type makes this cast throw InvalidCastException.
                SetProperties((ChartCenterCYVIVELBuySellProperties)value);
            }
        }

        private ChartCenterCYVIVELBuySellProperties GetProperties()
        {
            // Refreshed on every read because the inner form can change its settings after they
            // were handed over, so a caller would otherwise get stale values.
            _Properties.BuySellProperties = (clsCYVIVELBuySellProperties)_BuyAndSellScreen.Properties;
            return _Properties;
        }

        private void SetProperties(ChartCenterCYVIVELBuySellProperties properties)
        {
            _Properties = properties;
            _BuyAndSellScreen.Properties = _Properties.BuySellProperties;
        }

        public ChartCenterCYVIVELBuyAndSellScreen()
        {
            // set default properties
            _Properties = (ChartCenterCYVIVELBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(ChartCenterCYVIVELBuySellProperties));

            _BuyAndSellScreen = new CYVIVELBuyAndSellScreen();
            _BuyAndSellScreen.Properties = _Properties.BuySellProperties;
            // A Form can only be added to another control's Controls when it is not top-level;
            // otherwise Controls.Add throws.
            _BuyAndSellScreen.TopLevel = false;
            _BuyAndSellScreen.AutoLink = AutoLinkColor.No_Link;
            _BuyAndSellScreen.AutoLinkButtonVisible = false;
            _BuyAndSellScreen.FormBorderStyle = FormBorderStyle.None;
            _BuyAndSellScreen.Visible = true;
            _BuyAndSellScreen.Dock = DockStyle.Fill;
            _BuyAndSellScreen.Toolbar.Visible = false;
            Controls.Add(_BuyAndSellScreen);

            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            ShowIcon = false;
            ShowInTaskbar = false;
            OptionsButtonVisible = false;
            CloseButtonVisible = false;
            AutoLinkButtonVisible = false;
        }

        public override void CompanySelected(string symbol)
        {
            // Skips the update when the inner form already shows this symbol, so the same
            // selection does not reload it.
            if (_BuyAndSellScreen.GetActiveSymbol() == symbol)
            {
                return;
            }

            _BuyAndSellScreen.UpdateAutoLinkScreen(symbol);
        }

        public override void Reset()
        {
            _BuyAndSellScreen.Reset();
        }

        public override void CollectProperties()
        {
            // Calls GetProperties rather than using the field, so the saved defaults include the
            // inner form's latest settings.
            clsProperties properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            _Properties.SetNeedSerializeDefaultProperties(true);
        }
    }
}
