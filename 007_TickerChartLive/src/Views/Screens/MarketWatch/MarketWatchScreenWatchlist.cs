/*
 * Loads a chosen watchlist into the market watch grid and keeps each company row's static cells,
 * such as name, market, notes, alerts and announcements, up to date. SetWatchList clears the grid,
 * records the ID, then HandleSelectedWatchlist builds either one group row per section followed by
 * that section's companies, or a flat list of companies. AddCompany and AddNewRow create one keyed
 * row per symbol, and UpdateStaticValues fills its cells. The section flag and the
 * symbol-to-position map are shared state, rebuilt on every selection and read through the two
 * properties. The remaining methods react to watchlist edits, deletions and requests to add a
 * company.
 */
namespace TickerChartLive.Views.Screens.MarketWatch
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EvteRio.Windows.iGridLib;
    using TickerChartLive.Services.Announcements;
    using TickerChartLive.Services.Community.Analysis;

    public class MarketWatchScreenWatchlist
    {
        // Fields
        private MarketWatchScreen mdi_Child_MarketWatch;
        /// <summary>
        /// Set by HandleSelectedWatchlist from the watchlist service; it stays false for flat lists
        /// and when no watchlist ID was given.
        /// </summary>
        private bool _isWatchlistContainsSections;
        /// <summary>
        /// Maps each symbol to its index inside its own section, so the index starts again at zero
        /// for each section; it is emptied on every selection and filled only for sectioned
        /// watchlists.
        /// </summary>
        private Dictionary<string, int> _watchlistWithSectionComapniesByOrder;

        // Methods
        public MarketWatchScreenWatchlist(MarketWatchScreen mdi_Child_MarketWatch)
        {
            this._watchlistWithSectionComapniesByOrder = new Dictionary<string, int>();
            this.mdi_Child_MarketWatch = mdi_Child_MarketWatch;
        }

        /// <summary>
        /// Returns the watchlist toolbar's current text, or an empty string when that toolbar does
        /// not exist.
        /// </summary>
        public string GetWatchlistName()
        {
            if (this.mdi_Child_MarketWatch.AutoHideToolBarWatchlist != null)
            {
                return this.mdi_Child_MarketWatch.AutoHideToolBarWatchlist.ItemText;
            }
            return "";
        }

        /// <summary>
        /// Passes straight to SetWatchList, so a null or empty ID leaves the grid empty.
        /// </summary>
        public void HandleWatchlistSelected(string watchlistId)
        {
            this.SetWatchList(watchlistId);
        }

        public bool IsSelectedWatchlistBelongsToAvaialbleWatchlists(string watchlistId)
        {
            return this.mdi_Child_MarketWatch.AutoHideToolBarWatchlist.IsSelectedWatchlistAlreadyExist(watchlistId);
        }

        /// <summary>
        /// The grid is cleared before the ID is checked, so a null or empty ID leaves an empty grid
        /// and keeps the previous WatchlistID property. Any exception is logged and not rethrown.
        /// The finally block always refreshes the window title and the delayed subscription update,
        /// even when loading fails partway.
        /// </summary>
        public void SetWatchList(string watchlistID)
        {
            try
            {
                this.mdi_Child_MarketWatch.CustomIGrid1.Rows.Clear();
                if (!string.IsNullOrEmpty(watchlistID))
                {
                    // The stored ID is what UpdateWatchlistInfo, WatchlistDeleted and
                    // IsAbleAddingCompanyToCurrentWatchlist compare against later.
                    this.mdi_Child_MarketWatch.MarketWatchProperties.WatchlistID = watchlistID;
                    this.mdi_Child_MarketWatch.AutoHideToolBarWatchlist.UpdateWatchlistText(watchlistID);
                    this.HandleSelectedWatchlist(watchlistID);
                }
            }
            catch (Exception exception)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception, new object[0]);
            }
            finally
            {
                this.mdi_Child_MarketWatch.UpdateWindowTitle();
                this.mdi_Child_MarketWatch.CallSubscriptionTopicUpdatedWithDelay();
            }
        }

        /// <summary>
        /// Builds the grid rows for one watchlist. The shared state is reset first so that a flat
        /// list never keeps section data from an earlier selection.
        /// </summary>
        private void HandleSelectedWatchlist(string watchlistID)
        {
            this._isWatchlistContainsSections = false;
            this._watchlistWithSectionComapniesByOrder.Clear();
            List<TickerChartLive.Services.Watchlist.WatchlistSectionInfo> sections = null;
            // The service returns whether the watchlist has sections and hands the section list
            // back through the out parameter; that list is used only when the result is true.
            this._isWatchlistContainsSections = TickerChartLive.Services.Watchlist.WatchlistsService.Instance.IsWatchlistContainsSections(watchlistID, out sections);
            // Filters are reset and column sort state is refreshed before any row is added, so new
            // rows are not checked against an old filter in AddCompany.
            this.mdi_Child_MarketWatch.MarketWatch_Filter.ResetFilters();
            this.mdi_Child_MarketWatch.MarketWatch_Grid.UpdateColumnsSortingState();
            if (this._isWatchlistContainsSections)
            {
                // In section mode any sort criteria on the grid are cleared, so rows stay in the
                // order they are added, each under its group row.
                if ((this.mdi_Child_MarketWatch.GridSorter.SortGrid != null) && (this.mdi_Child_MarketWatch.CustomIGrid1.SortObject.Count > 0))
                {
                    this.mdi_Child_MarketWatch.CustomIGrid1.SortObject.Clear();
                }
                // The filter toolbar, its separator and the filter alert button are hidden while
                // sections are shown. The flat branch below turns the first two back on.
                this.mdi_Child_MarketWatch.AutoHideToolBarFilters.Visible = this.mdi_Child_MarketWatch.AutoHideToolBarFiltersSeperator.Visible = this.mdi_Child_MarketWatch.AutoHideToolBarFilterAlert.Visible = false;
                foreach (TickerChartLive.Services.Watchlist.WatchlistSectionInfo info in sections)
                {
                    // Each section gets a non-selectable manual group row with a green background
                    // and the section name as its row text. The companies added right after it
                    // follow that row.
                    EvteRio.Windows.iGridLib.iGRow row = this.mdi_Child_MarketWatch.CustomIGrid1.Rows.Add();
                    row.Type = iGRowType.ManualGroupRow;
                    row.Selectable = false;
                    row.BackColor = System.Drawing.Color.Green;
                    row.RowTextCell.Style = new iGCellStyle();
                    row.RowTextCell.Style.TextAlign = iGContentAlignment.MiddleLeft;
                    row.RowTextCell.Selected = false;
                    row.RowTextCell.Style.CustomDrawFlags = iGCustomDrawFlags.Background;
                    row.RowTextCell.Value = info.Name;
                    // Company IDs that the markets service does not know are skipped. For sections
                    // A=[x,y] and B=[z] the map becomes x→0, y→1, z→0. When a symbol appears
                    // twice, the map keeps the first index, and AddCompany adds its row only once.
                    for (int i = 0; i < info.CompaniesIDs.Count; i++)
                    {
                        string companyId = info.CompaniesIDs[i];
                        Common.Market.CompanyRowInfo companyInfoById = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfoById(companyId);
                        if (companyInfoById != null)
                        {
                            if (!this._watchlistWithSectionComapniesByOrder.ContainsKey(companyInfoById.Symbol))
                            {
                                this._watchlistWithSectionComapniesByOrder.Add(companyInfoById.Symbol, i);
                            }
                            this.AddCompany(companyInfoById.Symbol);
                        }
                    }
                    this.mdi_Child_MarketWatch.ShowPopWindow(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Watchlist No. Companies=", 127), 3);
                }
            }
            else
            {
                // Flat branch: the watchlist is turned into symbols. When the list is empty,
                // nothing is added and the toolbar visibility and pop-up are left as they were.
                List<string> symbols = TickerChartLive.Services.Watchlist.WatchlistsCompaniesExtensions.ToSymbols(TickerChartLive.Services.Watchlist.WatchlistsService.Instance.GetWatchlist(watchlistID));
                if (symbols.Count >= 1)
                {
                    foreach (string symbol in symbols)
                    {
                        this.AddCompany(symbol);
                    }
                    this.mdi_Child_MarketWatch.AutoHideToolBarFilters.Visible = this.mdi_Child_MarketWatch.AutoHideToolBarFiltersSeperator.Visible = true;
                    // Visibility of the filter alert button is left to the screen instead of being
                    // forced on.
                    this.mdi_Child_MarketWatch.UpdateFilterAlertToolBarVisiblity();
                    this.mdi_Child_MarketWatch.ShowPopWindow(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("No. Companies=", 127), 3);
                }
            }
        }

        /// <summary>
        /// The new row's Key is the symbol, and every later Rows[symbol] lookup depends on that
        /// key. Passing true makes each filled cell notify the grid sorter. Errors are logged and
        /// the row may stay partly filled.
        /// </summary>
        private void AddNewRow(string symbol)
        {
            try
            {
                this.mdi_Child_MarketWatch.CustomIGrid1.Rows.Add().Key = symbol;
                this.UpdateStaticValues(symbol, true);
            }
            catch (Exception exception)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception, new object[0]);
            }
        }

        /// <summary>
        /// Refreshes the static cells of every company row, skipping manual group rows. No per-cell
        /// sorter call is made, so the sort is applied once at the end, and only when the sorter's
        /// grid has sort criteria.
        /// </summary>
        public void UpdateStaticValues()
        {
            foreach (EvteRio.Windows.iGridLib.iGRow row in this.mdi_Child_MarketWatch.CustomIGrid1.Rows)
            {
                if (row.Type != EvteRio.Windows.iGridLib.iGRowType.ManualGroupRow)
                {
                    this.UpdateStaticValues(row.Key, false);
                }
            }
            if ((this.mdi_Child_MarketWatch.GridSorter.SortGrid != null) && (this.mdi_Child_MarketWatch.GridSorter.SortGrid.SortObject.Count > 0))
            {
                this.mdi_Child_MarketWatch.GridSorter.SortGrid.Sort();
            }
        }

        /// <summary>
        /// Returns without change when the markets service has no info for the symbol. Otherwise it
        /// assumes a row keyed by the symbol exists. Each column is filled only if a column with
        /// that key exists. When applySortingAfterUpdateEachRow is true, each changed cell is
        /// passed to GridSorter.CellValueChanged so the sorter can place the row.
        /// </summary>
        private void UpdateStaticValues(string symbol, bool applySortingAfterUpdateEachRow = false)
        {
            Common.Market.CompanyRowInfo companyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyInfo == null)
            {
                return;
            }
            else
            {
                if (this.mdi_Child_MarketWatch.CustomIGrid1.Cols.KeyExists("symbol"))
                {
                    // The symbol column shows the symbol without its suffix and uses the
                    // flags-with-titles icon; the name column below uses the plain flags icon.
                    this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["symbol"].Value = TickerChartLive.Services.Grid.CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.SymbolWithoutAbrv, FenvoVo.CustomControls.CustomGridControl.GridIconType.Company_Flags_With_Titles);
                    if (applySortingAfterUpdateEachRow)
                    {
                        this.mdi_Child_MarketWatch.GridSorter.CellValueChanged(this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["symbol"], null);
                    }
                }
                if (this.mdi_Child_MarketWatch.CustomIGrid1.Cols.KeyExists("name"))
                {
                    this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["name"].Value = TickerChartLive.Services.Grid.CustomGridSharedMethods.CreateCellWithIconInfo(this.mdi_Child_MarketWatch, companyInfo, companyInfo.Name, FenvoVo.CustomControls.CustomGridControl.GridIconType.Company_Flags);
                    if (applySortingAfterUpdateEachRow)
                    {
                        this.mdi_Child_MarketWatch.GridSorter.CellValueChanged(this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["name"], null);
                    }
                }
                if (this.mdi_Child_MarketWatch.CustomIGrid1.Cols.KeyExists("market"))
                {
                    this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["market"].Value = companyInfo.Market.ShortName;
                    if (applySortingAfterUpdateEachRow)
                    {
                        this.mdi_Child_MarketWatch.GridSorter.CellValueChanged(this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["market"], null);
                    }
                }
                if (this.mdi_Child_MarketWatch.CustomIGrid1.Cols.KeyExists("market_sector"))
                {
                    // The sector text comes from the markets service's category name for the
                    // symbol, not from the company info object.
                    this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["market_sector"].Value = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCategoryName(symbol);
                    if (applySortingAfterUpdateEachRow)
                    {
                        this.mdi_Child_MarketWatch.GridSorter.CellValueChanged(this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["market_sector"], null);
                    }
                }
                if (this.mdi_Child_MarketWatch.CustomIGrid1.Cols.KeyExists("is_loser_flag"))
                {
                    this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["is_loser_flag"].Value = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.GetLoserCompanyFlagValue(symbol);
                    if (applySortingAfterUpdateEachRow)
                    {
                        this.mdi_Child_MarketWatch.GridSorter.CellValueChanged(this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["is_loser_flag"], null);
                    }
                }
                if (this.mdi_Child_MarketWatch.CustomIGrid1.Cols.KeyExists("notes"))
                {
                    TickerChartLive.Services.Notes.cls_NoteInfo note = TickerChartLive.Services.Notes.NotesService.Manager.GetNote(symbol);
                    // A note is stored as its back colour and fore colour ARGB values joined by a
                    // pipe, for example "-1|-16777216" for white on black. With no note the cell
                    // is empty.
                    this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["notes"].Value = (note == null) ? "" : (Common.ConversionUtils.ToString(note.BackColor.ToArgb()) + "|" + Common.ConversionUtils.ToString(note.ForeColor.ToArgb()));
                    if (applySortingAfterUpdateEachRow)
                    {
                        this.mdi_Child_MarketWatch.GridSorter.CellValueChanged(this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["notes"], null);
                    }
                }
                if (this.mdi_Child_MarketWatch.CustomIGrid1.Cols.KeyExists("indicators"))
                {
                    // The list comes from GetAllUnCompletedAlertsForSymbol. The search stops at
                    // the first alert that has a smart order.
                    List<TickerChartLive_Properties.clsAlertInfo> completedAlertsForSymbol = TickerChartLive.Services.Alerts.AlertsService.Instance.Alerts.GetAllUnCompletedAlertsForSymbol(symbol);
                    bool hasSmartOrderAlert = false;
                    foreach (TickerChartLive_Properties.clsAlertInfo info2 in completedAlertsForSymbol)
                    {
                        if (TickerChartLive.Services.SmartOrder.SmartOrdersService.Instance.GetSmartOrderByAlertId(info2.ID) != null)
                        {
                            hasSmartOrderAlert = true;
                            break;
                        }
                    }
                    // Three cases apply in this order: any alert linked to a smart order gives the
                    // first marker, otherwise one or more alerts give the second, otherwise the
                    // cell is empty.
                    this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["indicators"].Value = hasSmartOrderAlert ? "|/:" : ((completedAlertsForSymbol.Count > 0) ? "FFFF00//" : "");
                    if (applySortingAfterUpdateEachRow)
                    {
                        this.mdi_Child_MarketWatch.GridSorter.CellValueChanged(this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["indicators"], null);
                    }
                }
                if (this.mdi_Child_MarketWatch.CustomIGrid1.Cols.KeyExists("announcement"))
                {
                    // The news part is Empty when the company has no announcements, Not_Viewed
                    // when some are unread, and Viewed otherwise. The analysis part is set only
                    // for users authorized for that feature and is left at its default for
                    // everyone else.
                    MarketWatchNewsColumn column = new MarketWatchNewsColumn();
                    column.NewsValue = NewsStatus.Empty;
                    if (AnnouncementsService.Instance.IsCompanyHaveAnnouncements(symbol))
                    {
                        column.NewsValue = !AnnouncementsService.Instance.IsCompanyAnnouncementsViewed(symbol) ? NewsStatus.Not_Viewed : NewsStatus.Viewed;
                    }
                    if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.AdministratorAllowViewingAnalysisGeneralData))
                    {
                        column.AnalysisValue = AnalysisService.Instance.GetCompanyAnalysisStatusForMarketWatch(symbol);
                    }
                    this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["announcement"].Value = column;
                    if (applySortingAfterUpdateEachRow)
                    {
                        this.mdi_Child_MarketWatch.GridSorter.CellValueChanged(this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Cells["announcement"], null);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one row for a symbol if it is not already in the grid. Empty or unknown symbols are
        /// ignored without a message, and any exception is logged.
        /// </summary>
        public void AddCompany(string symbol)
        {
            try
            {
                if (string.IsNullOrEmpty(symbol))
                {
                    return;
                }
                // The lookup uses the upper-cased symbol, and the row key then takes the service's
                // own symbol. For example "abc" and "ABC" both end up as a single row with the key
                // the service returns.
                Common.Market.CompanyRowInfo companyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(symbol.ToUpper());
                if (companyInfo == null)
                {
                    return;
                }
                symbol = companyInfo.Symbol;
                if (!string.IsNullOrEmpty(symbol) && !this.mdi_Child_MarketWatch.CustomIGrid1.Rows.KeyExists(symbol))
                {
                    this.AddNewRow(symbol);
                    // A row added while a filter is active starts hidden, because it has not been
                    // checked against that filter yet.
                    bool filterActive = this.mdi_Child_MarketWatch.MarketWatch_Filter.GetFilterName() != "";
                    this.mdi_Child_MarketWatch.CustomIGrid1.Rows[symbol].Visible = !filterActive;
                }
            }
            catch (Exception exception)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception, new object[0]);
            }
        }

        /// <summary>
        /// Reloads the grid only when the changed watchlist is the one shown; changes to other
        /// watchlists are ignored.
        /// </summary>
        public void UpdateWatchlistInfo(string watchlistID)
        {
            try
            {
                if (this.mdi_Child_MarketWatch.MarketWatchProperties.WatchlistID == watchlistID)
                {
                    this.SetWatchList(watchlistID);
                }
            }
            catch (Exception exception)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception, new object[0]);
            }
        }

        /// <summary>
        /// When the shown watchlist is deleted, the screen switches to the service's default
        /// watchlist. If that ID is empty, SetWatchList leaves the grid empty.
        /// </summary>
        public void WatchlistDeleted(string watchlistID)
        {
            if (this.mdi_Child_MarketWatch.MarketWatchProperties.WatchlistID == watchlistID)
            {
                this.SetWatchList(TickerChartLive.Services.Watchlist.WatchlistsService.Instance.GetDefaultWatchlistID());
            }
        }

        /// <summary>
        /// Returns true only when online and the current watchlist is null or user-made, so the
        /// caller may add the symbol to it. Every other path returns false, including after a new
        /// watchlist is created, because the symbol goes into that new list rather than the current
        /// one. Exceptions are logged and give false.
        /// </summary>
        public bool IsAbleAddingCompanyToCurrentWatchlist(string symbol)
        {
            try
            {
                if (!TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(SharedResources.CommonTranslations.CommonTranslations.Message, 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(SharedResources.CommonTranslations.CommonTranslations.UnableToAdd_CompaniesIntoMarketWatchByOfflineMode, 0x23)), this.mdi_Child_MarketWatch, false);
                    return false;
                }
                // A watchlist that is not user-made cannot take the company directly, so the user
                // is asked whether to create a new watchlist instead.
                if ((this.mdi_Child_MarketWatch.MarketWatchProperties.WatchlistID != null) && !TickerChartLive.Services.Watchlist.WatchlistsService.Instance.IsUserMade(this.mdi_Child_MarketWatch.MarketWatchProperties.WatchlistID))
                {
                    if (FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(SharedResources.CommonTranslations.CommonTranslations.Question, 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(SharedResources.CommonTranslations.CommonTranslations.WillCreateWatchlist_CreateOne_YesOrNo, 0x3d)), this.mdi_Child_MarketWatch, false) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.UserPressedYesForAddingCompanyToAutomaticWatchlist, "", "");
                        // The new list holds every current row key plus the new symbol. The
                        // HashSet removes the duplicate when the symbol is already shown.
                        HashSet<string> companies = new HashSet<string>();
                        foreach (EvteRio.Windows.iGridLib.iGRow row in this.mdi_Child_MarketWatch.CustomIGrid1.Rows)
                        {
                            companies.Add(row.Key);
                        }
                        companies.Add(symbol);
                        string newWatchlistId = TickerChartLive.Services.Watchlist.WatchlistsService.Instance.CreateNewWatchlist(this.mdi_Child_MarketWatch, companies.ToList<string>(), null);
                        // An empty ID means the watchlist was not created, for example when
                        // creation was cancelled, and nothing more happens.
                        if (string.IsNullOrEmpty(newWatchlistId))
                        {
                            return false;
                        }
                        // Switching to the new watchlist is optional. If the user answers no, the
                        // current grid stays as it is.
                        if (FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(SharedResources.CommonTranslations.CommonTranslations.Confirm, 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(SharedResources.CommonTranslations.CommonTranslations.WouldYouLikeToChangeCurrentWatchList_WillShowNewOne_NewCreatedWatchlist_YesOrNo, 0x41)), this.mdi_Child_MarketWatch, false) == System.Windows.Forms.DialogResult.Yes)
                        {
                            this.SetWatchList(newWatchlistId);
                        }
                    }
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception, new object[0]);
            }
            return false;
        }

        // Properties
        public bool IsWatchlistContainsSections
        {
            get
            {
                return this._isWatchlistContainsSections;
            }
            private set
            {
                this._isWatchlistContainsSections = value;
            }
        }

        /// <summary>
        /// Returns the live map itself, so callers see it cleared and refilled on each watchlist
        /// selection.
        /// </summary>
        public Dictionary<string, int> WatchlistWithSectionComapniesByOrder
        {
            get
            {
                return this._watchlistWithSectionComapniesByOrder;
            }
        }
    }
}
