/*
 * Embeds a TalsaTroBuyAndSellScreen as a borderless child form that fills this chart-center screen
 * and hides the host's own window chrome. Settings live in one combined properties object whose
 * BuySellProperties part is passed to the inner screen. Reading the Properties property first
 * copies the inner screen's current settings back into that object. Setting it stores the object
 * and then pushes the nested part down. Symbol selection, reset and property collection are all
 * forwarded to the inner screen.
 */
using System;
using System.Windows.Forms;

using Common;

using TickerChartDocking.Docking;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using RalreVel.TickerDrawing;
using TickerChartLib;
using System.Drawing;

namespace TickerChartLive.Views.Screens.Trading.TalsaTro {
    public class ChartCenterTalsaTroBuyAndSellScreen: ChartCenterBuyAndSellScreen {
        /// <summary>
        /// Combined settings for this screen; its BuySellProperties member is synced with the inner
        /// screen in both directions.
        /// </summary>
        private ChartCenterTalsaTroBuySellProperties _properties;

        private TalsaTroBuyAndSellScreen _talsaTroBuyAndSellScreen;

        public override ScreenType Type => ScreenType.ChartCenterTalsaTroBuyAndSell;

        public override Size DefaultSize => new Size(1020, 750);

        /// <summary>
        /// Returns null, so this screen reports no watchlist.
        /// </summary>
        public override string GetWatchlistID() {
            return null;
        }

        public override Trader TraderType => Trader.RData;

        protected override bool IsScreenSpecificFeaturesAreAuthorized {
            get {
                // Both the Atfca and TalsaTro features must be authorized; either one
                // missing disables the screen.
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading)) {
                    return false;
                }
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Trading)) {
                    return false;
                }
                return true;
            }
        }

        public override IWindowTitleInfo GetWindowTitleInfo() {
            return new WindowTitleInfo();
        }

        /// <summary>
        /// Hides the base Properties member; the setter casts, so a clsProperties of any other type
        /// throws InvalidCastException.
        /// </summary>
        public new clsProperties Properties {
            get => GetProperties();
            set => SetProperties((ChartCenterTalsaTroBuySellProperties) value);
        }

        private ChartCenterTalsaTroBuySellProperties GetProperties() {
            // Refreshes the nested part from the inner screen so the returned object is never
            // stale.
            _properties.BuySellProperties = (clsTalsaTroBuySellProperties) _talsaTroBuyAndSellScreen.Properties;
            return _properties;
        }

        private void SetProperties(ChartCenterTalsaTroBuySellProperties properties) {
            _properties = properties;
            // The object is stored before its nested part is passed to the inner screen, which
            // receives the same reference.
            _talsaTroBuyAndSellScreen.Properties = _properties.BuySellProperties;
        }

        public ChartCenterTalsaTroBuyAndSellScreen() {
            // Defaults must be loaded first because the inner screen's initializer reads
            // _properties.BuySellProperties.
            _properties = (ChartCenterTalsaTroBuySellProperties) clsPropertiesReadWrite.ReadDefaultProperties(typeof(ChartCenterTalsaTroBuySellProperties));
            _talsaTroBuyAndSellScreen = new TalsaTroBuyAndSellScreen {
                Properties = _properties.BuySellProperties,
                TopLevel = false,
                AutoLink = AutoLinkColor.None,
                AutoLinkButtonVisible=false,
                FormBorderStyle = FormBorderStyle.None,
                Visible = true,
                Dock = DockStyle.Fill
            };

            // Hides the inner toolbar, so only the host frame shows controls.
            _talsaTroBuyAndSellScreen.Toolbar.Visible = false;

            Controls.Add(_talsaTroBuyAndSellScreen);

            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            ShowIcon = false;
            ShowInTaskbar = false;
            OptionsButtonVisible = false;
            CloseButtonVisible = false;
            AutoLinkButtonVisible = false;
        }

        public override void CompanySelected(string symbol) {
            // Skips the update when the inner screen already shows this symbol, so the same symbol
            // is not loaded again.
            if (_talsaTroBuyAndSellScreen.GetActiveSymbol() == symbol) return;
            _talsaTroBuyAndSellScreen.UpdateAutoLinkScreen(symbol);
        }

        public override void Reset() {
            _talsaTroBuyAndSellScreen.Reset();
        }

        public override void CollectProperties() {
            // GetProperties syncs from the inner screen before the result is saved as the
            // defaults.
            clsProperties properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            _properties.SetNeedSerializeDefaultProperties(true);
        }
    }
}
