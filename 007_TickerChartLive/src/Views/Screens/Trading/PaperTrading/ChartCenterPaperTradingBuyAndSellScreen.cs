/*
 * Embeds a paper-trading buy and sell form inside this chart-center screen, docked to fill it as a
 * borderless child with its toolbar hidden, and hides this screen's own chrome. The wrapper keeps
 * one properties object whose BuySellProperties part is handed to the inner form on construction
 * and on set, and is pulled back from it on every read. So saved settings always reflect what the
 * inner form holds at that moment. Symbol changes and resets are passed straight through to the
 * inner form.
 */
using System.Drawing;
using System.Windows.Forms;
using Common;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.Trading.PaperTrading
{
    public class ChartCenterPaperTradingBuyAndSellScreen : ChartCenterBuyAndSellScreen
    {
        /// <summary>
        /// Wrapper settings; its BuySellProperties part is kept in step with the inner form by
        /// GetProperties and SetProperties.
        /// </summary>
        private ChartCenterPaperTradingBuySellProperties _chartCenterPaperTradingBuySellProperties;
        private PaperTradingBuyAndSellScreen _paperTradingBuyAndSellScreen;
        public override ScreenType Type { get { return ScreenType.ChartCenterPaperTradingBuyAndSell; } }

        public override Size DefaultSize
        {
            get { return new Size(1020, 750); }
        }

        public override string GetWatchlistID()
        {
            return null;
        }

        public override Trader TraderType
        {
            get
            {
                return Trader.PaperTrader;
            }
        }

        /// <summary>
        /// Both the general Trading feature and TradingBuySellStock must be authorized; the check
        /// stops at the first one that fails.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading))
                {
                    return false;
                }

                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock))
                    return false;

                return true;
            }
        }

        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            return new WindowTitleInfo();
        }

        /// <summary>
        /// The setter casts, so a clsProperties of any other type throws InvalidCastException.
        /// </summary>
        public clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((ChartCenterPaperTradingBuySellProperties)value); }
        }

        #region Properties

        /// <summary>
        /// Copies the inner form's current settings into the wrapper before returning it, so
        /// callers see edits made in the inner form.
        /// </summary>
        private ChartCenterPaperTradingBuySellProperties GetProperties()
        {
            _chartCenterPaperTradingBuySellProperties.BuySellProperties = (clsPaperTradingBuySellProperties)_paperTradingBuyAndSellScreen.Properties;
            return _chartCenterPaperTradingBuySellProperties;
        }

        private void SetProperties(ChartCenterPaperTradingBuySellProperties properties)
        {
            _chartCenterPaperTradingBuySellProperties = properties;
            _paperTradingBuyAndSellScreen.Properties = _chartCenterPaperTradingBuySellProperties.BuySellProperties;
        }

        #endregion

        public ChartCenterPaperTradingBuyAndSellScreen()
        {
            // Defaults must be loaded before the inner form is created, because its Properties are
            // assigned from BuySellProperties just below.
            _chartCenterPaperTradingBuySellProperties = (ChartCenterPaperTradingBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(ChartCenterPaperTradingBuySellProperties));

            _paperTradingBuyAndSellScreen = new PaperTradingBuyAndSellScreen();
            _paperTradingBuyAndSellScreen.Properties = _chartCenterPaperTradingBuySellProperties.BuySellProperties;
            // A Form has to be non-top-level before it can be added to another control's Controls
            // collection; WinForms throws otherwise.
            _paperTradingBuyAndSellScreen.TopLevel = false;
            _paperTradingBuyAndSellScreen.AutoLink = AutoLinkColor.None;
            _paperTradingBuyAndSellScreen.AutoLinkButtonVisible = false;
            _paperTradingBuyAndSellScreen.FormBorderStyle = FormBorderStyle.None;
            _paperTradingBuyAndSellScreen.Visible = true;
            _paperTradingBuyAndSellScreen.Dock = DockStyle.Fill;
            _paperTradingBuyAndSellScreen.Toolbar.Visible = false;
            this.Controls.Add(_paperTradingBuyAndSellScreen);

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
            // Skips the update when the inner form already shows this symbol, so it is not
            // reloaded for nothing.
            if (_paperTradingBuyAndSellScreen.GetActiveSymbol() == symbol)
                return;

            _paperTradingBuyAndSellScreen.UpdateAutoLinkScreen(symbol);
        }

        public override void Reset()
        {
            _paperTradingBuyAndSellScreen.Reset();
        }

        public override void CollectProperties()
        {
            // Reads through GetProperties so that the written defaults include the inner form's
            // live settings, then flags them for serialization.
            clsProperties properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            _chartCenterPaperTradingBuySellProperties.SetNeedSerializeDefaultProperties(true);
        }
    }
}
