/*
 * Wraps a LorriLixBuyAndSellScreen embedded as a child form instead of shown on its own. Its
 * ChartCenterLorriLixBuySellProperties object holds the inner screen's settings in
 * BuySellProperties. Reading Properties first copies the inner screen's current properties into
 * that object, and setting Properties pushes them down to the inner screen. The constructor starts
 * from the stored defaults, and CollectProperties writes the current state back as the new
 * defaults.
 */
using System;
using System.Windows.Forms;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using ObtaRia;
using Common;
using System.Drawing;

namespace TickerChartLive.Views.Screens.Trading.LorriLix
{
    /// <summary>
    /// Chart-centre screen that hosts a borderless LorriLixBuyAndSellScreen filling the whole
    /// client area and forwards symbol selection, reset and properties to it.
    /// </summary>
    public class ChartCenterLorriLixBuyAndSellScreen : ChartCenterBuyAndSellScreen
    {
        private ChartCenterLorriLixBuySellProperties _ChartCenterLorriLixBuySellProperties;
        private LorriLixBuyAndSellScreen _BuyAndSellScreen;

        public override TickerChartLive.Services.Screens.ScreenType Type
        {
            get
            {
                return TickerChartLive.Services.Screens.ScreenType.ChartCenterLorriLixBuyAndSell;
            }
        }
        public override Size DefaultSize
        {
            get
            {
                return new Size(1020, 750);
            }
        }
        public override string GetWatchlistID()
        {
            return null;
        }
        public override Trader TraderType
        {
            get
            {
                return Trader.LorriLix;
            }
        }


        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                // Both TradingBuySellStock and TradingMyPortfolioScreen must be authorized; if
                // either is missing, this returns false.
                if (!(AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock)))
                {
                    return false;
                }

                if (!(AuthorizationService.Instance.IsAuthorized(FeatureType.TradingMyPortfolioScreen)))
                {
                    return false;
                }

                return true;
            }
        }


        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            return new WindowTitleInfo();
        }



        /// <summary>
        /// The setter casts its value to ChartCenterLorriLixBuySellProperties, so any other
        /// clsProperties type throws InvalidCastException.
        /// </summary>
        public TickerChartLive_Properties.clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((TickerChartLive_Properties.ChartCenterLorriLixBuySellProperties)value); }
        }
        private TickerChartLive_Properties.ChartCenterLorriLixBuySellProperties GetProperties()
        {
            // Refreshes BuySellProperties from the inner screen before returning, so callers get
            // its latest state.
            _ChartCenterLorriLixBuySellProperties.BuySellProperties = (clsLorriLixBuySellProperties)_BuyAndSellScreen.Properties;
            return _ChartCenterLorriLixBuySellProperties;
        }

        private void SetProperties(TickerChartLive_Properties.ChartCenterLorriLixBuySellProperties properties)
        {
            _ChartCenterLorriLixBuySellProperties = properties;
            _BuyAndSellScreen.Properties = _ChartCenterLorriLixBuySellProperties.BuySellProperties;
        }



        


        public ChartCenterLorriLixBuyAndSellScreen()
        {
            // Starts from the saved default properties, so a new screen opens with the last
            // collected defaults.
            _ChartCenterLorriLixBuySellProperties = (ChartCenterLorriLixBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(ChartCenterLorriLixBuySellProperties));
            _BuyAndSellScreen = new LorriLixBuyAndSellScreen();
            _BuyAndSellScreen.Properties = _ChartCenterLorriLixBuySellProperties.BuySellProperties;

            // A Form must have TopLevel set to false before it can be added to another control's
            // Controls collection.
            _BuyAndSellScreen.TopLevel = false;
            _BuyAndSellScreen.AutoLink = TickerChartDocking.Docking.AutoLinkColor.None;
            _BuyAndSellScreen.AutoLinkButtonVisible = false;
            _BuyAndSellScreen.FormBorderStyle = FormBorderStyle.None;
            _BuyAndSellScreen.Visible = true;
            // The inner screen fills the wrapper with its own toolbar hidden, and the wrapper
            // hides its own buttons, so only the trading UI shows.
            _BuyAndSellScreen.Dock = DockStyle.Fill;
            _BuyAndSellScreen.Toolbar.Visible = false;

            this.Controls.Add(_BuyAndSellScreen);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.OptionsButtonVisible = false;
            this.CloseButtonVisible = false;
            this.AutoLinkButtonVisible = false;
        }

        public override void CompanySelected(string symbol)
        {
            // No update is made when the symbol is already the active one.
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
            TickerChartLive_Properties.clsProperties properties = GetProperties();
            // Goes through GetProperties so the inner screen's latest values are included before
            // they are saved as defaults.
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            _ChartCenterLorriLixBuySellProperties.SetNeedSerializeDefaultProperties(true);
        }
    }
}
