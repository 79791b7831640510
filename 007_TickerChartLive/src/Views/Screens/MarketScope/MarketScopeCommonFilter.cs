/*
 * Decides which rows of the market scope screen's grid are visible by testing each row in turn
 * against four checks: whether its symbol is in the subscribed companies list, whether its action
 * is in the properties' visible actions, up to five threshold filters built from the screen
 * properties, and the context-menu show/hide lists. The public methods change filter or list state
 * and then call CheckGridRows_IsPassedConditions. That method clears the five per-filter
 * dictionaries and walks every grid row between BeginUpdate and EndUpdate. The dictionaries are
 * refilled during that walk, so the "meet all filters" test for a row only sees rows already
 * evaluated in the same pass. ReSetFilter must run before a pass for edited filter properties to
 * take effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using Common.ServerLogger;
using Common;
using TickerChartLive.Views.Screens.MarketScope;

namespace TickerChartLive.Views.Screens.MarketScope
{
    class MarketScopeCommonFilter
    {
        /// <summary>
        /// Owning screen that supplies the grid, the properties object, the subscribed companies
        /// list and the noteFilter control this class toggles.
        /// </summary>
        MarketScopeScreen marketScope;

        #region [  Members  ]

        //Memeber to decide wether a grade row meets the filter condition
        //This dic contaion key = CompanySymbol value = list of ids of all rows meeted the filter
        Dictionary<string, List<string>> dicFilter1 = new Dictionary<string, List<string>>();
        /// <summary>
        /// Each dictionary below pairs with the FilterN field of the same number and is emptied at
        /// the start of every grid pass.
        /// </summary>
        Dictionary<string, List<string>> dicFilter2 = new Dictionary<string, List<string>>();
        Dictionary<string, List<string>> dicFilter3 = new Dictionary<string, List<string>>();
        Dictionary<string, List<string>> dicFilter4 = new Dictionary<string, List<string>>();
        Dictionary<string, List<string>> dicFilter5 = new Dictionary<string, List<string>>();
        //--------------------------------------------------------------------------------

        //Members to handle grid context menu
        List<string> lstVisibleCompanies = new List<string>();
        /// <summary>
        /// Show lists restrict rows to the listed values when non-empty, while hide lists exclude
        /// values; duplicates can accumulate because entries are added without checking.
        /// </summary>
        List<string> lstHiddenCompanies = new List<string>();
        List<string> lstVisibleActions = new List<string>();
        List<string> lstHiddenActions = new List<string>();
        //--------------------------------------------------------------------------------

        clsFilterInfo Filter1;
        /// <summary>
        /// A null filter means that slot is unused and is skipped during evaluation.
        /// </summary>
        clsFilterInfo Filter2;
        clsFilterInfo Filter3;
        clsFilterInfo Filter4;
        clsFilterInfo Filter5;
        #endregion

        #region [  Constructor  ]

        public MarketScopeCommonFilter(MarketScopeScreen marketScope)
        {
            this.marketScope = marketScope;
        }

        #endregion

        #region [  Public Methods  ]

        /// <summary>
        /// Clears everything and rebuilds the filters from the current properties, then
        /// re-evaluates all rows; the dictionary clears here are repeated inside ReSetFilter and
        /// again at the start of the grid pass.
        /// </summary>
        public void Reset()
        {
            try
            {
                this.dicFilter1.Clear();
                this.dicFilter2.Clear();
                this.dicFilter3.Clear();
                this.dicFilter4.Clear();
                this.dicFilter5.Clear();
                ReSetFilter();
                ResetContextMenuFilters();
                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Emptying all four lists makes IsPass_ContextMenuFilter accept every row and hides the
        /// note control on the next pass.
        /// </summary>
        private void ResetContextMenuFilters()
        {
            this.lstVisibleCompanies.Clear();
            this.lstHiddenCompanies.Clear();
            this.lstVisibleActions.Clear();
            this.lstHiddenActions.Clear();
        }

        /// <summary>
        /// Discards any context-menu show/hide choices before re-evaluating, so callers that only
        /// want to refresh will also lose those choices.
        /// </summary>
        public void LoadScreenProperties()
        {
            ResetContextMenuFilters();
            CheckGridRows_IsPassedConditions();
        }

        /// <summary>
        /// Each slot is nulled first so that a property cleared since the last call leaves that
        /// filter inactive instead of keeping its old value.
        /// </summary>
        private void ReSetFilter()
        {
            this.Filter1 = null;
            if (!string.IsNullOrEmpty(this.marketScope._Properties.FilterValues1))
                this.Filter1 = new clsFilterInfo(this.marketScope._Properties.FilterValues1);

            this.Filter2 = null;
            if (!string.IsNullOrEmpty(this.marketScope._Properties.FilterValues2))
                this.Filter2 = new clsFilterInfo(this.marketScope._Properties.FilterValues2);

            this.Filter3 = null;
            if (!string.IsNullOrEmpty(this.marketScope._Properties.FilterValues3))
                this.Filter3 = new clsFilterInfo(this.marketScope._Properties.FilterValues3);

            this.Filter4 = null;
            if (!string.IsNullOrEmpty(this.marketScope._Properties.FilterValues4))
                this.Filter4 = new clsFilterInfo(this.marketScope._Properties.FilterValues4);

            this.Filter5 = null;
            if (!string.IsNullOrEmpty(this.marketScope._Properties.FilterValues5))
                this.Filter5 = new clsFilterInfo(this.marketScope._Properties.FilterValues5);

            this.dicFilter1.Clear();
            this.dicFilter2.Clear();
            this.dicFilter3.Clear();
            this.dicFilter4.Clear();
            this.dicFilter5.Clear();
        }
        /// <summary>
        /// Filters are rebuilt before LoadScreenProperties so the grid pass uses the new filter
        /// values.
        /// </summary>
        public void ApplyFilter()
        {
            try
            {
                ReSetFilter();
                LoadScreenProperties();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// With all five filters null, EvaluateConditions skips the threshold step entirely, so
        /// rows are decided only by the watchlist, properties and context-menu checks.
        /// </summary>
        public void CancelFilter()
        {
            try
            {
                this.Filter1 = null;
                this.Filter2 = null;
                this.Filter3 = null;
                this.Filter4 = null;
                this.Filter5 = null;

                this.dicFilter1.Clear();
                this.dicFilter2.Clear();
                this.dicFilter3.Clear();
                this.dicFilter4.Clear();
                this.dicFilter5.Clear();

                LoadScreenProperties();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Adding to the visible list limits the grid to the listed companies; a company also
        /// present in the hidden list still stays hidden because hidden entries are checked first.
        /// </summary>
        public void ShowThisCompany(string symbol)
        {
            try
            {
                this.lstVisibleCompanies.Add(symbol);
                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public void HideThisCompany(string symbol)
        {
            try
            {
                this.lstHiddenCompanies.Add(symbol);
                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Restricts the grid to the listed action keys on the next pass.
        /// </summary>
        public void ShowThisAction(string actionKey)
        {
            try
            {
                this.lstVisibleActions.Add(actionKey);
                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public void HideThisAction(string actionKey)
        {
            try
            {
                this.lstHiddenActions.Add(actionKey);
                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public void ShowAllActions()
        {
            try
            {
                this.lstVisibleActions.Clear();
                this.lstHiddenActions.Clear();
                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public void ShowAllCompanies()
        {
            try
            {
                this.lstVisibleCompanies.Clear();
                this.lstHiddenCompanies.Clear();
                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Same effect as calling ShowAllActions and ShowAllCompanies together, but with a single
        /// grid pass.
        /// </summary>
        public void ShowAllCompaniesAndActions()
        {
            try
            {
                ResetContextMenuFilters();
                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }
        #endregion

        #region [  Private Methods  ]

        /// <summary>
        /// Full refresh of every row, run after any filter or list change.
        /// </summary>
        private void CheckGridRows_IsPassedConditions()
        {
            try
            {
                // The note control is updated before the row loop so it reflects the current lists
                // even if the loop throws.
                CheckVisibilityOfNoteFilter();

                // The dictionaries must start empty because EvaluateConditions reads them as "rows
                // seen so far in this pass"; stale keys from an earlier pass would let companies
                // appear to meet filters they no longer meet.
                this.dicFilter1.Clear();
                this.dicFilter2.Clear();
                this.dicFilter3.Clear();
                this.dicFilter4.Clear();
                this.dicFilter5.Clear();

                this.marketScope.CustomIGrid1.BeginUpdate();
                foreach (iGRow row in this.marketScope.CustomIGrid1.Rows)
                {
                    // Symbol and action key come from the cells' AuxValue, not from the displayed
                    // text.
                    string symbol = Common.ConversionUtils.ToString(row.Cells["MarketAlarm_LongTurnSymbol"].AuxValue);
                    string actionKey = Common.ConversionUtils.ToString(row.Cells["MarketAlarm_Action"].AuxValue);

                    EvaluateConditions(row, symbol, actionKey);
                }

                // Called inside the try and before EndUpdate, so the screen is notified only when
                // the loop completes without error.
                this.marketScope.CustomIGrid1_RowVisibilityChanged();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
            finally
            {
                // EndUpdate sits in the finally block so the grid is never left in update mode
                // after an exception.
                this.marketScope.CustomIGrid1.EndUpdate();
            }
        }

        private void CheckVisibilityOfNoteFilter()
        {
            try
            {
                if (this.lstVisibleCompanies.Count > 0 ||
                    this.lstHiddenCompanies.Count > 0 ||
                    this.lstVisibleActions.Count > 0 ||
                    this.lstHiddenActions.Count > 0)
                    this.marketScope.noteFilter.Visible = true;
                else
                    this.marketScope.noteFilter.Visible = false;
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }
        /// <summary>
        /// Hides a row as soon as one check fails, otherwise ends with the context-menu check; only
        /// visibility changes are written, and prevVisible avoids setting Visible to false on rows
        /// that are already hidden.
        /// </summary>
        public void EvaluateConditions(iGRow row, string symbol, string actionKey)
        {
            try
            {
                //save current visibility
                bool prevVisible = row.Visible;

                //Apply watchlist filter
                if (!IsPass_WatchlistFilter(symbol))
                {
                    // Rows whose symbol is not among the subscribed companies are hidden
                    // regardless of any other filter.
                    if (prevVisible)
                        row.Visible = false;
                    return;
                }

                //Apply properties filter
                if (!IsPass_PropertiesFilter(actionKey))
                {
                    if (prevVisible)
                        row.Visible = false;
                    return;
                }

                //Calculate show/hide using the property filters
                if ((this.marketScope._Properties.IsAutoHideToolbarFilterUsed) &&
                   (this.Filter1 != null || this.Filter2 != null || this.Filter3 != null || this.Filter4 != null || this.Filter5 != null))
                {
                    // Each active filter is evaluated in its own statement, so a row that passes
                    // several filters is recorded in each matching dictionary and not just the
                    // first.
                    bool bPass1 = this.Filter1 != null && IsPass_Filter(row, symbol, actionKey, Filter1, dicFilter1);
                    bool bPass2 = this.Filter2 != null && IsPass_Filter(row, symbol, actionKey, Filter2, dicFilter2);
                    bool bPass3 = this.Filter3 != null && IsPass_Filter(row, symbol, actionKey, Filter3, dicFilter3);
                    bool bPass4 = this.Filter4 != null && IsPass_Filter(row, symbol, actionKey, Filter4, dicFilter4);
                    bool bPass5 = this.Filter5 != null && IsPass_Filter(row, symbol, actionKey, Filter5, dicFilter5);

                    bool bPass = (bPass1 || bPass2 || bPass3 || bPass4 || bPass5);
                    if (!bPass)
                    {
                        if (prevVisible)
                            row.Visible = false;
                        return;
                    }

                    // Gathers keys of rows of the same symbol that met any active filter; a row
                    // that met two filters appears twice, which only repeats the visibility write.
                    List<string> lstRowKeysMeet1Filter = new List<string>();

                    //Apply aggregation property
                    if (bPass && this.marketScope._Properties.ShowOnlyCompaniesMeetAllFilters)
                    {
                        bool bCompanyMeetAllFilters = true;
                        //Check company meet filter1
                        if (bCompanyMeetAllFilters && this.Filter1 != null)
                        {
                            if (dicFilter1.ContainsKey(symbol))
                                lstRowKeysMeet1Filter.AddRange(dicFilter1[symbol]);
                            else
                                bCompanyMeetAllFilters = false;
                        }

                        //Check company meet filter2
                        if (bCompanyMeetAllFilters && this.Filter2 != null)
                        {
                            if (dicFilter2.ContainsKey(symbol))
                                lstRowKeysMeet1Filter.AddRange(dicFilter2[symbol]);
                            else
                                bCompanyMeetAllFilters = false;
                        }

                        //Check company meet filter3
                        if (bCompanyMeetAllFilters && this.Filter3 != null)
                        {
                            if (dicFilter3.ContainsKey(symbol))
                                lstRowKeysMeet1Filter.AddRange(dicFilter3[symbol]);
                            else
                                bCompanyMeetAllFilters = false;
                        }

                        //Check company meet filter4
                        if (bCompanyMeetAllFilters && this.Filter4 != null)
                        {
                            if (dicFilter4.ContainsKey(symbol))
                                lstRowKeysMeet1Filter.AddRange(dicFilter4[symbol]);
                            else
                                bCompanyMeetAllFilters = false;
                        }

                        //Check company meet filter5
                        if (bCompanyMeetAllFilters && this.Filter5 != null)
                        {
                            if (dicFilter5.ContainsKey(symbol))
                                lstRowKeysMeet1Filter.AddRange(dicFilter5[symbol]);
                            else
                                bCompanyMeetAllFilters = false;
                        }

                        // The company is rejected if any active filter has no recorded row for it
                        // yet in this pass.
                        if (!bCompanyMeetAllFilters)
                        {
                            if (prevVisible)
                                row.Visible = false;
                            return;
                        }

                        // Visibility for these rows, including the current one, is decided only by
                        // the context menu because their threshold filters already passed.
                        foreach (var otherRowKey in lstRowKeysMeet1Filter)
                        {
                            var otherRow = GetRow(otherRowKey);
                            string otherSymbol = Common.ConversionUtils.ToString(otherRow.Cells["MarketAlarm_LongTurnSymbol"].AuxValue);
                            string otherActionKey = Common.ConversionUtils.ToString(otherRow.Cells["MarketAlarm_Action"].AuxValue);

                            bool ContextMenuVisiStatus = IsPass_ContextMenuFilter(otherSymbol, otherActionKey);
                            if (GetRow(otherRowKey).Visible != ContextMenuVisiStatus)
                                GetRow(otherRowKey).Visible = ContextMenuVisiStatus;
                        }

                        // Returning here skips the final context-menu check, since the loop above
                        // already handled the current row.
                        return;
                    }
                }

                // Reached when threshold filtering is off or no filter is set, or when the row
                // passed a filter and the all-filters aggregation is off.
                bool ContextMenuVisiStatus1 = IsPass_ContextMenuFilter(symbol, actionKey);
                if (row.Visible != ContextMenuVisiStatus1)
                    row.Visible = ContextMenuVisiStatus1;
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        private bool IsPass_WatchlistFilter(string symbol)
        {
            try
            {
                return this.marketScope._SubscribedCompaniesList.Contains(symbol);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
            // An exception in the lookup counts as not subscribed, so the row is hidden.
            return false;
        }

        private bool IsPass_PropertiesFilter(string actionKey)
        {
            try
            {
                // Only action keys listed in the properties can be shown at all; a failed lookup
                // returns false and hides the row.
                return this.marketScope._Properties.VisibleActions.Contains(actionKey);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
            return false;
        }

        /// <summary>
        /// Starts from pass; a filter for a different action fails, and a matching action other
        /// than PCP, EXDVD or REDVD passes without a threshold test. The finally block records a
        /// passing row's key under its symbol in dicFilter, which is what the "meet all filters"
        /// step reads.
        /// </summary>
        private bool IsPass_Filter(iGRow row, string symbol, string actionKey, clsFilterInfo filterInfo, Dictionary<string, List<string>> dicFilter = null)
        {
            bool bPassed = true;
            try
            {
                if (filterInfo == null)
                    return bPassed;

                if (filterInfo.ActionKey != actionKey)
                {
                    bPassed = false;
                }
                else if (actionKey == "PCP")
                {
                    // The cell text is split on '-' and the absolute difference of the two parts
                    // is compared, e.g. "10.5-9" gives 1.5.
                    var arrData = Common.ConversionUtils.ToString(row.Cells["MarketScope_CompanyTraded"].AuxValue2).Split('-');
                    var dOperand1 = Math.Abs(Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(arrData[0].Trim()) - Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(arrData[1].Trim()));
                    bPassed = IsPassFilter(filterInfo.OperatorKey, dOperand1, Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(filterInfo.Value1), Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(filterInfo.Value2));
                }
                else if (actionKey == "EXDVD" || actionKey == "REDVD")
                {
                    // The text is split on a space into two numbers: operand 1 is the first part
                    // and operand 2 the second, which the formulas below treat as a percentage.
                    var arrData = Common.ConversionUtils.ToString(row.Cells["MarketScope_DVDValue"].AuxValue2).Split(' ');

                    var dOperand1 = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(arrData[0].Trim());
                    var dOperand2 = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(arrData[1].Trim());

                    double dOperand3 = 0;
                    // For EXDVD with 110 and 10 the value is 110 - 110/1.1 = 10; for REDVD with 90
                    // and 10 it is 90/0.9 - 90 = 10. Any other FieldKey compares the second number
                    // directly.
                    if (filterInfo.FieldKey == "Value")
                    {
                        double result = 0;
                        if (actionKey == "EXDVD")
                            result = dOperand1 - (dOperand1 / ((dOperand2 / 100) + 1));
                        else
                            result = (dOperand1 / (1 - dOperand2 / 100)) - dOperand1;
                        dOperand3 = result;
                    }
                    else
                        dOperand3 = dOperand2;

                    bPassed = IsPassFilter(filterInfo.OperatorKey, dOperand3, Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(filterInfo.Value1), Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(filterInfo.Value2));

                }
                return bPassed;
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
            finally
            {
                // Runs for early returns too, so a row is added only when the final result is pass
                // and a dictionary was given.
                if (dicFilter != null && bPassed)
                {
                    if (!dicFilter.ContainsKey(symbol))
                        dicFilter.Add(symbol, new List<string>());

                    dicFilter[symbol].Add(row.Key);
                }
            }
            return bPassed;
        }

        /// <summary>
        /// The first operand is compared with the filter's first value; the third operand is used
        /// only for BETWEEN. An unrecognised operator key always returns false.
        /// </summary>
        private bool IsPassFilter(string operatorKey, double dOperand1, double dOperand2, double dOperand3)
        {
            if (operatorKey == "GREATER")
            {
                if (dOperand1 > dOperand2)
                    return true;
            }
            else if (operatorKey == "LESS")
            {
                if (dOperand1 < dOperand2)
                    return true;
            }
            else if (operatorKey == "EQUAL")
            {
                if (dOperand1 == dOperand2)
                    return true;
            }
            else if (operatorKey == "GREATEROREQUAL")
            {
                if (dOperand1 >= dOperand2)
                    return true;
            }
            else if (operatorKey == "LESSOREQUAL")
            {
                if (dOperand1 <= dOperand2)
                    return true;
            }
            else if (operatorKey == "BETWEEN")
            {
                //dOperand1 = > value1
                //dOperand3 = < value2
                if (dOperand1 > dOperand2 && dOperand1 < dOperand3)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Hidden lists are checked before visible lists, so hiding wins when a value is in both.
        /// An empty visible list imposes no restriction, and the all-empty case passes every row.
        /// </summary>
        private bool IsPass_ContextMenuFilter(string symbol, string actionKey)
        {
            try
            {
                if (this.lstHiddenActions.Count > 0 && this.lstHiddenActions.Contains(actionKey))
                    return false;
                if (this.lstHiddenCompanies.Count > 0 && this.lstHiddenCompanies.Contains(symbol))
                    return false;

                if (this.lstVisibleActions.Count > 0 && !this.lstVisibleActions.Contains(actionKey))
                    return false;
                if (this.lstVisibleCompanies.Count > 0 && !this.lstVisibleCompanies.Contains(symbol))
                    return false;

                return true;
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
            return false;
        }

        /// <summary>
        /// Looks a row up by its Key, the same value IsPass_Filter stores in the dictionaries.
        /// </summary>
        private iGRow GetRow(string rowKey)
        {
            return this.marketScope.CustomIGrid1.Rows[rowKey];
        }

        #endregion
    }
}
