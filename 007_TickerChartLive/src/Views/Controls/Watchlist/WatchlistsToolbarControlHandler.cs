/*
 * Builds the drop-down menu of a watchlist toolbar control, rebuilds it on demand, and turns
 * clicks on its items into watchlist selections or dialogs. The constructor caches menu items for
 * the user's own watchlists and then registers with the watchlist service. The service calls back
 * into WatchlistToolBarControlUpdated, which rebuilds that cache and then the menu. FillMarkets
 * clears the control and adds, in order, the predefined watchlists, a following-markets entry, a
 * submenu of the user's watchlists, and the add and edit entries, then fires the control's
 * after-fill event. Each watchlist item carries its ID in Tag, which Watchlist_Clicked reads to
 * report the selection back through the control.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu;
using FenvoVo.Menu.Toolbar;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.Watchlist;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Watchlist
{
    public class WatchlistsToolbarControlHandler : IWatchlistToolBarControlSubscriber
    {
        /// <summary>
        /// When false, FillMarkets leaves out every predefined watchlist that the service reports
        /// as global.
        /// </summary>
        private bool _showGlobalWatchlist;
        private IWatchlistToolbarControl _watchlistToolbarControl;
        /// <summary>
        /// Cached items for the user's watchlists. Every FillMarkets call reuses these same objects
        /// in the "My Watchlists" submenu, and only the constructor and
        /// WatchlistToolBarControlUpdated rebuild them.
        /// </summary>
        private List<FlatToolbarSubItem> _watchlistItemsFlatToolbarSubItems;

        public bool ShowGlobalWatchlist
        {
            get { return _showGlobalWatchlist; }
            set
            {
                // The menu is rebuilt on every set, even when the value does not change.
                _showGlobalWatchlist = value;
                FillMarkets();
            }
        }

        public WatchlistsToolbarControlHandler(IWatchlistToolbarControl watchlistToolbarControl)
        {
            // The control must be stored before GetUserWatchlistsItems runs, because that method
            // reads its RightToLeft. The constructor does not fill the menu; it stays empty until
            // FillMarkets runs through this property, a direct call or the service callback.
            _watchlistToolbarControl = watchlistToolbarControl;
            _watchlistItemsFlatToolbarSubItems = GetUserWatchlistsItems();
            WatchlistsService.Instance.RegisterWatchlistToolBarControlSubscriber(this);
        }

        public void FillMarkets()
        {
            // Closing and clearing first makes each call start from an empty menu, so repeated
            // rebuilds do not append duplicate entries.
            _watchlistToolbarControl.CloseDropDown();
            _watchlistToolbarControl.ClearMenuItems();

            List<PredefinedWatchlistInfo> watchlistMarketInfos = WatchlistsService.Instance.GetPredefinedWatchlists().IgnoreUnFollowed();

            //Predefined Market Watchlist
            foreach (var watchlistMarketInfo in watchlistMarketInfos)
            {
                // Example: with ShowGlobalWatchlist false, an ID the service reports as global is
                // skipped, while a non-global ID is added. With ShowGlobalWatchlist true, every
                // entry in the list is added.
                if (ShowGlobalWatchlist || !WatchlistsService.Instance.IsGlobalWatchlist(watchlistMarketInfo.ID))
                {
                    FlatToolbarSubItem watchlistMarketFlatToolbarSubItem = new FlatToolbarSubItem();

                    watchlistMarketFlatToolbarSubItem.RightToLeft = _watchlistToolbarControl.RightToLeft;
                    watchlistMarketFlatToolbarSubItem.ItemText = watchlistMarketInfo.Name;
                    watchlistMarketFlatToolbarSubItem.Tag = watchlistMarketInfo.ID;
                    watchlistMarketFlatToolbarSubItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                    watchlistMarketFlatToolbarSubItem.TextFont = Main.CurrentTheme.NormalFont;
                    watchlistMarketFlatToolbarSubItem.ItemImage = null;
                    // The same handler serves predefined and user watchlists, since both store
                    // their ID in Tag.
                    watchlistMarketFlatToolbarSubItem.Click += Watchlist_Clicked;

                    _watchlistToolbarControl.AddMenuItem(watchlistMarketFlatToolbarSubItem);
                }
            }

            // The test uses the list count taken before the global filter, so the separator is
            // added even when the filter hid every predefined entry.
            if (watchlistMarketInfos.Count > 0)
            {
                _watchlistToolbarControl.AddSeparator();
            }

            //Following Markets
            FlatToolbarSubItem followingFlatToolbarSubItem = new FlatToolbarSubItem();
            // The click handler checks authorization for this same feature type before opening the
            // dialog.
            followingFlatToolbarSubItem.FeatureType = FeatureType.WatchlistsFollowing;

            followingFlatToolbarSubItem.RightToLeft = _watchlistToolbarControl.RightToLeft;
            followingFlatToolbarSubItem.ItemText = TcTextTranslation.ArabizingFormText("Following Markets…", 187);
            followingFlatToolbarSubItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            followingFlatToolbarSubItem.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            followingFlatToolbarSubItem.TextFont = Main.CurrentTheme.NormalFont;
            followingFlatToolbarSubItem.ItemImage = null;
            followingFlatToolbarSubItem.ItemHoverImage = null;
            followingFlatToolbarSubItem.Click += FollowingMarkets_Click;

            _watchlistToolbarControl.AddMenuItem(followingFlatToolbarSubItem);

            // This second separator uses the predefined-list count, not the count of user
            // watchlists.
            if (watchlistMarketInfos.Count > 0)
            {
                _watchlistToolbarControl.AddSeparator();
            }

            //Auther Watchlists
            if (_watchlistItemsFlatToolbarSubItems.Count > 0)
            {
                FlatToolbarSubItem autherWatchlistsFlatToolbarSubItem = new FlatToolbarSubItem();

                autherWatchlistsFlatToolbarSubItem.RightToLeft = _watchlistToolbarControl.RightToLeft;
                autherWatchlistsFlatToolbarSubItem.ItemText = TcTextTranslation.ArabizingFormText("My Watchlists", 169);
                autherWatchlistsFlatToolbarSubItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                autherWatchlistsFlatToolbarSubItem.TextFont = Main.CurrentTheme.NormalFont;
                autherWatchlistsFlatToolbarSubItem.ItemImage = null;

                _watchlistToolbarControl.AddMenuItem(autherWatchlistsFlatToolbarSubItem);
                // The parent item gets no Tag and no Click handler; only its cached children
                // select a watchlist.
                autherWatchlistsFlatToolbarSubItem.MenuItems.AddRange(_watchlistItemsFlatToolbarSubItems.ToArray());

                _watchlistToolbarControl.AddSeparator();
            }

            //Add a New Watchlists…
            FlatToolbarSubItem addNewWatchlistItem = new FlatToolbarSubItem();
            addNewWatchlistItem.FeatureType = FeatureType.AddNewWatchlist;

            addNewWatchlistItem.RightToLeft = _watchlistToolbarControl.RightToLeft;
            addNewWatchlistItem.ItemText = TcTextTranslation.ArabizingFormText("Add a New Watchlist…", 23);
            addNewWatchlistItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            addNewWatchlistItem.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            addNewWatchlistItem.TextFont = Main.CurrentTheme.NormalFont;
            addNewWatchlistItem.ItemImage = null;
            addNewWatchlistItem.ItemHoverImage = null;
            addNewWatchlistItem.Click += AddNewWatchlist_Clicked;

            _watchlistToolbarControl.AddMenuItem(addNewWatchlistItem);

            //Edit Watchlists…
            FlatToolbarSubItem editWatchlistsItem = new FlatToolbarSubItem();
            editWatchlistsItem.FeatureType = FeatureType.EditWatchlists;

            editWatchlistsItem.RightToLeft = _watchlistToolbarControl.RightToLeft;
            editWatchlistsItem.ItemText = TcTextTranslation.ArabizingFormText("Edit Watchlists…", 95);
            editWatchlistsItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            editWatchlistsItem.TextFont = Main.CurrentTheme.NormalFont;
            editWatchlistsItem.ItemImage = null;
            editWatchlistsItem.Click += EditWatchlist_Clicked;

            _watchlistToolbarControl.AddMenuItem(editWatchlistsItem);

            // Raised only after every entry is in place, so listeners see the complete menu.
            _watchlistToolbarControl.FireAfterFillWatchlists(this, System.EventArgs.Empty);
        }

        private List<FlatToolbarSubItem> GetUserWatchlistsItems()
        {
            List<FlatToolbarSubItem> toolStripMenuItems = new List<FlatToolbarSubItem>();
            UserWatchlistInfo[] userWatchlistInfos = WatchlistsService.Instance.GetUserWatchlists(true);
            for (int i = 0; i < userWatchlistInfos.Length; i++)
            {
                UserWatchlistInfo userWatchlistInfo = userWatchlistInfos[i];
                FlatToolbarSubItem item = new FlatToolbarSubItem();

                // The text direction is copied when the item is built, so cached items keep it
                // until the next rebuild of the cache.
                item.RightToLeft = _watchlistToolbarControl.RightToLeft;
                item.ItemText = userWatchlistInfo.Name;
                item.Tag = userWatchlistInfo.ID;
                item.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                item.TextFont = Main.CurrentTheme.NormalFont;
                item.ItemImage = null;

                item.Click += Watchlist_Clicked;

                toolStripMenuItems.Add(item);
            }
            return toolStripMenuItems;
        }

        private void Watchlist_Clicked(object sender, System.EventArgs e)
        {
            // The Tag is converted to a string, and an item whose Tag gives a null or empty ID
            // returns without firing a selection.
            string WatchlistID = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);
            if (string.IsNullOrEmpty(WatchlistID))
                return;
            _watchlistToolbarControl.FireWatchlistSelected(WatchlistID);
        }

        private void FollowingMarkets_Click(object sender, System.EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason = default(UnAuthorizedFeatureReason);
            // Authorization is checked before connectivity, so an unauthorized user sees the
            // feature message even when offline.
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.WatchlistsFollowing, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.WatchlistsFollowing, TcAppSharedMethods.MainForm, unAuthorizedFeatureReason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("No Internet Connection!", 0), "", TcTextTranslation.ArabizingFormText("OK", 6)), TcAppSharedMethods.MainForm);
                return;
            }

            PredefinedWatchlistsDialog PredefinedWatchlistsDialog = new PredefinedWatchlistsDialog();

            // The cast throws InvalidCastException if the control's parent form does not implement
            // IWatchlistSubscriber.
            PredefinedWatchlistsDialog.WatchlistOwner = (IWatchlistSubscriber)_watchlistToolbarControl.ParentForm;
            // The dialog is modal, so this handler returns only after the user closes it.
            PredefinedWatchlistsDialog.ShowDialog();
        }

        private void AddNewWatchlist_Clicked(object sender, System.EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AddNewWatchlist, out unAuthorizedFeatureReason))
            {
                // Unlike the following-markets handler, this message is shown over the control's
                // parent form rather than the main form.
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AddNewWatchlist, _watchlistToolbarControl.ParentForm, unAuthorizedFeatureReason);
                return;
            }

            string UUID = TickerChartLive.Services.Watchlist.WatchlistsService.Instance.CreateNewWatchlistWithDialog(_watchlistToolbarControl.ParentForm);
            // A null or empty ID means no watchlist came back from the dialog, so nothing is
            // selected.
            if (string.IsNullOrEmpty(UUID))
                return;
            // The new watchlist is selected at once. This handler does not rebuild the menu; that
            // happens only through WatchlistToolBarControlUpdated.
            _watchlistToolbarControl.FireWatchlistSelected(UUID);
        }

        private void EditWatchlist_Clicked(object sender, System.EventArgs e)
        {
            // Forwards the sender and arguments unchanged to the shared watchlist dialog handler.
            TcAppSharedMethods.MBI_WatchlistDialog_Activate(sender, e);
        }

        public void WatchlistToolBarControlUpdated()
        {
            // The cache must be rebuilt before FillMarkets, which only reuses the cached list and
            // would otherwise show the old user watchlists.
            _watchlistItemsFlatToolbarSubItems = GetUserWatchlistsItems();
            FillMarkets();
        }
    }
}
