/*
 * Builds a context-menu entry whose sub-items are the user's other watchlists, plus a New List
 * entry, and copies the selected grid symbols into whichever one is clicked.
 * LoadAvailableWatchlists rebuilds the sub-items from WatchlistsService each time it is called,
 * and every sub-item it creates shares the one click handler. The handler picks its target from
 * the clicked item's Tag: a watchlist ID appends the symbols to that list, and the New List item,
 * whose Tag is null, creates a list instead. _contextMenuInfo supplies the selected symbols and
 * the current watchlist ID, and can switch the view to another list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.Menu.ContextMenu;
using TickerChartLive.Services.AuthorizedFeatures;
using FenvoVo.Forms.MessageBox.Service;
using ObtaRia;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.TextTranslation;
using EvteRio.Windows.iGridLib;

namespace TickerChartLive.Views.Controls.ContextMenu
{
    public class AddCompanyToWatchlistContextMenuItemControl : FlatContextMenuSubItem
    {
        #region Fields

        /// <summary>
        /// Parent window for the authorization message and the dialogs opened by the watchlist
        /// service.
        /// </summary>
        private IWin32Window _owner;
        /// <summary>
        /// Source of the selected symbols and the current watchlist ID, and the target of
        /// SelectWatchlist after a list is created.
        /// </summary>
        private IContextMenuInfo _contextMenuInfo;

        /// <summary>
        /// When true, creating a list from this menu asks whether to switch to it; when false, the
        /// new list is created and the view stays where it is.
        /// </summary>
        public bool SelectTheNewWatchlist;

        #endregion

        #region Constructors

        public AddCompanyToWatchlistContextMenuItemControl(IContextMenuInfo caller, IWin32Window owner)
        {
            _contextMenuInfo = caller;
            _owner = owner;

            // Sets the default caption, which matches the single-selection caption from
            // SetItemText(false).
            BuildContextMenuSymbol();
        }

        private void BuildContextMenuSymbol()
        {
            ItemText = TcTextTranslation.ArabizingFormText("Add To another List", 62);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Chooses between the singular and plural caption; the caller decides whether more than
        /// one row is selected.
        /// </summary>
        public void SetItemText(bool isManyItemsSelected)
        {
            if (!isManyItemsSelected)
                base.ItemText = TcTextTranslation.ArabizingFormText("Add To another List", 62);
            else
                base.ItemText = TcTextTranslation.ArabizingFormText("Add Selected symbols To another List", 63);
        }

		//v3.4.004
		public void LoadAvailableWatchlists()
        {
            // The size of the first existing sub-item is captured before clearing, so the rebuilt
            // watchlist entries keep that size; on the first call there are no items yet, and the
            // size stays Empty and is not applied.
            Size contextMenuItemSize = Size.Empty;
            if (MenuItems.Count() > 0)
            {
                contextMenuItemSize = MenuItems[0].Size;
            }
            MenuItems.Clear();
            
            // Example: the lists are A, B and C and the grid shows B, so the menu becomes A, C,
            // separator, New List; if the only list is the one shown, just New List remains.
            UserWatchlistInfo[] watchlistInfos = WatchlistsService.Instance.GetUserWatchlists();
            FlatContextMenuSubItem newContextMenuSymbol = null;
            foreach (UserWatchlistInfo watchlist in watchlistInfos)
            {
                // The watchlist already on screen is skipped, because adding symbols to the list
                // they come from has no use.
                if (watchlist.ID == _contextMenuInfo.GetWatchListID())
                {
                    continue;
                }

                newContextMenuSymbol = new FlatContextMenuSubItem();
                newContextMenuSymbol.FeatureType = FeatureType.FEaddtoWatchlistItem;
                newContextMenuSymbol.ItemText = watchlist.Name;
                // The click handler reads the watchlist ID back from Tag to know where to append.
                newContextMenuSymbol.Tag = watchlist.ID;
                newContextMenuSymbol.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                newContextMenuSymbol.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                newContextMenuSymbol.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                newContextMenuSymbol.ItemImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
                newContextMenuSymbol.ItemHoverImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
                newContextMenuSymbol.Click += AddCompanyToWatchlistContextMenuItemControl_ContextMenuSymbol_AddCompanyToWatchlist_Click;
                if (contextMenuItemSize != Size.Empty)
                {
                    newContextMenuSymbol.Size = contextMenuItemSize;
                }

                MenuItems.Add(newContextMenuSymbol);
            }

            // The separator is added only when at least one watchlist entry was added, so New List
            // never sits under an empty divider.
            if (MenuItems.Count() > 0)
            {
                AddSeparator();
            }

            newContextMenuSymbol = new FlatContextMenuSubItem();
            newContextMenuSymbol.FeatureType = FeatureType.FEnewListItem;
            newContextMenuSymbol.ItemText = TcTextTranslation.ArabizingFormText("New List", 64);
            // A null Tag marks this as the create-new entry; the handler takes that path when
            // ConversionUtils.ToString(item.Tag) gives an empty string.
            newContextMenuSymbol.Tag = null;
            newContextMenuSymbol.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            newContextMenuSymbol.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            newContextMenuSymbol.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            newContextMenuSymbol.ItemImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
            newContextMenuSymbol.ItemHoverImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
            newContextMenuSymbol.Click += AddCompanyToWatchlistContextMenuItemControl_ContextMenuSymbol_AddCompanyToWatchlist_Click;

            MenuItems.Add(newContextMenuSymbol);
		}

        #endregion
        #region Event Handler

        /// <summary>
        /// Serves both kinds of sub-item, so the authorization check under FEaddtoWatchlistItem
        /// comes first and covers the New List entry as well.
        /// </summary>
        private void AddCompanyToWatchlistContextMenuItemControl_ContextMenuSymbol_AddCompanyToWatchlist_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason fRes;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.FEaddtoWatchlistItem, out fRes))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.FEaddtoWatchlistItem, _owner, fRes);
                return;
            }

            FlatContextMenuSubItem item = sender as FlatContextMenuSubItem;
            if (item == null)
            {
                return;
            }

            // The selection is read when the click happens, not when the menu was built, so it
            // reflects the rows selected at that moment.
            List<string> symbols = _contextMenuInfo.GetSelectedSymbols();               

            string watchlistID = ConversionUtils.ToString(item.Tag);
            if (watchlistID == "")
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.Create_new_List_was_clicked, "", "");//Target:New List
                // An empty or null name means no list was created, and the handler stops without
                // offering to switch.
                string watchlistName = WatchlistsService.Instance.CreateNewWatchlist(_owner, symbols, null); //v3.3.032
                if (string.IsNullOrEmpty(watchlistName))
                {
                    return;
                }
                if (SelectTheNewWatchlist)
                {
                    if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Add to another List", 0),
                                                        "",
                                                        TcTextTranslation.ArabizingFormText("Do you want to select the new List?", 65)),
                                                        _owner ) != DialogResult.Yes)
                    {
                        return;
                    }
                    // Runs only after the user answers Yes; any other answer leaves the current
                    // watchlist on screen.
                    _contextMenuInfo.SelectWatchlist(watchlistName);
                }
            }
            else
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.AddSymbolsToExistingList_MenuItemWasClicked, "", "");//Target:Target watchlist
                // Appends the selected symbols to the existing list whose ID was stored in the
                // clicked item's Tag.
                WatchlistsService.Instance.AppendWatchlistCompanies(_owner, watchlistID, symbols);
            }                   
        }
        #endregion
    }
}
