/*
 * Two user controls that show community analysis data from AnalysisService through subscriber
 * callbacks. AnalysisFeedControl subscribes on Load and requests the page selected in its
 * pagination bar. It reloads on a timer unless a load is already in progress. Results can arrive
 * on any thread, so it marshals them to the UI thread before filling its container.
 * AnalysisNotificationsControl subscribes in its constructor, fills its container from the
 * service's notification list, newest first, on Load and whenever loading completes, and raises
 * NewNotificationAdded for each pushed notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Newtonsoft.Json;
using FenvoVo.CustomControls;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Community.Analysis;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    #region AnalysisFeedControl

    /// <summary>
    /// Subscribes to both feed and analysis-state callbacks, and unsubscribes from both when
    /// disposed.
    /// </summary>
    public class AnalysisFeedControl : UserControl, IAnalysisFeedSubscriber, IAnalysisSubscriber
    {
        private bool _IsChartCenter;
        /// <summary>
        /// Holds the most recent list published to the container.
        /// </summary>
        private List<AnalysisInfo> _LstAnalysisInfo;
        internal AnalysisFeedContainerControl ctrl_AnalysisFeedContainer;
        /// <summary>
        /// Created in the Load handler, so it is null until the control has loaded.
        /// </summary>
        private Timer _TimerDataAutoRefresh;
        private IContainer components = null;

        /// <summary>
        /// Only builds the UI here; subscribing, the timer and the first request are deferred to
        /// Load.
        /// </summary>
        public AnalysisFeedControl(bool isChartCenter = false)
        {
            _IsChartCenter = isChartCenter;
            _LstAnalysisInfo = new List<AnalysisInfo>();
            InitializeComponent();
            InitDesign();
            Load += ctrl_AnalysisFeed_Load;
            Disposed += ctrl_AnalysisFeed_Disposed;
        }

        private void InitDesign()
        {
            ctrl_AnalysisFeedContainer = new AnalysisFeedContainerControl(_IsChartCenter);
            // Choosing a page reloads the feed, and See More opens the portal.
            ctrl_AnalysisFeedContainer.paginationBar.PageSelectedEventHandler += PageSelectedEventHandler;
            ctrl_AnalysisFeedContainer.paginationBar.SeeMoreClickedEventHandler += SeeMoreClickedEventHandler;
            SuspendLayout();
            ctrl_AnalysisFeedContainer.Dock = DockStyle.Fill;
            ctrl_AnalysisFeedContainer.BackColor = System.Drawing.Color.Transparent;
            Controls.Add(ctrl_AnalysisFeedContainer);
            ResumeLayout(false);
        }

        /// <summary>
        /// Only sends a request; the data comes back later through AnalysisFeedRefreshed.
        /// </summary>
        public void LoadData()
        {
            if (IsDisposed)
            {
                return;
            }

            AnalysisService.Instance.RefreshAnalysisFeed(ctrl_AnalysisFeedContainer.paginationBar.SelectedPage);
        }

        /// <summary>
        /// Stopping and restarting the timer resets its interval, so the next automatic reload is a
        /// full interval away. The container is cleared and shows loading until data arrives.
        /// </summary>
        public void StartRefreshingAnalysisFeedMode()
        {
            _TimerDataAutoRefresh.Stop();
            _TimerDataAutoRefresh.Start();
            ctrl_AnalysisFeedContainer.ClearControls();
            ctrl_AnalysisFeedContainer.ShowLoadingImage();
        }

        /// <summary>
        /// Updates are dropped while the window handle is missing, because BeginInvoke needs a
        /// handle. BeginInvoke queues PublishData on the UI thread without waiting.
        /// </summary>
        public void AnalysisFeedRefreshed(List<AnalysisInfo> lstAnalysis)
        {
            if (!IsHandleCreated)
            {
                return;
            }
            BeginInvoke(new PublishAnalysisFeedInvoker(PublishData), lstAnalysis);
        }

        private delegate void PublishAnalysisFeedInvoker(List<AnalysisInfo> lstAnalysis);

        /// <summary>
        /// The handle is checked again because the queued call may run after the handle is gone.
        /// The finally block hides the loading image even if filling throws.
        /// </summary>
        private void PublishData(List<AnalysisInfo> lstAnalysis)
        {
            try
            {
                if (IsHandleCreated)
                {
                    ctrl_AnalysisFeedContainer.ShowLoadingImage();
                    _LstAnalysisInfo = lstAnalysis;
                    ctrl_AnalysisFeedContainer.FillAnalysis(_LstAnalysisInfo);
                }
            }
            finally
            {
                if (IsHandleCreated)
                {
                    ctrl_AnalysisFeedContainer.HideLoadingImage();
                }
            }
        }

        private void StartAutoRefreshTimer()
        {
            _TimerDataAutoRefresh = new Timer();
            // The Tick event fires on the UI thread.
            _TimerDataAutoRefresh.Interval = 600 * 1000; //10 minutes
            _TimerDataAutoRefresh.Tick += _TimerDataAutoRefresh_Tick;
            _TimerDataAutoRefresh.Enabled = true;
        }

        /// <summary>
        /// Occurs when System Timer.
        /// </summary>
        private void _TimerDataAutoRefresh_Tick(object sender, EventArgs e)
        {
            // A tick during a load is skipped, so requests do not overlap.
            if (ctrl_AnalysisFeedContainer.InLoadingState)
            {
                return;
            }
            LoadData();
        }

        /// <summary>
        /// Real-time pushes are ignored here; the feed changes only on reloads and state updates.
        /// </summary>
        public void HandleAnalysisPushRealTime(AnalysisInfo analysisInfo, bool isNew, bool isEdited, bool isDeleted)
        {
        }

        /// <summary>
        /// Passes the updated analysis to the container to change the matching entry.
        /// </summary>
        public void AnalysisStateUpdated(AnalysisInfo updateAnalysis)
        {
            ctrl_AnalysisFeedContainer.UpdateAnalysisInfo(updateAnalysis);
        }

        /// <summary>
        /// Opens the portal's root link with language "en"; errors are logged and swallowed.
        /// </summary>
        private void SeeMoreClickedEventHandler(object sender, EventArgs e)
        {
            try
            {
                var url = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal, "en");
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(url);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// raised when user pressed on a special page in the pagination bar
        /// </summary>
        private void PageSelectedEventHandler(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Subscribing comes before the first LoadData, so the response from that request reaches
        /// this control.
        /// </summary>
        private void ctrl_AnalysisFeed_Load(object sender, EventArgs e)
        {
            AnalysisService.Instance.RegisterSubscriber(this);
            AnalysisService.Instance.RegisterAnalysisFeedSubscriber(this);
            StartAutoRefreshTimer();
            LoadData();
        }

        /// <summary>
        /// The null-conditional calls cover controls disposed without ever loading, where the timer
        /// was never created.
        /// </summary>
        private void ctrl_AnalysisFeed_Disposed(object sender, EventArgs e)
        {
            AnalysisService.Instance.RemoveSubscriber(this);
            AnalysisService.Instance.RemoveAnalysisFeedSubscriber(this);
            _TimerDataAutoRefresh?.Stop();
            _TimerDataAutoRefresh?.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(1858, 856);
            this.ResumeLayout(false);
        }
    }

    #endregion

    #region AnalysisNotificationsControl

    public class AnalysisNotificationsControl : UserControl, IAnalysisNotificationsSubscriber
    {
        #region Events

        /// <summary>
        /// A private backing delegate with explicit add and remove accessors; it is invoked only
        /// from NewNotification.
        /// </summary>
        private EventHandler NewNotificationAddedEventHandler;
        public event EventHandler NewNotificationAdded
        {
            add { NewNotificationAddedEventHandler += value; }
            remove { NewNotificationAddedEventHandler -= value; }
        }

        #endregion

        private bool _IsChartCenter;
        internal AnalysisNotificationContainerControl ctrl_AnalysisNotificationContainer;
        private IContainer components = null;
        /// <summary>
        /// Unlike the feed control, it subscribes in the constructor, so it can receive callbacks
        /// before it loads; OnDisposed unsubscribes.
        /// </summary>
        public AnalysisNotificationsControl(bool isChartCenter = false)
        {
            _IsChartCenter = isChartCenter;
            InitializeComponent();
            InitDesign();
            AnalysisService.Instance.RegisterAnalysisNotificationsSubscriber(this);
            Load += OnLoad;
            Disposed += OnDisposed;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            PublishData();
        }

        private void OnDisposed(object sender, EventArgs e)
        {
            AnalysisService.Instance.RemoveAnalysisNotificationsSubscriber(this);
        }
        private void InitDesign()
        {
            ctrl_AnalysisNotificationContainer = new AnalysisNotificationContainerControl(_IsChartCenter);
            SuspendLayout();
            ctrl_AnalysisNotificationContainer.Dock = DockStyle.Fill;
            Controls.Add(ctrl_AnalysisNotificationContainer);
            ResumeLayout(false);
        }

        /// <summary>
        /// The container is cleared before the disposed check, and the reload arrives later through
        /// the loading callbacks.
        /// </summary>
        public void LoadData()
        {
            ctrl_AnalysisNotificationContainer.ClearControls();
            if (IsDisposed)
            {
                return;
            }
            AnalysisService.Instance.RefreshAnalysisNotifications();
        }

        /// <summary>
        /// The container decides whether the notification must be marked as read, and the event is
        /// raised after every addition.
        /// </summary>
        public void NewNotification(AnalysisNotificationInfo notificationInfo, out bool needToMarkAsRead)
        {
            ctrl_AnalysisNotificationContainer.AddAnalysisNotification(notificationInfo, out needToMarkAsRead);
            this.NewNotificationAddedEventHandler?.Invoke(this, EventArgs.Empty);
        }

        public void LoadingAnalysisNotificationsStarted()
        {
            ctrl_AnalysisNotificationContainer.ShowLoadingImage();
        }

        /// <summary>
        /// Copies the service's list so sorting does not reorder it. The comparison uses y against
        /// x, so the order is descending: a 10:00 notification goes before a 09:00 one.
        /// </summary>
        public void PublishData()
        {
            try
            {
                if (IsHandleCreated)
                {
                    ctrl_AnalysisNotificationContainer.ShowLoadingImage();
                    var lstAnalysisNotifications = new List<AnalysisNotificationInfo>(AnalysisService.Instance.LstAnalysisNotifications);
                    lstAnalysisNotifications.Sort((x, y) => y.CreatedAt.ToOADate().CompareTo(x.CreatedAt.ToOADate()));
                    ctrl_AnalysisNotificationContainer.FillAnalysisNotifications(lstAnalysisNotifications);
                }
            }
            finally
            {
                if (IsHandleCreated)
                {
                    ctrl_AnalysisNotificationContainer.HideLoadingImage();
                }
            }
        }

        /// <summary>
        /// Each completed load fully refills the container from the service's current list.
        /// </summary>
        public void LoadingAnalysisNotificationCompleted()
        {
            PublishData();
        }

        public void HandleAllNotificationsMarkedAsRead()
        {
            ctrl_AnalysisNotificationContainer.HandleAllNotificationsMarkedAsRead();
        }

        public void FlashThUnreadNotifications()
        {
            ctrl_AnalysisNotificationContainer.FlashThUnreadNotifications();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(200, 200);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    #endregion
}
