/*
 * Drives the market-watch screen's filter menu and decides which grid rows are visible.
 * FillFilters rebuilds the toolbar menu in this order: "All" tagged "0000", the custom filters,
 * the default filters, "Add new filter" with a null tag, and "Edit filters". Menu clicks go to
 * Filter_SelectedValueChanged, which either opens the new-condition dialog or calls SetFilter.
 * SetFilter records the filter ID in the toolbar Tag and the screen properties. It shows every row
 * for "0000" and otherwise hides every row. After that, ApplyFilterForSymbol shows or hides each
 * row as quote updates deliver the filter's boolean field. The keys of the visible rows are
 * tracked to back VisibleCompaniesCount.
 */
using System;
using System.Collections.Generic;
using EvteRio.Windows.iGridLib;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.Filter;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.Toolbar;
using ObtaRia;

namespace TickerChartLive.Views.Screens.MarketWatch
{
    /// <summary>
    /// This class handels MarketWatchScreen Filters
    /// </summary>
    public class MarketWatchScreenFilter
    {
        #region Fields (5)

        private MarketWatchScreen marketWatchScreen;
        private string _filterFormula;
        private string _filterName;
        /// <summary>
        /// Keys of rows left visible by ApplyFilterForSymbol. SetFilter empties the set, and
        /// visibleCompaniesCount mirrors its Count.
        /// </summary>
        private HashSet<string> visibleCompanies = new HashSet<string>();
        private int visibleCompaniesCount;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MarketWatchScreenFilter"/> class.
        /// </summary>
        /// <param name="marketWatchScreen">The market watch screen.</param>
        public MarketWatchScreenFilter(MarketWatchScreen marketWatchScreen)
        {
            _filterFormula = "";
            _filterName = "";

            this.marketWatchScreen = marketWatchScreen;
        }

        #endregion Constructors

        #region Methods (10)

        /// <summary>
        /// Gets the current filter id.
        /// </summary>
        /// <returns></returns>
        public string GetFilterID()
        {
            // The toolbar Tag holds the selected filter ID. Both null and the "undefined"
            // placeholder written by FillFilters mean that no filter is selected, and either
            // yields "". The "All" sentinel "0000" is returned as it is.
            if ((this.marketWatchScreen.AutoHideToolBarFilters.Tag == null) || ConversionUtils.ToString(this.marketWatchScreen.AutoHideToolBarFilters.Tag) == "undefined")
            {
                return "";
            }
            else
            {
                return ConversionUtils.ToString(this.marketWatchScreen.AutoHideToolBarFilters.Tag);
            }
        }

        /// <summary>
        /// Gets the name of the current filter.
        /// </summary>
        /// <returns></returns>
        public string GetFilterName()
        {
            // After FillFilters resets the Tag, this returns "" even though _filterName still
            // holds the last name.
            if (string.IsNullOrEmpty(this.GetFilterID()))
            {
                return "";
            }
            else
            {
                return this._filterName;
            }
        }

        /// <summary>
        /// Fills the filters.
        /// </summary>
        public void FillFilters()
        {

            try
            {
                // Resetting the Tag to "undefined" and hiding the alert makes GetFilterID return
                // "" until SetFilter runs again. For this reason ResetFilters reads the Tag before
                // calling this method.
                this.marketWatchScreen.AutoHideToolBarFilters.ItemText = TcTextTranslation.ArabizingFormText("filters:", 33);

                this.marketWatchScreen.AutoHideToolBarFilters.Tag = "undefined";
                this.marketWatchScreen.AutoHideToolBarFilterAlert.Visible = false;

                this.marketWatchScreen.AutoHideToolBarFilters.MenuItems.Clear();

                FlatToolbarSubItem item = new FlatToolbarSubItem();
                item.RightToLeft = this.marketWatchScreen.AutoHideToolBarFilters.RightToLeft;
                item.ItemText = TcTextTranslation.ArabizingFormText("All", 33);
                // "0000" is the sentinel ID for "All". Filter_SelectedValueChanged and SetFilter
                // both compare against it to show every row and skip the filter lookup.
                item.Tag = "0000";
                item.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                item.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                item.ItemImage = null;
                item.Click += Filter_SelectedValueChanged;
                this.marketWatchScreen.AutoHideToolBarFilters.MenuItems.Add(item);
                this.marketWatchScreen.AutoHideToolBarFilters.AddSeparator();

                List<CustomFilterInfo> customFilters = MarketWatchFilterService.Instance.CustomFilters();
                for (int i = 0; i < customFilters.Count; i++)
                {
                    CustomFilterInfo filter = customFilters[i];

                    // Custom filter items carry the MarketWatchCriteria feature type, but the
                    // default filter items built below do not.
                    item = new FlatToolbarSubItem();
                    item.FeatureType = FeatureType.MarketWatchCriteria;
                    item.RightToLeft = this.marketWatchScreen.AutoHideToolBarFilters.RightToLeft;
                    item.ItemText = filter.FilterName;
                    item.Tag = filter.ID;
                    item.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                    item.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                    item.ItemImage = null;
                    item.Click += Filter_SelectedValueChanged;
                    this.marketWatchScreen.AutoHideToolBarFilters.MenuItems.Add(item);
                }
                // The extra separator is added only when custom filters exist, so an empty custom
                // section does not produce two adjacent separators.
                if (customFilters.Count > 0)
                {
                    this.marketWatchScreen.AutoHideToolBarFilters.AddSeparator();
                }
                List<CustomFilterInfo> markers = MarketWatchFilterService.Instance.DefaultFilters();
                for (int i = 0; i < markers.Count; i++)
                {
                    CustomFilterInfo m = markers[i];
                    item = new FlatToolbarSubItem();
                    item.RightToLeft = this.marketWatchScreen.AutoHideToolBarFilters.RightToLeft;
                    item.ItemText = m.FilterName;
                    item.Tag = m.ID;
                    item.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                    item.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                    item.ItemImage = null;
                    item.Click += Filter_SelectedValueChanged;
                    this.marketWatchScreen.AutoHideToolBarFilters.MenuItems.Add(item);
                }
                this.marketWatchScreen.AutoHideToolBarFilters.AddSeparator();

                item = new FlatToolbarSubItem();
                item.FeatureType = FeatureType.MarketWatchCriteria;
                item.RightToLeft = this.marketWatchScreen.AutoHideToolBarFilters.RightToLeft;
                item.ItemText = TcTextTranslation.ArabizingFormText("Add new filter", 32);
                // A null Tag marks this item as "Add new filter". Filter_SelectedValueChanged
                // treats a null or empty tag as a request to open the new-condition dialog instead
                // of applying a filter.
                item.Tag = null;
                item.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                item.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                item.ItemImage = null;
                item.Click += Filter_SelectedValueChanged;
                this.marketWatchScreen.AutoHideToolBarFilters.MenuItems.Add(item);

                item = new FlatToolbarSubItem();
                item.FeatureType = FeatureType.MarketWatchCriteria;
                item.RightToLeft = this.marketWatchScreen.AutoHideToolBarFilters.RightToLeft;
                item.ItemText = TcTextTranslation.ArabizingFormText("Edit filters", 34);
                item.Tag = null;
                item.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                item.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                item.ItemImage = null;
                // This item is wired to EditFilters rather than the selection handler, so clicking
                // it never changes the current filter.
                item.Click += EditFilters;
                this.marketWatchScreen.AutoHideToolBarFilters.MenuItems.Add(item);
            }
            catch (Exception ex)
            {
                // An exception here is only logged, so the menu can be left partly filled, with
                // the Tag already set to "undefined".
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void EditFilters(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason authReason;
            // Checks run in order: feature authorisation first, then the internet connection. Only
            // if both pass does the dialog open, and it receives the current filter ID, which is
            // "" when no filter is selected.
            if (!AuthorizationService.Instance
                .IsAuthorized(FeatureType.MarketWatchCriteria, out authReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.MarketWatchCriteria, marketWatchScreen, authReason);
            }
            else if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("editing filters", 0), "", TcTextTranslation.ArabizingFormText("No Internet Connection", 6)), this.marketWatchScreen);
            }
            else
            {
                NewConditionDialog newConditionDialog = new NewConditionDialog(this.marketWatchScreen);
                newConditionDialog.CurrentWatchListId = this.GetFilterID();
                newConditionDialog.ShowDialog();
            }
        }
        private void Filter_SelectedValueChanged(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason authReason;
            try
            {
                // The sender is cast to FlatToolbarSubItem. A different sender would throw, and
                // the catch below would only log the exception.
                string tag = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);

                if (string.IsNullOrEmpty(tag))
                {
                    // Only adding a filter requires authorisation here. Selecting an existing
                    // filter goes straight to SetFilter.
                    if (!AuthorizationService.Instance
                           .IsAuthorized(FeatureType.MarketWatchCriteria, out authReason))
                    {
                        FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.MarketWatchCriteria, marketWatchScreen, authReason);
                        return;
                    }
                    ServerLogger.Instance.LogAction(ServerLogMessageType.MW_FILTER_ADD, "", "");
                    NewConditionDialog newConditionDialog = new NewConditionDialog(this.marketWatchScreen);
                    newConditionDialog.AddNewCondition = true;
                    newConditionDialog.ShowDialog();
                }
                else
                {
                    if (tag  == "0000")
                    {
                        // Choosing "All" is logged as its own action. Every non-empty tag,
                        // including "0000", then goes through SetFilter.
                        ServerLogger.Instance.LogAction(ServerLogMessageType.MW_FILTER_ALL, "", "");
                    }
                    SetFilter(tag);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
     
        /// <summary>
        /// Resets the filters.
        /// </summary>
        public void ResetFilters()
        {
            // The Tag is captured before FillFilters overwrites it with "undefined", so the same
            // filter is applied again afterwards. Whatever the Tag held, including "undefined", is
            // passed on unchanged.
            string tag = ConversionUtils.ToString(this.marketWatchScreen.AutoHideToolBarFilters.Tag);

            this.FillFilters();

            SetFilter(tag);
        }

        /// <summary>
        /// Sets the filter.
        /// </summary>
        /// <param name="filterID">The filter ID.</param>
        public void SetFilter(string filterID)
        {
            try
            {
                // Watchlists that contain sections are never filtered. The early return still runs
                // the finally block, so a subscription update is requested anyway.
                if (marketWatchScreen.MarketWatch_Watchlist.IsWatchlistContainsSections)
                {
                    return;
                }

                // Clearing the visible set here makes the count start from zero. The set is
                // refilled only as ApplyFilterForSymbol receives updates for the new filter.
                ClearVisibleCompanies();
                marketWatchScreen.AutScrollGrid.ResetScrolling();

                marketWatchScreen.MarketWatchProperties.ConditionID = filterID;
                // "0000" uses a translated "All companies." name and an empty formula. Any other
                // ID takes its name and formula from MarketWatchFilterService.
                if (filterID == "0000")
                {
                    _filterName = TcTextTranslation.ArabizingFormText("All companies.", 33);
                    _filterFormula = "";
                }
                else
                {
                    _filterName = MarketWatchFilterService.Instance.FilterName(filterID);
                    _filterFormula = MarketWatchFilterService.Instance.ConditionMathFormula(filterID);
                }

                // For a real filter, every row starts hidden. A row becomes visible again only
                // when ApplyFilterForSymbol sees "true" in the filter's quote field for that
                // symbol.
                foreach (iGRow row in marketWatchScreen.CustomIGrid1.Rows)
                {
                    if (filterID == "0000")
                    {
                        row.Visible = true;
                    }
                    else
                    {
                        row.Visible = false;
                    }
                }

                marketWatchScreen.AutoHideToolBarFilters.Tag = filterID;
                marketWatchScreen.AutoHideToolBarFilters.ItemText = _filterName;

                // The alert is shown only when the application is online, a real filter is
                // selected, and that filter is not one of the default filters.
                marketWatchScreen.AutoHideToolBarFilterAlert.Visible = ApplicationStateService.Instance.IsConnectedToInternet && filterID != "0000" &&
                    !MarketWatchFilterService.Instance.IsDefault(filterID);

                if (filterID != "0000")
                {
                    marketWatchScreen.ShowPopWindow(TcTextTranslation.ArabizingFormText("filter applied on this table.", 127), 3);
                }

                marketWatchScreen.UpdateWindowTitle();
            }
            finally
            {
                // The finally block requests a delayed subscription-topic update on every exit
                // path. There is no catch, so exceptions from the try block still reach the
                // caller.
                marketWatchScreen.CallSubscriptionTopicUpdatedWithDelay();
            }
        }

        /// <summary>
        /// Applies the filter for symbol.
        /// </summary>
        /// <param name="update">The update.</param>
        public void ApplyFilterForSymbol(QuoteMessage update)
        {
            string symbol = update.CompanyInfo.Symbol;

            // reset visibility only if the symbol received in the filter fields
            bool filterApplied = false;

            iGRow row = marketWatchScreen.CustomIGrid1.Rows[symbol];

            // The filter's result arrives as its own quote field, looked up by the current filter
            // ID. An update without that field leaves the row, the visible set and the count
            // unchanged.
            string fieldID = MarketWatchFilterService.Instance
                .GetFilterQuoteFieldID(marketWatchScreen.MarketWatch_Filter.GetFilterID());
            if (!update.ChangedData.ContainsKey(fieldID))
            {
                return;
            }
            // "N/A" also leaves everything unchanged. Any value other than "true" leaves
            // filterApplied false and hides the row. For example, "false" or "abc" hides it, and
            // "true" shows it.
            if (update.ChangedData[fieldID].OriginalValue == "N/A")
                return;

            if (update.ChangedData[fieldID].OriginalValue == "true")
            {
                filterApplied = true;
            }

            if (update.ChangedData[fieldID].OriginalValue == "false")
            {
                filterApplied = false;
            }

            // Exclusions are checked only when the visibility would change. A derivatives-market
            // row is always hidden. Index, ETF and parallel-market rows are hidden whenever the
            // current condition excludes them, whatever the filter value says.
            if (row.Visible != filterApplied)
            {
                bool isIndex = MarketsInfoService.Instance.IsIndex(row.Key);
                bool isEtf = MarketsInfoService.Instance.IsETFCompany(row.Key);
                bool isNomu = MarketsInfoService.Instance.IsCompanyInNomuParallelMarket(row.Key);
                bool isDerivativesMarket = MarketsInfoService.Instance.IsCompanyInDerivativesMarket(row.Key);
                bool excludeIndexFromFilter = MarketWatchFilterService.Instance
                    .ExcludeIndexesFromFilter(marketWatchScreen.MarketWatchProperties.ConditionID);
                bool excludeEtfFromFilter = MarketWatchFilterService.Instance
                    .ExcludeETFFromFilter(marketWatchScreen.MarketWatchProperties.ConditionID);
                bool excludeNomuFromFilter = MarketWatchFilterService.Instance
                    .ExcludeParallelMarket(marketWatchScreen.MarketWatchProperties.ConditionID);
                if ((isDerivativesMarket) || (excludeIndexFromFilter && isIndex)
                    || (excludeEtfFromFilter && isEtf) || (excludeNomuFromFilter && isNomu))
                {
                    row.Visible = false;
                }
                else if (row.Key != null)
                {
                    row.Visible = filterApplied;
                    // Filter logging
                    if (!update.ChangedData.ContainsKey(FieldsKeys.IS_FILTER_INITIAL_LOAD))
                    {
                        LoggingOptions filterLoggingOption = (LoggingOptions)marketWatchScreen.MarketWatchProperties.LoggingOptionsIndex;

                        // EnterExit logs both directions, Enter logs only rows becoming visible,
                        // and Exit logs only rows being hidden. Any other option logs nothing.
                        switch (filterLoggingOption)
                        {
                            case LoggingOptions.EnterExit:
                                marketWatchScreen.logScreen.AddLogMessage(this._filterName, filterApplied, update);
                                break;

                            case LoggingOptions.Enter:
                                if (filterApplied)
                                {
                                    marketWatchScreen.logScreen.AddLogMessage(this._filterName, true, update);
                                }
                                break;

                            case LoggingOptions.Exit:
                                if (!filterApplied)
                                {
                                    marketWatchScreen.logScreen.AddLogMessage(this._filterName, false, update);
                                }
                                break;
                        }
                    }
                }
            }

            // The visible set is brought in line with the row's final state on every update that
            // gets this far, including updates that did not change the row's visibility.
            if (row.Visible)
            {
                visibleCompanies.Add(row.Key);
            }
            else
                if (visibleCompanies.Contains(row.Key))
            {
                visibleCompanies.Remove(row.Key);
            }

            // The count is cached after each update so the property does not have to read the set.
            visibleCompaniesCount = this.visibleCompanies.Count;
            marketWatchScreen.UpdateWindowTitle();
        }

        /// <summary>
        /// Clears the visible companies.
        /// </summary>
        private void ClearVisibleCompanies()
        {
            // Called by SetFilter before the rows are reset, so the count stays at zero until
            // updates arrive.
            visibleCompanies.Clear();
            visibleCompaniesCount = 0;
        }

        /// <summary>
        /// Gets the number of visible companies
        /// </summary>
        public int VisibleCompaniesCount
        {
            get
            {
                return visibleCompaniesCount;
            }
        }

        #endregion Methods
    }
}
