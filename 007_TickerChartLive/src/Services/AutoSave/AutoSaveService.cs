/*
 * A lazily created singleton owns a shared Windows Forms timer that fires every five minutes and
 * auto-saves the application state. InitAutoSaveTimer must run before the start, stop and restart
 * methods, since they use the timer field directly. Each tick saves the chart center page and the
 * workspace page when they allow saving. It then copies settings into the application properties
 * for each feature the user is authorized for, writes the whole properties object, logs success
 * and hands a translated "Last auto save" label to the status bar. Any exception in a tick is
 * caught and logged, so the timer keeps ticking.
 */
using System;

using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Page;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartMDI;

namespace TickerChartLive.Services.AutoSave
{
    public class AutoSaveService
    {
        private static AutoSaveService _instance = null;

        /// <summary>
        /// Returns the single instance, creating it on the first read.
        /// </summary>
        public static AutoSaveService Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new AutoSaveService();
                return _instance;
            }
        }

        /// <summary>
        /// Static and shared by the instance; it stays null until InitAutoSaveTimer runs.
        /// </summary>
        private static System.Windows.Forms.Timer AutoSaveInternalTimer = null;

        private AutoSaveService()
        {

        }


        /// <summary>
        /// The interval is 300000 ms (5 × 60000), which is five minutes, and a new Windows Forms
        /// timer starts disabled, so StartAutoSaveTimer must follow.
        /// </summary>
        public void InitAutoSaveTimer()
        {
            AutoSaveInternalTimer = new System.Windows.Forms.Timer();
            AutoSaveInternalTimer.Tick += AutoSaveInternalPassed;
            AutoSaveInternalTimer.Interval = 5 * 60000;
        }

        public void StartAutoSaveTimer()
        {
            AutoSaveInternalTimer.Start();
        }

        public  void StopAutoSaveTimer()
        {
            AutoSaveInternalTimer.Stop();
        }

        /// <summary>
        /// Stopping and then starting resets the countdown, so the next tick comes a full five
        /// minutes after this call.
        /// </summary>
        public void ReStartAutoSaveTimer()
        {
            //Stop the timer
            StopAutoSaveTimer();
            //start it again
            StartAutoSaveTimer();
        }

        public void AutoSaveInternalPassed(object sender, EventArgs e)
        {
            try
            {
                // IsInitialized is tested first, so Instance is only read once the chart center
                // screen exists.
                if (ChartCenterScreen.IsInitialized && ChartCenterScreen.CanDoSave)
                    ChartCenterScreen.Instance.AutoSavePage();

                if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.SaveWorkspace))
                {
                    // The workspace is saved to the default page path only when the dock panel
                    // holds at least one window.
                    if (MDI.Instance.dockPanel.Contents.Count > 0)
                    {
                        if (MDI.Instance.PageManager.CanDoSavePage == true)
                            MDI.Instance.PageManager.SavePage(clsPage.DEFAULT_PAGE_PATH);
                    }
                }

                if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.IndicesTape))
                {
                    // The list is cleared and rebuilt from the toolbar controls, so it matches
                    // their current set and order instead of growing on every tick.
                    ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings.SelectedMarkets.Clear();
                    foreach (Views.Controls.MarketSummary.MarketSummaryControl control in MDI.Instance.ToolbarMarketSummaries)
                    {
                        ApplicationStateService.Instance.ApplicationProperties.MarketsSummariesSettings.SelectedMarkets.Add(control.MarketAbrv);
                    }
                }

                if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.MarketsTickerTape))
                {
                    ApplicationStateService.Instance.ApplicationProperties.TickerTapeProperties = (TickerChartLive_Properties.clsApplicationProperties_TickerTape)MDI.Instance.CustomTickerTape.Properties;
                }

                if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.AnnouncementsTape))
                {
                    ApplicationStateService.Instance.ApplicationProperties.AnnouncementsTapeProperties = MDI.Instance._AnnouncementsTapeControl.Properties;
                }

                if (Common.GlobalFlags.IsQuant == true)
                {
                    Views.Dialogs.BackTesting.StrategyBackTestingDialog.Instance.SaveProperties();
                }

                TcAppSharedMethods.CollectPropertiesFromExternalComponents();

                if (Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.SaveWorkspace))
                    ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.NewToolbarsLayout = MDI.Instance.ToolBarManager.ToolBarsLayout;

                // This runs only after every step above has updated the properties object, so one
                // write stores all of them.
                TickerChartLive_Properties.clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);

                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.AutoSavePropertiesSucceed);

                TcAppSharedMethods.MainForm_StatusBar.StartAutoSaveTimer(TcTextTranslation.ArabizingFormText ("Last auto save : ", 311));
            }

            catch (Exception ex)
            {
                // A failure skips the rest of this tick, including the success log and the status
                // bar update.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
    }
}
