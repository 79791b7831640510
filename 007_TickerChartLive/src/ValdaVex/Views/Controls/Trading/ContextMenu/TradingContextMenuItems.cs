/*
 * Creates the buy, sell and stop sub-items of a trading context menu and keeps them in step with a
 * symbol and price set by the owning menu. Construction builds the three themed items and wires
 * each click to its handler. HandleItemsShowing must run before the menu is shown. It looks up the
 * company, sets the stop item's visibility and enablement, snaps a numeric price to the market
 * tick size, and writes the result into Price and the item labels. Each click handler checks
 * feature authorization, then checks for a non-empty Symbol, and opens the matching broker screen
 * with the current Price, so the screen receives the price snapped during display.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.Trading;
using FenvoVo.Menu;
using TickerChartLive.Services.ApplicationsSharedMethods;
using FenvoVo.Menu.ContextMenu;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Markets;
using Common;
using Common.Market;

namespace TickerChartLive.Views.Controls.Trading.ContextMenu
{
    public class TradingContextMenuItems
    {
        #region Private

        private string _symbol;
        private string _price;

        #endregion

        #region Public

        public FlatContextMenuSubItem BuyItem;
        public FlatContextMenuSubItem SellItem;
        public FlatContextMenuSubItem StopItem;

        /// <summary>
        /// The label prefixes are read from BrokersController on every access and are not cached
        /// here.
        /// </summary>
        public string BuyItemText
        {
            get { return BrokersController.TradingContextMenuBuyItemText; }
        }

        public string SellItemText
        {
            get { return BrokersController.TradingContextMenuSellItemText; }
        }

        public string StopItemText
        {
            get { return BrokersController.TradingContextMenuStopItemText; }
        }

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public string Price
        {
            get { return _price; }
            set { _price = value; }
        }

        #endregion

        #region Constructors

        public TradingContextMenuItems()
        {
            BuildContextMenuSymbol();
        }

        #endregion

        #region ContextMenu Symbol Item

        private void BuildContextMenuSymbol()
        {
            // Buy and sell get F1 and F2 as shortcut text, stop gets none, and no item receives a
            // tag.
            BuyItem = AddMenuSubItem(BuyItemText, ObtaRia.Main.CurrentTheme.Nordevio_Trade_Buy, null, "F1", ContextMenuSymbol_Buy_Click);
            SellItem = AddMenuSubItem(SellItemText, ObtaRia.Main.CurrentTheme.Nordevio_Trade_Sell, null, "F2", ContextMenuSymbol_Sell_Click);
            StopItem = AddMenuSubItem(StopItemText, ObtaRia.Main.CurrentTheme.Nordevio_Trade_Stop, null, null, ContextMenuSymbol_Stop_Click);
        }

        /// <summary>
        /// The normal and hover images are both img, so the icon does not change on mouse-over. A
        /// null tag or null handler leaves Tag or Click unchanged.
        /// </summary>
        private FlatContextMenuSubItem AddMenuSubItem(string itemText, Image img, object pTag, string shortCutText, EventHandler eventH)
        {
            var item = new FlatContextMenuSubItem();
            item.ItemText = itemText;
            item.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            item.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            item.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            item.ItemImage = img;
            item.ItemHoverImage = img;
            item.ShortCutText = shortCutText;

            if (pTag != null)
                item.Tag = pTag;

            if (eventH != null)
                item.Click += eventH;

            return item;
        }

        public void HandleItemsShowing()
        {
            // If no company is found for Symbol, the method returns before touching visibility or
            // labels, so the items keep whatever state the previous opening left.
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(Symbol);
            if (companyInfo == null)
                return;

            #region ADD STOP ITEM

            // The stop item is visible only when a broker is connected and supports stops.
            // Enablement is decided separately for each symbol, so the item can be visible but
            // disabled.
            StopItem.Visible = BrokersController.IsConnectedWithBroker() ? BrokersController.IsAddStopSupported() : false;
            StopItem.Enabled = BrokersController.IsAllowToAddStop(Symbol);

            #endregion

            if (!string.IsNullOrEmpty(Price) && ConversionUtils.IsNumeric(Price))
            {
                var dPrice = ConversionUtils.ToDouble(Price);

                // Rounds to the nearest tick, with ties going up. With a tick of 5, a price of 103
                // leaves a remainder of 3, which is at least 2.5, so it becomes 105. A price of
                // 101 leaves 1 and drops to 100. An exact multiple is kept as is.
                double tickSize = MarketTickSize.Instance.GetTickSize(companyInfo.Market.Abrv, dPrice);
                double match = dPrice % tickSize;
                if(match != 0)
                {
                    if (match >= tickSize / 2.0)
                        dPrice = dPrice + (tickSize - match);
                    else
                        dPrice = dPrice - match;
                }

                // Overwrites Price with the snapped, market-formatted string, which the click
                // handlers later pass to the broker screens.
                Price = global::Common.FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, dPrice, "0");
                
                BuyItem.ItemText = string.Format("{0} {1} - {2}", BuyItemText, companyInfo.Name, Price);
                SellItem.ItemText = string.Format("{0} {1} - {2}", SellItemText, companyInfo.Name, Price);
                StopItem.ItemText = string.Format("{0} {1} - {2}", StopItemText, companyInfo.Name, Price);

                return;
            }

            // Reached when Price is empty or not numeric, so the labels show the company name
            // without a price.
            BuyItem.ItemText = string.Format("{0} {1}", BuyItemText, companyInfo.Name);
            SellItem.ItemText = string.Format("{0} {1}", SellItemText, companyInfo.Name);
            StopItem.ItemText = string.Format("{0} {1}", StopItemText, companyInfo.Name);
        }

        private void ContextMenuSymbol_Buy_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;
            // Authorization is checked before the symbol, so an unauthorized user sees the message
            // even when no symbol is set.
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.BrokerTrading, BrokersController.TraderAuthorizedMarketAbrv, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.BrokerTrading, TcAppSharedMethods.MainForm, reason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            if (string.IsNullOrEmpty(Symbol))
                return;

            BrokersController.OpenBuyScreen(Form.ActiveForm, Symbol, Price);
        }

        private void ContextMenuSymbol_Sell_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.BrokerTrading, BrokersController.TraderAuthorizedMarketAbrv, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.BrokerTrading, TcAppSharedMethods.MainForm, reason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            if (string.IsNullOrEmpty(Symbol))
                return;

            BrokersController.OpenSellScreen(Form.ActiveForm, Symbol, Price);
        }

        private void ContextMenuSymbol_Stop_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;
            // Stop orders are gated by the advance-orders feature, not by plain broker trading.
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.BrokerAdvanceOrders, BrokersController.TraderAuthorizedMarketAbrv, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.BrokerAdvanceOrders, TcAppSharedMethods.MainForm, reason, BrokersController.TraderAuthorizedMarketAbrv);
                return;
            }

            if (string.IsNullOrEmpty(Symbol))
                return;

            // The active form, not the main form, is passed as the owner of the screen.
            BrokersController.OpenAddStopScreen(Form.ActiveForm, Symbol, Price);
        }

        #endregion
    }
}
