/*
 * Keeps the context-menu filter state for a technical-signals grid and decides, record by record,
 * whether a signal row passes. The filter-changing methods edit the company and signal show/hide
 * lists or the positive/negative flags, then ask the owning screen to recheck its grid rows.
 * UpdateSignalPassedConditionValue checks a record in a fixed order: subscription, the screen's
 * visible-signals property, the context-menu lists, then the positive/negative flag. Errors in
 * these steps are logged through ServerLogger and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.MarketScope;
using TickerChartLive.Services.TechnicalSignals;

namespace TickerChartLive.Views.Screens.TechnicalSignals
{
    public class TechnicalSignalsScreenFilter
    {
        /// <summary>
        /// The screen is kept so that filter changes can trigger its row recheck and so that the
        /// checks can read its subscriptions, properties and note bar; every list starts empty,
        /// which means no restriction.
        /// </summary>
        public TechnicalSignalsScreenFilter(TechnicalSignalsScreen marketScope_TechnicalSignals)
        {
            this.marketScope_TechnicalSignals = marketScope_TechnicalSignals;

            showThisCompanyFilter = new List<string>();
            hideThisCompanyFilter = new List<string>();
            showThisSignalFilter = new List<string>();
            hideThisSignalFilter = new List<string>();
        }

        private TechnicalSignalsScreen marketScope_TechnicalSignals;


        #region Context Menu Filters

        //context menu filter options for companies
        private List<string> showThisCompanyFilter;
        private List<string> hideThisCompanyFilter;

        //context menu filter options for signals
        private List<string> showThisSignalFilter;
        private List<string> hideThisSignalFilter;

        //context menu filter options for signals positive/negative values
        private bool showAllPositiveSignalFilter = false;
        /// <summary>
        /// These two flags are never both set by the methods here: choosing one clears the other,
        /// and the reset methods clear both.
        /// </summary>
        private bool showAllNegativeSignalFilter = false;

        #endregion Context Menu Filters



        #region Public Methods

        /// <summary>
        /// Clears every context-menu filter and then rechecks the rows, which is the same work as
        /// ShowAllCompaniesAndSignals.
        /// </summary>
        public void Reset()
        {
            try
            {
                ResetContextMenuFilters();
                marketScope_TechnicalSignals.CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        private void ResetContextMenuFilters()
        {
            showThisCompanyFilter.Clear();
            hideThisCompanyFilter.Clear();
            showThisSignalFilter.Clear();
            hideThisSignalFilter.Clear();

            showAllPositiveSignalFilter = false;
            showAllNegativeSignalFilter = false;
        }


        #region

        public void ShowThisCompany(string symbol)
        {
            try
            {
                // Once this list is non-empty it acts as an allow-list, so ShowThisCompany("A")
                // followed by ShowThisCompany("B") shows only rows for A and B; adding the same
                // symbol twice makes no difference to Contains.
                showThisCompanyFilter.Add(symbol);
                marketScope_TechnicalSignals.CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public void HideThisCompany(string symbol)
        {
            try
            {
                // A hidden symbol fails even if it is also in the show list, because
                // IsPass_ContextMenuFilter checks the hide lists first.
                hideThisCompanyFilter.Add(symbol);
                marketScope_TechnicalSignals.CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public void ShowThisSignal(string signalKey)
        {
            try
            {
                showThisSignalFilter.Add(signalKey);
                marketScope_TechnicalSignals.CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public void HideThisSignal(string signalKey)
        {
            try
            {
                hideThisSignalFilter.Add(signalKey);
                marketScope_TechnicalSignals.CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public void ShowAllPositiveSignals()
        {
            try
            {
                // Clearing the negative flag keeps the two modes exclusive, so only positive
                // signals pass the last step.
                showAllPositiveSignalFilter = true;
                showAllNegativeSignalFilter = false;
                marketScope_TechnicalSignals.CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public void ShowAllNegativeSignals()
        {
            try
            {
                showAllPositiveSignalFilter = false;
                showAllNegativeSignalFilter = true;
                marketScope_TechnicalSignals.CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public void ShowAllSignals()
        {
            try
            {
                showAllPositiveSignalFilter = false;
                showAllNegativeSignalFilter = false;
                // Only the signal filters and the flags are cleared; any company show/hide filters
                // stay in effect.
                showThisSignalFilter.Clear();
                hideThisSignalFilter.Clear();
                marketScope_TechnicalSignals.CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public void ShowAllCompanies()
        {
            try
            {
                showThisCompanyFilter.Clear();
                hideThisCompanyFilter.Clear();
                marketScope_TechnicalSignals.CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public void ShowAllCompaniesAndSignals()
        {
            try
            {
                ResetContextMenuFilters();
                marketScope_TechnicalSignals.CheckGridRows_IsPassedConditions();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        #endregion


        /// <summary>
        /// Check showing of the note "Filter is active !"
        /// </summary>
        public void CheckVisibilityOfNoteFilter()
        {
            try
            {
                // The note bar is shown whenever any list holds an entry or either flag is set,
                // and hidden only when all filters are back to their reset state.
                if (showThisCompanyFilter.Count > 0
                        || hideThisCompanyFilter.Count > 0
                        || showThisSignalFilter.Count > 0
                        || hideThisSignalFilter.Count > 0
                        || showAllPositiveSignalFilter
                        || showAllNegativeSignalFilter)
                    marketScope_TechnicalSignals.NoteBarControl.Visible = true;
                else
                    marketScope_TechnicalSignals.NoteBarControl.Visible = false;
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }



        /// <summary>
        /// Update signal record's property 'IsPassedCondition' according to the filters which are activated
        /// </summary>
        /// <param name="signalRecord"></param>
        public void UpdateSignalPassedConditionValue(TechnicalSignalRecordInfo signalRecord)
        {
            string signalKey = signalRecord.Signal;
            string symbol = signalRecord.Company.Symbol;
            // This snapshot lets the method write IsPassedCondition only when the value actually
            // changes.
            bool statustBeforeCheck = signalRecord.IsPassedCondition;

            // An unsubscribed company fails before any context-menu filter is looked at, and the
            // flag is written only if the record currently passes.
            if (IsPass_WatchlistFilter(symbol) == false)
            {
                if (statustBeforeCheck)
                    signalRecord.IsPassedCondition = false;

                return;
            }

            // Signals missing from the screen's VisibleSignals property fail here, whatever the
            // context menu says.
            if (IsPass_PropertiesFilter(signalKey) == false)
            {
                if (statustBeforeCheck)
                    signalRecord.IsPassedCondition = false;

                return;
            }

            // Whether a signal is positive depends on its achieved value, so the same signal key
            // can change direction between updates.
            bool isPositivedSignal = AvailableSignals.Instance.IsSignalPositive(signalKey, signalRecord.AchievedValue);//if signal changed from "1.3 up" to "1.3 down", the condition will be changed from passed to failed

            bool filterStatus = IsPass_ContextMenuFilter(symbol, signalKey);

            //when change filter values for table companies and signals by contextmenu or by right/left mouse click, can change color of the rows
            if (signalRecord.IsPassedCondition != filterStatus)
            {
                // The snapshot is updated too, so the positive/negative step below compares
                // against the value just written and not the stale one.
                signalRecord.IsPassedCondition = filterStatus;
                statustBeforeCheck = filterStatus;
            }

            // A record that fails the context-menu lists stays failed, whatever the
            // positive/negative flags say.
            if (filterStatus == false)
                return;

            // Example: the lists let a record pass (now true), showAllPositiveSignalFilter is set
            // and the signal is negative, so the snapshot is true and the record becomes false;
            // with neither flag set, the context-menu result stands.
            if (showAllPositiveSignalFilter)
            {
                if (isPositivedSignal)
                {
                    if (statustBeforeCheck == false)
                        signalRecord.IsPassedCondition = true;
                }
                else
                {
                    if (statustBeforeCheck)
                        signalRecord.IsPassedCondition = false;
                }
            }
            else if (showAllNegativeSignalFilter)
            {
                if (isPositivedSignal == false)
                {
                    if (statustBeforeCheck == false)
                        signalRecord.IsPassedCondition = true;
                }
                else
                {
                    if (statustBeforeCheck)
                        signalRecord.IsPassedCondition = false;
                }
            }
        }


        
        #endregion Public Methods



        #region Check Filters

        private bool IsPass_WatchlistFilter(string symbol)
        {
            try
            {
                // If the screen throws, the error is logged and the record is treated as not
                // subscribed.
                return marketScope_TechnicalSignals.IsSubscribedCompany(symbol);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
            return false;
        }

        private bool IsPass_PropertiesFilter(string signalKey)
        {
            try
            {
                // A failure here, such as missing properties, is logged and the signal counts as
                // not visible.
                return marketScope_TechnicalSignals._Properties.VisibleSignals.Contains(signalKey);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
            return false;
        }

        /// <summary>
        /// Hide rules are checked before show rules, so a signal or symbol in both its hide and
        /// show lists fails; an empty show list puts no limit on rows.
        /// </summary>
        private bool IsPass_ContextMenuFilter(string symbol, string signalKey)
        {
            try
            {
                // greater priority for the "hide" rule
                if ((hideThisSignalFilter.Count > 0) && (hideThisSignalFilter.Contains(signalKey)))
                    return false;

                // greater priority for the "hide" rule
                if ((hideThisCompanyFilter.Count > 0) && (hideThisCompanyFilter.Contains(symbol)))
                    return false;


                // A non-empty show-signal list passes only listed keys; for example, with list
                // ["X"], a record for "Y" fails here.
                if ((showThisSignalFilter.Count > 0) && (showThisSignalFilter.Contains(signalKey) == false))
                    return false;

                // The company and signal allow-lists both apply, so a row must match each one that
                // is non-empty.
                if ((showThisCompanyFilter.Count > 0) && (showThisCompanyFilter.Contains(symbol) == false))
                    return false;


                return true;
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
            // Any exception during the checks makes the record fail rather than pass.
            return false;
        }

        #endregion


    }
}
