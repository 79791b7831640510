/*
 * A toolbar item whose drop-down lists watchlists, with its styling taken from the current theme.
 * The constructor creates a WatchlistsToolbarControlHandler and passes it this control. The public
 * and interface members let that handler clear the drop-down, add items and separators, close the
 * drop-down and report a chosen watchlist id. That id reaches the WatchlistSelected delegate.
 */
using System.Windows.Forms;
using Common;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using TickerChartLive.Services.Watchlist;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Watchlist
{
    public class WatchlistsFlatToolbarItemControl : FlatToolbarItem, IWatchlistToolbarControl
    {
        private DelegateMarketClicked _watchlistSelected;
        public DelegateMarketClicked WatchlistSelected
        {
            get => _watchlistSelected;
            set => _watchlistSelected = value;
        }

        private Form _parentForm;
        public Form ParentForm
        {
            get => _parentForm;
            set => _parentForm = value;
        }

        private bool _showGlobalWatchlist;
        public bool ShowGlobalWatchlist
        {
            get => _showGlobalWatchlist;
            set
            {
                // The value is also passed to the handler. The constructor assigns _filler, so it
                // is not null when this setter runs.
                _showGlobalWatchlist = value;
                _filler.ShowGlobalWatchlist = value;
            }
        }

        private WatchlistsToolbarControlHandler _filler;
        public WatchlistsFlatToolbarItemControl(Form parentForm)
        {
            ParentForm = parentForm;
            if (GlobalFlags.IsArabic)
                RightToLeft = RightToLeft.Yes;

            // The handler is created before the text, font and image are set.
            _filler = new WatchlistsToolbarControlHandler(this);

            ItemText = "";
            TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            TextFont = Main.CurrentTheme.NormalFont;
            ItemImage = Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
        }

        public void CloseDropDown()
        {
            HideDropDown();
        }

        public void ClearMenuItems()
        {
            MenuItems.Clear();
        }

        /// <summary>
        /// Hides the base method and drops the separator it returns. The explicit interface version
        /// below returns it instead.
        /// </summary>
        public new void AddSeparator()
        {
            base.AddSeparator();
        }

        public void AddMenuItem(FlatToolbarSubItem item)
        {
            MenuItems.Add(item);
        }
        public void FireWatchlistSelected(string watchlistId)
        {
            // If no delegate is assigned, the selection is ignored.
            WatchlistSelected?.Invoke(watchlistId);
        }

        public void FireAfterFillWatchlists(object sender, System.EventArgs e)
        {
        }

        FlatMenuStripSeparator IWatchlistToolbarControl.AddSeparator()
        {
            return base.AddSeparator();
        }

        public delegate void DelegateMarketClicked(string watchlistId);
    }
}
