/*
 * Keeps one shared cache of smart orders, which are broker orders linked to alerts and loaded
 * through SmartOrderLoader, plus a per-symbol index of alerts that could take a smart order but
 * have none yet. Add, update, delete and refresh requests return at once and run on thread-pool
 * threads through delegate BeginInvoke. After a successful server change they reload the whole
 * cache on that worker, then send listener updates and message boxes to MainForm's UI thread with
 * Invoke or BeginInvoke. Each reload swaps the dictionaries by reference and then rebuilds the
 * eligible-alert index, which reads the newly loaded by-alert dictionary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.SmartOrder;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive_Properties;
using TickerChartLive.Views.Dialogs.Trading;

namespace TickerChartLive.Services.SmartOrder
{
    /// <summary>
    /// Single shared instance, built on first access to Instance; Dispose clears it, so the next
    /// access builds a fresh one with empty caches.
    /// </summary>
    public class SmartOrdersService
    {
        /// <summary>
        /// Filled only from a successful load, which replaces the whole dictionary rather than
        /// editing it; GetAllSmartOrders reads its values.
        /// </summary>
        private Dictionary<string, clsSmartOrderInfo> dicSmartOrdersByAlertId;
        private Dictionary<string, clsSmartOrderInfo> dicSmartOrdersById;
        /// <summary>
        /// Keyed by an alert's only symbol, each entry listing that symbol's eligible alerts;
        /// rebuilt from scratch after every successful load.
        /// </summary>
        private Dictionary<string, List<clsAlertInfo>> dicAlertsThatAllowsSmartOrderButDoNotHaveOne;
        private List<string> lstExpiredSmartOrders;
        private static SmartOrdersService _instance;
        private SmartOrderLoader loader;
        /// <summary>
        /// Screens notified on the UI thread to show or hide a loading image, repopulate, or handle
        /// disposal.
        /// </summary>
        private List<ISmartOrdersListeners> listeners;

        public static SmartOrdersService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SmartOrdersService();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The caches stay empty until the first successful load.
        /// </summary>
        private SmartOrdersService()
        {
            dicSmartOrdersByAlertId = new Dictionary<string, clsSmartOrderInfo>();
            dicSmartOrdersById = new Dictionary<string, clsSmartOrderInfo>();
            dicAlertsThatAllowsSmartOrderButDoNotHaveOne = new Dictionary<string, List<clsAlertInfo>>();
            lstExpiredSmartOrders = new List<string>();
            listeners = new List<ISmartOrdersListeners>();
            loader = new SmartOrderLoader();
        }

        #region threaded operations
        public delegate void DelegateAfterUpdateSmartOrder(LoaderResponse<bool> response);
        /// <summary>
        /// Returns at once; the callback is posted to the UI thread only after the server update
        /// and any reload have finished, so it sees the refreshed cache.
        /// </summary>
        public void UpdateSmartOrder(clsSmartOrderInfo smartOrder, DelegateAfterUpdateSmartOrder callBack)
        {
            new Action<clsSmartOrderInfo, DelegateAfterUpdateSmartOrder>(UpdateSmartOrderOnThisThread).BeginInvoke(smartOrder, callBack, null, null);
        }

        /// <summary>
        /// Runs on whichever thread calls it: a worker from UpdateSmartOrder, or the caller's own
        /// thread from HandleAlertPushRealTime with a null callback.
        /// </summary>
        private void UpdateSmartOrderOnThisThread(clsSmartOrderInfo smartOrder, DelegateAfterUpdateSmartOrder callBack)
        {
            try
            {
                LoaderResponse<bool> response = loader.UpdateSmartOrder(smartOrder);
                if (response.IsSuccess)
                {
                    // Passing true makes listeners repopulate and also asks AlertsService to
                    // repopulate its alert screens.
                    RefreshSmartOrdersOnThisThread(true);
                }
                if (callBack != null)
                {
                    TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                if (callBack != null)
                {
                    // After an exception the callback still runs, with a response built from three
                    // false arguments.
                    TcAppSharedMethods.MainForm.BeginInvoke(callBack, new LoaderResponse<bool>(false, false, false));
                }
            }
        }

        public delegate void DelegateAfterAddSmartOrder(LoaderResponse<bool> response);
        /// <summary>
        /// Same flow as UpdateSmartOrder: server add, full reload on success, then the callback on
        /// the UI thread.
        /// </summary>
        public void AddSmartOrder(clsSmartOrderInfo smartOrder, DelegateAfterAddSmartOrder callBack)
        {
            new Action<clsSmartOrderInfo, DelegateAfterAddSmartOrder>(AddSmartOrderOnThisThread).BeginInvoke(smartOrder, callBack, null, null);
        }
        private void AddSmartOrderOnThisThread(clsSmartOrderInfo smartOrder, DelegateAfterAddSmartOrder callBack)
        {
            LoaderResponse<bool> response = loader.AddSmartOrder(smartOrder);
            if (response.IsSuccess)
            {
                RefreshSmartOrdersOnThisThread(true);
            }
            if (callBack != null)
            {
                TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
            }
        }

        /// <summary>
        /// Fire-and-forget; nothing is returned to the caller, and errors appear only as a message
        /// box.
        /// </summary>
        public void DeleteSmartOrderWithAlertInNewThread(clsAlertInfo alertInfo)
        {
            new Action<clsAlertInfo>(DeleteSmartOrderWithAlert).BeginInvoke(alertInfo, null, null);
        }

        /// <summary>
        /// Order matters: the alert is marked as deleting, then the smart order is deleted on the
        /// server, then the alert, then both caches are reloaded. An expired session at either
        /// server call stops the flow without any message. If the smart order delete fails, an
        /// error box is shown and the alert is left in place.
        /// </summary>
        private void DeleteSmartOrderWithAlert(clsAlertInfo alertInfo)
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingByChart))
            {
                return;
            }
            AlertsService.Instance.SetSmartOrderWithAlertInDeletingState(alertInfo);
            clsSmartOrderInfo smartOrder = GetSmartOrderByAlertId(alertInfo.ID);
            LoaderResponse<bool> deleteSmartOrderResponse = loader.DeleteSmartOrder(smartOrder.ID);
            if (deleteSmartOrderResponse.IsSessionExpired)
            {
                return;
            }
            if (!deleteSmartOrderResponse.IsSuccess)
            {
                // This message box is raised on the UI thread through MainForm.Invoke.
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
                {
                    // Invoke blocks this worker until the delegate has run on the UI thread, so
                    // the return below happens after the box call returns.
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("File Delete", 0), "", TcTextTranslation.ArabizingFormText("ServerErrorMessage", 181)), TcAppSharedMethods.MainForm, false);
                }));
                return;
            }
            // Reached only after the smart order delete succeeded; any failure here other than an
            // expired session still goes on to the reloads below.
            LoaderResponse<bool> deleteAlertResponse = AlertsService.Instance.DeleteAlertOnThisThread(alertInfo.ID);
            if (deleteAlertResponse.IsSessionExpired)
            {
                return;
            }
            // Passing false keeps alert screens from being repopulated here, because
            // RefreshAlertsOnThisThread runs next.
            RefreshSmartOrdersOnThisThread(false);
            AlertsService.Instance.RefreshAlertsOnThisThread(false);
        }

        public void DeleteSmartOrder(string smartOrderId)
        {
            new Action<string>(DeleteSmartOrderOnThisThread).BeginInvoke(smartOrderId, null, null);
        }

        /// <summary>
        /// The result goes to AfterDeleteSmartOrder on the UI thread whether or not it succeeded,
        /// and only after any reload has finished.
        /// </summary>
        private void DeleteSmartOrderOnThisThread(string smartOrderId)
        {
            LoaderResponse<bool> response = DeleteSmartOrderOnThisThreadWithoutActions(smartOrderId);
            if (response.IsSuccess)
            {
                RefreshSmartOrdersOnThisThread(true);
            }
            TcAppSharedMethods.MainForm.BeginInvoke(new Action<LoaderResponse<bool>>(AfterDeleteSmartOrder), response);
        }

        /// <summary>
        /// Synchronous server delete with no reload and no UI, so callers must refresh the cache
        /// themselves afterwards.
        /// </summary>
        public LoaderResponse<bool> DeleteSmartOrderOnThisThreadWithoutActions(string smartOrderId)
        {
            return loader.DeleteSmartOrder(smartOrderId);
        }

        /// <summary>
        /// Runs on the UI thread and stays silent on success or an expired session; any other
        /// failure shows a server error box.
        /// </summary>
        private void AfterDeleteSmartOrder(LoaderResponse<bool> response)
        {
            if (response.IsSuccess)
            {
                return;
            }
            if (response.IsSessionExpired)
            {
                return;
            }
            MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("NotificationErrorAddingAlertHeader", 0), "", TcTextTranslation.ArabizingFormText("ServerErrorMessage", 181)), TcAppSharedMethods.MainForm, false);
        }

        /// <summary>
        /// Asynchronous wrapper; applyForAlerts is passed through to decide whether alert screens
        /// repopulate as well.
        /// </summary>
        public void RefreshSmartOrders(bool applyForAlerts)
        {
            new Action<bool>(RefreshSmartOrdersOnThisThread).BeginInvoke(applyForAlerts, null, null);
        }

        /// <summary>
        /// Synchronous on the caller's thread and skipped when no broker is connected; it updates
        /// the caches without the loading image or listener repopulation. The confirmation dialog
        /// for orders from another account can still appear.
        /// </summary>
        public void RefreshSmartOrdersWithoutShowingItToUser()
        {
            if (!BrokersController.IsConnectedWithBroker())
            {
                return;
            }
            // On failure the previous cache is kept unchanged.
            LoaderResponse<LoadSmartOrderParsedData> loadSmartOrdersResponse = loader.LoadSmartOrders();
            if (!loadSmartOrdersResponse.IsSuccess)
            {
                return;
            }
            dicSmartOrdersByAlertId = loadSmartOrdersResponse.Data.DicSmartOrdersByAlertId;
            dicSmartOrdersById = loadSmartOrdersResponse.Data.DicSmartOrdersById;
            lstExpiredSmartOrders = loadSmartOrdersResponse.Data.ListExpiredSmartOrders;
            HandleSmartOrdersFromAnotherAccount(loadSmartOrdersResponse.Data.DeleteSmartOrderTraderType, loadSmartOrdersResponse.Data.LstSmartOrdersToDelete);
            CollectAlertsThatAllowsSmartOrderBuyDoNotHaveOne();
        }

        /// <summary>
        /// The loading image is shown before the load and hidden in finally, so it is removed even
        /// when the load fails or throws. On a failed load listeners are not repopulated. Each
        /// Invoke blocks this worker until the UI thread has run the call.
        /// </summary>
        private void RefreshSmartOrdersOnThisThread(bool applyForAlerts)
        {
            try
            {
                TcAppSharedMethods.MainForm.Invoke(new Action(SmartOrdersListeners_ShowLoadingImage));
                LoaderResponse<LoadSmartOrderParsedData> loadSmartOrdersResponse = loader.LoadSmartOrders();
                if (loadSmartOrdersResponse.IsSuccess)
                {
                    dicSmartOrdersByAlertId = loadSmartOrdersResponse.Data.DicSmartOrdersByAlertId;
                    dicSmartOrdersById = loadSmartOrdersResponse.Data.DicSmartOrdersById;
                    lstExpiredSmartOrders = loadSmartOrdersResponse.Data.ListExpiredSmartOrders;
                    // May block here on a modal question before listeners are repopulated.
                    HandleSmartOrdersFromAnotherAccount(loadSmartOrdersResponse.Data.DeleteSmartOrderTraderType, loadSmartOrdersResponse.Data.LstSmartOrdersToDelete);
                    // Must come after dicSmartOrdersByAlertId is assigned, because the index
                    // leaves out alerts that already have a smart order.
                    CollectAlertsThatAllowsSmartOrderBuyDoNotHaveOne();
                    TcAppSharedMethods.MainForm.Invoke(new Action<bool>(SmartOrdersListeners_PopulateSmartOrders), applyForAlerts);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                TcAppSharedMethods.MainForm.Invoke(new Action(SmartOrdersListeners_HideLoadingImage));
            }
        }

        /// <summary>
        /// When the loader reports smart orders to delete, asks the user on the UI thread. Yes
        /// opens a dialog to delete that list. Any other answer ends the broker session: a full
        /// disconnect that shows the login dialog for Alnora Capital package subscribers, otherwise
        /// a broker logout. The reason text depends on the trader type, and types not listed leave
        /// it empty.
        /// </summary>
        private static void HandleSmartOrdersFromAnotherAccount(SmartOrderTraderType deleteSmartOrderTraderType, List<string> lstSmartOrdersToDelete)
        {
            // An empty list means no other-account orders, so no dialog appears.
            if (lstSmartOrdersToDelete.Count < 1)
            {
                return;
            }
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate
                                                 {
                                                     string reason = "";
                                                     if (deleteSmartOrderTraderType == SmartOrderTraderType.TradeArabyOnline)
                                                     {
                                                         reason = TcTextTranslation.ArabizingFormText("TradeArabyOnline", 8);
                                                     }
                                                     else if (deleteSmartOrderTraderType == SmartOrderTraderType.RalbevanOnline)
                                                     {
                                                         reason = TcTextTranslation.ArabizingFormText("RalbevanOnline", 4);
                                                     }
                                                     else if (deleteSmartOrderTraderType == SmartOrderTraderType.SaudiRalmefenOnline)
                                                     {
                                                         reason = TcTextTranslation.ArabizingFormText("SaudiRalmefenOnline", 6);
                                                     }
                                                     else if (deleteSmartOrderTraderType == SmartOrderTraderType.ChartVolumeProBrokerage)
                                                     {
                                                         reason = TcTextTranslation.ArabizingFormText("ChartVolumeProBrokerages", 23);
                                                     }
                                                     else if (deleteSmartOrderTraderType == SmartOrderTraderType.FulkTradeOnline)
                                                     {
                                                         reason = TcTextTranslation.ArabizingFormText("FulkTradeOnline", 25);
                                                     }

                                                     string brokerName = BrokersController.GetBrokerName();

                                                     // For example, TradeArabyOnline with broker name B
                                                     // gives the translated "TradeArabyOnline" text as
                                                     // {0} and B as {1}, joined with an HTML line break
                                                     // before the quoted name.
                                                     string text = String.Format(TcTextTranslation.ArabizingFormText("{0} that related to<br>\"{1}\"", 16), reason, brokerName);

                                                     DialogResult dr = MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("NotificationQuestionHeader", 0), "", text, TcTextTranslation.ArabizingFormText("CancelText", 18), String.Format(TcTextTranslation.ArabizingFormText("LogoutFromBroker", 135), BrokersController.GetBrokerName())), TcAppSharedMethods.MainForm, false);

                                                     // Only an explicit Yes keeps the session; closing
                                                     // the box falls into the logout branch.
                                                     if (dr == DialogResult.Yes)
                                                     {
                                                         // ShowDialog is modal, so the UI thread and the
                                                         // worker waiting on Invoke block until the dialog
                                                         // closes.
                                                         new DeleteSeveralSmartOrdersDialog(lstSmartOrdersToDelete).ShowDialog(TcAppSharedMethods.MainForm);
                                                     }
                                                     else
                                                     {
                                                         if (CurrentSubscriptionsService.Instance.IsSubscribedToAlnoraCaptialPackage)
                                                         {
                                                             Login.LoginService.Instance.DisconnectWithShowLoginDialog(new Login.DisconnectRequestedByUser(false));
                                                         }
                                                         else
                                                         {
                                                             BrokersController.Logout();
                                                         }
                                                     }
                                                 }));
        }
        #endregion
        #region Utilities

        /// <summary>
        /// An alert qualifies if it is not FollowUpDeep or TimerAlert, has no smart order yet, has
        /// exactly one symbol the broker may trade, and is not deleted, paused or expired. Alerts
        /// are grouped by that symbol, so two eligible alerts on one symbol give one key with a
        /// list of two.
        /// </summary>
        private void CollectAlertsThatAllowsSmartOrderBuyDoNotHaveOne()
        {
            // A new dictionary is assigned before the broker checks, so stale entries are cleared
            // even when the method returns early.
            dicAlertsThatAllowsSmartOrderButDoNotHaveOne = new Dictionary<string, List<clsAlertInfo>>();
            if (!BrokersController.IsConnectedWithBroker() || !BrokersController.IsSmartOrderSupported())
            {
                return;
            }
            foreach (clsAlertInfo alertInfo in AlertsService.Instance.Alerts.GetAllAlerts())
            {
                if (alertInfo.AlertType != AlertType.FollowUpDeep &&
                    alertInfo.AlertType != AlertType.TimerAlert
                    && !dicSmartOrdersByAlertId.ContainsKey(alertInfo.ID)
                    && alertInfo.Symbols != null
                    && alertInfo.Symbols.Length == 1
                    && BrokersController.IsCompanyIsAllowedToTrade(alertInfo.Symbols[0])
                    && !alertInfo.IsDeleted
                    && !alertInfo.IsPaused
                    && !alertInfo.IsExpired)
                {
                    string symbol = alertInfo.Symbols[0];
                    if (!dicAlertsThatAllowsSmartOrderButDoNotHaveOne.ContainsKey(symbol))
                    {
                        dicAlertsThatAllowsSmartOrderButDoNotHaveOne.Add(symbol, new List<clsAlertInfo>());
                    }
                    dicAlertsThatAllowsSmartOrderButDoNotHaveOne[symbol].Add(alertInfo);
                }
            }
        }

        /// <summary>
        /// Returns null for a null or empty id, or an id with no cached smart order.
        /// </summary>
        public clsSmartOrderInfo GetSmartOrderByAlertId(string alertId)
        {
            if (!string.IsNullOrEmpty(alertId) && dicSmartOrdersByAlertId.ContainsKey(alertId))
            {
                return dicSmartOrdersByAlertId[alertId];
            }
            return null;
        }

        public clsSmartOrderInfo GetSmartOrder(string smartOrderId)
        {
            if (!string.IsNullOrEmpty(smartOrderId) && dicSmartOrdersById.ContainsKey(smartOrderId))
            {
                return dicSmartOrdersById[smartOrderId];
            }
            return null;
        }

        /// <summary>
        /// Returns a copy, so callers can iterate it while a reload replaces the dictionary.
        /// </summary>
        public List<clsSmartOrderInfo> GetAllSmartOrders()
        {
            return new List<clsSmartOrderInfo>(dicSmartOrdersByAlertId.Values);
        }

        /// <summary>
        /// Returns a copy of the expired ids from the last successful load.
        /// </summary>
        public List<string> GetAllExpiredSmartOrders()
        {
            return new List<string>(lstExpiredSmartOrders);
        }

        /// <summary>
        /// Looser than the index built above: it also needs the user logged in, but allows
        /// TimerAlert and does not check existing smart orders or the deleted, paused or expired
        /// state. The broker's tradable-symbol check runs only after every other condition passes.
        /// </summary>
        public bool IsAlertAllowedToHaveSmartOrder(clsAlertInfo alertInfo)
        {
            if (alertInfo.AlertType != AlertType.FollowUpDeep
                && alertInfo.Symbols != null
                && alertInfo.Symbols.Length == 1
                && BrokersController.IsConnectedWithBroker()
                && BrokersController.IsLoggedIn()
                && BrokersController.IsSmartOrderSupported())
            {
                return BrokersController.IsCompanyIsAllowedToTrade(alertInfo.Symbols[0]);
            }
            return false;
        }

        /// <summary>
        /// Handles a triggered alert while logged in. ApplySmartOrder takes the smart order by ref
        /// and may replace it; its return value sets SUCCESS or FAILED. The achieved time and price
        /// are stored before saving.
        /// </summary>
        public void HandleAlertPushRealTime(clsAlertInfo alertInfo, DateTime achievedTime, string achievedPrice)
        {
            if (!BrokersController.IsLoggedIn())
            {
                return;
            }
            var smartOrder = GetSmartOrderByAlertId(alertInfo.ID);
            string orderId;
            var smartOrderOrderStatus = BrokersController.ApplySmartOrder(alertInfo, ref smartOrder, out orderId)
                ? SmartOrderStatus.SUCCESS
                : SmartOrderStatus.FAILED;
            smartOrder.OrderStatus = smartOrderOrderStatus;
            smartOrder.OrderID = orderId;
            smartOrder.AchievedDate = achievedTime;
            smartOrder.AchievedPrice = achievedPrice;
            // Runs on the current thread, so the caller waits for the server update and the full
            // reload.
            UpdateSmartOrderOnThisThread(smartOrder, null);
        }

        #endregion

        #region Property

        /// <summary>
        /// True when at least one symbol has an eligible alert without a smart order.
        /// </summary>
        public bool UserHaveAlertsThatAllowsSmartOrder()
        {
            return dicAlertsThatAllowsSmartOrderButDoNotHaveOne.Count > 0;
        }

        /// <summary>
        /// Returns a copy of the symbols in the eligible-alert index.
        /// </summary>
        public IEnumerable<string> GetSymbolsWithAllowedAlertsForSmartOrder()
        {
            return new List<string>(dicAlertsThatAllowsSmartOrderButDoNotHaveOne.Keys);
        }

        /// <summary>
        /// Returns a copy, or an empty list rather than null for unknown, null or empty symbols.
        /// </summary>
        public IEnumerable<clsAlertInfo> GetAllowedAlertsForSmartOrder(string symbol)
        {
            if (!string.IsNullOrEmpty(symbol) && dicAlertsThatAllowsSmartOrderButDoNotHaveOne.ContainsKey(symbol))
            {
                return new List<clsAlertInfo>(dicAlertsThatAllowsSmartOrderButDoNotHaveOne[symbol]);
            }
            return new List<clsAlertInfo>();
        }

        #endregion

        #region Translation

        /// <summary>
        /// Returns null for any side other than BUY or SELL.
        /// </summary>
        public static string TranslateSmartOrderSide(SmartOrderSide side)
        {
            if (side == SmartOrderSide.BUY)
            {
                return TcTextTranslation.ArabizingFormText("Buy", 13);
            }
            if (side == SmartOrderSide.SELL)
            {
                return TcTextTranslation.ArabizingFormText("Sell", 12);
            }
            return null;
        }

        /// <summary>
        /// Returns null for any status outside the four handled here.
        /// </summary>
        public static string TranslateSmartOrderStatus(SmartOrderStatus status)
        {
            if (status == SmartOrderStatus.PENDING)
            {
                return TcTextTranslation.ArabizingFormText("OnWaitingStatus", 16);
            }
            if (status == SmartOrderStatus.SUCCESS)
            {
                return TcTextTranslation.ArabizingFormText("OrderCreatedSuccessfullyStatus", 17);
            }
            if (status == SmartOrderStatus.FAILED)
            {
                return TcTextTranslation.ArabizingFormText("FailedStatus", 18);
            }
            if (status == SmartOrderStatus.EXPIRED)
            {
                return TcTextTranslation.ArabizingFormText("Expired", 25);
            }
            return null;
        }

        /// <summary>
        /// Any type other than Limited is shown as Market.
        /// </summary>
        public static string TranslateSmartOrderType(SmartOrderType orderType)
        {
            if (orderType == SmartOrderType.Limited)
            {
                return TcTextTranslation.ArabizingFormText("Limited", 22);
            }
            return TcTextTranslation.ArabizingFormText("Market", 21);
        }

        #endregion

        #region listeners

        /// <summary>
        /// Called on the UI thread through Invoke; when applyForAlerts is true, alert screens are
        /// also repopulated, with false passed to them.
        /// </summary>
        public void SmartOrdersListeners_PopulateSmartOrders(bool applyForAlerts)
        {
            foreach (ISmartOrdersListeners listener in listeners)
            {
                listener.PopulateSmartOrders();
            }
            if (applyForAlerts)
            {
                AlertsService.Instance.AlertsListeners_PopulateAlerts(false);
            }
        }

        public void SmartOrdersListeners_ShowLoadingImage()
        {
            foreach (ISmartOrdersListeners listener in listeners)
            {
                listener.ShowLoadingImage();
            }
        }

        public void SmartOrdersListeners_HideLoadingImage()
        {
            foreach (ISmartOrdersListeners listener in listeners)
            {
                listener.HideLoadingImage();
            }
        }

        /// <summary>
        /// Iterates over a copy, so a listener may unregister itself during
        /// HandleSmartOrdersDisposed without breaking the loop.
        /// </summary>
        public void SmartOrdersListeners_HandleSmartOrdersDisposed()
        {
            foreach (ISmartOrdersListeners listener in new List<ISmartOrdersListeners>(listeners))
            {
                listener.HandleSmartOrdersDisposed();
            }
        }

        #endregion

        #region subscribing

        /// <summary>
        /// A listener already registered is not added again, so each one is notified once per
        /// event.
        /// </summary>
        public void RegisterSmartOrdersListenerScreen(ISmartOrdersListeners subscriber)
        {
            if (!listeners.Contains(subscriber))
            {
                listeners.Add(subscriber);
            }
        }

        public void UnRegisterSmartOrdersListenerScreen(ISmartOrdersListeners subscriber)
        {
            if (listeners.Contains(subscriber))
            {
                listeners.Remove(subscriber);
            }
        }

        /// <summary>
        /// Listeners are told first, then the shared instance is dropped; any remaining references
        /// still use this object's old state.
        /// </summary>
        public void Dispose()
        {
            SmartOrdersListeners_HandleSmartOrdersDisposed();
            _instance = null;
        }

        #endregion
        #region static helpers

        /// <summary>
        /// Builds "side quantity @ price", with the quantity formatted with no decimals. A Market
        /// order shows the translated "Market" instead of a price. For example, BUY, 1500 and
        /// Market give "Buy", the formatted 1500 and "Market" in the "{0} {1} @ {2}" template.
        /// </summary>
        public static string GetSmartOrderEquation(clsSmartOrderInfo smartOrderInfo)
        {
            string orderSide = TranslateSmartOrderSide(smartOrderInfo.OrderSide);
            string quantity = ConversionUtils.ToString(smartOrderInfo.Quantity, "N0");
            string price = smartOrderInfo.OrderType == SmartOrderType.Limited ? ConversionUtils.ToString(smartOrderInfo.OrderPrice) : TcTextTranslation.ArabizingFormText("Market", 21);
            return GetSmartOrderEquation(orderSide, quantity, price);
        }

        public static string GetSmartOrderEquation(string orderSide, string quantity, string price)
        {
            return String.Format(TcTextTranslation.ArabizingFormText(@"{0} {1} @ {2}", 30), orderSide, quantity, price);
        }

        /// <summary>
        /// Only FAILED adds the reason, giving "status - reason"; other statuses return the plain
        /// translation, which is null for unknown statuses.
        /// </summary>
        public static string GetSmartOrderStatusWithDetails(clsSmartOrderInfo smartOrderInfo)
        {
            string statusString = TranslateSmartOrderStatus(smartOrderInfo.OrderStatus);
            if (smartOrderInfo.OrderStatus == SmartOrderStatus.FAILED)
            {
                statusString = String.Format(TcTextTranslation.ArabizingFormText(@"{0} - {1}", 40), statusString, TranslateSmartOrderFailedMessage(smartOrderInfo.FailedReasonType));
            }
            return statusString;
        }

        #endregion

        /// <summary>
        /// Reason types not listed fall back to the generic creation-failure text.
        /// </summary>
        public static string TranslateSmartOrderFailedMessage(SmartOrderFailedReasonType smartOrderFailedReasonType)
        {
            switch (smartOrderFailedReasonType)
            {
                case SmartOrderFailedReasonType.FailedCreatingAnOrder:
                    return TcTextTranslation.ArabizingFormText("FailedCreatingAnOrder", 34);
                case SmartOrderFailedReasonType.FailedDueToAnExpiredSession:
                    return TcTextTranslation.ArabizingFormText("FailedDueToAnExpiredSession", 35);
                case SmartOrderFailedReasonType.FailedDueToInvalidSymbol:
                    return TcTextTranslation.ArabizingFormText("FailedDueToInvalidSymbol", 37);
                case SmartOrderFailedReasonType.FailedDueToInvalidQuantityAmount:
                    return TcTextTranslation.ArabizingFormText("FailedDueToInvalidQuantityAmount", 38);
                case SmartOrderFailedReasonType.FailedDueToInvalidPriceAmount:
                    return TcTextTranslation.ArabizingFormText("FailedDueToInvalidPriceAmount", 36);
                case SmartOrderFailedReasonType.FailedDueToLessBuyingPower:
                    return TcTextTranslation.ArabizingFormText("FailedDueToLessBuyingPower", 39);
                default:
                    return TcTextTranslation.ArabizingFormText("FailedCreatingAnOrder", 34);
            }
        }
    }
}
