namespace TickerChartLive.Views.Controls.Watchlist
{
    using System;
    using System.Linq;
    using FenvoVo.AutoHideToolbar;
    using FenvoVo.Menu;
    using FenvoVo.Menu.FlatMenu;
    using FenvoVo.Menu.Toolbar;
    using TickerChartLive.Services.Watchlist;
    using ObtaRia;
    using System.Windows.Forms;
    using System.ComponentModel;

    /// <summary>
    ///  The watchlists FlatAutoHideToolbarItem
    /// </summary>
    public class WatchlistsFlatAutoHideToolbarItemControl : FlatAutoHideToolbarItem, IWatchlistToolbarControl
    {
        #region Fields

        private DelegateMarketClicked _watchlistSelected;
        private EventHandler _afterFilWatchlists;
        private Form _parentForm;
        private bool _showGlobalWatchlist;
        private WatchlistsToolbarControlHandler watchlistsToolbarControlHandler = null;

        #endregion

        #region Events Delegate

        public delegate void DelegateMarketClicked(string watchlistId);

        #endregion

        #region Properties

        public DelegateMarketClicked WatchlistSelected
        {
            get { return _watchlistSelected; }
            set { _watchlistSelected = value; }
        }

        public EventHandler AfterFilWatchlists
        {
            get { return _afterFilWatchlists; }
            set { _afterFilWatchlists = value; }
        }

        public Form ParentForm
        {
            get { return _parentForm; }
            set { _parentForm = value; }
        }

        public bool ShowGlobalWatchlist
        {
            get { return _showGlobalWatchlist; }
            set
            {
                _showGlobalWatchlist = value;
                // The handler must exist before this setter runs, so it cannot be set before the
                // handler is created in the constructor.
                watchlistsToolbarControlHandler.ShowGlobalWatchlist = value;
            }
        }

        #endregion

        #region Constructors

        public WatchlistsFlatAutoHideToolbarItemControl(Form parentForm)
        {
            _parentForm = parentForm;

            #region Designer
            if (Common.GlobalFlags.IsArabic)
                this.RightToLeft = RightToLeft.Yes;

            watchlistsToolbarControlHandler = new WatchlistsToolbarControlHandler(this);
            this.Disposed += (sender, e) => WatchlistsService.Instance.RemoveWatchlistToolBarControlSubscriber(watchlistsToolbarControlHandler);

            this.ItemText = "";
            this.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this.ItemFont = Main.CurrentTheme.NormalFont;
            this.ItemImage = Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
            #endregion

            // Set before the first fill so the initial list excludes global watchlists.
            ShowGlobalWatchlist = false;

            // FillMarkets is the handler's name for filling the watchlist menu.
            watchlistsToolbarControlHandler.FillMarkets();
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

        public void FireWatchlistSelected(string watchlistId)
        {
            if (_watchlistSelected == null)
                return;

            _watchlistSelected(watchlistId);
        }

        public void FireAfterFillWatchlists(object sender, EventArgs e)
        {
            if (_afterFilWatchlists == null)
                return;
            _afterFilWatchlists(sender, e);
        }


        public void UpdateWatchlistText(string watchlistID)
        {
            this.ItemText = WatchlistsService.Instance.GetWatchlistName(watchlistID);
        }

        /// <summary>
        /// checks if a selected watchlist in the menu items already exists
        /// </summary>
        /// <param name="selectedWatchlistID"></param>
        /// <returns></returns>
        public bool IsSelectedWatchlistAlreadyExist(string selectedWatchlistID)
        {
            // Null or empty IDs are never treated as existing.
            if (string.IsNullOrEmpty(selectedWatchlistID))
            {
                return false;
            }

            // Only predefined watchlists are checked. Any ID not found there, including user
            // watchlists, counts as existing.
            var curWatchlist = WatchlistsService.Instance.GetPredefinedWatchlists().Where(watchlist => watchlist.ID == selectedWatchlistID).FirstOrDefault();

            // A predefined watchlist counts only while it is followed.
            if (curWatchlist != null && !curWatchlist.IsFollowed)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
