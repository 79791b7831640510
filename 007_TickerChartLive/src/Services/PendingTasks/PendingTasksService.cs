/*
 * Keeps a queue of deferred requests, each with a type, an identifier and a data payload, and
 * later replays them against the application's main form. AddNewTask appends a request unless one
 * with the same identifier is already queued. ProcessPendingTasks walks a snapshot of the queue.
 * For each known type it skips the task while offline. Otherwise it restores and activates the
 * main form and checks authorization for the feature that type maps to. It then either shows an
 * unauthorized message and ends the pass, or opens the matching dialog or handler with the payload
 * converted to a string. A handled or rejected task is removed from the shared list, while skipped
 * tasks stay for the next call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Common;


using TickerChartLive.Views.Dialogs.FinancialColumn;
using TickerChartLive.Views.Dialogs.CustomColumn;
using TickerChartLive.Controls;

using TickerChartLive.Views.Dialogs.Watchlist;
using TickerChartLive.Views.Dialogs.FreeColumns;
using TickerChartLive.Views.Dialogs.IndicatorBuilder;
using TickerChartLive.Views.Dialogs.TechnicalStrategy;
using TickerChartLive.Views.Dialogs.Filter;
using TickerChartLive.Views.Dialogs.ConditionalFormatting;

using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.TickerChartFiles;


namespace TickerChartLive.Services.PendingTasks
{
    /// <summary>
    /// Single shared instance: the constructor is private, so the static Instance property is the
    /// only way to reach the queue and both methods act on the same list.
    /// </summary>
    public class PendingTasksService
    {
        private static PendingTasksService _instance;
        /// <summary>
        /// Tasks in insertion order, with at most one per Identifier because AddNewTask refuses
        /// duplicates; entries leave the list only through the Remove calls in ProcessPendingTasks.
        /// </summary>
        private List<PendingTask> _pendingTasks;
        public static PendingTasksService Instance
        {
            get
            {
                // The instance is built on the first read of Instance, and every later read
                // returns that same object.
                if (_instance == null)
                {
                    _instance = new PendingTasksService();
                }
                return _instance;
            }
        }

        private PendingTasksService()
        {
            _pendingTasks = new List<PendingTask>();
        }



        /// <summary>
        /// Linear scan over the queue: the first task queued for an identifier wins, and a later
        /// task with the same identifier is dropped silently even if its Type or Data differ, until
        /// the earlier one has been removed by processing.
        /// </summary>
        public void AddNewTask(PendingTask pendingTask)
        {
            //ignore pending tasks of the same identifier
            foreach (PendingTask task in _pendingTasks)
            {
                // Identifiers are compared with ==, so what counts as a duplicate depends on the
                // declared type of Identifier.
                if(task.Identifier == pendingTask.Identifier)
                    return;
            }
            
            _pendingTasks.Add(pendingTask);
        }

        /// <summary>
        /// Replays queued tasks in insertion order; a call can end early on the first authorization
        /// failure, so several calls may be needed before the queue is empty.
        /// </summary>
        public void ProcessPendingTasks()
        {
            // Iterating a copy lets the loop remove entries from _pendingTasks without shifting
            // its own indexes. With tasks A and B, indexing the live list and removing A at i=0
            // would move B to index 0, and i=1 would then skip it.
            List<PendingTask> pendingTasks = new List<PendingTask>(_pendingTasks);
            for (int i = 0; i < pendingTasks.Count; i++)
            {
                PendingTask task = pendingTasks[i];
                // Types with no case here fall through the switch untouched and stay in the queue
                // indefinitely.
                switch (task.Type)
                {
                    case PendingTaskType.Watchlist:
                        // Inside a switch nested in a for loop, continue moves to the next task.
                        // An offline task is therefore left queued for a later call rather than
                        // dropped.
                        if (!ApplicationStateService.Instance.IsConnectedToInternet)
                        {
                            continue;
                        }

                        // The form is brought back from the minimized state before Focus and
                        // Activate, so it can come to the front and act as owner of the modal
                        // dialog opened below.
                        if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
                        {
                            Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
                        }

                        TcAppSharedMethods.MainForm.Focus();
                        TcAppSharedMethods.MainForm.Activate();

                        UnAuthorizedFeatureReason reason;
                        // On refusal the message is shown against the main form, this task is
                        // discarded, and return ends the whole pass, so tasks after it in the
                        // snapshot wait for the next call.
                        if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CreateWatchlist, out reason))
                        {
                            FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CreateWatchlist, TcAppSharedMethods.MainForm, reason);
                            _pendingTasks.Remove(task);
                            return;
                        }

                        // The teaser authorization is consulted only when the user's watchlist
                        // count has reached the maximum. For example, with the count equal to
                        // MaxAllowedUserWatchlists, count >= max is true and the teaser check
                        // decides; one below the maximum, the && short-circuits and the import
                        // goes ahead. The reason variable is reused and overwritten by this second
                        // check.
                        if (WatchlistsService.Instance.UserWatchlistsCount() >= WatchlistsService.Instance.MaxAllowedUserWatchlists && !AuthorizationService.Instance.IsAuthorized(FeatureType.WatchlistsMaximum_15_GlimpseTeaser, out reason))
                        {
                            FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.WatchlistsMaximum_15_GlimpseTeaser, TcAppSharedMethods.MainForm, reason);
                            _pendingTasks.Remove(task);
                            return;
                        }

                        //show dialog
                        UserWatchlistsDialog dialog = new UserWatchlistsDialog();
                        // The task payload is handed to the dialog as the file to import;
                        // ConversionUtils.ToString is applied because Data is not used directly as
                        // a string here.
                        dialog.WatchlistFileToImport = ConversionUtils.ToString(task.Data);

                        // ShowDialog blocks until the user closes the dialog, so the Remove below
                        // runs only after the import attempt ends, whatever its outcome.
                        dialog.ShowDialog(TcAppSharedMethods.MainForm);

                        _pendingTasks.Remove(task); //Remove the pending task whether we finished it or not; because trying to open this pending task will raise exceptions on editing controls that may not be there
                        break;
                    // Same sequence as the watchlist case: offline skip, form restore and
                    // activation, a single authorization check on CreateTechnicalStrategy, then
                    // the import dialog. There is no count limit here.
                    case PendingTaskType.TechnicalStrategy:
                        if (!ApplicationStateService.Instance.IsConnectedToInternet)
                        {
                            continue;
                        }

                        if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
                        {
                            Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
                        }

                        TcAppSharedMethods.MainForm.Focus();
                        TcAppSharedMethods.MainForm.Activate();

                        UnAuthorizedFeatureReason reason1_7;
                        if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CreateTechnicalStrategy, out reason1_7))
                        {
                            FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CreateTechnicalStrategy, TcAppSharedMethods.MainForm, reason1_7);
                            _pendingTasks.Remove(task);
                            return;
                        }

                        //show dialog
                        TechnicalStrategyDialog tecnicalStrategyDialog = new TechnicalStrategyDialog();
                        tecnicalStrategyDialog.TechnicalStrategyFileToImport = ConversionUtils.ToString(task.Data);

                        // Modal and owned by the main form; removal follows only after it closes.
                        tecnicalStrategyDialog.ShowDialog(TcAppSharedMethods.MainForm);

                        _pendingTasks.Remove(task); //Remove the pending task whether we finished it or not; because trying to open this pending task will raise exceptions on editing controls that may not be there
                        break;
                    // Financial column import follows the same gate and dialog pattern, authorized
                    // by CreateFinancialColumn.
                    case PendingTaskType.FinancialColumn:
                        if (!ApplicationStateService.Instance.IsConnectedToInternet)
                        {
                            continue;
                        }

                        if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
                        {
                            Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
                        }

                        TcAppSharedMethods.MainForm.Focus();
                        TcAppSharedMethods.MainForm.Activate();

                        UnAuthorizedFeatureReason reason1_8;
                        // On refusal this task is discarded and the remaining tasks stay queued
                        // because the method returns.
                        if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CreateFinancialColumn, out reason1_8))
                        {
                            FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CreateFinancialColumn, TcAppSharedMethods.MainForm, reason1_8);
                            _pendingTasks.Remove(task);
                            return;
                        }

                        //show dialog
                        FinancialColumnDialog dialog1 = new FinancialColumnDialog();
                        dialog1.FinancialColumnFileToImport = ConversionUtils.ToString(task.Data);

                        dialog1.ShowDialog(TcAppSharedMethods.MainForm);
                        _pendingTasks.Remove(task); //Remove the pending task whether we finished it or not; because trying to open this pending task will raise exceptions on editing controls that may not be there
                        break;
                    // Custom column import follows the same gate and dialog pattern, authorized by
                    // CreateCustomColumn.
                    case PendingTaskType.CustomColumn:
                        if (!ApplicationStateService.Instance.IsConnectedToInternet)
                        {
                            continue;
                        }

                        if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
                        {
                            Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
                        }

                        TcAppSharedMethods.MainForm.Focus();
                        TcAppSharedMethods.MainForm.Activate();

                        UnAuthorizedFeatureReason reason45_15;
                        if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CreateCustomColumn, out reason45_15))
                        {
                            FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CreateCustomColumn, TcAppSharedMethods.MainForm, reason45_15);
                            _pendingTasks.Remove(task);
                            return;
                        }

                        //show dialog
                        CustomColumnDialog dialog2 = new CustomColumnDialog();
                        dialog2.CustomColumnFileToImport = ConversionUtils.ToString(task.Data);

                        // The modal call blocks until the dialog closes, after which the task is
                        // removed regardless of the outcome.
                        dialog2.ShowDialog(TcAppSharedMethods.MainForm);
                        _pendingTasks.Remove(task); //Remove the pending task whether we finished it or not; because trying to open this pending task will raise exceptions on editing controls that may not be there
                        break;
                    // Filter import uses NewConditionDialog and is authorized by CreateFilters;
                    // the payload becomes the condition file to import.
                    case PendingTaskType.Filter:
                        if (!ApplicationStateService.Instance.IsConnectedToInternet)
                        {
                            continue;
                        }

                        if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
                        {
                            Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
                        }

                        TcAppSharedMethods.MainForm.Focus();
                        TcAppSharedMethods.MainForm.Activate();

                        UnAuthorizedFeatureReason reason9;
                        if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CreateFilters, out reason9))
                        {
                            FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CreateFilters, TcAppSharedMethods.MainForm, reason9);
                            _pendingTasks.Remove(task);
                            return;
                        }

                        //show dialog
                        NewConditionDialog dialog3 = new NewConditionDialog(null);
                        dialog3.ConditionFileToImport = ConversionUtils.ToString(task.Data);

                        // Removal below runs after the dialog closes, whether or not the condition
                        // was saved.
                        dialog3.ShowDialog(TcAppSharedMethods.MainForm);
                        _pendingTasks.Remove(task); //Remove the pending task whether we finished it or not; because trying to open this pending task will raise exceptions on editing controls that may not be there
                        break;
                    // Custom indicator import, authorized by CreateCustomIndicators. Unlike the
                    // other dialog cases, the dialog is not shown by this method itself.
                    case PendingTaskType.CustomIndicator:
                        if (!ApplicationStateService.Instance.IsConnectedToInternet)
                        {
                            continue;
                        }

                        if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
                        {
                            Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
                        }

                        TcAppSharedMethods.MainForm.Focus();
                        TcAppSharedMethods.MainForm.Activate();

                        UnAuthorizedFeatureReason reason10;
                        if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CreateCustomIndicators, out reason10))
                        {
                            FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CreateCustomIndicators, TcAppSharedMethods.MainForm, reason10);
                            _pendingTasks.Remove(task);
                            return;
                        }

                        //show dialog
                        IndicatorBuilderDetails dialog4 = new IndicatorBuilderDetails();
                        // The file to import is set before the dialog is passed on, so it is
                        // already present when OpenIndicatorBuilder receives it.
                        dialog4.CustomIndicatorFileToImport = ConversionUtils.ToString(task.Data);

                        // The indicator builder is opened through ZenraNixFormulasOperation
                        // rather than by calling ShowDialog directly, with the main form as owner.
                        // The task is removed once that call returns.
                        ZenraNixFormulasOperation.Instance.OpenIndicatorBuilder(TcAppSharedMethods.MainForm, dialog4);
                        _pendingTasks.Remove(task); //Remove the pending task whether we finished it or not; because trying to open this pending task will raise exceptions on editing controls that may not be there
                        break;
                    // Free column import follows the same gate and dialog pattern, authorized by
                    // CreateFreeColumn.
                    case PendingTaskType.FreeColumn:
                        if (!ApplicationStateService.Instance.IsConnectedToInternet)
                        {
                            continue;
                        }

                        if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
                        {
                            Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
                        }

                        TcAppSharedMethods.MainForm.Focus();
                        TcAppSharedMethods.MainForm.Activate();

                        UnAuthorizedFeatureReason reason36;
                        if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CreateFreeColumn, out reason36))
                        {
                            FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CreateFreeColumn, TcAppSharedMethods.MainForm, reason36);
                            _pendingTasks.Remove(task);
                            return;
                        }

                        //show dialog
                        FreeColumnDialog dialog5 = new FreeColumnDialog();
                        dialog5.FreeColumnFileToImport = ConversionUtils.ToString(task.Data);

                        // The main form owns the modal dialog; removal follows only after it
                        // closes.
                        dialog5.ShowDialog(TcAppSharedMethods.MainForm);
                        _pendingTasks.Remove(task); //Remove the pending task whether we finished it or not; because trying to open this pending task will raise exceptions on editing controls that may not be there
                        break;
                    // Conditional formatting import follows the same gate and dialog pattern,
                    // authorized by CreateConditionalFormatting.
                    case PendingTaskType.ConditionalFormat:
                        if (!ApplicationStateService.Instance.IsConnectedToInternet)
                        {
                            continue;
                        }

                        if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
                        {
                            Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
                        }

                        TcAppSharedMethods.MainForm.Focus();
                        TcAppSharedMethods.MainForm.Activate();

                        UnAuthorizedFeatureReason reason37;
                        if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CreateConditionalFormatting, out reason37))
                        {
                            FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CreateConditionalFormatting, TcAppSharedMethods.MainForm, reason37);
                            _pendingTasks.Remove(task);
                            return;
                        }

                        //show dialog
                        ConditionalFormattingDialog dialog6 = new ConditionalFormattingDialog();
                        dialog6.ConditionalFormattingFileToImport = ConversionUtils.ToString(task.Data);

                        // The call blocks until the dialog closes; the task is removed afterwards
                        // either way.
                        dialog6.ShowDialog(TcAppSharedMethods.MainForm);
                        _pendingTasks.Remove(task); //Remove the pending task whether we finished it or not; because trying to open this pending task will raise exceptions on editing controls that may not be there
                        break;
                    // Chart tasks open no dialog here. After the OpenTechnicalCharts check, the
                    // payload string is passed to TickerChartFilesService.HandleOpeningICHRFile.
                    case PendingTaskType.Chart:
                        if (!ApplicationStateService.Instance.IsConnectedToInternet)
                        {
                            continue;
                        }

                        if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
                        {
                            Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
                        }

                        TcAppSharedMethods.MainForm.Focus();
                        TcAppSharedMethods.MainForm.Activate();

                        UnAuthorizedFeatureReason reason12;
                        if (!AuthorizationService.Instance.IsAuthorized(FeatureType.OpenTechnicalCharts, out reason12))
                        {
                            FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.OpenTechnicalCharts, TcAppSharedMethods.MainForm, reason12);
                            _pendingTasks.Remove(task);
                            return;
                        }

                        // The removal below runs once this call returns, so a failure inside the
                        // handler that does not throw still drops the task.
                        TickerChartFilesService.HandleOpeningICHRFile(ConversionUtils.ToString(task.Data));
                        _pendingTasks.Remove(task); //Remove the pending task whether we finished it or not; because trying to open this pending task will raise exceptions on editing controls that may not be there
                        break;
                    // Only an authorization check on GridChartsTemplatesService happens here. A
                    // refusal shows the message and ends the pass like the other cases, and
                    // success opens nothing in this method.
                    case PendingTaskType.UnAuthorizedWorkSpace:
                        if (!ApplicationStateService.Instance.IsConnectedToInternet)
                        {
                            continue;
                        }

                        if (TcAppSharedMethods.MainForm.WindowState == FormWindowState.Minimized)
                        {
                            Win32Functions.Helpers.Restore(TcAppSharedMethods.MainForm);
                        }

                        TcAppSharedMethods.MainForm.Focus();
                        TcAppSharedMethods.MainForm.Activate();

                        UnAuthorizedFeatureReason reason13;
                        if (!AuthorizationService.Instance.IsAuthorized(FeatureType.GridChartsTemplatesService, out reason13))
                        {
                            FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.GridChartsTemplatesService, TcAppSharedMethods.MainForm, reason13);
                            _pendingTasks.Remove(task);
                            return;
                        }
                        // An authorized task of this type is simply discarded, and its Data is
                        // never read.
                        _pendingTasks.Remove(task);
                        break;
                }
            }
        }
    }
}
