/*
 * Keeps the user's price, filter, technical, trend and smart-order alerts in memory and connects
 * them to the chart screens and dialogs. A lazily created singleton holds two caches, AlertsHolder
 * for alerts and AlertsHistoryHolder for hits. Server calls go through AlertsLoader, mostly on
 * background threads, and every listener or dialog call is marshalled back to the main form with
 * Invoke or BeginInvoke. Each registered chart gets an AlertsOnChartManager, plus a
 * SmartOrdersOnChartManager while the broker session allows it; RefreshChartManagers rebuilds all
 * of them after each reload, so chart drag, edit, pause and delete events end in a dialog or
 * loader call and then a fresh reload. Trend alerts are bound to chart drawings, and real-time
 * pushes update both caches under a lock. Init must run before the caches are read, because the
 * constructor leaves them null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using StreamHub;
using Common;
using Common.AsyncWorker;
using Common.ServerLogger;
using Common.Market;
using Common.SessionTradingHours;
using TickerChartLive.Loaders.Alerts;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.Alerts;
using TickerChartLive.Views.Screens;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Controls.Alerts;
using TickerChartLive_Properties;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLib;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Lines;
using RalreVel.TickerDrawing.TechnicalDrawing.Tickers;
using TickerChartDocking.Docking;

namespace TickerChartLive.Services.Alerts
{
    public class AlertsService : ISmartOrdersListeners
    {
        /// <summary>
        /// Year limits used by IsValidTrendLineForAlert. On a tick-interval chart either anchor may
        /// sit fewer than 3 whole years from the server date; on every other interval the limit is
        /// 5 whole years, and reaching the limit rejects the line.
        /// </summary>
        public const int TREND_ALERT_INTRADAY_ALLOWED_YEARS = 3;
        public const int TREND_ALERT_DAILY_ALLOWED_YEARS = 5;

        /// <summary>
        /// The placeholder of a symbol box while no company is chosen.
        /// </summary>
        public static string SelectCompanyAccountText
        {
            get { return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Select Company", 46); }
        }
        /// <summary>
        /// Single shared instance, created on the first read of Instance.
        /// </summary>
        private static AlertsService instance;
        /// <summary>
        /// Current alert cache. A successful load replaces it as a whole object, so any reference
        /// kept to an older holder keeps reading old data. It stays null until Init or the first
        /// successful load.
        /// </summary>
        public AlertsHolder Alerts;
        /// <summary>
        /// Current hit-history cache, replaced as a whole on each successful history load and null
        /// until Init.
        /// </summary>
        public AlertsHistoryHolder AlertsHistory;
        private AlertsLoader alertsLoader;
        /// <summary>
        /// GUID prefix for AsyncWorker request names, created on first use by GetTmrId and kept for
        /// the life of the instance.
        /// </summary>
        private string tmrId = null;
        /// <summary>
        /// The most recently queued delayed update; each call to DelayedUpdateForTrendAlert
        /// overwrites this field, and DelayedDeleteForTrendAlert does the same with the delete
        /// field below.
        /// </summary>
        private clsRequestInfo updateAlertRequest;
        private clsRequestInfo deleteAlertRequest;
        /// <summary>
        /// Serializes PushRealTimeAlerts, so two pushed hits never update the caches or show popups
        /// at the same time.
        /// </summary>
        private object _lock;
        /// <summary>
        /// Interval strings accepted for alerts, filled once by the static constructor and compared
        /// exactly by IsAllowedAlertInterval.
        /// </summary>
        private static List<string> allowedIntervals;
        /// <summary>
        /// One smart-order manager per chart screen, present only while the broker is connected,
        /// logged in and supports smart orders. RefreshChartManagers rebuilds it.
        /// </summary>
        private Dictionary<ChartScreen, SmartOrdersOnChartManager> smartOrdersManagersCollection;
        /// <summary>
        /// One alert manager per registered chart after RefreshChartManagers. The delete handler
        /// indexes it for every matching chart in chartScreens, so the two collections have to
        /// cover the same charts.
        /// </summary>
        private Dictionary<ChartScreen, AlertsOnChartManager> alertsManagersCollection;
        /// <summary>
        /// Screens told to show or hide a loading image and to repopulate when the alert list is
        /// reloaded.
        /// </summary>
        private List<IAlertsListeners> alertsListenerScreens;
        /// <summary>
        /// Screens told the same things when the hit history is reloaded or changed.
        /// </summary>
        private List<IAlertsHistoryListeners> alertsHistoryListenerScreens;
        /// <summary>
        /// Charts registered through RegisterChart; the source list from which every per-chart
        /// manager is rebuilt.
        /// </summary>
        private List<ChartScreen> chartScreens;

        #region Smart Orders on charts

        /// <summary>
        /// Creates the manager for one chart and wires its chart events to the handlers below;
        /// double-click and the edit command share one handler. Dictionary.Add throws if the chart
        /// already has a manager, so RefreshChartManagers disposes every manager before it adds new
        /// ones.
        /// </summary>
        public void AddSmartOrdersManagerForChart(ChartScreen chartScreen)
        {
            var sm = new SmartOrdersOnChartManager(chartScreen);
            sm.SmartOrderChanged += SmartOrdersOnChartManager_AlertChanged;
            sm.SmartOrderDoubleClick += SmartOrdersOnChartManager_EditAlert;
            sm.EditSmartOrder += SmartOrdersOnChartManager_EditAlert;
            sm.DeleteSmartOrder += SmartOrdersOnChartManager_DeleteAlert;
            // Gives the manager the chart's current drawings settings; RefreshSmartOrdersOnChart
            // assigns them again later without rebuilding the manager.
            sm.DrawingsInfo = chartScreen.ChartControlProperties.DrawingsInfo;
            smartOrdersManagersCollection.Add(chartScreen, sm);
        }

        private void DisposeSmartOrdersOnChart(ChartScreen chartScreen)
        {
            // Disposes the manager before removing the entry; a chart with no manager is ignored.
            if (smartOrdersManagersCollection.ContainsKey(chartScreen))
            {
                smartOrdersManagersCollection[chartScreen].Dispose();
                smartOrdersManagersCollection[chartScreen] = null;
                smartOrdersManagersCollection.Remove(chartScreen);
            }
        }

        public void DisposeSmartOrderOnChart()
        {
            // Iterates over a copy of the keys because assigning through the indexer changes the
            // dictionary, and that can invalidate an enumeration of the live key collection. The
            // old dictionary is then replaced by a new empty one instead of being cleared.
            foreach (ChartScreen tmpChartScreen in new List<ChartScreen>(smartOrdersManagersCollection.Keys))
            {
                if (smartOrdersManagersCollection.ContainsKey(tmpChartScreen))
                {
                    smartOrdersManagersCollection[tmpChartScreen].Dispose();
                    smartOrdersManagersCollection[tmpChartScreen] = null;
                }
            }
            smartOrdersManagersCollection = new Dictionary<ChartScreen, SmartOrdersOnChartManager>();
        }

        /// <summary>
        /// Sends the chart's latest drawings settings to its existing manager; charts without a
        /// smart-order manager are skipped.
        /// </summary>
        public void RefreshSmartOrdersOnChart(ChartScreen chartScreen)
        {
            if (smartOrdersManagersCollection.ContainsKey(chartScreen))
            {
                smartOrdersManagersCollection[chartScreen].DrawingsInfo = chartScreen.ChartControlProperties.DrawingsInfo;
            }
        }

        /// <summary>
        /// Marks an order alert as being deleted on every registered chart that shows the alert's
        /// first symbol. Each such chart needs a smart-order manager, because the dictionary
        /// indexer throws KeyNotFoundException for a chart without one.
        /// </summary>
        public void SetSmartOrderWithAlertInDeletingState(clsAlertInfo alertInfo)
        {
            foreach (ChartScreen chartScreen in chartScreens)
            {
                if (alertInfo.Symbols[0] == chartScreen.CompanySymbol)
                {
                    smartOrdersManagersCollection[chartScreen].SetSmartOrderOnChartInDeletingState(alertInfo.ID);
                }
            }
        }

        /// <summary>
        /// Handles a delete request for a smart order from the chart. The checks run in a fixed
        /// order and the first failure ends the call: both feature authorizations, internet
        /// connection, a non-null ORDER alert, broker login, then a yes/no confirmation. Only a Yes
        /// starts the delete, which runs on another thread.
        /// </summary>
        private void SmartOrdersOnChartManager_DeleteAlert(ChartScreen chartScreen, clsAlertInfo alertInfo)
        {
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AlertsOnChartManagment, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AlertsOnChartManagment, chartScreen, reason);
                return;
            }

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AlertsSmartOrdersManagement, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AlertsSmartOrdersManagement, chartScreen, reason);
                return;
            }

            // Deleting needs the server, so when offline the user gets an error message before
            // anything else is checked about the alert.
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                TcTextTranslation.ArabizingFormText("Couldn't delete smart order.", 0),
                "",
                TcTextTranslation.ArabizingFormText("You must be connected to the internet to be able to do delete and change alert.", 171)),
                            chartScreen, false);
                return;
            }

            // A null alert or an alert of another type is dropped silently, but only after the
            // authorization and connection messages have had their chance to appear.
            if (alertInfo == null)
            {
                return;
            }

            if (alertInfo.AlertType != AlertType.ORDER)
            {
                return;
            }

            // Smart orders belong to the broker session, so no delete is tried while logged out.
            if (!BrokersController.IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Connection Issue", 0),
                        "",
                        TcTextTranslation.ArabizingFormText("You are not logged in to broker", 14)),
                        chartScreen, false);
                return;
            }

            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Confirmation", 56),
                "",
                TcTextTranslation.ArabizingFormText("Are you sure you have finished working on this smart order and you want to delete it?", 3)),
                            chartScreen, false) == DialogResult.Yes)
            {
                // Runs in the background, so the chart keeps showing the order until the
                // smart-order service reports back.
                SmartOrdersService.Instance.DeleteSmartOrderWithAlertInNewThread(alertInfo);
            }
        }

        /// <summary>
        /// Handles the edit request from a double-click or the context menu. The dialog works on a
        /// deep copy made by ObjectUtils.CloneObject, so cancelling leaves the cached alert
        /// untouched.
        /// </summary>
        private void SmartOrdersOnChartManager_EditAlert(ChartScreen chartScreen, clsAlertInfo alertInfo)
        {
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.EditSymbolAlerts, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.EditSymbolAlerts, chartScreen, reason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                TcTextTranslation.ArabizingFormText("Couldn't edit smart order.", 0),
                "",
                TcTextTranslation.ArabizingFormText("You must be connected to the internet to be able to do delete and change alert.", 171)),
                            chartScreen, false);
                return;
            }
            if (alertInfo == null)
            {
                return;
            }
            // The clone keeps the cached alert in Alerts unchanged until the server accepts the
            // edit and a reload replaces it.
            clsAlertInfo clone = (clsAlertInfo)ObjectUtils.CloneObject(alertInfo);
            if (clone.AlertType != AlertType.ORDER)
            {
                return;
            }

            if (!BrokersController.IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Connection Issue", 0),
                        "",
                        TcTextTranslation.ArabizingFormText("You are not logged in to broker", 11)),
                        chartScreen, false);
                return;
            }
            // Any result other than OK reloads alerts and smart orders. That reload rebuilds the
            // chart managers, so the chart shows the server state again and not what the user
            // dragged or typed.
            if (BrokersController.EditSmartOrderWithAlert(chartScreen, clone) != DialogResult.OK)
            {
                RefreshAlerts(true);
            }
        }

        /// <summary>
        /// Handles a drag of a smart order's line. The order's trigger price is the second operand
        /// of the equation, so the new chart price replaces Operands[1] on a clone and the edit
        /// dialog opens pre-filled with it. Example: dragging the line to 12.5 stores
        /// ConversionUtils.ToString(12.5) in that operand.
        /// </summary>
        private void SmartOrdersOnChartManager_AlertChanged(ChartScreen chartScreen, clsAlertInfo alertInfo, double newPrice)
        {
            UnAuthorizedFeatureReason reason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.EditSymbolAlerts, out reason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.EditSymbolAlerts, chartScreen, reason);
                return;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                TcTextTranslation.ArabizingFormText("Couldn't edit smart order.", 0),
                "",
                TcTextTranslation.ArabizingFormText("You must be connected to the internet to be able to do delete and change alert.", 171)),
                            chartScreen, false);
                return;
            }
            if (alertInfo == null)
            {
                return;
            }

            clsAlertInfo clone = (clsAlertInfo)ObjectUtils.CloneObject(alertInfo);
            if (clone.AlertType != AlertType.ORDER)
            {
                return;
            }

            if (!BrokersController.IsLoggedIn())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Connection Issue", 0),
                        "",
                        TcTextTranslation.ArabizingFormText("You are not logged in to broker", 11)),
                        chartScreen, false);
                return;
            }
            // Only the clone changes here; the cached alert keeps its old price unless the
            // dialog's save succeeds.
            clone.EquationDescriptionInfo.Operands[1] = ConversionUtils.ToString(newPrice);
            if (BrokersController.EditSmartOrderWithAlert(chartScreen, clone) != DialogResult.OK)
            {
                RefreshAlerts(true);
            }
        }

        #endregion

        #region Alerts on charts

        /// <summary>
        /// Same pattern as the smart-order manager, with an extra pause event. It also throws on a
        /// chart that already has a manager, so callers clear the collection first.
        /// </summary>
        private void AddAlertManagerForChart(ChartScreen chartScreen)
        {
            var alm = new AlertsOnChartManager(chartScreen);
            alm.AlertChanged += AlertsOnChartManager_AlertChanged;
            alm.AlertDoubleClick += AlertsOnChartManager_EditAlert;
            alm.EditAlert += AlertsOnChartManager_EditAlert;
            alm.DeleteAlert += AlertsOnChartManager_DeleteAlert;
            alm.PauseAlert += AlertsOnChartManager_PauseAlert;
            // Gives the manager the chart's current alert display settings; RefreshAlertsOnChart
            // assigns them again later without rebuilding the manager.
            alm.AlertsOnChartProperties = chartScreen.ChartControlProperties.AlertsOnChartInfo;
            alertsManagersCollection.Add(chartScreen, alm);
        }

        public void RefreshAlertsOnChart(ChartScreen chartScreen)
        {
            if (alertsManagersCollection.ContainsKey(chartScreen))
            {
                alertsManagersCollection[chartScreen].AlertsOnChartProperties = chartScreen.ChartControlProperties.AlertsOnChartInfo;
            }
        }

        /// <summary>
        /// Disposes one chart's alert manager and removes its entry; charts without a manager are
        /// ignored.
        /// </summary>
        private void DisposeAlertsOnChart(ChartScreen chartScreen)
        {
            if (alertsManagersCollection.ContainsKey(chartScreen))
            {
                alertsManagersCollection[chartScreen].Dispose();
                alertsManagersCollection[chartScreen] = null;
                alertsManagersCollection.Remove(chartScreen);
            }
        }

        /// <summary>
        /// Same copy-the-keys pattern as DisposeSmartOrderOnChart, used when every alert manager is
        /// rebuilt.
        /// </summary>
        private void DisposeAlertsOnChart()
        {
            foreach (ChartScreen tmpChartScreen in new List<ChartScreen>(alertsManagersCollection.Keys))
            {
                if (alertsManagersCollection.ContainsKey(tmpChartScreen))
                {
                    alertsManagersCollection[tmpChartScreen].Dispose();
                    alertsManagersCollection[tmpChartScreen] = null;
                }
            }
            alertsManagersCollection = new Dictionary<ChartScreen, AlertsOnChartManager>();
        }

        /// <summary>
        /// Pause and resume share this event. ChangeAlertStatus picks the direction from the cached
        /// alert's IsPaused flag, and no confirmation is asked.
        /// </summary>
        private void AlertsOnChartManager_PauseAlert(ChartScreen chartScreen, clsAlertInfo alertInfo)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                TcTextTranslation.ArabizingFormText("Couldn't pause price alert.", 0),
                "",
                TcTextTranslation.ArabizingFormText("You must be connected to the internet to be able to pause or resume alert.", 171)),
                            chartScreen, false);
                return;
            }
            ChangeAlertStatus(alertInfo.ID);
        }

        private void AlertsOnChartManager_DeleteAlert(ChartScreen chartScreen, clsAlertInfo alertInfo)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                TcTextTranslation.ArabizingFormText("Couldn't delete price alert.", 0),
                "",
                TcTextTranslation.ArabizingFormText("You must be connected to the internet to be able to do delete and change alert.", 171)),
                            chartScreen, false);
                return;
            }
            // The confirmation text changes when a smart order is linked to this alert, because
            // deleting the alert deletes the order as well.
            string confirmationMessage = SmartOrdersService.Instance.GetSmartOrderByAlertId(alertInfo.ID) != null ?
                TcTextTranslation.ArabizingFormText("The selected alert is associated with a smart order. By deleting this alert, the smart order will be deleted too. Are you sure you want to delete this price alert?", 176) :
                TcTextTranslation.ArabizingFormText("Are you sure you want to delete this price alert?", 64);

            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(
                TcTextTranslation.ArabizingFormText("Confirmation", 0),
                "",
                confirmationMessage),
                            chartScreen, false) == DialogResult.Yes)
            {
                // Every registered chart on the same symbol draws this alert, so each one is put
                // in the deleting state before the background delete starts. If the delete fails,
                // OnDeleteAlert rebuilds the managers from the unchanged cache.
                foreach (ChartScreen tmpChartScreen in chartScreens)
                {
                    if (tmpChartScreen.CompanySymbol == chartScreen.CompanySymbol)
                    {
                        alertsManagersCollection[tmpChartScreen].SetAlertOnChartInDeletingState(alertInfo.ID);
                    }
                }
                DeleteAlert(alertInfo.ID);
            }
        }

        /// <summary>
        /// Opens the full edit dialog; EditAlert looks the alert up again by ID in the cache, not
        /// from the chart's copy.
        /// </summary>
        private void AlertsOnChartManager_EditAlert(ChartScreen chartScreen, clsAlertInfo alertInfo)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Couldn't edit price alert.", 0),
                        "",
                        TcTextTranslation.ArabizingFormText("You must be connected to the internet to be able to do delete and change alert.", 171)),
                        chartScreen, false);
                return;
            }
            EditAlert(chartScreen, alertInfo.ID);
        }

        /// <summary>
        /// Handles a drag of a technical alert's level on the chart. parameterIndex selects the
        /// function parameter that the dragged line stands for, and its IndicatorValue is set on a
        /// clone before the edit dialog opens. Example: dragging that level to 70.25 sets
        /// FunctionParameters[parameterIndex].IndicatorValue to 70.25m. Alerts of other types are
        /// ignored.
        /// </summary>
        private void AlertsOnChartManager_AlertChanged(ChartScreen chartScreen, clsAlertInfo alertInfo, double newPrice, int parameterIndex)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Couldn't edit price alert.", 0),
                        "",
                        TcTextTranslation.ArabizingFormText("You must be connected to the internet to be able to do delete and change alert.", 171)),
                        chartScreen, false);
                return;
            }

            if (alertInfo == null)
            {
                return;
            }

            clsAlertInfo clone = (clsAlertInfo)ObjectUtils.CloneObject(alertInfo);
            if (clone.AlertType != AlertType.TECHNICAL)
            {
                return;
            }


            TechnicalAlertEquation alertEquation = (TechnicalAlertEquation)clone.EquationDescriptionInfo;
            alertEquation.FunctionParameters[parameterIndex].IndicatorValue = (decimal)newPrice;
            // CenterParent centres the dialog over the chart that ShowDialog receives as owner.
            AddEditAlertDialog dlg = new AddEditAlertDialog(new AlertParams(clone));
            dlg.StartPosition = FormStartPosition.CenterParent;
            if (dlg.ShowDialog(chartScreen) != DialogResult.OK)
            {
                // A cancelled dialog reloads alerts so that the chart line returns to the saved
                // level.
                RefreshAlerts(true);
            }
        }

        #endregion

        /// <summary>
        /// Creates the instance on first access. The constructor builds the collections but leaves
        /// Alerts and AlertsHistory null until Init runs.
        /// </summary>
        public static AlertsService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AlertsService();
                }

                return instance;
            }
        }

        /// <summary>
        /// Creates empty caches. It has to run before any lookup so that Alerts and AlertsHistory
        /// aren't null; calling it later throws away whatever was loaded.
        /// </summary>
        public void Init()
        {
            Alerts = new AlertsHolder();
            AlertsHistory = new AlertsHistoryHolder();
        }

        private AlertsService()
        {
            smartOrdersManagersCollection = new Dictionary<ChartScreen, SmartOrdersOnChartManager>();
            alertsManagersCollection = new Dictionary<ChartScreen, AlertsOnChartManager>();

            _lock = new object();
            alertsListenerScreens = new List<IAlertsListeners>();

            alertsHistoryListenerScreens = new List<IAlertsHistoryListeners>();

            chartScreens = new List<ChartScreen>();

            alertsLoader = new AlertsLoader();
        }

        /// <summary>
        /// Runs once, before the type is first used, and fills the fixed list of interval strings
        /// that alerts accept.
        /// </summary>
        static AlertsService()
        {
            allowedIntervals = new List<string>();
            allowedIntervals.Add("ALLOWED_INTERVAL_1");
            allowedIntervals.Add("ALLOWED_INTERVAL_2");
            allowedIntervals.Add("ALLOWED_INTERVAL_3");
            allowedIntervals.Add("ALLOWED_INTERVAL_4");
            allowedIntervals.Add("ALLOWED_INTERVAL_5");
            allowedIntervals.Add("ALLOWED_INTERVAL_6");
            allowedIntervals.Add("ALLOWED_INTERVAL_7");
            allowedIntervals.Add("ALLOWED_INTERVAL_8");
            allowedIntervals.Add("ALLOWED_INTERVAL_9");
        }


        /// <summary>
        /// Clears the history entries of the given alerts on the UI thread. BeginInvoke returns at
        /// once, so the calling thread doesn't wait for the history listeners to repopulate.
        /// </summary>
        public void HandleAlertDeletedOrUpdated(List<string> alertsIds)
        {
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
            {
                AlertsHistory.AlertDeletedOrUpdated(alertsIds);
            }));
        }

        /// <summary>
        /// Single-ID form of the method above, with the same UI-thread hand-off.
        /// </summary>
        public void HandleAlertDeletedOrUpdated(string alertId)
        {
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() =>
            {
                AlertsHistory.AlertDeletedOrUpdated(alertId);
            }));
        }

        #region Getting Alerts from Server

        /// <summary>
        /// Signature shared by the asynchronous reload and by the UI-thread populate step; both
        /// take the smart-order flag.
        /// </summary>
        private delegate void DelegateLoadAlerts(bool refreshSmartOrders);
        /// <summary>
        /// Starts RefreshAlertsOnThisThread through the delegate's BeginInvoke, so the reload runs
        /// off the calling thread and the caller returns at once.
        /// </summary>
        public void RefreshAlerts(bool refreshSmartOrders)
        {
            DelegateLoadAlerts del = RefreshAlertsOnThisThread;
            del.BeginInvoke(refreshSmartOrders, null, null);
        }

        /// <summary>
        /// Blocking reload, meant for a background thread because each Invoke waits for the main
        /// form. The order is: show loading, load, swap in the new holder, populate listeners and
        /// chart managers, then hide loading in finally whatever happened. A failed response keeps
        /// the old holder and skips the populate step; exceptions are logged and not rethrown.
        /// </summary>
        public void RefreshAlertsOnThisThread(bool applyForSmartOrders)
        {
            try
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(AlertsListeners_ShowLoadingImage));
                LoaderResponse<AlertsHolder> response = alertsLoader.LoadAlerts();
                if (response.IsSuccess)
                {
                    // Swapped in before the populate call so that listeners and chart managers
                    // read the new data.
                    Alerts = response.Data;

                    TcAppSharedMethods.MainForm.Invoke(new DelegateLoadAlerts(AlertsListeners_PopulateAlerts), applyForSmartOrders);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(AlertsListeners_HideLoadingImage));
            }
        }

        /// <summary>
        /// Silent reload: it shows no loading image, updates no listener or chart, and has no
        /// try/catch, so loader exceptions reach the caller.
        /// </summary>
        public void RefreshAlertsWithoutShowingItToUser()
        {

            LoaderResponse<AlertsHolder> response = alertsLoader.LoadAlerts();
            if (response.IsSuccess)
            {
                Alerts = response.Data;
            }
        }

        #endregion

        #region Adding alerts

        /// <summary>
        /// Refuses quote-only symbols. Otherwise it opens the add dialog with a NORMAL alert filled
        /// in with the symbol, the creation date and the clicked price; saving happens inside the
        /// dialog, not here.
        /// </summary>
        public void AddNormalAlert(Form parentForm, string symbol, double price)
        {
            if (MarketsInfoService.Instance.IsCompanySupportQuotesOnly(symbol))
            {
                string message = TcTextTranslation.ArabizingFormText("Quote only symbols cannot have alerts.", 90);
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Alert", 0),
                            "",
                            message),
                            parentForm, false);
                return;
            }

            clsAlertInfo alertInfo = new clsAlertInfo();
            alertInfo.AlertType = AlertType.NORMAL;
            alertInfo.Symbols = new string[] { symbol };
            // The creation date comes from the server's current date, cut to midnight, not from
            // the local clock.
            alertInfo.CreatedAt = AuthorizationSessionService.Instance.CurrentServerDate.Date;

            Form addEditAlertDialog = new AddEditAlertDialog(new NormalAlertParams(alertInfo, price));
            addEditAlertDialog.StartPosition = FormStartPosition.CenterScreen;
            addEditAlertDialog.ShowDialog(parentForm);
        }

        /// <summary>
        /// Filter alerts leave out US-market symbols, so the chosen list is checked first. An empty
        /// watchlist skips the checks; a sector with no non-US symbols is refused; and when the
        /// whole watchlist holds more symbols than that non-US count, the user must confirm.
        /// Example: 12 symbols with 9 non-US in the sector asks for confirmation, while 12 and 12
        /// goes straight to the dialog.
        /// </summary>
        public void AddFilterAlert(Form parentForm, string filterId, string watchlistId, string sectorId, bool alertOnEnter)
        {
            List<CompanyRowInfo> allSymbols = WatchlistsService.Instance.GetWatchlist(watchlistId);
            if (allSymbols.Count > 0)
            {
                // The count is taken after narrowing the watchlist to the sector and dropping
                // unsupported US symbols, then compared with the full watchlist count above.
                int notUSASymbolsCount = WatchlistsService.Instance.GetWatchlist(watchlistId).GetSector(sectorId).IgnoreUSAUnSupportedCompanies().Count;
                if (notUSASymbolsCount == 0)
                {
                    string message = TcTextTranslation.ArabizingFormText("Unable to create filter alert for the US market covered symbols.", 92);
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Alert", 0),
                            "",
                            message),
                            parentForm, false);
                    return;
                }
                else if (allSymbols.Count > notUSASymbolsCount)
                {
                    string question = TcTextTranslation.ArabizingFormText("The selected list contains symbols from the US market which will be ignored for the filter alert. Are you sure you want to continue?", 91);
                    if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Alert", 0),
                                "",
                                question),
                                parentForm, false) != DialogResult.Yes)
                    {
                        return;
                    }
                }
            }

            // Filter alerts carry no symbols; the filter, watchlist, sector and enter/leave choice
            // go to the dialog through FilterAlertParams.
            clsAlertInfo alertInfo = new clsAlertInfo();
            alertInfo.AlertType = AlertType.FILTER;
            alertInfo.CreatedAt = AuthorizationSessionService.Instance.CurrentServerDate.Date;
            Form addEditAlertDialog = new AddEditAlertDialog(new FilterAlertParams(alertInfo, filterId, watchlistId, sectorId, alertOnEnter));
            addEditAlertDialog.StartPosition = FormStartPosition.CenterScreen;
            addEditAlertDialog.ShowDialog(parentForm);
        }

        /// <summary>
        /// Validates the request, then opens the technical alert dialog. A tick interval on an
        /// intraday market, or a quote-only symbol, stops the request here.
        /// </summary>
        public void AddTechnicalAlert(Form parentForm, string chartGuid, string symbol, double price, string interval, ChartAlertIndicators chartIndicators, EnumIntervals enumInterval, int intervalRepeat, EnumPeriods period, MarketTradingSessionType tradingSessionType)
        {
            if (tradingSessionType == MarketTradingSessionType.IntraDay && enumInterval == EnumIntervals.tmtTick)
            {
                string message = TcTextTranslation.ArabizingFormText("Tick points are not supported in intraday markets. Please select another chart interval.", 205);
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Technical chart alert", 0),
                            "",
                            message),
                            parentForm, false);
                return;
            }

            if (MarketsInfoService.Instance.IsCompanySupportQuotesOnly(symbol))
            {
                string message = TcTextTranslation.ArabizingFormText("Quote only symbols cannot have alerts.", 90);
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Technical chart alert", 0),
                            "",
                            message),
                            parentForm, false);
                return;
            }

            // The unsupported-indicator warning doesn't return, so the dialog below still opens
            // after the user closes it.
            if (chartIndicators.ChartContainsInvalidIndicator())
            {
                MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(

                        TcTextTranslation.ArabizingFormText("Available technical alert", 0),
                        "",
                        TcTextTranslation.ArabizingFormText("The current chart has one or more indicators that is no longer supported. Please remove this indicator in order to be able to add an alert.", 154),
                        TcTextTranslation.ArabizingFormText("Close", 5)),
                        parentForm, false);
            }

            clsAlertInfo alertInfo = new clsAlertInfo();
            alertInfo.AlertType = AlertType.TECHNICAL;
            alertInfo.Symbols = new string[] { symbol };
            alertInfo.Interval = interval;
            alertInfo.CreatedAt = AuthorizationSessionService.Instance.CurrentServerDate.Date;
            // The dialog gets the chart's indicators, clicked price, chart GUID, interval and
            // period, which ShowAlertChart later uses to find and restore the same chart.
            Form addEditAlertDialogForm = new AddEditAlertDialog(new TechnicalAlertParams(alertInfo, chartIndicators, price, chartGuid, symbol, enumInterval, intervalRepeat, period));
            addEditAlertDialogForm.StartPosition = FormStartPosition.CenterScreen;
            addEditAlertDialogForm.ShowDialog(parentForm);
        }

        /// <summary>
        /// Builds a TREND alert from a chart drawing. Each supported drawing type yields two anchor
        /// dates and prices plus extension flags for the left and right ends. The anchors are put
        /// in time order and checked by IsValidTrendLineForAlert, then passed to the add dialog
        /// with the drawing's identity, the chart settings and the control points.
        /// </summary>
        public void AddTrendLineAlert(ChartScreen chartScreen, BaseObject baseObject)
        {
            // Tick charts on intraday markets can't carry trend alerts, so this check comes before
            // any geometry is read.
            if (chartScreen.GetTradingSessionType() == MarketTradingSessionType.IntraDay && chartScreen.CompanyInterval == EnumIntervals.tmtTick)
            {
                string message = TcTextTranslation.ArabizingFormText("Tick points are not supported in intraday markets. Please select another chart interval.", 206);
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Technical chart alert", 0),
                            "",
                            message),
                            chartScreen, false);
                return;
            }

            if (MarketsInfoService.Instance.IsCompanySupportQuotesOnly(chartScreen.CompanySymbol))
            {
                string message = TcTextTranslation.ArabizingFormText("Quote only symbols cannot have alerts.", 90);
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Trend line alert", 0),
                            "",
                            message),
                            chartScreen, false);
                return;
            }

            string symbol = chartScreen.tickerChartControl.CompanySymbol;
            // Interval string that combines interval and repeat; it is stored on the alert and
            // checked against allowedIntervals during validation.
            string interval = IntervalPeriodMapper.MapIntervalToString(chartScreen.CompanyInterval, chartScreen.CompanyIntervalRepeat);

            clsAlertInfo alertInfo = new clsAlertInfo();
            alertInfo.AlertType = AlertType.TREND;
            alertInfo.Symbols = new string[] { symbol };
            alertInfo.Interval = interval;
            alertInfo.CreatedAt = AuthorizationSessionService.Instance.CurrentServerDate.Date;

            // Start values for the anchors. The retracement and projection branches never set the
            // prices, so they stay 0 there and the alert relies on the split prices gathered from
            // the drawing.
            DateTime date1 = DateTime.Now;
            DateTime date2 = DateTime.Now;
            double price1 = 0;
            double price2 = 0;
            // The full control point array goes to the dialog together with the two anchors.
            ObjectPoint[] controlPoints = baseObject.ControlPoints;

            string drawingID = baseObject.ID;
            string drawingType = string.Empty;
            string drawingInitMethod = string.Empty;

            bool openStart = false;
            bool extendRight = false;
            bool isPointFliped = false;

            // The axis scale is recorded on the alert, and ShowAlertChart later restores the same
            // log or normal scale.
            bool isLogarithmic = chartScreen.tickerChartControl.ChartControlProperties.Y_Axis_Options_Scale == ScaleType.Logarithmic;

            Dictionary<float, double> retracementExtensionSplitAndPrices = null;

            // These are exact type checks, not is-checks: a subclass of one of these types doesn't
            // enter this branch.
            if (baseObject.GetType() == typeof(FibonacciRetracementObject) ||
                baseObject.GetType() == typeof(PercentageRetracementObject) ||
                baseObject.GetType() == typeof(FibonacciExtensionObject) ||
                baseObject.GetType() == typeof(PercentageExtensionObject))
            {
                // For retracements and extensions the alert spans the first two control points,
                // and ExtendLines decides whether the levels run on to the right.
                TickerFibonacciLineBase retExtLine = (TickerFibonacciLineBase)baseObject;
                drawingType = retExtLine.GetType().ToString();
                drawingInitMethod = retExtLine.InitMethod;
                retracementExtensionSplitAndPrices = retExtLine.GetSplitsAndPrices();
                date1 = DateTime.FromOADate(baseObject.ControlPoints[0].X);
                date2 = DateTime.FromOADate(baseObject.ControlPoints[1].X);
                extendRight = retExtLine.ExtendLines;
            }
            else if (baseObject.GetType() == typeof(TickerFibonacciProjectionObject) || baseObject.GetType() == typeof(TickerPercentProjectionObject))
            {
                TickerFibonacciLineProjectionBase prLine = (TickerFibonacciLineProjectionBase)baseObject;
                drawingType = prLine.GetType().ToString();
                drawingInitMethod = prLine.InitMethod;
                retracementExtensionSplitAndPrices = prLine.GetSplitsAndPrices();
                // Projections take control point 2 as the start and control point 1 as the end.
                date1 = DateTime.FromOADate(baseObject.ControlPoints[2].X);
                date2 = DateTime.FromOADate(baseObject.ControlPoints[1].X);
                extendRight = prLine.ExtendLines;
            }
            else if (baseObject.GetType() == typeof(HeadShoulderObject))
            {
                HeadShoulderObject HSLine = (HeadShoulderObject)baseObject;
                drawingType = HSLine.GetType().ToString();
                drawingInitMethod = HSLine.InitMethod;

                // The intersect line comes back in screen positions, so both ends are turned back
                // into date and value pairs through the object manager, which takes the area by
                // ref.
                GraphicsUtil.Line line = HSLine.GetIntersectLine();
                FormulaArea area = HSLine.Area;
                ObjectPoint op1 = chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.GetValueFromPos(line.Point1.X, line.Point1.Y, ref area);
                ObjectPoint op2 = chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.GetValueFromPos(line.Point2.X, line.Point2.Y, ref area);
                date1 = DateTime.FromOADate(op1.X);
                // On the main area the price is rounded to the symbol's tick size; values in other
                // areas are used as they are. The line branches below follow the same rule.
                price1 = !area.IsMain ? op1.Y : chartScreen.tickerChartControl.ChartWinControl1.Chart.DataProvider.RoundAccordingToTickSize(op1.Y);
                date2 = DateTime.FromOADate(op2.X);
                price2 = !area.IsMain ? op2.Y : chartScreen.tickerChartControl.ChartWinControl1.Chart.DataProvider.RoundAccordingToTickSize(op2.Y);
            }
            else if (baseObject.GetType() == typeof(LineObject) || baseObject.GetType() == typeof(ArrowLineObject))
            {
                LineObject tmpLine = (LineObject)baseObject;
                drawingType = tmpLine.GetType().ToString();
                drawingInitMethod = tmpLine.InitMethod;
                date1 = DateTime.FromOADate(baseObject.ControlPoints[0].X);
                price1 = !baseObject.Area.IsMain ? tmpLine.ControlPoints[0].Y : chartScreen.tickerChartControl.ChartWinControl1.Chart.DataProvider.RoundAccordingToTickSize(tmpLine.ControlPoints[0].Y);
                date2 = DateTime.FromOADate(baseObject.ControlPoints[1].X);
                price2 = !baseObject.Area.IsMain ? tmpLine.ControlPoints[1].Y : chartScreen.tickerChartControl.ChartWinControl1.Chart.DataProvider.RoundAccordingToTickSize(tmpLine.ControlPoints[1].Y);
                // Both LineObject and ArrowLineObject take the open start and open end flags from
                // TrendLine, so both types must derive from it.
                openStart = tmpLine.OpenStart;
                extendRight = tmpLine.OpenEnd;
            }
            else if (baseObject is SingleLineObject sLine)
            {
                drawingType = sLine.GetType().ToString();
                drawingInitMethod = sLine.InitMethod;
                date1 = DateTime.FromOADate(sLine.ControlPoints[0].X);
                price1 = !baseObject.Area.IsMain ? sLine.ControlPoints[0].Y : chartScreen.tickerChartControl.ChartWinControl1.Chart.DataProvider.RoundAccordingToTickSize(sLine.ControlPoints[0].Y);

                // Without a following bar there is no second anchor, so the alert can't be built.
                if (!TryGetSingleLineAlertEndDate(chartScreen, date1, out date2))
                {
                    string message = TcTextTranslation.ArabizingFormText("Unable to define symbol's data.", 168);
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                                TcTextTranslation.ArabizingFormText("Trend line alert", 0),
                                "",
                                message),
                                chartScreen, false);
                    return;
                }
                price2 = price1;
                openStart = sLine.LineType == SingleLineType.HorizontalRay;
                extendRight = true;
            }

            // Anchors must run forward in time. Example: a line drawn from a later bar at 20 back
            // to an earlier bar at 18, with OpenStart set and OpenEnd clear, ends up with the
            // earlier bar and 18 as point 1, extendRight true and openStart false, and
            // isPointFliped records the swap.
            if (date1 > date2)
            {
                DateTime date = date1;
                date1 = date2;
                date2 = date;
                double price = price1;
                price1 = price2;
                price2 = price;
                bool openStartTmp = openStart;
                openStart = extendRight;
                extendRight = openStartTmp;
                isPointFliped = true;
            }

            // Validation runs on the ordered dates, so the future and past limits apply to the
            // right ends.
            if (!IsValidTrendLineForAlert(chartScreen, date1, date2, out string errorMessage))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Trend line alert", 0),
                            "",
                            errorMessage),
                            chartScreen, false);
                return;
            }

            AddEditAlertDialog addEditAlertDialog = new AddEditAlertDialog(new TrendAlertParams(alertInfo,

                drawingID, drawingType, drawingInitMethod,
                date1, date2,
                price1, price2,
                openStart, extendRight, isPointFliped,
                isLogarithmic,
                chartScreen.WindowGUID, chartScreen.CompanySymbol, chartScreen.CompanyInterval, chartScreen.CompanyIntervalRepeat, chartScreen.PeriodInfo.Period,
                controlPoints, retracementExtensionSplitAndPrices));
            addEditAlertDialog.StartPosition = FormStartPosition.CenterScreen;
            addEditAlertDialog.ShowDialog(chartScreen);
        }

        /// <summary>
        /// Finds the date of the bar that follows startDate on the chart's date series, which needs
        /// at least startIndex + 2 values. Example: with 10 bars and the start at index 8 it
        /// returns the date at index 9; with the start at index 9, the last bar, it returns false.
        /// An exception is logged and also gives false, with endDate left at its default.
        /// </summary>
        private static bool TryGetSingleLineAlertEndDate(ChartScreen chartScreen, DateTime startDate, out DateTime endDate)
        {
            endDate = default(DateTime);
            try
            {
                int startIndex = chartScreen.tickerChartControl.ChartWinControl1.Chart.DateToIndex(startDate);
                double[] dates = chartScreen.tickerChartControl.ChartWinControl1.Chart.DataProvider["Date"];

                if (dates.Length < startIndex + 2)
                {
                    return false;
                }

                endDate = DateTime.FromOADate(dates[startIndex + 1]);
                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Called for a drawing that already carries a trend alert in its Tag after it was moved or
        /// changed. It derives the current anchors the way AddTrendLineAlert does, converts them
        /// and the alert's stored anchors to area points, and stops if they match. Otherwise it
        /// validates the new dates, restores the drawing on failure, rewrites the equation in place
        /// and queues a delayed server update.
        /// </summary>
        public void HandleTechnicalDrawingUpdated(ChartScreen chartScreen, BaseObject baseObject)
        {
            if (baseObject == null)
            {
                return;
            }

            if (!baseObject.IsAllowedToHaveAlert)
            {
                return;
            }

            // Only drawings that DetectDrawingAlertStatus tagged with an alert are handled here.
            if (baseObject.Tag == null || baseObject.Tag.GetType() != typeof(clsAlertInfo))
            {
                return;
            }

            double price1 = 0, price2 = 0, time1 = 0, time2 = 0;
            bool extendLeft = false, extendRight = false;

            // The alert in the Tag is changed in place below, so the same object shows the new
            // values before the server confirms them.
            clsAlertInfo alertInfo = (clsAlertInfo)baseObject.Tag;
            TrendAlertEquation alertEquationInfo = (TrendAlertEquation)alertInfo.EquationDescriptionInfo;

            ObjectPoint alertPoint1 = new ObjectPoint(alertEquationInfo.Date1.ToOADate(), alertEquationInfo.Price1);
            ObjectPoint alertPoint2 = new ObjectPoint(alertEquationInfo.Date2.ToOADate(), alertEquationInfo.Price2);
            // Set before the match test, so the cached equation takes the chart's current axis
            // scale even when nothing else is saved.
            alertEquationInfo.Logarithmic = chartScreen.tickerChartControl.ChartControlProperties.Y_Axis_Options_Scale == ScaleType.Logarithmic;

            PointF alertAreaPoint1, alertAreaPoint2;
            PointF drawingAreaPoint1, drawingAreaPoint2;

            if (baseObject.GetType() == typeof(FibonacciRetracementObject) ||
                baseObject.GetType() == typeof(PercentageRetracementObject) ||
                baseObject.GetType() == typeof(FibonacciExtensionObject) ||
                baseObject.GetType() == typeof(PercentageExtensionObject))
            {
                TickerFibonacciLineBase retExtLine = (TickerFibonacciLineBase)baseObject;
                time1 = baseObject.ControlPoints[0].X;
                time2 = baseObject.ControlPoints[1].X;
                // The anchor price is the drawing's current price at the alert's split level, so
                // moving the drawing moves the alerted level. Both ends share that price and both
                // extension flags stay false.
                price1 = retExtLine.GetSplitPrice((float)alertEquationInfo.Split);
                price2 = price1;
                ObjectPoint drawingPoint1 = new ObjectPoint(time1, price1);
                ObjectPoint drawingPoint2 = new ObjectPoint(time2, price2);

                // The stored anchors and the current ones go through the same drawing's ToPointF,
                // so the comparison is made in a single coordinate space.
                alertAreaPoint1 = retExtLine.ToPointF(alertPoint1);
                alertAreaPoint2 = retExtLine.ToPointF(alertPoint2);

                drawingAreaPoint1 = retExtLine.ToPointF(drawingPoint1);
                drawingAreaPoint2 = retExtLine.ToPointF(drawingPoint2);
            }
            else if (baseObject.GetType() == typeof(TickerFibonacciProjectionObject) || baseObject.GetType() == typeof(TickerPercentProjectionObject))
            {
                TickerFibonacciLineProjectionBase prLine = (TickerFibonacciLineProjectionBase)baseObject;
                time1 = baseObject.ControlPoints[2].X;
                time2 = baseObject.ControlPoints[1].X;
                price1 = prLine.GetSplitPrice((float)alertEquationInfo.Split);
                price2 = price1;
                ObjectPoint drawingPoint1 = new ObjectPoint(time1, price1);
                ObjectPoint drawingPoint2 = new ObjectPoint(time2, price2);

                alertAreaPoint1 = prLine.ToPointF(alertPoint1);
                alertAreaPoint2 = prLine.ToPointF(alertPoint2);

                drawingAreaPoint1 = prLine.ToPointF(drawingPoint1);
                drawingAreaPoint2 = prLine.ToPointF(drawingPoint2);
            }
            else if (baseObject.GetType() == typeof(HeadShoulderObject))
            {
                HeadShoulderObject HSLine = (HeadShoulderObject)baseObject;
                GraphicsUtil.Line line = HSLine.GetIntersectLine();
                FormulaArea area = HSLine.Area;
                ObjectPoint op1 = chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.GetValueFromPos(line.Point1.X, line.Point1.Y, ref area);
                ObjectPoint op2 = chartScreen.tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.GetValueFromPos(line.Point2.X, line.Point2.Y, ref area);
                time1 = op1.X;
                price1 = !area.IsMain ? op1.Y : chartScreen.tickerChartControl.ChartWinControl1.Chart.DataProvider.RoundAccordingToTickSize(op1.Y);
                time2 = op2.X;
                price2 = !area.IsMain ? op2.Y : chartScreen.tickerChartControl.ChartWinControl1.Chart.DataProvider.RoundAccordingToTickSize(op2.Y);
                extendLeft = false;
                extendRight = false;
                ObjectPoint drawingPoint1 = new ObjectPoint(time1, price1);
                ObjectPoint drawingPoint2 = new ObjectPoint(time2, price2);

                alertAreaPoint1 = HSLine.ToPointF(alertPoint1);
                alertAreaPoint2 = HSLine.ToPointF(alertPoint2);

                drawingAreaPoint1 = HSLine.ToPointF(drawingPoint1);
                drawingAreaPoint2 = HSLine.ToPointF(drawingPoint2);
            }
            else if (baseObject.GetType() == typeof(LineObject) || baseObject.GetType() == typeof(ArrowLineObject))
            {
                LineObject tmpLine = (LineObject)baseObject;
                price1 = !baseObject.Area.IsMain ? tmpLine.ControlPoints[0].Y : chartScreen.tickerChartControl.ChartWinControl1.Chart.DataProvider.RoundAccordingToTickSize(tmpLine.ControlPoints[0].Y);
                price2 = !baseObject.Area.IsMain ? tmpLine.ControlPoints[1].Y : chartScreen.tickerChartControl.ChartWinControl1.Chart.DataProvider.RoundAccordingToTickSize(tmpLine.ControlPoints[1].Y);
                time1 = tmpLine.ControlPoints[0].X;
                time2 = tmpLine.ControlPoints[1].X;
                extendLeft = tmpLine.OpenStart;
                extendRight = tmpLine.OpenEnd;
                ObjectPoint drawingPoint1 = new ObjectPoint(time1, price1);
                ObjectPoint drawingPoint2 = new ObjectPoint(time2, price2);


                alertAreaPoint1 = tmpLine.ToPointF(alertPoint1);
                alertAreaPoint2 = tmpLine.ToPointF(alertPoint2);

                drawingAreaPoint1 = tmpLine.ToPointF(drawingPoint1);
                drawingAreaPoint2 = tmpLine.ToPointF(drawingPoint2);
            }
            else if (baseObject is SingleLineObject sLine)
            {
                price1 = !baseObject.Area.IsMain ? sLine.ControlPoints[0].Y : chartScreen.tickerChartControl.ChartWinControl1.Chart.DataProvider.RoundAccordingToTickSize(sLine.ControlPoints[0].Y);
                price2 = price1;
                time1 = sLine.ControlPoints[0].X;
                if (!TryGetSingleLineAlertEndDate(chartScreen, DateTime.FromOADate(time1), out DateTime endDate))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                                TcTextTranslation.ArabizingFormText("Trend line alert", 0),
                                "",
                                TcTextTranslation.ArabizingFormText("Unable to define symbol's data.", 168)),
                                chartScreen, false);
                    return;
                }

                time2 = endDate.ToOADate();
                extendLeft = sLine.LineType == SingleLineType.HorizontalRay;
                extendRight = true;
                ObjectPoint drawingPoint1 = new ObjectPoint(time1, price1);
                ObjectPoint drawingPoint2 = new ObjectPoint(time2, price2);

                alertAreaPoint1 = sLine.ToPointF(alertPoint1);
                alertAreaPoint2 = sLine.ToPointF(alertPoint2);

                drawingAreaPoint1 = sLine.ToPointF(drawingPoint1);
                drawingAreaPoint2 = sLine.ToPointF(drawingPoint2);
            }
            else
            {
                return;
            }

            // A match within tolerance means the change didn't affect the alert, so nothing is
            // saved or queued.
            if (LineMatchAlertInfo(extendLeft, extendRight,
                                drawingAreaPoint1, drawingAreaPoint2,
                                alertEquationInfo,
                                alertAreaPoint1, alertAreaPoint2))
            {
                return;
            }

            DateTime date1 = DateTime.FromOADate(time1), date2 = DateTime.FromOADate(time2);
            if (!IsValidTrendLineForAlert(chartScreen, date1, date2, out string errorMessage))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Trend line alert", 0),
                            "",
                            errorMessage),
                            chartScreen, false);

                // The drawing goes back to the control points saved with the alert, so the chart
                // doesn't keep a position the alert can't use.
                ResetBaseObjectStateToLastValidAlertState(baseObject);
                return;
            }

            // The control points are saved on the equation so that a later invalid move can be
            // undone by ResetBaseObjectStateToLastValidAlertState.
            alertEquationInfo.ControlPointsDates = new DateTime[baseObject.ControlPoints.Length];
            alertEquationInfo.ControlPointsPrices = new double[baseObject.ControlPoints.Length];
            for (int i = 0; i < baseObject.ControlPoints.Length; i++)
            {
                ObjectPoint op = baseObject.ControlPoints[i];
                alertEquationInfo.ControlPointsDates[i] = DateTime.FromOADate(op.X);
                alertEquationInfo.ControlPointsPrices[i] = op.Y;
            }
            alertEquationInfo.DrawingID = baseObject.ID;
            alertEquationInfo.ExtendLeft = extendLeft;
            alertEquationInfo.ExtendRight = extendRight;
            alertEquationInfo.Date1 = date1;
            alertEquationInfo.Price1 = price1;
            alertEquationInfo.Date2 = date2;
            alertEquationInfo.Price2 = price2;
            // Cleared first; the swap below sets it again when the new anchors run backwards, the
            // same rule AddTrendLineAlert applies.
            alertEquationInfo.IsPointFliped = false;
            alertEquationInfo.ChartGuid = chartScreen.WindowGUID;
            alertEquationInfo.Symbol = chartScreen.CompanySymbol;
            alertEquationInfo.Interval = chartScreen.CompanyInterval;
            alertEquationInfo.IntervalRepeat = chartScreen.CompanyIntervalRepeat;
            alertEquationInfo.Period = chartScreen.PeriodInfo.Period;
            if (alertEquationInfo.Date1 > alertEquationInfo.Date2)
            {
                DateTime date = alertEquationInfo.Date1;
                alertEquationInfo.Date1 = alertEquationInfo.Date2;
                alertEquationInfo.Date2 = date;
                double price = alertEquationInfo.Price1;
                alertEquationInfo.Price1 = alertEquationInfo.Price2;
                alertEquationInfo.Price2 = price;
                bool extendOpenStart = alertEquationInfo.ExtendLeft;
                alertEquationInfo.ExtendLeft = alertEquationInfo.ExtendRight;
                alertEquationInfo.ExtendRight = extendOpenStart;
                alertEquationInfo.IsPointFliped = true;
            }

            // The server update is queued through AsyncWorker with the default 3-second age
            // instead of being sent at once.
            DelayedUpdateForTrendAlert(alertInfo);
        }

        /// <summary>
        /// Restores control points from the copy saved on the equation at the last valid update.
        /// Multi-point drawings get every saved point back; two-point lines take Date1 and Date2
        /// with the first two saved prices; single lines take Date1 with the first saved price.
        /// Drawings without a TrendAlertEquation are left alone.
        /// </summary>
        private void ResetBaseObjectStateToLastValidAlertState(BaseObject baseObject)
        {
            if (baseObject.Tag == null || baseObject.Tag.GetType() != typeof(clsAlertInfo))
            {
                return;
            }

            clsAlertInfo alertInfo = (clsAlertInfo)baseObject.Tag;
            if (alertInfo.EquationDescriptionInfo.GetType() != typeof(TrendAlertEquation))
            {
                return;
            }

            TrendAlertEquation trendAlertEquation = (TrendAlertEquation)alertInfo.EquationDescriptionInfo;
            if (baseObject.GetType() == typeof(HeadShoulderObject) ||
                   baseObject.GetType() == typeof(FibonacciRetracementObject) ||
                   baseObject.GetType() == typeof(PercentageRetracementObject) ||
                   baseObject.GetType() == typeof(FibonacciExtensionObject) ||
                   baseObject.GetType() == typeof(PercentageExtensionObject) ||
                   baseObject.GetType() == typeof(TickerFibonacciProjectionObject) ||
                   baseObject.GetType() == typeof(TickerPercentProjectionObject))
            {
                baseObject.ControlPoints = new ObjectPoint[trendAlertEquation.ControlPointsDates.Length];
                for (int i = 0; i < trendAlertEquation.ControlPointsDates.Length; i++)
                {
                    baseObject.ControlPoints[i] = new ObjectPoint(trendAlertEquation.ControlPointsDates[i].ToOADate(), trendAlertEquation.ControlPointsPrices[i]);
                }
            }
            else if (baseObject.GetType() == typeof(LineObject) || baseObject.GetType() == typeof(ArrowLineObject))
            {
                baseObject.ControlPoints = new ObjectPoint[] { new ObjectPoint(trendAlertEquation.Date1.ToOADate(), trendAlertEquation.ControlPointsPrices[0]), new ObjectPoint(trendAlertEquation.Date2.ToOADate(), trendAlertEquation.ControlPointsPrices[1]) };
            }
            else if (baseObject is SingleLineObject)
            {
                baseObject.ControlPoints = new ObjectPoint[] { new ObjectPoint(trendAlertEquation.Date1.ToOADate(), trendAlertEquation.ControlPointsPrices[0]) };
            }
        }

        /// <summary>
        /// Decides which trend alert, if any, belongs to a drawing and sets its Tag and icon;
        /// drawings that can't carry alerts, or have no area, are skipped. The loop has no break,
        /// so when several alerts match, the last one in lstAlertsInfo wins. Icons: smart-order
        /// icon for a live alert with a linked order, trend icon for other live alerts, achieved
        /// icon otherwise.
        /// </summary>
        public static void DetectDrawingAlertStatus(ChartScreen chartScreen, BaseObject baseObject, List<clsAlertInfo> lstAlertsInfo)
        {
            if (!baseObject.IsAllowedToHaveAlert)
            {
                return;
            }

            if (baseObject.Area == null)
            {
                return;
            }

            // For these types only DrawingID is compared. A trend alert with an empty DrawingID
            // matches here without any chart or position check.
            if (baseObject.GetType() == typeof(FibonacciRetracementObject) ||
                baseObject.GetType() == typeof(PercentageRetracementObject) ||
                baseObject.GetType() == typeof(FibonacciExtensionObject) ||
                baseObject.GetType() == typeof(PercentageExtensionObject) ||
                baseObject.GetType() == typeof(HeadShoulderObject) ||
                baseObject.GetType() == typeof(TickerFibonacciProjectionObject) ||
                baseObject.GetType() == typeof(TickerPercentProjectionObject)
                )
            {
                // Cleared first, so a drawing that no longer matches any alert loses its old icon
                // and alert.
                baseObject.Image = null;
                baseObject.Tag = null;
                foreach (clsAlertInfo tmpAlert in lstAlertsInfo)
                {
                    if (tmpAlert.AlertType != AlertType.TREND)
                    {
                        continue;
                    }

                    TrendAlertEquation tmpAlertEquation = (TrendAlertEquation)tmpAlert.EquationDescriptionInfo;
                    if (!string.IsNullOrEmpty(tmpAlertEquation.DrawingID))
                    {
                        if (!string.Equals(tmpAlertEquation.DrawingID, baseObject.ID, StringComparison.InvariantCultureIgnoreCase))
                        {
                            continue;
                        }
                    }

                    baseObject.Tag = tmpAlert;
                    if (!tmpAlert.IsAchived)
                    {
                        if (SmartOrdersService.Instance.GetSmartOrderByAlertId(tmpAlert.ID) != null)
                        {
                            baseObject.Image = ObtaRia.Main.CurrentTheme.SmartOrder_12;
                        }
                        else
                        {
                            baseObject.Image = ObtaRia.Main.CurrentTheme.TrendAlert_12;
                        }
                    }
                    else
                    {
                        baseObject.Image = ObtaRia.Main.CurrentTheme.TrendAlertAchieved;
                    }
                }
            }
            else if (baseObject.GetType() == typeof(LineObject) || baseObject.GetType() == typeof(ArrowLineObject))
            {
                // Lines match only alerts made on this chart. An alert with a DrawingID is matched
                // by ID, ignoring case; an alert without one is matched by geometry, comparing the
                // drawing's screen points and extension flags with the alert's stored anchors.
                LineObject tmpDrawing = (LineObject)baseObject;
                tmpDrawing.Image = null;
                tmpDrawing.Tag = null;
                double price1 = !baseObject.Area.IsMain ? tmpDrawing.ControlPoints[0].Y : chartScreen.tickerChartControl.ChartWinControl1.Chart.DataProvider.RoundAccordingToTickSize(tmpDrawing.ControlPoints[0].Y);
                double price2 = !baseObject.Area.IsMain ? tmpDrawing.ControlPoints[1].Y : chartScreen.tickerChartControl.ChartWinControl1.Chart.DataProvider.RoundAccordingToTickSize(tmpDrawing.ControlPoints[1].Y);
                double time1 = tmpDrawing.ControlPoints[0].X;
                double time2 = tmpDrawing.ControlPoints[1].X;

                ObjectPoint drawingPoint1 = new ObjectPoint(time1, price1);
                ObjectPoint drawingPoint2 = new ObjectPoint(time2, price2);

                // The drawing's points are converted once, before the loop, in the area named by
                // the drawing's AreaID.
                PointF pointAt1 = GetPointAt(chartScreen, tmpDrawing.AreaID, drawingPoint1);
                PointF pointAt2 = GetPointAt(chartScreen, tmpDrawing.AreaID, drawingPoint2);

                foreach (clsAlertInfo tmpAlert in lstAlertsInfo)
                {
                    if (tmpAlert.AlertType != AlertType.TREND)
                    {
                        continue;
                    }
                    TrendAlertEquation tmpAlertEquation = (TrendAlertEquation)tmpAlert.EquationDescriptionInfo;
                    if (tmpAlertEquation.ChartGuid != chartScreen.WindowGUID)
                    {
                        continue;
                    }

                    if (!string.IsNullOrEmpty(tmpAlertEquation.DrawingID))
                    {
                        if (!string.Equals(tmpAlertEquation.DrawingID, tmpDrawing.ID, StringComparison.InvariantCultureIgnoreCase))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        ObjectPoint tmpAlertPoint1 = new ObjectPoint(tmpAlertEquation.Date1.ToOADate(), tmpAlertEquation.Price1);
                        ObjectPoint tmpAlertPoint2 = new ObjectPoint(tmpAlertEquation.Date2.ToOADate(), tmpAlertEquation.Price2);

                        PointF tmpAlertPointAt1 = GetPointAt(chartScreen, tmpDrawing.AreaID, tmpAlertPoint1);
                        PointF tmpAlertPointAt2 = GetPointAt(chartScreen, tmpDrawing.AreaID, tmpAlertPoint2);

                        if (!LineMatchAlertInfo(tmpDrawing.OpenStart, tmpDrawing.OpenEnd,
                                                  pointAt1, pointAt2,
                                                  tmpAlertEquation,
                                                  tmpAlertPointAt1, tmpAlertPointAt2))
                        {
                            continue;
                        }
                    }

                    tmpDrawing.Tag = tmpAlert;
                    if (!tmpAlert.IsAchived)
                    {
                        if (SmartOrdersService.Instance.GetSmartOrderByAlertId(tmpAlert.ID) != null)
                        {
                            tmpDrawing.Image = ObtaRia.Main.CurrentTheme.SmartOrder_12;
                        }
                        else
                        {
                            tmpDrawing.Image = ObtaRia.Main.CurrentTheme.TrendAlert_12;
                        }
                    }
                    else
                    {
                        tmpDrawing.Image = ObtaRia.Main.CurrentTheme.TrendAlertAchieved;
                    }

                }
            }
            else if (baseObject.GetType() == typeof(SingleLineObject))
            {
                // Single lines get the same matching as lines, with a HorizontalRay counted as
                // open on the left and every single line as open on the right.
                SingleLineObject tmpDrawing = (SingleLineObject)baseObject;
                tmpDrawing.Image = null;

                double price1 = !baseObject.Area.IsMain ? tmpDrawing.ControlPoints[0].Y : chartScreen.tickerChartControl.ChartWinControl1.Chart.DataProvider.RoundAccordingToTickSize(tmpDrawing.ControlPoints[0].Y);
                double price2 = price1;
                double time1 = tmpDrawing.ControlPoints[0].X;
                // Without a following bar there is no second point to compare, so the drawing is
                // left without an icon.
                if (!TryGetSingleLineAlertEndDate(chartScreen, DateTime.FromOADate(time1), out DateTime endDate))
                {
                    return;
                }

                double time2 = endDate.ToOADate();

                ObjectPoint drawingPoint1 = new ObjectPoint(time1, price1);
                ObjectPoint drawingPoint2 = new ObjectPoint(time2, price2);

                PointF pointAt1 = GetPointAt(chartScreen, tmpDrawing.AreaID, drawingPoint1);
                PointF pointAt2 = GetPointAt(chartScreen, tmpDrawing.AreaID, drawingPoint2);

                foreach (clsAlertInfo tmpAlert in lstAlertsInfo)
                {
                    if (tmpAlert.AlertType != AlertType.TREND)
                    {
                        continue;
                    }
                    TrendAlertEquation tmpAlertEquation = (TrendAlertEquation)tmpAlert.EquationDescriptionInfo;
                    if (tmpAlertEquation.ChartGuid != chartScreen.WindowGUID)
                    {
                        continue;
                    }

                    if (!string.IsNullOrEmpty(tmpAlertEquation.DrawingID))
                    {
                        if (!string.Equals(tmpAlertEquation.DrawingID, tmpDrawing.ID, StringComparison.InvariantCultureIgnoreCase))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        ObjectPoint tmpAlertPoint1 = new ObjectPoint(tmpAlertEquation.Date1.ToOADate(), tmpAlertEquation.Price1);
                        ObjectPoint tmpAlertPoint2 = new ObjectPoint(tmpAlertEquation.Date2.ToOADate(), tmpAlertEquation.Price2);

                        PointF tmpAlertPointAt1 = GetPointAt(chartScreen, tmpDrawing.AreaID, tmpAlertPoint1);
                        PointF tmpAlertPointAt2 = GetPointAt(chartScreen, tmpDrawing.AreaID, tmpAlertPoint2);

                        if (!LineMatchAlertInfo(tmpDrawing.LineType == SingleLineType.HorizontalRay, true,
                                                  pointAt1, pointAt2,
                                                  tmpAlertEquation,
                                                  tmpAlertPointAt1, tmpAlertPointAt2))
                        {
                            continue;
                        }
                    }

                    tmpDrawing.Tag = tmpAlert;
                    if (!tmpAlert.IsAchived)
                    {
                        if (SmartOrdersService.Instance.GetSmartOrderByAlertId(tmpAlert.ID) != null)
                        {
                            tmpDrawing.Image = ObtaRia.Main.CurrentTheme.SmartOrder_12;
                        }
                        else
                        {
                            tmpDrawing.Image = ObtaRia.Main.CurrentTheme.TrendAlert_12;
                        }
                    }
                    else
                    {
                        tmpDrawing.Image = ObtaRia.Main.CurrentTheme.TrendAlertAchieved;
                    }
                }
            }
        }

        /// <summary>
        /// Converts a date and value to a screen point in the named chart area. A null AreaID or an
        /// unknown area gives PointF.Empty, which is (0, 0).
        /// </summary>
        private static PointF GetPointAt(ChartScreen chartScreen, string areaID, ObjectPoint obPoint)
        {
            if (areaID == null || chartScreen.tickerChartControl.ChartWinControl1.Chart.Areas[areaID] == null)
            {
                return PointF.Empty;
            }

            return chartScreen.tickerChartControl.ChartWinControl1.Chart.GetPointAt(chartScreen.tickerChartControl.ChartWinControl1.Chart.Areas[areaID], DateTime.FromOADate(obPoint.X), null, obPoint.Y);
        }

        /// <summary>
        /// A drawing matches an alert when both ends are within tolerance and the extension flags
        /// agree, either in the same direction or reversed with the left and right flags swapped.
        /// Example: drawing ends (100, 40) and (300, 80) with OpenEnd set match alert points (301,
        /// 79) and (99, 41) stored with ExtendLeft set and ExtendRight clear.
        /// </summary>
        private static bool LineMatchAlertInfo(bool openStart, bool openEnd, PointF trendPoint1, PointF trendPoint2, TrendAlertEquation trendAlertEquation, PointF alertPoint1, PointF alertPoint2)
        {
            if (PointsAreEqual(trendPoint1, alertPoint1) &&
                PointsAreEqual(trendPoint2, alertPoint2) &&
                openStart == trendAlertEquation.ExtendLeft &&
                openEnd == trendAlertEquation.ExtendRight
                )
                return true;

            if (PointsAreEqual(trendPoint2, alertPoint1) &&
                PointsAreEqual(trendPoint1, alertPoint2) &&
                openStart == trendAlertEquation.ExtendRight &&
                openEnd == trendAlertEquation.ExtendLeft
                )
                return true;
            return false;
        }

        /// <summary>
        /// The tolerance is strictly less than 3 units on each axis: (10, 10) and (12.9, 7.5) are
        /// equal, while (10, 10) and (13, 10) are not.
        /// </summary>
        private static bool PointsAreEqual(PointF point1, PointF point2)
        {
            if (Math.Abs(point1.X - point2.X) < 3 && Math.Abs(point1.Y - point2.Y) < 3)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Signature for the single-ID background actions: pause, resume and delete.
        /// </summary>
        private delegate void DelegateAlertAction(string alertId);

        /// <summary>
        /// Switches pause on or off according to the cached state and runs the server call in the
        /// background; an ID not in the cache does nothing.
        /// </summary>
        public void ChangeAlertStatus(string alertID)
        {
            clsAlertInfo alertInfo = Alerts.GetAlertInfoById(alertID);
            if (alertInfo == null)
            {
                return;
            }

            if (alertInfo.IsPaused)
            {
                new DelegateAlertAction(OnResumeAlert).BeginInvoke(alertID, null, null);
                return;
            }
            new DelegateAlertAction(OnPauseAlert).BeginInvoke(alertID, null, null);
        }

        /// <summary>
        /// Runs off the UI thread. It shows loading, asks the server to pause and, on success,
        /// reloads alerts and smart orders on this same thread. The nested reload shows and hides
        /// the loading image itself, so the image is already hidden when this finally hides it
        /// again.
        /// </summary>
        private void OnPauseAlert(string alertId)
        {
            try
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(AlertsListeners_ShowLoadingImage));
                LoaderResponse<bool> response = alertsLoader.PauseAlert(alertId);
                if (response.IsSuccess)
                {
                    RefreshAlertsOnThisThread(true);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(AlertsListeners_HideLoadingImage));
            }
        }

        /// <summary>
        /// Mirror of OnPauseAlert for resuming, with the same loading and reload steps.
        /// </summary>
        private void OnResumeAlert(string alertId)
        {
            try
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(AlertsListeners_ShowLoadingImage));
                LoaderResponse<bool> response = alertsLoader.ResumeAlert(alertId);
                if (response.IsSuccess)
                {
                    RefreshAlertsOnThisThread(true);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(AlertsListeners_HideLoadingImage));
            }
        }

        /// <summary>
        /// Edits a clone of the cached alert. A filter alert whose filter no longer exists shows a
        /// message and stops, and the dialog doesn't open.
        /// </summary>
        public void EditAlert(Form parentForm, string alertID)
        {
            clsAlertInfo alertInfo = Alerts.GetAlertInfoById(alertID);
            if (alertInfo == null)
            {
                return;
            }

            clsAlertInfo alertClone = (clsAlertInfo)ObjectUtils.CloneObject(alertInfo);
            if (alertClone.AlertType == AlertType.FILTER)
            {
                string filterId = ((FilterAlertEquation)alertClone.EquationDescriptionInfo).FilterId;
                if (!MarketWatchFilterService.Instance.FilterExist(filterId))
                {
                    string message = TcTextTranslation.ArabizingFormText("The current watchlist/sector/filter no longer exists. Click ok to create a new one or cancel to close this panel.", 112);
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Alert", 0),
                                "",
                                message),
                                parentForm, false);
                    return;
                }
            }

            Form addEditAlertDialog = new AddEditAlertDialog(new AlertParams(alertClone));
            addEditAlertDialog.StartPosition = FormStartPosition.CenterParent;
            addEditAlertDialog.ShowDialog(parentForm);
        }

        /// <summary>
        /// Sends the alert to the server. On success its history entries are cleared on the UI
        /// thread and alerts and smart orders reload; failures are only logged.
        /// </summary>
        private void OnUpdateAlert(clsAlertInfo alertInfo)
        {
            try
            {
                LoaderResponse<bool> response = alertsLoader.UpdateAlert(alertInfo);
                if (response.IsSuccess)
                {
                    Instance.HandleAlertDeletedOrUpdated(alertInfo.ID);
                    RefreshAlertsOnThisThread(true);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// One GUID per service instance, made on first use, so every request name from this
        /// instance shares the prefix and differs only by action and alert ID.
        /// </summary>
        private string GetTmrId()
        {
            if (string.IsNullOrEmpty(tmrId))
            {
                tmrId = ConversionUtils.ToString(Guid.NewGuid());
            }
            return tmrId;
        }

        /// <summary>
        /// Queues an update on AsyncWorker under the prefix, "update-" and the alert ID, for
        /// example "&lt;prefix&gt;update-42" for alert 42, so one alert always maps to one request
        /// name. MethodName binds to the private object[] overload below. RequestAge is set to now
        /// plus delayedSec, and -1 leaves it unset.
        /// </summary>
        public void DelayedUpdateForTrendAlert(clsAlertInfo alertInfo, int delayedSec = 3)
        {
            string requestName = GetTmrId() + "update-" + alertInfo.ID;
            updateAlertRequest = new clsRequestInfo(requestName);
            updateAlertRequest.MethodName = DelayedUpdateForTrendAlert;
            updateAlertRequest.Parameters = new object[] { alertInfo };
            if (delayedSec != -1)
            {
                updateAlertRequest.RequestAge = DateTime.Now.AddSeconds(delayedSec);
            }

            AsyncWorker.GetInstance.AddRequest(requestName, updateAlertRequest);
        }

        /// <summary>
        /// Delete counterpart of the method above; it sets no RequestAge.
        /// </summary>
        public void DelayedDeleteForTrendAlert(string alertId)
        {
            string requestName = GetTmrId() + "delete-" + alertId;
            deleteAlertRequest = new clsRequestInfo(requestName);
            deleteAlertRequest.MethodName = DelayedDeleteForTrendAlert;
            deleteAlertRequest.Parameters = new object[] { alertId };

            AsyncWorker.GetInstance.AddRequest(requestName, deleteAlertRequest);
        }

        /// <summary>
        /// Worker callback for the queued update. The update is skipped when no cached trend alert
        /// still uses the drawing ID, for example after a reload that no longer has the alert.
        /// </summary>
        private void DelayedUpdateForTrendAlert(object[] lstParams)
        {
            clsAlertInfo tmpAlertInfo = lstParams[0] as clsAlertInfo;
            if (tmpAlertInfo == null)
            {
                return;
            }
            TrendAlertEquation tmpTrendAlertEquation = (TrendAlertEquation)tmpAlertInfo.EquationDescriptionInfo;
            if (!Alerts.CheckAlertExistsByDrawingID(tmpTrendAlertEquation.DrawingID))
            {
                return;
            }
            OnUpdateAlert(tmpAlertInfo);
        }

        /// <summary>
        /// Worker callback for deletes: the alert must still be cached and its drawing ID still in
        /// use before OnDeleteAlert runs.
        /// </summary>
        private void DelayedDeleteForTrendAlert(object[] lstParams)
        {
            string alertId = lstParams[0] as string;
            clsAlertInfo tmpAlertInfo = Alerts.GetAlertInfoById(alertId);
            if (tmpAlertInfo == null)
            {
                return;
            }

            TrendAlertEquation tmpTrendAlertEquation = (TrendAlertEquation)tmpAlertInfo.EquationDescriptionInfo;
            if (!Alerts.CheckAlertExistsByDrawingID(tmpTrendAlertEquation.DrawingID))
            {
                return;
            }
            OnDeleteAlert(alertId);
        }

        /// <summary>
        /// Blocking server delete with no cache, history or UI update; both single and batch
        /// deletes use it.
        /// </summary>
        public LoaderResponse<bool> DeleteAlertOnThisThread(string alertId)
        {
            return alertsLoader.DeleteAlert(alertId);
        }

        /// <summary>
        /// On success it clears the alert's history and reloads alerts and smart orders. On failure
        /// it rebuilds the chart managers on the UI thread from the unchanged cache, replacing
        /// managers that were put in the deleting state.
        /// </summary>
        private void OnDeleteAlert(string alertId)
        {
            try
            {
                LoaderResponse<bool> response = DeleteAlertOnThisThread(alertId);
                if (response.IsSuccess)
                {
                    HandleAlertDeletedOrUpdated(alertId);
                    RefreshAlertsOnThisThread(true);
                }
                else
                {
                    TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(RefreshChartManagers));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Single delete in the background; it returns before the server answers.
        /// </summary>
        public void DeleteAlert(string alertId)
        {
            new DelegateAlertAction(OnDeleteAlert).BeginInvoke(alertId, null, null);
        }

        /// <summary>
        /// Deletes the alerts one at a time. A session-expired response stops the batch with no
        /// history clearing and no reload; other failed responses are passed over and the loop goes
        /// on.
        /// </summary>
        private void OnDeleteSeveralAlerts(List<string> lstAlerts)
        {
            try
            {
                foreach (string tmpId in lstAlerts)
                {
                    if (DeleteAlertOnThisThread(tmpId).IsSessionExpired)
                    {
                        return;
                    }
                }
                HandleAlertDeletedOrUpdated(lstAlerts);
                RefreshAlertsOnThisThread(true);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region Push Realtime Update

        /// <summary>
        /// Signatures used to run the history notification and the popup on the main form.
        /// </summary>
        private delegate void DelegateAddAlertHistory(List<clsAlertHistoryInfo> lstNewHistory);
        private delegate void DelegateShowMessage(ref clsAlertRealTimeInfo alertRealTimeInfo);

        /// <summary>
        /// Handles one pushed alert hit. Under _lock it reads the alert ID, time, price and symbol
        /// from the payload and ignores IDs that aren't cached. It then splits the multi-symbol
        /// fields, builds history items for the history holder and its listeners, and updates the
        /// cached alert. A pending smart order is handed to the smart-order service, and the popup
        /// may be shown. An exception is logged and ends that push.
        /// </summary>
        public void PushRealTimeAlerts(String topic, JSONPayload update)
        {
            lock (_lock)
            {
                try
                {
                    clsAlertRealTimeInfo tmpAlertRealTimeInfo = new clsAlertRealTimeInfo();
                    tmpAlertRealTimeInfo.AlertId = ConversionUtils.ToString(update.GetField("id"));
                    tmpAlertRealTimeInfo.AlertInfo = Alerts.GetAlertInfoById(tmpAlertRealTimeInfo.AlertId);
                    if (tmpAlertRealTimeInfo.AlertInfo == null)
                    {
                        return;
                    }

                    // The hit time must be in ConversionUtils.DEFAULT_DATETIME_FORMAT; a parse
                    // failure ends the push through the catch below.
                    tmpAlertRealTimeInfo.AchievedTime = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(update.GetField("_time")), ConversionUtils.DEFAULT_DATETIME_FORMAT);
                    tmpAlertRealTimeInfo.AchievedPrice = ConversionUtils.ToString(update.GetField("last"));
                    tmpAlertRealTimeInfo.Symbol = ConversionUtils.ToString(update.GetField("instrument_id"));

                    string tmp1 = update.GetField("instrument_ids");
                    string tmp2 = update.GetField("alert_time");
                    //parsing of multiline alert sent by push
                    if (!string.IsNullOrEmpty(tmp1))
                    {
                        // instrument_ids and alert_time are parallel comma lists, where the i-th
                        // time belongs to the i-th symbol: "A,B" with "t1,t2" gives two entries.
                        // alert_time needs at least as many items; otherwise the index throws and
                        // the push is logged and dropped.
                        string[] lstSymbols = tmp1.Split(new char[] { ',' });
                        string[] lstAchievedTimes = tmp2.Split(new char[] { ',' });
                        for (int i = 0; i < lstSymbols.Length; i++)
                        {
                            clsAlertRealTimeSymbolInfo tmpAlertRealTimeSymbolInfo = new clsAlertRealTimeSymbolInfo();
                            tmpAlertRealTimeSymbolInfo.Symbol = lstSymbols[i];
                            tmpAlertRealTimeSymbolInfo.AchievedTime = ConversionUtils.ParseExactToDateTime(lstAchievedTimes[i], ConversionUtils.DEFAULT_DATETIME_FORMAT);
                            tmpAlertRealTimeInfo.AllSymbols.Add(tmpAlertRealTimeSymbolInfo);
                        }
                    }

                    List<clsAlertHistoryInfo> lstNewHistory = GetAlertsHistoryFromPushRealTime(tmpAlertRealTimeInfo);

                    // The history holder is updated on this push thread; only the listener
                    // notification goes through the main form.
                    AlertsHistory.UpdateAlertsHistoryAfterRealTimeUpdate(lstNewHistory);
                    // Invoke waits for the history listeners before the alert cache is touched.
                    TcAppSharedMethods.MainForm.Invoke(new DelegateAddAlertHistory(onAlertsRealTimeReceived), lstNewHistory);
                    // True means the cached alert is now expired or not yet achieved; the reload
                    // then runs on this thread without refreshing smart orders.
                    if (Alerts.UpdateAlertInfoAfterRealTimeUpdate(tmpAlertRealTimeInfo))
                    {
                        RefreshAlertsOnThisThread(false);
                    }

                    clsSmartOrderInfo smartOrder = SmartOrdersService.Instance.GetSmartOrderByAlertId(tmpAlertRealTimeInfo.AlertInfo.ID);
                    // The order is handed over only while the broker is logged in and the linked
                    // smart order is still PENDING.
                    bool applySmartOrderTransaction = BrokersController.IsLoggedIn() && smartOrder != null && smartOrder.OrderStatus == SmartOrderStatus.PENDING;
                    if (applySmartOrderTransaction)
                    {
                        SmartOrdersService.Instance.HandleAlertPushRealTime(tmpAlertRealTimeInfo.AlertInfo, tmpAlertRealTimeInfo.AchievedTime, tmpAlertRealTimeInfo.AchievedPrice);
                    }
                    // The popup shows for a handed-over order even when the alert's own popup
                    // option is off.
                    if (applySmartOrderTransaction || (tmpAlertRealTimeInfo.AlertInfo.AlertMethods.SendToApplication() && tmpAlertRealTimeInfo.AlertInfo.AlertMethods.Application_Method.ShowPopUp))
                    {
                        ShowAlert(tmpAlertRealTimeInfo);
                    }
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Invoke blocks until onShowMessage returns, and the dialog there is modal, so the push
        /// handler holds _lock until the user closes the popup and later pushes wait for it.
        /// </summary>
        private void ShowAlert(clsAlertRealTimeInfo alertRealTimeInfo)
        {
            TcAppSharedMethods.MainForm.Invoke(new DelegateShowMessage(onShowMessage), alertRealTimeInfo);
        }

        private void onAlertsRealTimeReceived(List<clsAlertHistoryInfo> lstNewHistory)
        {
            foreach (IAlertsHistoryListeners listener in alertsHistoryListenerScreens)
            {
                listener.AlertsHistoryListeners_AlertsRealTime(lstNewHistory);
            }
        }

        /// <summary>
        /// Opens the hit popup. When it closes with OK and the user asked to see the chart,
        /// ShowAlertChart reopens the alert's chart with its indicators, and a message appears if
        /// that fails.
        /// </summary>
        private void onShowMessage(ref clsAlertRealTimeInfo alertRealTimeInfo)
        {
            try
            {
                ViewAlertsDialog dialog = new ViewAlertsDialog();
                dialog.AddAlert(alertRealTimeInfo);
                if (dialog.ShowDialog(TcAppSharedMethods.MainForm) == DialogResult.OK)
                {
                    if (dialog.ViewInChartRequested)
                    {
                        if (!ShowAlertChart(alertRealTimeInfo.AlertInfo, alertRealTimeInfo.Symbol, true))
                        {
                            string message = TcTextTranslation.ArabizingFormText("Unable to load the alert symbol/interval/period.", 9);
                            MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                                        TcTextTranslation.ArabizingFormText("Error", 0),
                                        "",
                                        message),
                                        TcAppSharedMethods.MainForm, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Makes one history item per entry in AllSymbols, which PushRealTimeAlerts fills only from
        /// instrument_ids. While GlobalFlags.IsTrendPlusRealTime is set, FILTER and NORMAL alerts
        /// add nothing. Filter hits get an empty price text, other hits get the translated
        /// alert-price text with the pushed price, and the list is sorted by clsAlertHistoryInfo's
        /// own ordering.
        /// </summary>
        private List<clsAlertHistoryInfo> GetAlertsHistoryFromPushRealTime(clsAlertRealTimeInfo alertRealTimeInfo)
        {
            List<clsAlertHistoryInfo> lstRes = new List<clsAlertHistoryInfo>();
            if (alertRealTimeInfo.AllSymbols.Count > 0)
            {
                for (int i = 0; i < alertRealTimeInfo.AllSymbols.Count; i++)
                {
                    if (GlobalFlags.IsTrendPlusRealTime && (alertRealTimeInfo.AlertInfo.AlertType == AlertType.FILTER || alertRealTimeInfo.AlertInfo.AlertType == AlertType.NORMAL))
                    {
                        continue;
                    }

                    clsAlertHistoryInfo tmpAlertHistoryInfo = new clsAlertHistoryInfo();
                    tmpAlertHistoryInfo.Parent = alertRealTimeInfo.AlertInfo;
                    tmpAlertHistoryInfo.Symbol = alertRealTimeInfo.AllSymbols[i].Symbol;
                    tmpAlertHistoryInfo.AlertTime = alertRealTimeInfo.AllSymbols[i].AchievedTime;
                    // The formatted price text goes through the right-to-left helper with the
                    // Arabic flag, as the other display strings here do.
                    tmpAlertHistoryInfo.Price = alertRealTimeInfo.AlertInfo.AlertType == AlertType.FILTER ? "" : TextUtils.InforceRightToLeftDirectionForArarbicString(Common.GlobalFlags.IsArabic, string.Format(TcTextTranslation.ArabizingFormText("Alert price is {0}.", 8), alertRealTimeInfo.AchievedPrice));
                    lstRes.Add(tmpAlertHistoryInfo);
                }
            }
            lstRes.Sort();
            return lstRes;
        }
        #endregion

        /// <summary>
        /// Builds the readable condition text of an alert according to its type, then passes it
        /// through the right-to-left helper. Trend results return directly from inside the switch
        /// and skip that helper. Types with no case here, and trend or normal alerts whose data
        /// don't fit a case, end with a null result.
        /// </summary>
        public static string GetAlertEquation(clsAlertInfo tmpAlertInfo)
        {
            string res = null;
            switch (tmpAlertInfo.AlertType)
            {
                case AlertType.TECHNICAL:
                    StringBuilder sbEquation = new StringBuilder();
                    // The first operand comes first, then the indicator's name in the current
                    // language with "@" and closing colour tags removed, between colour-tag
                    // openers.
                    sbEquation.Append(tmpAlertInfo.EquationDescriptionInfo.Operands[0]);
                    sbEquation.Append(HtmlColorCode.OpenedTagPattern);
                    FunctionInfo technicalFunction = AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(((TechnicalAlertEquation)tmpAlertInfo.EquationDescriptionInfo).FunctionName);
                    string indicatorName = GlobalFlags.IsArabic ? technicalFunction.ArName : technicalFunction.EnName;
                    indicatorName = indicatorName.Replace("@", "");
                    indicatorName = indicatorName.Replace(HtmlColorCode.ClosedTag, "");
                    sbEquation.Append(indicatorName);
                    sbEquation.Append(HtmlColorCode.OpenedTagPattern);

                    // The opening parenthesis is added only when there are more than two operands.
                    if (tmpAlertInfo.EquationDescriptionInfo.Operands.Count > 2)
                    {
                        sbEquation.Append(" ( ");
                    }

                    // Parameter 0 is skipped. Each later parameter prints its name up to any "/",
                    // then "=", then the operand at the same index, or the function's default
                    // value when the alert has fewer operands. Example: a three-parameter function
                    // with two operands prints Operands[1] for parameter 1 and the default value
                    // for parameter 2.
                    for (int i = 1; i < technicalFunction.Parameters.Count; i++)
                    {
                        string indicatorParameterName = GlobalFlags.IsArabic ? technicalFunction.Parameters[i].ArName : technicalFunction.Parameters[i].EnName;
                        if (indicatorParameterName.IndexOf("/") != -1)
                        {
                            indicatorParameterName = indicatorParameterName.Substring(0, indicatorParameterName.IndexOf("/"));
                        }

                        sbEquation.Append(indicatorParameterName);
                        sbEquation.Append("=");
                        if (tmpAlertInfo.EquationDescriptionInfo.Operands.Count <= i)
                        {
                            sbEquation.Append(technicalFunction.Parameters[i].Value);
                        }
                        else
                        {
                            sbEquation.Append(tmpAlertInfo.EquationDescriptionInfo.Operands[i]);
                        }
                        sbEquation.Append(", ");
                    }

                    sbEquation.Append(HtmlColorCode.ClosedTag);
                    res = sbEquation.ToString();
                    break;
                case AlertType.FILTER:
                    // An unknown filter falls back to a generic translated name. The phrase
                    // depends on whether the alert fires when a company enters the filter or
                    // leaves it.
                    string filterName = MarketWatchFilterService.Instance.FilterName(((FilterAlertEquation)tmpAlertInfo.EquationDescriptionInfo).FilterId);
                    if (string.IsNullOrEmpty(filterName))
                    {
                        filterName = TcTextTranslation.ArabizingFormText("Alert Filter", 161);
                    }

                    string ifExpression = ((FilterAlertEquation)tmpAlertInfo.EquationDescriptionInfo).AlertOnEnter ?
                        TcTextTranslation.ArabizingFormText("When a company is added to", 114) : TcTextTranslation.ArabizingFormText("When a company is no longer qualifies", 115);

                    res = ifExpression + filterName;
                    break;
                case AlertType.TREND:
                    TrendAlertEquation tmpEquation = (TrendAlertEquation)tmpAlertInfo.EquationDescriptionInfo;
                    string drawingName = AlertsService.GetTrendDrawingName(tmpEquation.DrawingType, tmpEquation.DrawingInitMethod);
                    // Split levels are shown as percentages: a split of 0.5 becomes 50 before
                    // market rounding, giving text such as "FIB Retr. (50%) closes above".
                    if (tmpEquation.UseSplit)
                    {
                        string split = Common.ConversionUtils.ToString(FormattingValuesUtilsForLive.Instance.RoundAccordingToMarket(tmpAlertInfo.Symbols[0], (double)((float)tmpEquation.Split * 100f), 3));
                        switch (tmpEquation.Operation.ToLower())
                        {
                            case "<":
                                return string.Format(TcTextTranslation.ArabizingFormText("{0} ({1}%) closes below", 197), drawingName, split);
                            case ">":
                                return string.Format(TcTextTranslation.ArabizingFormText("{0} ({1}%) closes above", 198), drawingName, split);
                        }
                        // An operation other than "<" or ">" breaks out of the switch with the
                        // result still null.
                        break;
                    }

                    switch (tmpEquation.Operation.ToLower())
                    {
                        case "<":
                            return string.Format(TcTextTranslation.ArabizingFormText("{0} closes below", 150), drawingName);
                        case ">":
                            return string.Format(TcTextTranslation.ArabizingFormText("{0} closes above", 151), drawingName);
                    }
                    break;
                case AlertType.NORMAL:
                    // Normal alerts need exactly two operands, a column and a value. The caption
                    // comes from the column info and the operator from GetOperationCaption, giving
                    // for example "<column caption> > 15".
                    if (tmpAlertInfo.EquationDescriptionInfo.Operands.Count == 2)
                    {
                        res = AvailableColumnsService.Instance.GetColumnInfo(tmpAlertInfo.EquationDescriptionInfo.Operands[0], true).Caption
                             + " " + GetOperationCaption(tmpAlertInfo.EquationDescriptionInfo.Operation) + " " + tmpAlertInfo.EquationDescriptionInfo.Operands[1];
                    }
                    break;
                case AlertType.ORDER:
                    // Order alerts keep the trigger price in Operands[1]; it is formatted for the
                    // symbol's market the same way as the "Last" value.
                    string priceToDisplay = Common.ConversionUtils.ToString(FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(tmpAlertInfo.Symbols[0], Common.ConversionUtils.ToDouble(tmpAlertInfo.EquationDescriptionInfo.Operands[1]), "Last"));
                    res = string.Format(TcTextTranslation.ArabizingFormText("When price is {0}", 191), priceToDisplay);
                    break;
            }
            return TextUtils.InforceRightToLeftDirectionForArarbicString(Common.GlobalFlags.IsArabic, res);
        }

        /// <summary>
        /// Maps comparison operators to HTML entities, then passes the result through
        /// ColumnCaption, which knows no operator strings, so the operator is returned as plain text.
        /// </summary>
        private static string GetOperationCaption(string operatorString)
        {
            switch (operatorString)
            {
                case ">":
                    operatorString = "&gt;";
                    break;
                case ">=":
                    operatorString = "&gt;=";
                    break;
                case "<":
                    operatorString = "&lt;";
                    break;
                case "<=":
                    operatorString = "&lt;=";
                    break;
                case "==":
                    operatorString = "=";
                    break;
            }
            // Example: ">=" becomes "&gt;=", ColumnCaption returns an empty string, and HtmlDecode
            // turns it back into ">="; "==" ends as "="; an operator not in the switch, such as
            // "!=", comes back unchanged.
            string caption = ColumnCaption(operatorString);
            return string.IsNullOrEmpty(caption) ? System.Net.WebUtility.HtmlDecode(operatorString) : caption;
        }

        /// <summary>
        /// Case-insensitive lookup of a few fixed captions; any other name, operator strings
        /// included, gives an empty string. A null name, or a missing function for rsi or
        /// stochastic, throws inside the try, is logged, and also gives an empty string.
        /// </summary>
        public static string ColumnCaption(string colName)
        {
            try
            {
                switch (colName.ToLower())
                {
                    case "avg6d":
                        return TcTextTranslation.ArabizingFormText("Average 6 days volume", 56);
                    case "avg6dp":
                        return TcTextTranslation.ArabizingFormText("Average (last 6 days) Percentage Price Change", 57);
                    case "avg6dv":
                        return TcTextTranslation.ArabizingFormText("Average 6 days volume", 58);
                    case "avg6dvp":
                        return TcTextTranslation.ArabizingFormText("Average (last 6 days) Percentage Volume Change", 59);
                    case "avg6p":
                        return TcTextTranslation.ArabizingFormText("Average Percentage Price Change Last 6 Days", 60);
                    case "sma":
                        return TcTextTranslation.ArabizingFormText("SMA (Simple Moving Average)", 150);
                    case "ema":
                        return TcTextTranslation.ArabizingFormText("EMA (Exponential Moving Average)", 151);
                    case "rsi":
                        var rsi = AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(colName);
                        return GlobalFlags.IsArabic ? rsi.ArName : rsi.EnName;
                    case "stochastic":
                        var stoc = AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(colName);
                        return GlobalFlags.IsArabic ? stoc.ArName : stoc.EnName;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return "";
        }

        /// <summary>
        /// Exact, case-sensitive match against the static list. On failure errorMessage holds the
        /// translated reason; on success it is empty.
        /// </summary>
        public static bool IsAllowedAlertInterval(string interval, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (allowedIntervals.Contains(interval))
            {
                return true;
            }

            errorMessage = TcTextTranslation.ArabizingFormText("This interval is not supported by alerts.", 136);
            return false;
        }

        /// <summary>
        /// Runs its checks in this order: allowed interval, known company, neither date a market
        /// holiday or weekend, date2 not too far ahead, date1 not too far back, and two distinct
        /// dates. The first failed check sets errorMessage. An unknown company returns false with
        /// errorMessage still empty from IsAllowedAlertInterval, and any exception gives a generic
        /// message.
        /// </summary>
        public static bool IsValidTrendLineForAlert(ChartScreen chartScreen, DateTime date1, DateTime date2, out string errorMessage)
        {
            try
            {
                if (!IsAllowedAlertInterval(IntervalPeriodMapper.MapIntervalToString(chartScreen.CompanyInterval, chartScreen.CompanyIntervalRepeat), out errorMessage))
                {
                    return false;
                }

                CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(chartScreen.CompanySymbol);
                if (companyInfo == null)
                {
                    return false;
                }

                bool isTickInterval = chartScreen.CompanyInterval == EnumIntervals.tmtTick;
                // Tick charts pass a flag to the holiday lookup, so the same date can count
                // differently for tick and bar intervals.
                if (MarketsInfoService.Instance.IsMarketHoliday(companyInfo.Market.Abrv, date1, isTickInterval) || MarketsInfoService.Instance.IsMarketHoliday(companyInfo.Market.Abrv, date2, isTickInterval))
                {
                    errorMessage = TcTextTranslation.ArabizingFormText("Date selected cannot be market holiday or a weekend day.", 167);
                    return false;
                }

                // Whole years are counted by adding the day difference to year 1 and reading the
                // resulting year. Example: 1,900 days lands in year 6, which is 5 whole years and
                // fails for every interval; 1,000 days lands in year 3, which is 2 whole years and
                // passes even for tick.
                DateTime dateForCalc = new DateTime(1, 1, 1);

                // The comparison uses the full date2, but the difference counts only date parts,
                // so the time of day never adds a day to the count.
                if (date2 > AuthorizationSessionService.Instance.CurrentServerDate.Date)
                {
                    TimeSpan datesDiff = date2.Date - AuthorizationSessionService.Instance.CurrentServerDate.Date;
                    DateTime datesDifferenceDateTime = dateForCalc + datesDiff;
                    int diffYear = datesDifferenceDateTime.Year - 1;
                    if ((isTickInterval && diffYear >= TREND_ALERT_INTRADAY_ALLOWED_YEARS) || (!isTickInterval && diffYear >= TREND_ALERT_DAILY_ALLOWED_YEARS))
                    {
                        errorMessage = TcTextTranslation.ArabizingFormText("Max future years allowed for trend line alert is 5.", 168);
                        return false;
                    }
                }

                if (date1 < AuthorizationSessionService.Instance.CurrentServerDate.Date)
                {
                    TimeSpan datesDiff = AuthorizationSessionService.Instance.CurrentServerDate.Date - date1.Date;
                    DateTime datesDifferenceDateTime = dateForCalc + datesDiff;
                    int diffYear = datesDifferenceDateTime.Year - 1;
                    if ((isTickInterval && diffYear >= TREND_ALERT_INTRADAY_ALLOWED_YEARS) || (!isTickInterval && diffYear >= TREND_ALERT_DAILY_ALLOWED_YEARS))
                    {
                        errorMessage = TcTextTranslation.ArabizingFormText("Max period allowed for achievement is 5 years.", 203);
                        return false;
                    }
                }

                // Equal anchors, times included, don't describe a line to test prices against.
                if (date2 == date1)
                {
                    errorMessage = TcTextTranslation.ArabizingFormText("Dates are the same.", 185);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                errorMessage = TcTextTranslation.ArabizingFormText("An error has occured while validting the alert.", 204);
                return false;
            }
        }

        /// <summary>
        /// Reopens the chart that a technical or trend alert was made on, found by the window GUID
        /// saved in the equation, and switches it back to the alert's symbol, interval, repeat and
        /// period. Technical alerts may add the alert's indicators; trend alerts restore the log or
        /// normal axis. Other types, and GUIDs with no open chart, return false; otherwise the
        /// chart is focused, its zoom reset and its data reloaded.
        /// </summary>
        public static bool ShowAlertChart(clsAlertInfo alertInfo, string symbol, bool addIndicatorsToTheChart)
        {
            ChartScreen chartScreen = null;
            try
            {
                if (alertInfo == null)
                {
                    return false;
                }

                if (alertInfo.AlertType == AlertType.TECHNICAL)
                {
                    TechnicalAlertEquation technicalAlert = (TechnicalAlertEquation)alertInfo.EquationDescriptionInfo;
                    chartScreen = GetChartByGuid(technicalAlert.ChartGuid);
                    if (chartScreen == null)
                    {
                        return false;
                    }

                    chartScreen.IndicatorsToAdd = new List<string>();
                    // An explicit symbol wins, for example the symbol a multi-symbol hit fired on;
                    // an empty one falls back to the equation's symbol.
                    chartScreen.CompanySymbol = symbol;
                    if (string.IsNullOrEmpty(symbol))
                    {
                        chartScreen.CompanySymbol = technicalAlert.Symbol;
                    }
                    chartScreen.CompanyInterval = technicalAlert.Interval;
                    chartScreen.CompanyIntervalRepeat = technicalAlert.IntervalRepeat;
                    chartScreen.PeriodInfo = new PeriodInfo(technicalAlert.Period);

                    if (addIndicatorsToTheChart)
                    {
                        // Only indicators the chart doesn't already have are added, after mapping
                        // the alert's server formula to chart indicators.
                        chartScreen.AddMissingIndicators(ChartScreen.GetChartMappedIndicatorsToBeAdded(GetAlertIndicatorsForChart(alertInfo)));
                    }
                }
                else if (alertInfo.AlertType == AlertType.TREND)
                {
                    TrendAlertEquation trendAlert = (TrendAlertEquation)alertInfo.EquationDescriptionInfo;
                    chartScreen = GetChartByGuid(trendAlert.ChartGuid);
                    if (chartScreen == null)
                    {
                        return false;
                    }

                    chartScreen.IndicatorsToAdd = new List<string>();
                    chartScreen.CompanySymbol = trendAlert.Symbol;
                    chartScreen.CompanyInterval = trendAlert.Interval;
                    chartScreen.CompanyIntervalRepeat = trendAlert.IntervalRepeat;
                    chartScreen.PeriodInfo = new PeriodInfo(trendAlert.Period);

                    if (trendAlert.Logarithmic)
                    {
                        chartScreen.tickerChartControl.ChartControlProperties.Y_Axis_Options_Scale = ScaleType.Logarithmic;
                    }
                    else
                    {
                        chartScreen.tickerChartControl.ChartControlProperties.Y_Axis_Options_Scale = ScaleType.Normal;
                    }
                }

                if (chartScreen == null)
                {
                    return false;
                }

                // Exact type check: a standalone live chart refreshes its toolbar, while any other
                // chart screen is made active inside the chart center, which is created if needed.
                if (chartScreen.GetType() == typeof(ChartLiveScreen))
                {
                    ChartLiveScreen tmpChartLiveScreen = (ChartLiveScreen)chartScreen;
                    tmpChartLiveScreen.ValidateToolBarPeriodItemsEnableState();
                    tmpChartLiveScreen.ValidateToolBarIntervalAndPeriodItemText();
                }
                else
                {
                    ChartCenterScreen.GetInstance(true);
                    ChartCenterScreen.Instance.ActiveChartScreen = chartScreen;
                }

                chartScreen.FocusSingleInstanceWindow();
                chartScreen.tickerChartControl.TickerChartControl_Zoom.ResetZoom();
                chartScreen.UpdateChartData();

                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// Looks first in the main dock panel for an exact ChartLiveScreen with that GUID, then in
        /// the chart center's dock for an exact ChartScreen. Neither loop breaks, so the last match
        /// of each search wins, and the chart center is created if it isn't initialized yet.
        /// </summary>
        private static ChartScreen GetChartByGuid(string windowGuid)
        {
            ChartScreen res = null;
            foreach (TCDockContent tmpScreen in TcAppSharedMethods.MainForm_DockPanel.Contents)
            {
                if (tmpScreen.GetType() == typeof(ChartLiveScreen) && ((ChartLiveScreen)tmpScreen).WindowGUID == windowGuid)
                {
                    res = (ChartLiveScreen)tmpScreen;
                }
            }


            if (res == null)
            {
                DockContentCollection tmpCollection;
                if (ChartCenterScreen.IsInitialized)
                {
                    tmpCollection = ChartCenterScreen.GetInstance(false).WNDChartDock.Contents;
                }
                else
                {
                    tmpCollection = ChartCenterScreen.GetInstance(true).WNDChartDock.Contents;
                }

                foreach (TCDockContent tmpScreen in tmpCollection)
                {
                    if (tmpScreen.GetType() == typeof(ChartScreen) && ((ChartScreen)tmpScreen).WindowGUID == windowGuid)
                    {
                        res = (ChartScreen)tmpScreen;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Turns the alert's server equation into server-format indicators and tags each indicator
        /// with the alert's interval inside a temporary CustomColumnInfo formula. It then extracts
        /// the unique indicators, in chart format, from that formula's Variables.
        /// </summary>
        public static List<string> GetAlertIndicatorsForChart(clsAlertInfo alertInfo)
        {
            string eq = AlertsParser.GetAlertEquationForServer(alertInfo);
            eq = AvailableTechnicalIndicators.Instance.ConvertIndicatorsToServerFormat(eq);
            CustomColumnInfo cci = new CustomColumnInfo();
            cci.CustomColumnFormula = FormulaUtilities.Append_Interval_To_EachIndicator_In_Formula(eq, alertInfo.Interval);
            return FormulaUtilities.ExtractIndicatorsInChartFormat(FormulaUtilities.GetUniqueIndicatorsFromFormula(cci.Variables));
        }

        /// <summary>
        /// Resolves the stored type name inside the assembly that holds BaseObject and maps it to a
        /// translated label. LineObject and SingleLineObject also look at the init method; an
        /// unknown type, or an init method not listed here, returns null.
        /// </summary>
        public static string GetTrendDrawingName(string drawingType, string drawingInitMethod)
        {
            // Type.GetType returns null for a name it can't resolve, and such a name falls through
            // every check to the final null.
            Type retFibType = Type.GetType(drawingType + ", " + typeof(BaseObject).Assembly.ToString());
            if (retFibType == typeof(FibonacciRetracementObject))
            {
                return TcTextTranslation.ArabizingFormText("FIB Retr.", 22);
            }

            if (retFibType == typeof(PercentageRetracementObject))
            {
                return TcTextTranslation.ArabizingFormText("Percentage Retr.", 23);
            }

            if (retFibType == typeof(FibonacciExtensionObject))
            {
                return TcTextTranslation.ArabizingFormText("FIB Ext.", 24);
            }

            if (retFibType == typeof(PercentageExtensionObject))
            {
                return TcTextTranslation.ArabizingFormText("Percentage Ext.", 25);
            }

            if (retFibType == typeof(TickerFibonacciProjectionObject))
            {
                return TcTextTranslation.ArabizingFormText("FIB Proj.", 27);
            }

            if (retFibType == typeof(TickerPercentProjectionObject))
            {
                return TcTextTranslation.ArabizingFormText("Percentage Proj.", 28);
            }

            if (retFibType == typeof(HeadShoulderObject))
            {
                return TcTextTranslation.ArabizingFormText("Head & Shoulders", 147);
            }

            if (retFibType == typeof(LineObject))
            {
                if (string.IsNullOrEmpty(drawingInitMethod))
                {
                    return TcTextTranslation.ArabizingFormText("Line", 282);
                }

                if (drawingInitMethod == "Trend")
                {
                    return TcTextTranslation.ArabizingFormText("Trend Line", 289);
                }

                if (drawingInitMethod == "Channel")
                {
                    return TcTextTranslation.ArabizingFormText("Channel", 288);
                }
            }

            if (retFibType == typeof(ArrowLineObject))
            {
                return TcTextTranslation.ArabizingFormText("Arrow Line", 283);
            }

            if (retFibType == typeof(SingleLineObject))
            {
                if (drawingInitMethod == "Horizontal")
                {
                    return TcTextTranslation.ArabizingFormText("Horizontal Line", 284);
                }

                if (drawingInitMethod == "Vertical")
                {
                    return TcTextTranslation.ArabizingFormText("Vertical Line", 285);
                }
            }


            return null;
        }

        /// <summary>
        /// Any value not listed falls back to the Normal label.
        /// </summary>
        public static string TranslateAlertType(AlertType alertType)
        {
            switch (alertType)
            {
                case AlertType.TECHNICAL:
                    return TcTextTranslation.ArabizingFormText("Technical chart", 104);
                case AlertType.FILTER:
                    return TcTextTranslation.ArabizingFormText("Filter", 105);
                case AlertType.TREND:
                    return TcTextTranslation.ArabizingFormText("Drawing", 139);
                case AlertType.NORMAL:
                    return TcTextTranslation.ArabizingFormText("Normal", 103);
                case AlertType.ORDER:
                    return TcTextTranslation.ArabizingFormText("Smart order", 188);
                default:
                    return TcTextTranslation.ArabizingFormText("Normal", 103);
            }
        }

        /// <summary>
        /// Status precedence is achieved, then paused, then expired, then active, so an alert that
        /// is both achieved and paused shows as achieved.
        /// </summary>
        public static string TranslateAlertStatus(clsAlertInfo alertInfo)
        {
            if (alertInfo.IsAchived)
            {
                return TcTextTranslation.ArabizingFormText("Achieved", 12);
            }
            if (alertInfo.IsPaused)
            {
                return TcTextTranslation.ArabizingFormText("Paused", 13);
            }
            if (alertInfo.IsExpired)
            {
                return TcTextTranslation.ArabizingFormText("Expired", 15);
            }

            return TcTextTranslation.ArabizingFormText("Active", 11);
        }

        #region Getting Alert History from Server

        private delegate void DelegateAlertHistoryAction();
        /// <summary>
        /// Starts RefreshAlertsHistoryOnThisThread through BeginInvoke, so the caller doesn't wait
        /// for the load.
        /// </summary>
        public void RefreshAlertsHistory()
        {
            DelegateAlertHistoryAction del = RefreshAlertsHistoryOnThisThread;
            del.BeginInvoke(null, null);
        }

        /// <summary>
        /// Same flow as RefreshAlertsOnThisThread, applied to the history holder and the history
        /// listeners; a failed load keeps the old history.
        /// </summary>
        public void RefreshAlertsHistoryOnThisThread()
        {
            try
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(AlertsHistoryListeners_ShowLoadingImage));
                LoaderResponse<AlertsHistoryHolder> response = alertsLoader.LoadAlertsHistory();
                if (response.IsSuccess)
                {
                    AlertsHistory = response.Data;

                    TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(AlertsHistoryListeners_PopulateAlerts));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(AlertsHistoryListeners_HideLoadingImage));
            }
        }

        /// <summary>
        /// Silent history reload: no listener is notified and loader exceptions reach the caller.
        /// </summary>
        public void RefreshAlertsHistoryWithoutShowingItToUser()
        {

            LoaderResponse<AlertsHistoryHolder> response = alertsLoader.LoadAlertsHistory();
            if (response.IsSuccess)
            {
                AlertsHistory = response.Data;
            }
        }

        #endregion

        /// <summary>
        /// Signatures for the background batch delete, update and save calls.
        /// </summary>
        private delegate void DelegateAlertListAction(List<string> lstAlerts);
        private delegate void DelegateUpdateAlertAction(clsAlertInfo alertInfo, bool refreshSmartOrders, DelegateCallBack afterUpdateDelegate);
        private delegate void DelegateSaveAlertAction(clsAlertInfo alertInfo, DelegateSaveAlertCallBack callBack);

        /// <summary>
        /// Collects the IDs of every cached filter alert on this filter and deletes them in the
        /// background. An empty list still reloads the alerts and repopulates the history
        /// listeners.
        /// </summary>
        public void DeleteAllFilterAlerts(string filterID)
        {
            List<string> lstAlerts = new List<string>();
            foreach (clsAlertInfo tmpAlert in Alerts.GetAllAlerts())
            {
                if (tmpAlert.AlertType == AlertType.FILTER && ((FilterAlertEquation)tmpAlert.EquationDescriptionInfo).FilterId == filterID)
                {
                    lstAlerts.Add(tmpAlert.ID);
                }
            }

            DelegateAlertListAction del = OnDeleteSeveralAlerts;
            del.BeginInvoke(lstAlerts, null, null);
        }

        /// <summary>
        /// Update in the background, followed by a reload that also refreshes smart orders; the
        /// callback gets the loader response on the UI thread.
        /// </summary>
        public void UpdateAlert(clsAlertInfo alertInfo, DelegateCallBack callBack)
        {
            DelegateUpdateAlertAction del = UpdateAlertOnNewThread;
            del.BeginInvoke(alertInfo, true, callBack, null, null);
        }

        /// <summary>
        /// Same as UpdateAlert, but the reload doesn't refresh smart orders.
        /// </summary>
        public void UpdateAlertWithoutRefreshingSmartOrders(clsAlertInfo alertInfo, DelegateCallBack callBack)
        {
            DelegateUpdateAlertAction del = UpdateAlertOnNewThread;
            del.BeginInvoke(alertInfo, false, callBack, null, null);
        }

        /// <summary>
        /// Runs off the UI thread. The callback is optional and is queued with BeginInvoke after
        /// any reload, whether or not the update succeeded.
        /// </summary>
        private void UpdateAlertOnNewThread(clsAlertInfo alertInfo, bool refreshSmartOrders, DelegateCallBack callBack)
        {
            LoaderResponse<bool> response = alertsLoader.UpdateAlert(alertInfo);
            if (response.IsSuccess)
            {
                Instance.HandleAlertDeletedOrUpdated(alertInfo.ID);
                RefreshAlertsOnThisThread(refreshSmartOrders);
            }

            if (callBack != null)
            {
                TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
            }
        }

        /// <summary>
        /// Saves a new alert in the background and returns at once.
        /// </summary>
        public void SaveAlert(clsAlertInfo alertInfo, DelegateSaveAlertCallBack callBack)
        {
            DelegateSaveAlertAction del = SaveAlertOnNewThread;
            del.BeginInvoke(alertInfo, callBack, null, null);
        }

        /// <summary>
        /// On success alerts reload on this thread first; the callback is then queued on the UI
        /// thread with the loader's string response, whether or not the save succeeded.
        /// </summary>
        private void SaveAlertOnNewThread(clsAlertInfo alertInfo, DelegateSaveAlertCallBack callBack)
        {
            LoaderResponse<string> response = alertsLoader.SaveAlert(alertInfo);
            if (response.IsSuccess)
            {
                RefreshAlertsOnThisThread(true);
            }
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }

        /// <summary>
        /// Builds one text per alert in the symbol's live, non-order list, joined with
        /// "&lt;br/&gt;" for HTML display; alerts linked to a smart order get the order side and
        /// quantity added. Returns an empty string when the symbol has no such alerts.
        /// </summary>
        public string GetCompanyAlertsMessages(string companySymbol)
        {
            List<clsAlertInfo> lstAlerts = Alerts.GetAllUnCompletedAlertsForSymbol(companySymbol);
            string[] alertsString = new string[lstAlerts.Count];
            if (lstAlerts.Count > 0)
            {
                for (int i = 0; i < lstAlerts.Count; i++)
                {
                    string tmpString = GetAlertEquation(lstAlerts[i]);
                    clsSmartOrderInfo tmpSmartOrderInfo = SmartOrdersService.Instance.GetSmartOrderByAlertId(lstAlerts[i].ID);
                    if (tmpSmartOrderInfo != null)
                    {
                        string smartOrderText = string.Format(TcTextTranslation.ArabizingFormText("{0} {1}", 19), SmartOrdersService.TranslateSmartOrderSide(tmpSmartOrderInfo.OrderSide), tmpSmartOrderInfo.Quantity);
                        tmpString = string.Format(TcTextTranslation.ArabizingFormText("{0}, {1}", 187), tmpString, smartOrderText);
                    }
                    alertsString[i] = tmpString;
                }
                return string.Join("<br/>", alertsString);
            }
            return string.Empty;
        }

        #region IAlertsListeners members

        /// <summary>
        /// Runs on the UI thread after a load. It rebuilds chart managers from the new cache, tells
        /// each screen to repopulate, and refreshes smart orders only when asked and connected to
        /// the broker.
        /// </summary>
        public void AlertsListeners_PopulateAlerts(bool applyForSmartOrders)
        {
            RefreshChartManagers();
            foreach (IAlertsListeners tmpScreen in alertsListenerScreens)
            {
                tmpScreen.PopulateAlerts();
            }
            if (applyForSmartOrders && BrokersController.IsConnectedWithBroker())
            {
                SmartOrdersService.Instance.RefreshSmartOrders(false);
            }
        }

        public void AlertsListeners_ShowLoadingImage()
        {
            foreach (IAlertsListeners tmpScreen in alertsListenerScreens)
            {
                tmpScreen.ShowLoadingImage();
            }
        }

        public void AlertsListeners_HideLoadingImage()
        {
            foreach (IAlertsListeners tmpScreen in alertsListenerScreens)
            {
                tmpScreen.HideLoadingImage();
            }
        }

        /// <summary>
        /// Registration ignores duplicates, so each screen is notified once per event.
        /// </summary>
        public void RegisterAlertsListenerScreen(IAlertsListeners subscriber)
        {
            if (!alertsListenerScreens.Contains(subscriber))
            {
                alertsListenerScreens.Add(subscriber);
            }
        }

        public void UnRegisterAlertsListenerScreen(IAlertsListeners subscriber)
        {
            if (alertsListenerScreens.Contains(subscriber))
            {
                alertsListenerScreens.Remove(subscriber);
            }
        }
        #endregion

        #region IAlertsHistoryListeners members

        public void AlertsHistoryListeners_PopulateAlerts()
        {
            foreach (IAlertsHistoryListeners tmpScreen in alertsHistoryListenerScreens)
            {
                tmpScreen.PopulateAlertsHistory();
            }
        }

        public void AlertsHistoryListeners_ShowLoadingImage()
        {
            foreach (IAlertsHistoryListeners tmpScreen in alertsHistoryListenerScreens)
            {
                tmpScreen.ShowLoadingImage();
            }
        }

        public void AlertsHistoryListeners_HideLoadingImage()
        {
            foreach (IAlertsHistoryListeners tmpScreen in alertsHistoryListenerScreens)
            {
                tmpScreen.HideLoadingImage();
            }
        }

        public void RegisterAlertsHistoryListenerScreen(IAlertsHistoryListeners subscriber)
        {
            if (!alertsHistoryListenerScreens.Contains(subscriber))
            {
                alertsHistoryListenerScreens.Add(subscriber);
            }
        }

        public void UnRegisterAlertsHistoryListenerScreen(IAlertsHistoryListeners subscriber)
        {
            if (alertsHistoryListenerScreens.Contains(subscriber))
            {
                alertsHistoryListenerScreens.Remove(subscriber);
            }
        }

        #endregion

        /// <summary>
        /// Disposes every alert and smart-order manager, then creates fresh ones for each
        /// registered chart and asks each chart to redraw. The local variable refers to the same
        /// list as chartScreens; it is not a copy.
        /// </summary>
        public void RefreshChartManagers()
        {
            List<ChartScreen> lstTmpChartScreens = chartScreens;
            DisposeAlertsOnChart();
            DisposeSmartOrderOnChart();
            foreach (ChartScreen tmpChartScreen in lstTmpChartScreens)
            {
                AddAlertManagerForChart(tmpChartScreen);
                // Smart-order managers are created only while the broker is connected, logged in
                // and supports smart orders.
                if (BrokersController.IsConnectedWithBroker() && BrokersController.IsLoggedIn() && BrokersController.IsSmartOrderSupported())
                {
                    AddSmartOrdersManagerForChart(tmpChartScreen);
                }

                tmpChartScreen.tickerChartControl.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// A technical alert on a single symbol can be drawn when at least one function parameter
        /// after index 0 is named "Indicator"; prices then holds those parameters' values in order.
        /// Example: parameters [source, Indicator 30, Period 14, Indicator 70] give prices [30, 70]
        /// and true. In every other case prices is empty and the result false.
        /// </summary>
        public bool CanShowAlertOnChart(clsAlertInfo alertInfo, out List<double> prices)
        {
            if (alertInfo.AlertType != AlertType.TECHNICAL)
            {
                prices = new List<double>();
                return false;
            }

            if (alertInfo.Symbols.Length != 1)
            {
                prices = new List<double>();
                return false;
            }

            TechnicalAlertEquation technicalAlertEquation = ((TechnicalAlertEquation)alertInfo.EquationDescriptionInfo);
            prices = new List<double>();

            for (int i = 1; i < technicalAlertEquation.FunctionParameters.Count; i++)
            {
                if (technicalAlertEquation.FunctionParameters[i].IndicatorName == "Indicator")
                {
                    prices.Add((double)technicalAlertEquation.FunctionParameters[i].IndicatorValue);
                }
            }
            if (prices.Count < 1)
            {
                prices = new List<double>();
                return false;
            }

            return true;
        }

        /// <summary>
        /// A new chart triggers a rebuild of every manager, which also gives this chart its own; a
        /// chart that is already registered is ignored.
        /// </summary>
        public void RegisterChart(ChartScreen chartScreen)
        {
            if (!chartScreens.Contains(chartScreen))
            {
                chartScreens.Add(chartScreen);
                RefreshChartManagers();
            }
        }

        /// <summary>
        /// Removes the chart and disposes only that chart's managers, with no full rebuild.
        /// </summary>
        public void UnRegisterChart(ChartScreen chartScreen)
        {
            if (chartScreens.Contains(chartScreen))
            {
                chartScreens.Remove(chartScreen);
                DisposeAlertsOnChart(chartScreen);
                DisposeSmartOrdersOnChart(chartScreen);
            }
        }

        /// <summary>
        /// Starts an empty chart list for a newly opened workspace; existing managers stay in their
        /// dictionaries until the next RefreshChartManagers.
        /// </summary>
        public void HandleOpenWorkSpace()
        {
            chartScreens = new List<ChartScreen>();
        }

        #region On Demand Services For The App

        #region ISmartOrderListeners members
        /// <summary>
        /// Changes to the smart-order list and its disposal both rebuild the chart managers, so the
        /// chart drawings follow the current orders.
        /// </summary>
        public void PopulateSmartOrders()
        {
            RefreshChartManagers();
        }

        public void HandleSmartOrdersDisposed()
        {
            RefreshChartManagers();
        }

        /// <summary>
        /// This listener shows no loading indicator for smart-order loads.
        /// </summary>
        public void ShowLoadingImage()
        {
        }

        public void HideLoadingImage()
        {
        }
        #endregion

        #endregion

        #region sub classes

        /// <summary>
        /// Cache of the loaded alerts. AddAlertInfo places each alert into several indexes: by ID,
        /// by single symbol for live non-order alerts, by equation symbol for live technical and
        /// trend alerts, and by chart GUID. Further indexes hold order alerts by ID, the first
        /// alert per filter, and the IDs of expired alerts.
        /// </summary>
        public class AlertsHolder
        {
            /// <summary>
            /// Every alert by ID, whatever its state.
            /// </summary>
            private Dictionary<string, clsAlertInfo> mapAlertInformation;
            /// <summary>
            /// Single-symbol alerts that are not deleted, paused, expired or ORDER;
            /// GetAllUnCompletedAlertsForSymbol reads it.
            /// </summary>
            private Dictionary<string, List<clsAlertInfo>> mapAlertInformationBySymbol;
            /// <summary>
            /// Technical and trend alerts by their equation symbol, kept while not deleted, not
            /// both expired and achieved, and not past their expiry.
            /// </summary>
            private Dictionary<string, List<clsAlertInfo>> mapTechncialAndTrendAlertsBySymbol;
            /// <summary>
            /// Technical and trend alerts by the chart GUID in their equation, under the same
            /// rules.
            /// </summary>
            private Dictionary<string, List<clsAlertInfo>> mapChartAlertsToGuid;
            /// <summary>
            /// Technical alerts only, by chart GUID.
            /// </summary>
            private Dictionary<string, List<clsAlertInfo>> mapChartTechnicalAlertsToGuid;
            /// <summary>
            /// Order alerts that are neither achieved nor expired.
            /// </summary>
            private Dictionary<string, clsAlertInfo> mapChartOrderAlertsById;
            /// <summary>
            /// The first alert seen for each filter ID.
            /// </summary>
            private Dictionary<string, clsAlertInfo> mapFilterAlertInformationByFilterID;
            /// <summary>
            /// IDs of alerts that are expired, without duplicates.
            /// </summary>
            private List<string> lstExpiredAlerts;
            public AlertsHolder()
            {
                mapAlertInformation = new Dictionary<string, clsAlertInfo>();
                mapAlertInformationBySymbol = new Dictionary<string, List<clsAlertInfo>>();
                mapTechncialAndTrendAlertsBySymbol = new Dictionary<string, List<clsAlertInfo>>();
                mapChartAlertsToGuid = new Dictionary<string, List<clsAlertInfo>>();
                mapChartTechnicalAlertsToGuid = new Dictionary<string, List<clsAlertInfo>>();
                mapChartOrderAlertsById = new Dictionary<string, clsAlertInfo>();
                mapFilterAlertInformationByFilterID = new Dictionary<string, clsAlertInfo>();
                lstExpiredAlerts = new List<string>();
            }

            /// <summary>
            /// Adds one alert to every index whose rule it meets. The ID map overwrites an existing
            /// entry, while the list indexes append without checking, so adding the same alert
            /// twice lists it twice there.
            /// </summary>
            public void AddAlertInfo(clsAlertInfo alertInfo)
            {
                mapAlertInformation[alertInfo.ID] = alertInfo;
                // For the technical, trend and chart indexes an alert counts as finished only when
                // it is both expired and achieved; an alert that is only expired still qualifies
                // while its ExpiryTime is after the server date.
                bool alertExpiredAndAchieved = alertInfo.IsExpired && alertInfo.IsAchived;
                if (alertInfo.Symbols != null && alertInfo.Symbols.Length == 1)
                {
                    string symbol = alertInfo.Symbols[0];
                    if (!alertInfo.IsDeleted && !alertInfo.IsPaused && !alertInfo.IsExpired && alertInfo.AlertType != AlertType.ORDER)
                    {
                        if (!mapAlertInformationBySymbol.ContainsKey(symbol))
                        {
                            mapAlertInformationBySymbol.Add(symbol, new List<clsAlertInfo>());
                        }

                        mapAlertInformationBySymbol[symbol].Add(alertInfo);
                    }
                }

                if (alertInfo.AlertType == AlertType.FILTER)
                {
                    string filterId = ((FilterAlertEquation)alertInfo.EquationDescriptionInfo).FilterId;
                    // A later alert for the same filter is kept only in the ID map.
                    if (!mapFilterAlertInformationByFilterID.ContainsKey(filterId))
                    {
                        mapFilterAlertInformationByFilterID.Add(filterId, alertInfo);
                    }
                }
                else if (alertInfo.AlertType == AlertType.TECHNICAL || alertInfo.AlertType == AlertType.TREND)
                {
                    string symbol;
                    if (alertInfo.AlertType == AlertType.TECHNICAL)
                    {
                        symbol = ((TechnicalAlertEquation)alertInfo.EquationDescriptionInfo).Symbol;
                    }
                    else
                    {
                        symbol = ((TrendAlertEquation)alertInfo.EquationDescriptionInfo).Symbol;
                    }

                    // ExpiryTime must be strictly after the server date's midnight. Example: an
                    // expiry at 00:00 today is left out, while one at 10:00 today is kept.
                    if (!alertInfo.IsDeleted && !alertExpiredAndAchieved && alertInfo.ExpiryTime > AuthorizationSessionService.Instance.CurrentServerDate.Date)
                    {
                        if (!mapTechncialAndTrendAlertsBySymbol.ContainsKey(symbol))
                        {
                            mapTechncialAndTrendAlertsBySymbol.Add(symbol, new List<clsAlertInfo>());
                        }

                        mapTechncialAndTrendAlertsBySymbol[symbol].Add(alertInfo);
                    }
                }

                if (!alertInfo.IsDeleted && !alertExpiredAndAchieved && alertInfo.ExpiryTime > AuthorizationSessionService.Instance.CurrentServerDate.Date)
                {
                    if (alertInfo.AlertType == AlertType.TECHNICAL)
                    {
                        string tmpChartGuid = ((TechnicalAlertEquation)alertInfo.EquationDescriptionInfo).ChartGuid;
                        if (!string.IsNullOrEmpty(tmpChartGuid))
                        {
                            if (!mapChartAlertsToGuid.ContainsKey(tmpChartGuid))
                            {
                                mapChartAlertsToGuid.Add(tmpChartGuid, new List<clsAlertInfo>());
                            }

                            mapChartAlertsToGuid[tmpChartGuid].Add(alertInfo);

                            if (!mapChartTechnicalAlertsToGuid.ContainsKey(tmpChartGuid))
                            {
                                mapChartTechnicalAlertsToGuid.Add(tmpChartGuid, new List<clsAlertInfo>());
                            }

                            mapChartTechnicalAlertsToGuid[tmpChartGuid].Add(alertInfo);
                        }
                    }
                    else if (alertInfo.AlertType == AlertType.ORDER)
                    {
                        if (!alertInfo.IsAchived && !alertInfo.IsExpired && !mapChartOrderAlertsById.ContainsKey(alertInfo.ID))
                        {
                            mapChartOrderAlertsById.Add(alertInfo.ID, alertInfo);
                        }
                    }
                    else if (alertInfo.AlertType == AlertType.TREND)
                    {
                        string tmpChartGuid = ((TrendAlertEquation)alertInfo.EquationDescriptionInfo).ChartGuid;
                        if (!string.IsNullOrEmpty(tmpChartGuid))
                        {
                            if (!mapChartAlertsToGuid.ContainsKey(tmpChartGuid))
                            {
                                mapChartAlertsToGuid.Add(tmpChartGuid, new List<clsAlertInfo>());
                            }

                            mapChartAlertsToGuid[tmpChartGuid].Add(alertInfo);
                        }
                    }
                }

                if (alertInfo.IsExpired && !lstExpiredAlerts.Contains(alertInfo.ID))
                {
                    lstExpiredAlerts.Add(alertInfo.ID);
                }
            }

            /// <summary>
            /// Returns a new list, so callers can change it without touching the cache.
            /// </summary>
            public List<clsAlertInfo> GetAllAlerts()
            {
                return new List<clsAlertInfo>(mapAlertInformation.Values);
            }

            public clsAlertInfo GetAlertInfoById(string id)
            {
                if (!mapAlertInformation.ContainsKey(id))
                {
                    return null;
                }

                return mapAlertInformation[id];
            }

            /// <summary>
            /// Returns the stored list itself, not a copy, so a caller that changes it changes the
            /// cache.
            /// </summary>
            public List<clsAlertInfo> GetAllUnCompletedAlertsForSymbol(string symbol)
            {
                if (!mapAlertInformationBySymbol.ContainsKey(symbol))
                {
                    return new List<clsAlertInfo>();
                }
                return mapAlertInformationBySymbol[symbol];
            }

            /// <summary>
            /// Same as above for live technical and trend alerts; an empty or null symbol gives a
            /// new empty list.
            /// </summary>
            public List<clsAlertInfo> GetAllActiveTechnicalAndTrendAlertsForSymbol(string symbol)
            {
                if (string.IsNullOrEmpty(symbol))
                {
                    return new List<clsAlertInfo>();
                }
                if (!mapTechncialAndTrendAlertsBySymbol.ContainsKey(symbol))
                {
                    return new List<clsAlertInfo>();
                }
                return mapTechncialAndTrendAlertsBySymbol[symbol];
            }

            /// <summary>
            /// Returns, as a new list, the symbols that currently have live technical or trend
            /// alerts.
            /// </summary>
            public List<string> TechnicalAndTrendAlertsWithExpiryDateDidNotComeYet()
            {
                return new List<string>(mapTechncialAndTrendAlertsBySymbol.Keys);
            }

            /// <summary>
            /// True when the chart GUID has at least one live technical or trend alert.
            /// </summary>
            public bool DoesChartTechnicalOrTrendAlertsWithExpiryDateDidNotComeYet(string chartGuid)
            {
                if (string.IsNullOrEmpty(chartGuid))
                {
                    return false;
                }

                if (mapChartAlertsToGuid == null)
                {
                    return false;
                }

                return mapChartAlertsToGuid.ContainsKey(chartGuid);
            }

            /// <summary>
            /// True when the chart GUID has at least one live technical alert.
            /// </summary>
            public bool DoesChartTechnicalAlertsWithExpiryDateDidNotComeYet(string chartGuid)
            {
                if (string.IsNullOrEmpty(chartGuid))
                {
                    return false;
                }

                if (mapChartTechnicalAlertsToGuid == null)
                {
                    return false;
                }

                return mapChartTechnicalAlertsToGuid.ContainsKey(chartGuid);
            }

            /// <summary>
            /// IDs of the live technical and trend alerts on the chart, as a new list.
            /// </summary>
            public List<string> GetAllChartAlerts(string chartGuid)
            {
                if (!mapChartAlertsToGuid.ContainsKey(chartGuid))
                {
                    return new List<string>();
                }

                List<string> lstRes = new List<string>();
                foreach (clsAlertInfo tmpAlert in mapChartAlertsToGuid[chartGuid])
                {
                    lstRes.Add(tmpAlert.ID);
                }

                return lstRes;
            }

            /// <summary>
            /// When this chart GUID has alerts, the result is the list of every chart GUID that has
            /// alerts; otherwise it is empty.
            /// </summary>
            public List<string> GetChartSupportedAlerts(string chartGuid)
            {
                if (!mapChartAlertsToGuid.ContainsKey(chartGuid))
                {
                    return new List<string>();
                }
                return new List<string>(mapChartAlertsToGuid.Keys);
            }

            public List<clsAlertInfo> GetChartSupportedTechnicalAlerts(string chartGuid)
            {
                if (!mapChartTechnicalAlertsToGuid.ContainsKey(chartGuid))
                {
                    return new List<clsAlertInfo>();
                }
                return mapChartTechnicalAlertsToGuid[chartGuid];
            }

            public List<clsAlertInfo> GetAllOrderAlerts()
            {
                return new List<clsAlertInfo>(mapChartOrderAlertsById.Values);
            }

            /// <summary>
            /// Returns the live list, not a copy.
            /// </summary>
            public List<string> GetAllExpiredAlerts()
            {
                return lstExpiredAlerts;
            }

            public bool DoesFilterHaveAlert(string filterId)
            {
                return mapFilterAlertInformationByFilterID.ContainsKey(filterId);
            }

            public List<string> GetAllFilterAlerts()
            {
                return new List<string>(mapFilterAlertInformationByFilterID.Keys);
            }

            public clsAlertInfo GetAlertInfoByFilterID(string filterID)
            {
                if (!mapFilterAlertInformationByFilterID.ContainsKey(filterID))
                {
                    return null;
                }

                return mapFilterAlertInformationByFilterID[filterID];
            }

            /// <summary>
            /// Marks a hit alert as expired and removes it from the live indexes. The ID must be
            /// cached, as PushRealTimeAlerts checks first, or the first property read throws. Types
            /// other than FILTER and TECHNICAL expire at once, a TECHNICAL alert expires only for
            /// the two ReactivateOption values below, and FILTER alerts never expire here. Example:
            /// a NORMAL hit returns true, and an achieved FILTER hit returns false.
            /// </summary>
            public bool UpdateAlertInfoAfterRealTimeUpdate(clsAlertRealTimeInfo alertRealTimeInfo)
            {
                bool needsRefresh = false;
                clsAlertInfo tmpAlertInfo = GetAlertInfoById(alertRealTimeInfo.AlertId);
                tmpAlertInfo.IsExpired = !(tmpAlertInfo.AlertType == AlertType.FILTER || tmpAlertInfo.AlertType == AlertType.TECHNICAL);

                if (tmpAlertInfo.AlertType == AlertType.TECHNICAL)
                {
                    tmpAlertInfo.IsExpired = tmpAlertInfo.ReactivateOption == "REACTIVATE_OPTION_PLACEHOLDER" || tmpAlertInfo.ReactivateOption == "DontReactivate";
                }

                // The result asks for a reload when the alert is now expired or not yet achieved.
                if (tmpAlertInfo.IsExpired)
                {
                    needsRefresh = true;
                }

                if (!tmpAlertInfo.IsAchived)
                {
                    needsRefresh = true;
                }

                if (tmpAlertInfo.IsExpired)
                {
                    if (tmpAlertInfo.Symbols != null && tmpAlertInfo.Symbols.Length == 1)
                    {
                        string symbol = tmpAlertInfo.Symbols[0];
                        if (mapAlertInformationBySymbol.ContainsKey(symbol) && mapAlertInformationBySymbol[symbol].Contains(tmpAlertInfo))
                        {

                            mapAlertInformationBySymbol[symbol].Remove(tmpAlertInfo);
                            if (mapAlertInformationBySymbol[symbol].Count == 0)
                            {
                                mapAlertInformationBySymbol.Remove(symbol);
                            }
                        }
                    }
                    else if (tmpAlertInfo.AlertType == AlertType.TECHNICAL || tmpAlertInfo.AlertType == AlertType.TREND)
                    {
                        string symbol;
                        if (tmpAlertInfo.AlertType == AlertType.TECHNICAL)
                        {
                            symbol = ((TechnicalAlertEquation)tmpAlertInfo.EquationDescriptionInfo).Symbol;
                        }
                        else
                        {
                            symbol = ((TrendAlertEquation)tmpAlertInfo.EquationDescriptionInfo).Symbol;
                        }

                        if (mapTechncialAndTrendAlertsBySymbol.ContainsKey(symbol) && mapTechncialAndTrendAlertsBySymbol[symbol].Contains(tmpAlertInfo))
                        {

                            mapTechncialAndTrendAlertsBySymbol[symbol].Remove(tmpAlertInfo);
                            if (mapTechncialAndTrendAlertsBySymbol[symbol].Count == 0)
                            {
                                mapTechncialAndTrendAlertsBySymbol.Remove(symbol);
                            }
                        }
                    }

                    if (tmpAlertInfo.AlertType == AlertType.TECHNICAL)
                    {
                        string tmpChartGuid = ((TechnicalAlertEquation)tmpAlertInfo.EquationDescriptionInfo).ChartGuid;
                        if (mapChartAlertsToGuid.ContainsKey(tmpChartGuid) && mapChartAlertsToGuid[tmpChartGuid].Contains(tmpAlertInfo))
                        {
                            mapChartAlertsToGuid[tmpChartGuid].Remove(tmpAlertInfo);
                            if (mapChartAlertsToGuid[tmpChartGuid].Count == 0)
                            {
                                mapChartAlertsToGuid.Remove(tmpChartGuid);
                            }
                        }

                        if (mapChartTechnicalAlertsToGuid.ContainsKey(tmpChartGuid) && mapChartTechnicalAlertsToGuid[tmpChartGuid].Contains(tmpAlertInfo))
                        {
                            mapChartTechnicalAlertsToGuid[tmpChartGuid].Remove(tmpAlertInfo);
                            if (mapChartTechnicalAlertsToGuid[tmpChartGuid].Count == 0)
                            {
                                mapChartTechnicalAlertsToGuid.Remove(tmpChartGuid);
                            }
                        }
                    }
                    else if (tmpAlertInfo.AlertType == AlertType.ORDER)
                    {
                        if (mapChartOrderAlertsById.ContainsKey(tmpAlertInfo.ID))
                        {
                            mapChartOrderAlertsById.Remove(tmpAlertInfo.ID);
                        }
                    }
                    else if (tmpAlertInfo.AlertType == AlertType.TREND)
                    {
                        string tmpChartGuid = ((TrendAlertEquation)tmpAlertInfo.EquationDescriptionInfo).ChartGuid;
                        if (mapChartAlertsToGuid.ContainsKey(tmpChartGuid) && mapChartAlertsToGuid[tmpChartGuid].Contains(tmpAlertInfo))
                        {
                            mapChartAlertsToGuid[tmpChartGuid].Remove(tmpAlertInfo);
                            if (mapChartAlertsToGuid[tmpChartGuid].Count == 0)
                            {
                                mapChartAlertsToGuid.Remove(tmpChartGuid);
                            }
                        }
                    }

                    // The ID is added once, the same rule AddAlertInfo keeps.
                    if (!lstExpiredAlerts.Contains(tmpAlertInfo.ID))
                    {
                        lstExpiredAlerts.Add(tmpAlertInfo.ID);
                    }
                }

                return needsRefresh;
            }

            /// <summary>
            /// Case-sensitive scan over every cached trend alert; a null or empty ID returns false.
            /// </summary>
            public bool CheckAlertExistsByDrawingID(string drawingID)
            {
                if (string.IsNullOrEmpty(drawingID))
                {
                    return false;
                }

                foreach (clsAlertInfo tmpAlert in mapAlertInformation.Values)
                {
                    if (tmpAlert.AlertType == AlertType.TREND)
                    {
                        if (((TrendAlertEquation)tmpAlert.EquationDescriptionInfo).DrawingID == drawingID)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// History cache with two maps: history ID to item, and alert ID to that alert's history
        /// IDs. IDs are random numbers made locally, so an item gets a new ID each time it is
        /// added.
        /// </summary>
        public class AlertsHistoryHolder
        {
            Dictionary<string, List<string>> alertIdHistoryId;
            Dictionary<string, clsAlertHistoryInfo> historyIdAlertHistory;
            private Random rand;

            public AlertsHistoryHolder()
            {
                rand = new Random();
                alertIdHistoryId = new Dictionary<string, List<string>>();
                historyIdAlertHistory = new Dictionary<string, clsAlertHistoryInfo>();
            }

            /// <summary>
            /// Gives the item a fresh unique ID before storing it, replacing any ID it had. The
            /// item's Parent must be set, because its ID is the key of the second map.
            /// </summary>
            public void AddAlertHistoryInfo(clsAlertHistoryInfo alertHistoryInfo)
            {
                alertHistoryInfo.ID = GetNewID();
                if (!historyIdAlertHistory.ContainsKey(alertHistoryInfo.ID))
                {
                    historyIdAlertHistory.Add(alertHistoryInfo.ID, alertHistoryInfo);
                }
                else
                {
                    historyIdAlertHistory[alertHistoryInfo.ID] = alertHistoryInfo;
                }

                if (!alertIdHistoryId.ContainsKey(alertHistoryInfo.Parent.ID))
                {
                    List<string> lstAlertchartGuidsHistory = new List<string>();
                    lstAlertchartGuidsHistory.Add(alertHistoryInfo.ID);
                    alertIdHistoryId.Add(alertHistoryInfo.Parent.ID, lstAlertchartGuidsHistory);
                }
                else
                {
                    if (!alertIdHistoryId[alertHistoryInfo.Parent.ID].Contains(alertHistoryInfo.ID))
                    {
                        alertIdHistoryId[alertHistoryInfo.Parent.ID].Add(alertHistoryInfo.ID);
                    }
                }
            }

            public List<clsAlertHistoryInfo> GetAllAlerts()
            {
                return new List<clsAlertHistoryInfo>(historyIdAlertHistory.Values);
            }

            /// <summary>
            /// Draws random numbers from 0 to 9,999,999 until one isn't in use and returns it as
            /// text; an exception gives the fixed fallback string instead.
            /// </summary>
            private string GetNewID()
            {
                try
                {
                    string tmpNewID;
                    do
                    {
                        tmpNewID = ConversionUtils.ToString(rand.Next(10000000));
                    } while (historyIdAlertHistory.ContainsKey(tmpNewID));
                    return tmpNewID;
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }

                return "ALERT_HISTORY_ID_PLACEHOLDER";
            }

            /// <summary>
            /// Adds each pushed history item through AddAlertHistoryInfo, so each gets a new local
            /// ID.
            /// </summary>
            public void UpdateAlertsHistoryAfterRealTimeUpdate(List<clsAlertHistoryInfo> lstNewHistory)
            {
                foreach (clsAlertHistoryInfo tmpHistoryInfo in lstNewHistory)
                {
                    AddAlertHistoryInfo(tmpHistoryInfo);
                }
            }

            public void AlertDeletedOrUpdated(string alertID)
            {
                AlertDeletedOrUpdated(new List<string> { alertID });
            }

            /// <summary>
            /// Removes the alerts' history entries from both maps, then asks the service's history
            /// listeners to repopulate; unknown IDs are skipped.
            /// </summary>
            public void AlertDeletedOrUpdated(List<string> alertsIds)
            {
                foreach (string tmpId in alertsIds)
                {
                    DeleteAlertHistory(tmpId);
                    alertIdHistoryId.Remove(tmpId);
                }
                Instance.AlertsHistoryListeners_PopulateAlerts();
            }

            /// <summary>
            /// Removes the alert's history items from the item map; the caller then drops the
            /// alert's own entry from the ID map.
            /// </summary>
            private void DeleteAlertHistory(string alertID)
            {
                if (!alertIdHistoryId.ContainsKey(alertID))
                {
                    return;
                }

                foreach (string tmpHistoryId in alertIdHistoryId[alertID])
                {
                    historyIdAlertHistory.Remove(tmpHistoryId);
                }
            }
        }

        #endregion
    }
}
