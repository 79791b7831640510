/*
 * Embeds a TradeStation buy-and-sell form inside this chart-center screen as a borderless child
 * control that fills it, and hides this screen's own window chrome. The constructor reads the
 * default wrapper properties, builds the inner form and gives it those properties'
 * BuySellProperties. Reading Properties first copies the inner form's current settings back into
 * the wrapper. Writing Properties pushes them the other way. Symbol selection and reset are passed
 * straight to the inner form, and CollectProperties saves the current wrapper as the new defaults.
 */
using Common;
using TickerChartLive.Services.Screens;
using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartDocking.Docking;
using TickerChartLive.Services;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
namespace TickerChartLive.Views.Screens.Trading.TradeStation
{
    public class ChartCenterTradeStationBuyAndSellScreen : ChartCenterBuyAndSellScreen
    {
        #region private vars

        /// <summary>
        /// Saved settings for this screen; its BuySellProperties member is kept in step with
        /// _screen by GetProperties and SetProperties.
        /// </summary>
        private ChartCenterTradeStationBuySellProperties _properties;
        /// <summary>
        /// Inner form hosted as a child control; created once in the constructor and not replaced
        /// afterwards.
        /// </summary>
        private TradeStationBuyAndSellScreen _screen;
        #endregion

        #region Public Properties

        public override ScreenType Type
        {
            get { return ScreenType.ChartCenterTradeStationBuyAndSell; }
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
            get { return Trader.TradeStation; }
        }

        /// <summary>
        /// Screen must return true if it has features that must be authorized
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            // Returns false unless the Trading feature is authorized.
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading))
                    return false;

                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading))
                    return false;

                return true;
            }
        }
        #endregion

        #region Public Methods

        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            return new WindowTitleInfo();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Writing requires a ChartCenterTradeStationBuySellProperties; any other clsProperties
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public clsProperties Properties
        {
            get { return this.GetProperties(); }
            set
            {
                this.SetProperties((ChartCenterTradeStationBuySellProperties)value);
            }
        }


        private ChartCenterTradeStationBuySellProperties GetProperties()
        {
            // Pulls in the inner form's current settings so the returned object reflects edits
            // made there; the cast throws if they are of another type.
            _properties.BuySellProperties = (TradeStationBuySellProperties)_screen.Properties;
            
            return _properties;
        }

        
        private void SetProperties(ChartCenterTradeStationBuySellProperties properties)
        {
            _properties = properties;
            _screen.Properties = _properties.BuySellProperties;
        }
        #endregion
        #region .ctor

        public ChartCenterTradeStationBuyAndSellScreen()
        {
            // Defaults must be loaded before the inner form is built, because it is handed their
            // BuySellProperties right after.
            _properties = (ChartCenterTradeStationBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(ChartCenterTradeStationBuySellProperties));

            _screen = new TradeStationBuyAndSellScreen();

            _screen.Properties = _properties.BuySellProperties;


            // A form must have TopLevel set to false before it can be added to Controls; WinForms
            // throws when a top-level form is added as a child.
            _screen.TopLevel = false;
            _screen.FormBorderStyle = FormBorderStyle.None;
            _screen.AutoLink = AutoLinkColor.None;
            _screen.AutoLinkButtonVisible = false;
            _screen.FormBorderStyle = FormBorderStyle.None;
            _screen.Visible = true;
            _screen.Dock = DockStyle.Fill;
            _screen.Toolbar.Visible = false;

            this.Controls.Add(_screen);

            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.OptionsButtonVisible = false;
            this.CloseButtonVisible = false;
            this.AutoLinkButtonVisible = false;
        }
        
        #endregion

        public override void CompanySelected(string symbol)
        {
            _screen.UpdateAutoLinkScreen(symbol);
        }

        public override void Reset()
        {
            _screen.Reset();
        }

        public override void CollectProperties()
        {
            clsProperties properties = GetProperties();
            // Passed by ref, so the call may replace the local reference; the flag below is set on
            // _properties, not on that local.
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            _properties.SetNeedSerializeDefaultProperties(true);
        }
    }
}
