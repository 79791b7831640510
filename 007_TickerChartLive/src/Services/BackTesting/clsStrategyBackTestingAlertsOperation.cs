/*
 * Holds the back-testing strategy alerts in memory and shows a modal dialog when a real-time alert
 * update arrives for one of them. CreateInstance builds the single shared object, and Init starts
 * a background refresh. The refresh replaces the alert dictionary from the loader, records its
 * count in the application properties, then marshals back to the main form's thread to repopulate
 * the alerts center and notify the strategy operation. PushRealTimeAlerts turns a payload into an
 * achieved-alert record and enriches it from the stored alert with the same ID. MainForm should be
 * set before any push; otherwise ShowAlert's Invoke fails and the error is only logged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common.ServerLogger;
using StreamHub;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.Alerts;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive_Properties;
using TickerChartLive.Loaders.BackTestingAlerts;

namespace TickerChartLive.Services.BackTesting
{
    public class clsStrategyBackTestingAlertsOperation
    {
        /// <summary>
        /// Lets onRefreshAlerts run asynchronously on a thread-pool thread through the delegate's
        /// BeginInvoke.
        /// </summary>
        private delegate void InvokeDelegate();
        /// <summary>
        /// Carries an achieved alert across to the form's UI thread through Control.Invoke.
        /// </summary>
        private delegate void ShowMessageDelegate(clsStrategyBackTestingAchievedAlertInfo achievedAlertInfo);

        private BackTestingAlertsLoader _BackTestingAlertsLoader;

        /// <summary>
        /// Swapped for a new dictionary on each refresh rather than edited in place.
        /// </summary>
        private Dictionary<string, clsStrategyBackTestingAlertInfo> lstAlertCollection;
        private static clsStrategyBackTestingAlertsOperation _Instance;
        private Form _MainForm;
        /// <summary>
        /// Serializes PushRealTimeAlerts; Invoke waits for the modal dialog to close, so the next
        /// push waits until the user dismisses the current alert.
        /// </summary>
        private object _syncRoot;

        #region Operations INTERFACES

        /// <summary>
        /// Gets the clsStrategyBackTestingAlertsOperation object
        /// </summary>
        public static clsStrategyBackTestingAlertsOperation Instance
        {
            // Stays null until CreateInstance has run.
            get
            {
                return _Instance;
            }
            private set
            {
                _Instance = value;
            }
        }

        #endregion

        #region CLASS CONSTRUCTORS

        /// <summary>
        /// A private constructor to prevent creating an instance of this class
        /// </summary>
        private clsStrategyBackTestingAlertsOperation()
        {
            // Empty until the first background refresh assigns the loaded alerts.
            lstAlertCollection = new Dictionary<string, clsStrategyBackTestingAlertInfo>();

            _syncRoot = new object();

            _BackTestingAlertsLoader = new BackTestingAlertsLoader();
        }

        /// <summary>
        /// Creates an instance of clsStrategyBackTestingAlertsOperation
        /// </summary>
        public static void CreateInstance()
        {
            // A second call replaces the previous instance and drops its loaded alerts.
            Instance = new clsStrategyBackTestingAlertsOperation();
        }

        #endregion
        /// <summary>
        /// Initializes the clsStrategyBackTestingAlertsOperation object
        /// </summary>
        public void Init()
        {
            // Returns at once; the alerts load on a background thread.
            RefreshAlerts();
        }

        #region CLASS INTERFACE

        public Form MainForm
        {
            // Write-only; used as the Invoke target in ShowAlert and as the dialog owner in
            // onShowMessage.
            set { _MainForm = value; }
        }

        public clsStrategyBackTestingAlertInfo GetAlertInfo(string alertId)
        {
            // Scans the values by ID instead of using the dictionary key, and returns the first
            // match; an unknown ID gives null.
            foreach (clsStrategyBackTestingAlertInfo alertInfo in lstAlertCollection.Values)
            {
                if (alertInfo.ID == alertId)
                {
                    return alertInfo;
                }
            }
            return null;
        }

        public List<clsStrategyBackTestingAlertInfo> GetAllBackTestingAlerts()
        {
            // Returns a copy, so callers cannot change the stored collection.
            return new List<clsStrategyBackTestingAlertInfo>(this.lstAlertCollection.Values);
        }

        /// <summary>
        /// Returns true as soon as one alert has a matching StrategyId; an empty collection gives
        /// false.
        /// </summary>
        public bool DoStrategyHaveAlerts(string strategyId)
        {
            foreach (clsStrategyBackTestingAlertInfo alertInfo in lstAlertCollection.Values)
            {
                if (alertInfo.StrategyId == strategyId)
                {
                    return true;
                }
            }
            return false;
        }

        public void RefreshAlerts()
        {
            try
            {
                new InvokeDelegate(onRefreshAlerts).BeginInvoke(null, null);
            }
            catch (Exception ex)
            {
                // Catches only failures to start the asynchronous call; errors inside
                // onRefreshAlerts are handled there.
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void onPopulateAlerts()
        {
            try
            {
                // The alerts center is repopulated only while it is open and not disposed.
                if (StrategyBackTestingAlertsCenterDialog.Instance != null && !StrategyBackTestingAlertsCenterDialog.Instance.IsDisposed)
                {
                    StrategyBackTestingAlertsCenterDialog.Instance.PopulateAlerts();
                }
                // Runs whether or not the dialog is open.
                cls_StrategyBackTesting_Operation.Instance.NotifyAlertsRefreshed();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void onRefreshAlerts()
        {
            // Reset first, so the collection is empty when watching is not allowed or the loader
            // throws.
            lstAlertCollection = new Dictionary<string, clsStrategyBackTestingAlertInfo>();

            try
            {
                // Without this permission, no alerts are loaded and the count recorded is 0.
                if (cls_StrategyBackTesting_Operation.Instance.IsBackTesting_Allow_Watch_AddAlert)
                {
                    lstAlertCollection = GetAllBackTestingStrategyAlerts();
                }
                ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.UserAlertsCount = lstAlertCollection.Count;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // Sits in finally so the UI is refreshed even after a failure, and uses
                // BeginInvoke because this code runs on a pool thread.
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(onPopulateAlerts));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="topic"></param>
        /// <param name="update"></param>
        public void PushRealTimeAlerts(string topic, JSONPayload update)
        {
            lock (_syncRoot)
            {
                try
                {
                    clsStrategyBackTestingAchievedAlertInfo alertInfo = new clsStrategyBackTestingAchievedAlertInfo();
                    alertInfo.ID = update.GetField(BackTestingAlertRecordField.ALERT_ID);
                    alertInfo.AchievedDateTime = update.GetField(BackTestingAlertRecordField.ALERT_DATE);
                    alertInfo.CompanySymbol = update.GetField(BackTestingAlertRecordField.SYMBOL);
                    alertInfo.Price = update.GetField(BackTestingAlertRecordField.PRICE);
                    alertInfo.Interval = update.GetField(BackTestingAlertRecordField.INTERVAL);
                    // Set only when the field equals bool.TrueString ("True") exactly; "true" or
                    // an empty value gives false.
                    alertInfo.IsCancelled = update.GetField(BackTestingAlertRecordField.IS_CANCELLED) == bool.TrueString;

                    alertInfo.ExitReason = update.GetField(BackTestingAlertRecordField.EXIT_REASON);

                    alertInfo.BackTestingSignalType = update.GetField(BackTestingAlertRecordField.BACK_TESTING_SIGNAL_TYPE);

                    // Alerts whose ID is not in the stored collection are built but never shown.
                    clsStrategyBackTestingAlertInfo alert = GetAlertInfo(alertInfo.ID);
                    if (alert != null)
                    {
                        alertInfo.AudioFile = alert.AudioFile;
                        alertInfo.StrategyId = alert.StrategyId;

                        // The stored alert's Send_Application flag decides whether the user sees a
                        // dialog.
                        if (alert.Send_Application)
                        {
                            ShowAlert(alertInfo);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }

        private void ShowAlert(clsStrategyBackTestingAchievedAlertInfo achievedAlertInfo)
        {
            try
            {
                ShowMessageDelegate showMessageDelegate = onShowMessage;
                // Invoke is synchronous, so this returns only after onShowMessage, and therefore
                // the modal dialog, has finished.
                _MainForm.Invoke(showMessageDelegate, new object[] { achievedAlertInfo });
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        private void onShowMessage(clsStrategyBackTestingAchievedAlertInfo achievedAlertInfo)
        {
            try
            {
                // Each achieved alert gets its own modal dialog, owned by the main form.
                ViewAlertsDialog dlg = new ViewAlertsDialog();
                dlg.AddAlert(achievedAlertInfo);
                dlg.ShowDialog(this._MainForm);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void Show_NotAllowed_AddAlert_Message()
        {
            // Shows a translated warning in a message box, owned by the shared main form, without
            // loading anything.
            MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("لمشاهدة إشارات الإستراتيجيات يجب أولا ترقية حسابك لأحدى الحزم المدفوعة", 0)
            , "", TcTextTranslation.ArabizingFormText("تحذير", 45)) , TcAppSharedMethods.MainForm, false);

        }
        #endregion

        #region LOADER INTERFACE

        private Dictionary<string, clsStrategyBackTestingAlertInfo> GetAllBackTestingStrategyAlerts()
        {
            var response = _BackTestingAlertsLoader.GetAllBackTestingStrategyAlerts();

            // A null or unsuccessful response becomes an empty dictionary, so the caller can read
            // Count.
            if (response == null || !response.IsSuccess)
            {
                return new Dictionary<string, clsStrategyBackTestingAlertInfo>();
            }

            return response.Data;
        }

        public TickerChartLive.Loaders.Base.LoaderResponse<bool> DeleteBackTestingStrategyAlert(string alertId)
        {
            // Passes straight to the loader; lstAlertCollection keeps the deleted alert until the
            // next RefreshAlerts.
            return _BackTestingAlertsLoader.DeleteBackTestingStrategyAlert(alertId);
        }

        public TickerChartLive.Loaders.Base.LoaderResponse<bool> SaveBackTestingStrategyAlert(clsStrategyBackTestingAlertInfo alertInfo)
        {
            // Like delete, this leaves the in-memory collection unchanged until a refresh.
            return _BackTestingAlertsLoader.SaveBackTestingStrategyAlert(alertInfo);
        }

        #endregion
    }
}
