/*
 * Decides which rows of the strategy watch screen's grid are visible by combining the screen's
 * subscribed symbols with filters chosen from a context menu. The state is lists of strategy IDs
 * and symbols to show or hide, plus flags for enter and exit signals. Each public action changes
 * that state and then re-runs CheckGridRows_IsPassedConditions. That method toggles the
 * active-filter note and passes every grid row through EvaluateConditions inside a
 * BeginUpdate/EndUpdate pair. Exceptions are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteRio.Windows.iGridLib;
using TickerChartLive.Views.Screens.StrategyBackTesting;

namespace TickerChartLive.Services.BackTesting
{
    public class cls_StrategyWatch_Filter
    {
        /// <summary>
        /// Owning screen, whose grid, note label, subscribed symbols and visibility callback are
        /// read or written here.
        /// </summary>
        StrategyBackTestingStrategyWatchScreen strategyWatchScreen;

        /// <summary>
        /// A non-empty shown list acts as a whitelist and a hidden list as a blacklist; duplicates
        /// are harmless because only Contains is used.
        /// </summary>
        List<string> shownStrategyIDs;
        List<string> hiddenStrategyIDs;

        List<string> shownSymbols;
        List<string> hiddenSymbols;

        /// <summary>
        /// Both true means no signal-type filtering; no public method sets both false.
        /// </summary>
        bool showEnterSignals;
        bool showExitSignals;

        public cls_StrategyWatch_Filter(StrategyBackTestingStrategyWatchScreen strategyWatch)
        {
            strategyWatchScreen = strategyWatch;

            shownStrategyIDs = new List<string>();
            hiddenStrategyIDs = new List<string>();

            shownSymbols = new List<string>();
            hiddenSymbols = new List<string>();

            showEnterSignals = true;
            showExitSignals = true;
        }

        /// <summary>
        /// Clears every context-menu filter and re-applies, with the same result as
        /// ShowAllStrategiesAndCompaniesAndSignals; the subscribed-symbol filter still applies.
        /// </summary>
        public void Reset()
        {
            try
            {
                ResetContextMenuFilters();

                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        void ResetContextMenuFilters()
        {
            shownStrategyIDs.Clear();
            hiddenStrategyIDs.Clear();

            shownSymbols.Clear();
            hiddenSymbols.Clear();

            showEnterSignals = true;
            showExitSignals = true;
        }

        /// <summary>
        /// The first call narrows the grid to one strategy and later calls widen it: after showing
        /// A then B, only A and B rows stay. The ID is not removed from the hidden list.
        /// </summary>
        public void ShowThisStrategy(string strategyID)
        {
            try
            {
                shownStrategyIDs.Add(strategyID);

                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// A hidden ID stays hidden even if it is also shown, because IsPass_ContextMenuFilter
        /// tests the hidden lists first.
        /// </summary>
        public void HideThisStrategy(string strategyID)
        {
            try
            {
                hiddenStrategyIDs.Add(strategyID);

                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        public void ShowThisCompany(string symbol)
        {
            try
            {
                shownSymbols.Add(symbol);

                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        public void HideThisCompany(string symbol)
        {
            try
            {
                hiddenSymbols.Add(symbol);

                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        
        public void ShowAllStrategies()
        {
            try
            {
                shownStrategyIDs.Clear();
                hiddenStrategyIDs.Clear();

                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        public void ShowAllCompanies()
        {
            try
            {
                shownSymbols.Clear();
                hiddenSymbols.Clear();

                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Shows only enter signals by turning exit signals off.
        /// </summary>
        public void ShowAllEnterSignals()
        {
            try
            {
                showEnterSignals = true;
                showExitSignals = false;

                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        public void ShowAllExitSignals()
        {
            try
            {
                showEnterSignals = false;
                showExitSignals = true;

                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        public void ShowAllSignals()
        {
            try
            {
                showEnterSignals = true;
                showExitSignals = true;

                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        public void ShowAllStrategiesAndCompaniesAndSignals()
        {
            try
            {
                ResetContextMenuFilters();

                CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// EndUpdate sits after the catch, so the update batch is closed even when reading rows or
        /// the screen callback throws. The screen is notified once after all rows are evaluated.
        /// </summary>
        void CheckGridRows_IsPassedConditions()
        {
            try
            {
                CheckVisibilityOfNoteFilter();

                strategyWatchScreen.myGrid.BeginUpdate();

                foreach (iGRow curRow in strategyWatchScreen.myGrid.Rows)
                {

                    // The as-cast yields null for another type. EvaluateConditions then throws on
                    // the null record, logs the error and leaves that row's visibility as it was.
                    clsStrategyWatchRecordInfo recordInfo = curRow.Cells[articlesColumns.STGWATCH_UNREAD].AuxValue as clsStrategyWatchRecordInfo;

                    EvaluateConditions(curRow, recordInfo);
                }

                strategyWatchScreen.IGrid1_RowVisibilityChanged();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            strategyWatchScreen.myGrid.EndUpdate();
        }

        /// <summary>
        /// Shows the note whenever the state differs from the reset state, meaning any list is
        /// non-empty or either signal flag is off.
        /// </summary>
        public void CheckVisibilityOfNoteFilter()
        {
            try
            {
                if(shownStrategyIDs.Count > 0 ||
                    hiddenStrategyIDs.Count > 0 ||
                    shownSymbols.Count > 0 ||
                    hiddenSymbols.Count > 0 ||
                    showEnterSignals == false ||
                    showExitSignals == false)
                {
                    strategyWatchScreen.noteFilter.Visible = true;
                }
                else
                {
                    strategyWatchScreen.noteFilter.Visible = false;
                }
            }
            catch(Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        
        /// <summary>
        /// A failed watchlist filter hides the row without consulting the context-menu filters.
        /// Visible is written only when it would change.
        /// </summary>
        public void EvaluateConditions(iGRow curRow, clsStrategyWatchRecordInfo recordInfo)
        {
            try
            {
                bool isCurRowVisible = curRow.Visible;

                if (!IsPass_WatchlistFilter(recordInfo.CompanySymbol))
                {
                    if(isCurRowVisible)
                        curRow.Visible = false;

                    return;
                }

                bool isPass_ContextMenu_Filter = IsPass_ContextMenuFilter(recordInfo);

                if (curRow.Visible != isPass_ContextMenu_Filter)
                    curRow.Visible = isPass_ContextMenu_Filter;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// An empty subscribed list lets every symbol through; a non-empty one passes only listed
        /// symbols. If the check throws, the symbol passes.
        /// </summary>
        bool IsPass_WatchlistFilter(string symbol)
        {
            try
            {
                ///only when we want to Display some Companies and do not want to Display others
                ///if there are no companies to display, any company pass the filter
                if (strategyWatchScreen.SubscribedSymbols.Count > 0 // and we specified some companies to display
                    && !strategyWatchScreen.SubscribedSymbols.Contains(symbol)) //and this company shouldn't be displayed
                {
                    return false;
                }
            }
            catch(Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return true;
        }

        /// <summary>
        /// Checks run in order: hidden strategy, hidden symbol, suppressed enter, suppressed exit,
        /// then both whitelists. With shownSymbols {X} and showExitSignals false, an exit row for X
        /// fails, an enter row for Y fails, and an enter row for X passes. Signal types other than
        /// enter and exit ignore the flags.
        /// </summary>
        bool IsPass_ContextMenuFilter(clsStrategyWatchRecordInfo recordInfo)
        {
            try
            {
                if (hiddenStrategyIDs.Count > 0 && hiddenStrategyIDs.Contains(recordInfo.StrategyID))
                    return false;

                if (hiddenSymbols.Count > 0 && hiddenSymbols.Contains(recordInfo.CompanySymbol))
                    return false;

                if (showEnterSignals == false && recordInfo.BackTestingSignalType == TickerChartLive_Properties.enumBackTestingSignalType.enter)
                    return false;

                if (showExitSignals == false && recordInfo.BackTestingSignalType == TickerChartLive_Properties.enumBackTestingSignalType.exit)
                    return false;




                if (shownStrategyIDs.Count > 0 && !shownStrategyIDs.Contains(recordInfo.StrategyID))
                    return false;

                if (shownSymbols.Count > 0 && !shownSymbols.Contains(recordInfo.CompanySymbol))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            // Reached only after an exception, so a record that cannot be evaluated is hidden.
            return false;
        }
    }
}
