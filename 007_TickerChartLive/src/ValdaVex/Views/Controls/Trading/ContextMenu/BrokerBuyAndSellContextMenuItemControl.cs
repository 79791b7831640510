/*
 * Builds a themed drop-down menu entry that groups the buy, sell and stop sub-items supplied by a
 * TradingContextMenuItems instance. The caller sets Symbol and Price on this control, and it
 * forwards them to that instance. When the drop-down opens, the instance refreshes the sub-item
 * labels and the stop item's visibility from those values.
 */
using System;
using System.Windows.Forms;
using TickerChartLive.Services.Trading;
using FenvoVo.Menu;
using TickerChartLive.Services.ApplicationsSharedMethods;
using FenvoVo.Menu.ContextMenu;
using TickerChartLive.Services;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using Common;
using Common.Market;

namespace TickerChartLive.Views.Controls.Trading.ContextMenu
{
    public class BrokerBuyAndSellContextMenuItemControl : FlatContextMenuSubItem
    {
        private TradingContextMenuItems _items;
        private System.ComponentModel.IContainer components;

        #region Public

        /// <summary>
        /// Forwards to the shared item set. Set it before the drop-down opens, because the refresh
        /// looks up the company by this symbol.
        /// </summary>
        public string Symbol
        {
            get { return _items.Symbol; }
            set { _items.Symbol = value; }
        }

        public string Price
        {
            get { return _items.Price; }
            set { _items.Price = value; }
        }

        #endregion

        #region Constructors

        public BrokerBuyAndSellContextMenuItemControl()
        {
            InitializeComponent();

            ItemText = TcTextTranslation.ArabizingFormText("شراء وبيع", 291);
            FeatureType = FeatureType.BrokerTrading;

            _items = new TradingContextMenuItems();
			// Sub-items appear in the order they are added: buy, sell, then stop.
			MenuItems.Add(_items.BuyItem); 
			MenuItems.Add(_items.SellItem);
			MenuItems.Add(_items.StopItem);

            // The refresh runs on every opening, so the labels reflect the Symbol and Price in
            // effect at that moment.
            DropDownOpening += OnDropDownOpening;

            TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_ForeColor;
            ItemImage = ObtaRia.Main.CurrentTheme.Nordevio_Trade;        
        }

        protected void OnDropDownOpening(object sender, EventArgs eventArgs)
        {
            _items.HandleItemsShowing();
        } 

        #endregion
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        } 

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
