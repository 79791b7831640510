namespace TickerChartLive.Views.Controls.Watchlist
{
    using Common.Market;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using FenvoVo.AutoHideToolbar;
    using FenvoVo.Menu;
    using FenvoVo.Menu.FlatMenu;
    using FenvoVo.Menu.Toolbar;
    using TickerChartLive.Services.Markets;
    using TickerChartLive.Services.Watchlist;
    using ObtaRia;

    /// <summary>
    ///  The markets FlatAutoHideToolbarItem
    /// </summary>
    public class MarketsFlatAutoHideToolbarItemControl : FlatAutoHideToolbarItem, IMarketToolbarControl
    {
        #region Fields

        private HashSet<string> _marketsToIgnore;
        private DelegateMarketClicked _marketSelected;
        private EventHandler _afterFilMarkets;
        private Form _parentForm;
        /// <summary>
        /// True during construction, so assigning MarketsToIgnore there does not refill before the
        /// handler exists.
        /// </summary>
        private bool _init = true;

        private MarketsToolbarControlHandler marketsToolbarControlHandler = null;

        #endregion

        #region Events Delegate

        public delegate void DelegateMarketClicked(string marketAbrv);

        #endregion

        #region Properties
        /// <summary>
        /// Market that should not show in the market Tool bar
        /// </summary>
        public HashSet<string> MarketsToIgnore
        {
            get { return _marketsToIgnore; }
            set
            {
                _marketsToIgnore = value;
                // After construction, every assignment triggers a full menu rebuild, so set the
                // whole set at once rather than repeatedly.
                if (!_init)
                    marketsToolbarControlHandler.FillMarkets();
            }
        }

        public DelegateMarketClicked MarketSelected
        {
            get { return _marketSelected; }
            set { _marketSelected = value; }
        }

        public EventHandler AfterFilMarkets
        {
            get { return _afterFilMarkets; }
            set { _afterFilMarkets = value; }
        }
        public Form ParentForm
        {
            get { return _parentForm; }
            set { _parentForm = value; }
        }
        #endregion

        #region Constructors

        public MarketsFlatAutoHideToolbarItemControl(Form parentForm)
        {
            // Starts as an empty set, so FillMarkets can call Contains without a null check.
            _marketsToIgnore = new HashSet<string>();

            _parentForm = parentForm;

            #region Designer

            if (Common.GlobalFlags.IsArabic)
                this.RightToLeft = RightToLeft.Yes;

            marketsToolbarControlHandler = new MarketsToolbarControlHandler(this);
            this.Disposed += (sender, e) => WatchlistsService.Instance.RemoveWatchlistToolBarControlSubscriber(marketsToolbarControlHandler);

            this.ItemText = "";
            this.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this.ItemFont = Main.CurrentTheme.NormalFont;
            this.ItemImage = Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
            #endregion

            // The flag is cleared only once the handler and item styling are in place, then an
            // initial fill runs.
            _init = false;
            marketsToolbarControlHandler.FillMarkets();
        }
        #endregion

        #region Methods

        public void CloseDropDown()
        {
            HidePopupMenu();
        }

        public void ClearMenuItems()
        {
            this.MenuItems.Clear();
        }

        public FlatMenuStripSeparator AddSeparator()
        {
            return base.AddSeparator();
        }

        public void AddMenuItem(FlatToolbarSubItem item)
        {
            MenuItems.Add(item);
        }

        public void FireMarketSelected(string marketAbrv)
        {
            if (_marketSelected == null)
                return;

            _marketSelected(marketAbrv);
        }

        public void FireAfterFillMarkets(object sender, EventArgs e)
        {
            if (_afterFilMarkets == null)
                return;
            _afterFilMarkets(sender, e);
        }


        public void UpdateMarketText(string marketAbrv)
        {
            this.ItemText = MarketsInfoService.Instance.GetMarketName(marketAbrv);
        }

        /// <summary>
        /// checks if a selected market in the menu items already exists
        /// </summary>
        /// <param name="selectedMarketAbrv"></param>
        /// <returns></returns>
        public bool IsSelectedMarketAlreadyExist(string selectedMarketAbrv)
        {
            //validate the market abrv
            if (string.IsNullOrEmpty(selectedMarketAbrv))
                return false;

            //find in menu items
            foreach (var menuItem in MenuItems)
            {
                // An exact type match skips separators and any subclass of FlatToolbarSubItem.
                if (menuItem.GetType() != typeof(FlatToolbarSubItem))
                    continue;

                // The market abbreviation is stored in Tag by
                // MarketsToolbarControlHandler.FillMarkets, and comparison is ordinal and
                // case-sensitive.
                string menuItemMarketAbrv = Common.ConversionUtils.ToString((menuItem as FlatToolbarSubItem).Tag);

                if (selectedMarketAbrv == menuItemMarketAbrv)
                    return true;
            }
            return false;
        }
        #endregion
    }
}
