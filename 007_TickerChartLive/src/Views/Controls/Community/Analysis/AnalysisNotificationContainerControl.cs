using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.AsyncWorker;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Views.Controls.Community.Analysis.ContextMenu;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    public partial class AnalysisNotificationContainerControl : UserControl
    {
        private bool isChartCenter;
        private CustomPanel pnlAnalysisNotificationContainer;
        private CustomLoadingPanel loadingPanel;
        private int lastContainerWidth;
        private clsRequestInfo requestInfo;
        internal cntrl_NotificationsContextMenu notificationsContextMenu;
        private IContainer components;

        #region Initialization

        /// <summary>
        /// isChartCenter is stored before the constructor runs BuildContextMenu and creates the
        /// notifications, which both use it.
        /// </summary>
        public AnalysisNotificationContainerControl(bool isChartCenter = false)
        {
            this.isChartCenter = isChartCenter;

            InitializeComponent();
            InitDesigner();

            SetControlsDirection();

            BuildContextMenu();

        }

        /// <summary>
        /// Init the user control after the call of InitializeComponent()
        /// </summary>
        /// <remarks>Enable to add logic before and after the creation of controls</remarks>
        private void InitDesigner()
        {
            //Create notifications container
            pnlAnalysisNotificationContainer = new CustomPanel();
            pnlAnalysisNotificationContainer.Dock = DockStyle.Fill;
            // Resizing is handled on the inner panel, not on this control, since the panel is
            // docked to fill it.
            pnlAnalysisNotificationContainer.SizeChanged += pnlAnalysisNotificationContainer_SizeChanged;
            pnlAnalysisNotificationContainer.BackColor = Color.Transparent;

            //Create MessageBox panel
            loadingPanel = new CustomLoadingPanel();
            loadingPanel.Location = new Point(0, 0);
            loadingPanel.Dock = DockStyle.Fill;

            // The loading panel is added first so it covers the notifications list in z-order.
            Controls.Add(loadingPanel);
            Controls.Add(pnlAnalysisNotificationContainer);
        }

        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic) return;

            RightToLeft = RightToLeft.Yes;
            pnlAnalysisNotificationContainer.RightToLeft = RightToLeft.Yes;
        }

        #endregion

        #region Methods

        /// <summary>
        /// This Method will clear all the Controls from the container
        /// </summary>
        public void ClearControls()
        {
            // Children are disposed from the end because disposing a control removes it from the
            // collection; a forward loop would skip items.
            for (int i = pnlAnalysisNotificationContainer.Controls.Count - 1; i >= 0; i--)
            {
                pnlAnalysisNotificationContainer.Controls[i].Dispose();
            }

            pnlAnalysisNotificationContainer.Controls.Clear();
        }

        public bool DoHaveAnalysis => pnlAnalysisNotificationContainer.Controls.Count > 0 && pnlAnalysisNotificationContainer.Controls[0].GetType() != typeof(WarningMessageControl);

        /// <summary>
        /// Adds a new analysis to the display inside the panel
        /// </summary>
        public void AddAnalysisNotification(AnalysisNotificationInfo notificationInfo, out bool needToMarkAsRead)
        {
            needToMarkAsRead = false;

            // The warning message (or an empty panel) is removed before the first real
            // notification is added.
            if (!DoHaveAnalysis)
            {
                ClearControls();
            }

            //Add new called analysis
            var previewNotification = new PreviewAnalysisNotificationControl(notificationInfo, isChartCenter);
            previewNotification.ContextMenuOpenRequested += previewAnalysis_ContextMenuOpenRequested;
            previewNotification.NotificationClicked += previewAnalysis_NotificationClicked;
            pnlAnalysisNotificationContainer.Controls.Add(previewNotification);
            // Index 0 places the newest notification first, at the top of the list.
            pnlAnalysisNotificationContainer.Controls.SetChildIndex(previewNotification, 0);

            UpdateControlsLocation();

            // Flashing starts only when the list is visible; the out flag then tells the caller to
            // mark it as read.
            if (pnlAnalysisNotificationContainer.Visible)
            {
                previewNotification.StartFlashingIfNotRead();
                needToMarkAsRead = true;
            }
        }

        /// <summary>
        /// Fills the loaded analysis notifications inside a Control Container
        /// </summary>
        /// <param name="lstAnalysisNotificationInfo">The List of all the analysis notifications</param>
        public void FillAnalysisNotifications(List<AnalysisNotificationInfo> lstAnalysisNotificationInfo)
        {
            //Clear All Controls
            ClearControls();

            // An empty list shows a clickable warning linking to the community portal; there is no
            // paging here.
            if (lstAnalysisNotificationInfo.Count == 0)
            {
                WarningMessageControl wmc = new WarningMessageControl(WarningMessageType.NoAnalysis);
                wmc.Dock = DockStyle.Fill;
                wmc.Message = Services.TextTranslation.TcTextTranslation.ArabizingFormText(LanguageKeys.Keys_AnalysisFeedEmptyPageMessage1, 5);
                wmc.WarningMessageClick += WarningMessage_Click;
                pnlAnalysisNotificationContainer.Controls.Add(wmc);

                return;
            }

            //Add new called analysis
            foreach (var analysisNotificationInfo in lstAnalysisNotificationInfo)
            {
                var previewNotificationControl = new PreviewAnalysisNotificationControl(analysisNotificationInfo, isChartCenter);
                previewNotificationControl.ContextMenuOpenRequested += previewAnalysis_ContextMenuOpenRequested;
                previewNotificationControl.NotificationClicked += previewAnalysis_NotificationClicked;

                pnlAnalysisNotificationContainer.Controls.Add(previewNotificationControl);
            }

            UpdateControlsLocation();
        }

        /// <summary>
        /// Errors while opening the portal are logged, not raised to the click handler.
        /// </summary>
        private void WarningMessage_Click()
        {
            try
            {
                string url = string.Format(Common.AppConfiguration.GetInstance.Links.Link_Community_Portal, LanguageKeys.Keys_PortalPath_Analysis);
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(url);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Handles the changes in the size of the container
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlAnalysisNotificationContainer_SizeChanged(object sender, EventArgs e)
        {
            if (pnlAnalysisNotificationContainer == null)
                return;

            if (pnlAnalysisNotificationContainer.Controls.Count < 1)
            {
                lastContainerWidth = pnlAnalysisNotificationContainer.Width;
                return;
            }

            // The docked warning message fills the panel and needs no relayout.
            if (pnlAnalysisNotificationContainer.Controls[0] is WarningMessageControl)
                return;

            // Relayout runs only on width changes; the scroll is restored after
            // UpdateControlsLocation resets it to zero.
            if (lastContainerWidth != pnlAnalysisNotificationContainer.Width)
            {
                //Save current vertical scroll position
                var currentVerticalScrollPosition = pnlAnalysisNotificationContainer.VerticalScroll.Value;

                UpdateControlsLocation();
                // Reload original scroll position
                pnlAnalysisNotificationContainer.VerticalScroll.Value = currentVerticalScrollPosition;

                lastContainerWidth = pnlAnalysisNotificationContainer.Width;
            }
        }

        /// <summary>
        /// Updates the location of the analysis controls contained in the panel
        /// </summary>
        private void UpdateControlsLocation()
        {
            // Starting from zero scroll keeps y positions absolute; callers restore the scroll if
            // they need to.
            pnlAnalysisNotificationContainer.VerticalScroll.Value = 0;

            int y = 0;
            for (int i = 0; i < pnlAnalysisNotificationContainer.Controls.Count; i++)
            {
                ((PreviewAnalysisNotificationControl)pnlAnalysisNotificationContainer.Controls[i]).CurrentWidth = pnlAnalysisNotificationContainer.Width - 17;
                pnlAnalysisNotificationContainer.Controls[i].Location = new System.Drawing.Point(0, y);
                y += pnlAnalysisNotificationContainer.Controls[i].Height;
            }
        }

        /// <summary>
        /// Displays the loading image for this control
        /// </summary>
        public void ShowLoadingImage()
        {
            loadingPanel.ShowLoadingImage();
        }

        /// <summary>
        /// Hides the loading image for this control
        /// </summary>
        public void HideLoadingImage()
        {
            loadingPanel.HideLoadingImage();
        }

        public void HandleAllNotificationsMarkedAsRead()
        {
            // An empty panel has no notifications to mark.
            if (pnlAnalysisNotificationContainer.Controls.Count < 1)//if no one control was added yet, check for analysis is not needed
                return;

            // DoHaveAnalysis checks only the first child; the loop below relies on all children
            // being notifications.
            if (!DoHaveAnalysis)
                return; // most likely have warning message instead of analysis controls

            for (int i = 0; i < pnlAnalysisNotificationContainer.Controls.Count; i++)
            {
                PreviewAnalysisNotificationControl previewNotificationControl = (PreviewAnalysisNotificationControl)pnlAnalysisNotificationContainer.Controls[i];
                previewNotificationControl.MarkAsRead();
            }
        }

        /// <summary>
        /// Flashes only unread items; the preview control decides whether it is read.
        /// </summary>
        public void FlashThUnreadNotifications()
        {
            if (pnlAnalysisNotificationContainer.Controls.Count < 1)//if no one control was added yet, check for analysis is not needed
                return;

            if (!DoHaveAnalysis)
                return; // most likely have warning message instead of analysis controls

            // Same precondition as marking as read: every child must be a notification control.
            for (int i = 0; i < pnlAnalysisNotificationContainer.Controls.Count; i++)
            {
                PreviewAnalysisNotificationControl previewNotificationControl = (PreviewAnalysisNotificationControl)pnlAnalysisNotificationContainer.Controls[i];
                previewNotificationControl.StartFlashingIfNotRead();
            }
        }


        /// <summary>
        /// Sends the notified analysis's company to the screens linked to the screen hosting this
        /// control.
        /// </summary>
        private void ApplyAutoLink(PreviewAnalysisNotificationControl notificationPreview)
        {
            var analysisInfo = notificationPreview.AnalysisNotificationInfo == null ? null : notificationPreview.AnalysisNotificationInfo.AnalysisInfo;
            if (analysisInfo == null || analysisInfo.CompanyInfo == null)
                return;

            Services.ApplicationsSharedMethods.TcAppSharedMethods.UpdateAutoLinkedScreen(new object[] { FindForm(), analysisInfo.CompanyInfo.Symbol });
        }

        /// <summary>
        /// Handles the Notification_clicked event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void previewAnalysis_NotificationClicked(object sender, EventArgs e)
        {
            ApplyAutoLink((PreviewAnalysisNotificationControl)sender);
        }

        /// <summary>
        /// Handles the  preview Notification's event of context menu open request
        /// </summary>
        /// <param name="location"></param>
        private void previewAnalysis_ContextMenuOpenRequested(object sender, Point location)
        {
            ApplyAutoLink((PreviewAnalysisNotificationControl)sender);

            PreviewAnalysisNotificationControl notificationDisplay = (PreviewAnalysisNotificationControl)sender;
            notificationsContextMenu.NotificationInfo = notificationDisplay.AnalysisNotificationInfo;
            notificationsContextMenu.ShowContextMenu(notificationDisplay, location);
        }

        /// <summary>
        /// Build the context menu
        /// </summary>
        private void BuildContextMenu()
        {
            notificationsContextMenu = cntrl_NotificationsContextMenu.CreateContextMenu(isChartCenter);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(500, 500);
        }
        #endregion

    }
}
