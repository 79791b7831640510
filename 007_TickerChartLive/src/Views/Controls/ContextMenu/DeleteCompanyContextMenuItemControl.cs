/*
 * Provides the context-menu item that removes the selected symbols from the watchlist on screen,
 * taking the rows out of the grid and then out of the stored watchlist. The click handler runs
 * three gates in order: a non-empty selection, IsAbleToDeleteCompaniesFromCurrentWatchlist, and
 * IsEditableFromMarketWatch, which shows a warning when it fails. A list the user did not make is
 * never changed: the user may instead save the remaining symbols as a new list, and the delete
 * then stops. _contextMenuInfo supplies the selection, the grid and the current watchlist ID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Services.ApplicationProperties;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.TextTranslation;
using EvteRio.Windows.iGridLib;

namespace TickerChartLive.Views.Controls.ContextMenu
{
    public class DeleteCompanyContextMenuItemControl : FlatContextMenuSubItem
    {
        #region Fields

        private Form _form;
        private IContextMenuInfo _contextMenuInfo;

        /// <summary>
        /// Backs SelectTheNewWatchlist: when true, after a new list is created from a list the user
        /// did not make, the user is asked whether to switch to it.
        /// </summary>
        private bool _selectTheNewWatchlist;  //v3.3.015

        #endregion

        #region Public Properties

        public bool SelectTheNewWatchlist //v3.3.015
        {
            get { return _selectTheNewWatchlist; }

            set { _selectTheNewWatchlist = value; }
        }

        #endregion

        #region Constructors

        public DeleteCompanyContextMenuItemControl(IContextMenuInfo caller, Form parentForm)
        {
            _contextMenuInfo = caller;
            _form = parentForm;

            BuildContextMenuSymbol();
        }

        void BuildContextMenuSymbol()
        {
            this.ItemText = TcTextTranslation.ArabizingFormText("Delete Selected Company", 5);
            this.ItemImage = ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage;
            this.ItemHoverImage = ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage;

            // The click handler is wired once, here in the constructor, so each instance handles
            // its own clicks.
            this.Click += new System.EventHandler(DeleteCompanyContextMenuItemControl_Click);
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
                this.ItemText = TcTextTranslation.ArabizingFormText("Delete Selected Company", 5);
            else
                this.ItemText = TcTextTranslation.ArabizingFormText("Delete Selected Companies", 25);
        }

        #endregion

        #region Event Handler

        void DeleteCompanyContextMenuItemControl_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.Delete_Symbol_Clicked, "", "");
            
            List<string> symbols = _contextMenuInfo.GetSelectedSymbols();
            // An empty selection exits before any dialog is shown or the connection is checked.
            if (symbols.Count < 1)
                return;

            // A false result also covers the case where a new list was made in place of the
            // delete, so the current list is left untouched.
            if (!IsAbleToDeleteCompaniesFromCurrentWatchlist(symbols))//v3.3.015
                return;
			
            string watchlistID = _contextMenuInfo.GetWatchListID();
            // A list that can't be edited from the market watch only shows a warning, and neither
            // the grid nor the list changes.
            if (!WatchlistsService.Instance.IsEditableFromMarketWatch(watchlistID))
            {
                MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("Delete", 0),
                                                                               "",
                                                                               TcTextTranslation.ArabizingFormText("Watchlist will be synchronized at the end of your current trading day.", 70)),
                                                    _form);
                return;
            }


            // The grid rows are removed first and the stored watchlist second, so the grid already
            // matches the list once the service call returns.
            DeleteSymbol(symbols);
            WatchlistsService.Instance.DeleteCompaniesFromWatchlist(watchlistID, symbols);
        }

        //v3.3.015
        public void DeleteSymbol(List<string> symbols)
        {
            try
            {
                if (symbols.Count < 1)
                    return;

                CustomGrid grid = _contextMenuInfo.GetGrid();

                foreach (var symbol in symbols)
                {
                    if (symbol == null)
                        continue;

                    // The try wraps the whole loop, so if one lookup or removal throws, the error
                    // is logged and any later symbols keep their rows.
                    grid.Rows.RemoveAt(grid.Rows[symbol].Index);//v3.3.015
                }
            }
            catch (Exception generalException)
            {
                ServerLogger.Instance.LogError(generalException);
            }

        }
        #endregion

        #region Private Methods
        //v3.3.015
        private bool IsAbleToDeleteCompaniesFromCurrentWatchlist(List<string> symbols)
        {
            try
            {
                if (!ApplicationStateService.Instance.IsConnectedToInternet) //v3.3.015
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("TickerChart", 0),
                                                                                       "",
                                                                                       TcTextTranslation.ArabizingFormText("Not Connected", 35)),
                                                        _form);
                    return false;
                }

                string currentWatchlistID = _contextMenuInfo.GetWatchListID();
                // A list the user did not make is never edited; the user may instead save the
                // remaining symbols under a new list.
                if (currentWatchlistID != null && !WatchlistsService.Instance.IsUserMade(currentWatchlistID))
                {
                    string content = TcTextTranslation.ArabizingFormText("Are you Sure You want to remove selected  items from this list?..........You will not see these symbols in List  ", 61);

                    if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("TickerChart", 0),
                                                                                       "",
                                                                                       content),
                                                                      _form) == DialogResult.Yes)
                    {
                        ServerLogger.Instance.LogAction(ServerLogMessageType.Symbol_Name_User_Is_Deleting_From_List_union, "", "");//v3.3.025

                        List<string> remainedSymbolIDs = new List<string>();

                        // Gathers the grid row keys once each, so the single Remove call per
                        // selected symbol below is enough to drop it.
                        foreach (iGRow gridRow in _contextMenuInfo.GetGrid().Rows)
                        {
                            if (!remainedSymbolIDs.Contains(gridRow.Key))
                                remainedSymbolIDs.Add(gridRow.Key);
                        }

                        // Example: rows AAA, BBB, CCC with BBB selected leave AAA and CCC for the
                        // new list.
                        foreach (var symbol in symbols)
                        {
                            if (remainedSymbolIDs.Contains(symbol))
                                remainedSymbolIDs.Remove(symbol);
                        }

                        // An empty or null name means the user cancelled or creation failed, and
                        // the delete stops.
                        string watchlistName = WatchlistsService.Instance.CreateNewWatchlist(_form, remainedSymbolIDs, null); //v3.3.032
                        if (string.IsNullOrEmpty(watchlistName))
                            return false;
                        else
                        {
                            if (SelectTheNewWatchlist)
                            {
                                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Watchlist:", 0),
                                                                                    "",
                                                                                    TcTextTranslation.ArabizingFormText("Do you want to select the new List?", 65)),
                                                                    _form) != DialogResult.Yes)
                                {
                                    return false;
                                }

                                // Switches the view to the new list only after a Yes answer; the
                                // original list is still not changed.
                                _contextMenuInfo.SelectWatchlist(watchlistName);
                            }
                        }
                    }
                    // Reached whether the user confirmed or declined, so the original list is
                    // never edited on this path.
                    return false;
                }

                return true;
            }
            catch (Exception generalException)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(generalException);
            }
            return false;
        }

        #endregion
    }
}
