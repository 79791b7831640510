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
    public partial class AnalysisFeedContainerControl : UserControl
    {
        protected bool isChartCenter;
        internal CustomPanel pnlAnalysisFeedContainer;
        internal PaginationBarControl paginationBar;
        private CustomLoadingPanel loadingPanel;
        private int lastContainerWidth;
        private string requestGuid;
        private clsRequestInfo requestInfo;
        internal ctrl_AnalysisContextMenu analysisContextMenu;
        private IContainer components;

        #region Initialization

        /// <summary>
        /// isChartCenter is stored first because InitDesigner is followed by BuildContextMenu and
        /// FillAnalysis, which read it.
        /// </summary>
        public AnalysisFeedContainerControl(bool isChartCenter = false)
        {
            this.isChartCenter = isChartCenter;

            //This call is required by the Windows Form Designer.
            InitializeComponent();



            //Add any initialization after the InitializeComponent() call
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
            // Layout is suspended while the children are created and docked, so the layout pass
            // runs once at ResumeLayout.
            SuspendLayout();

            //Create feed container
            pnlAnalysisFeedContainer = new CustomPanel();

            //Create MessageBox panel
            loadingPanel = new CustomLoadingPanel();

            loadingPanel.Location = new Point(0, 0);
            loadingPanel.Dock = DockStyle.Fill;

            pnlAnalysisFeedContainer.Dock = DockStyle.Fill;
            pnlAnalysisFeedContainer.BackColor = Color.Transparent;
            paginationBar = new PaginationBarControl(7, Services.TextTranslation.TcTextTranslation.ArabizingFormText(LanguageKeys.Keys_PaginationPreText1, 1), Services.TextTranslation.TcTextTranslation.ArabizingFormText(LanguageKeys.Keys_PaginationPostText1, 0), true);
            paginationBar.Dock = DockStyle.Bottom;

            // The loading panel is added before the feed panel, so it sits above the feed in
            // z-order while loading.
            Controls.Add(loadingPanel);
            Controls.Add(pnlAnalysisFeedContainer);

            ResumeLayout();
        }

        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic) return;

            RightToLeft = RightToLeft.Yes;
            pnlAnalysisFeedContainer.RightToLeft = RightToLeft.Yes;
        }
        #endregion

        #region Methods
        /// <summary>
        /// This Method will clear all the Controls from the container
        /// </summary>
        public void ClearControls()
        {
            var removedControls = new List<Control>();
            foreach (Control control in pnlAnalysisFeedContainer.Controls)
                if (control != paginationBar)
                    removedControls.Add(control);
            pnlAnalysisFeedContainer.Controls.Clear();
            foreach (var control in removedControls)
                control.Dispose();
        }

        /// <summary>
        /// Fills the loaded Analysis inside a Control Container
        /// </summary>
        /// <param name="lstAnalysis">The List of all the Analysis</param>
        public virtual void FillAnalysis(List<AnalysisInfo> lstAnalysis)
        {
            //Clear All Controls
            ClearControls();

            // An empty page shows a clickable warning that opens the community portal; the
            // pagination bar is kept only past page 1.
            if (lstAnalysis.Count == 0)
            {
                WarningMessageControl wmc = new WarningMessageControl(WarningMessageType.NoAnalysis);
                wmc.Dock = DockStyle.Fill;
                wmc.Message = Services.TextTranslation.TcTextTranslation.ArabizingFormText(LanguageKeys.Keys_AnalysisFeedEmptyPageMessage, 5);
                wmc.WarningMessageClick += WarningMessage_Click;
                pnlAnalysisFeedContainer.Controls.Add(wmc);

                if (paginationBar.SelectedPage > 1)
                    pnlAnalysisFeedContainer.Controls.Add(paginationBar);

                return;
            }

            //Add mew called analysis
            foreach (var analysisInfo in lstAnalysis)
            {
                var previewAnalysis = new PreviewAnalysisFeedControl(analysisInfo, isChartCenter);
                // The analysis name is stored in Tag so UpdateAnalysisInfo can find this item;
                // only the first match is updated.
                previewAnalysis.Tag = analysisInfo.Name;
                previewAnalysis.ContextMenuOpenRequested += previewAnalysis_ContextMenuOpenRequested;
                previewAnalysis.FeedClicked += previewAnalysis_FeedClicked;

                pnlAnalysisFeedContainer.Controls.Add(previewAnalysis);
            }

            UpdateControlsLocation();
            // Unlike the card grid, the bar is added for any non-empty page, even one with a
            // single item.
            if (lstAnalysis.Count > 0)
                pnlAnalysisFeedContainer.Controls.Add(paginationBar);


        }

        /// <summary>
        /// Updates the analysis display information
        /// </summary>
        /// <param name="updatedAnalysisInfo">Information to be set in this analysis display</param>
        public virtual void UpdateAnalysisInfo(AnalysisInfo updatedAnalysisInfo)
        {
            for (int i = 0; i < pnlAnalysisFeedContainer.Controls.Count; i++)
            {
                if (pnlAnalysisFeedContainer.Controls[i].GetType() == typeof(PreviewAnalysisFeedControl))
                {
                    PreviewAnalysisFeedControl analysisPreview = (PreviewAnalysisFeedControl)pnlAnalysisFeedContainer.Controls[i];
                    if (analysisPreview.Tag.Equals(updatedAnalysisInfo.Name))
                    {
                        analysisPreview.UpdateAnalysisFeedInfo(updatedAnalysisInfo);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Errors while building or opening the portal link are logged and never reach the UI
        /// event.
        /// </summary>
        protected void WarningMessage_Click()
        {
            try
            {
                // The configured portal link is a format string; the analysis path key fills its
                // placeholder.
                string url = string.Format(Common.AppConfiguration.GetInstance.Links.Link_Community_Portal, LanguageKeys.Keys_PortalPath_Analysis);
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(url);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Updates the location of the analysis controls contained in the panel
        /// </summary>
        protected virtual void UpdateControlsLocation()
        {
            // Reset to the top so y positions are absolute; OnSizeChanged restores the previous
            // scroll afterwards.
            pnlAnalysisFeedContainer.VerticalScroll.Value = 0;

            int y = 0;
            int yPadding = 0;
            for (int i = 0; i < pnlAnalysisFeedContainer.Controls.Count; i++)
            {
                // Only feed items are stacked; the pagination bar is skipped and keeps its bottom
                // docking.
                if (pnlAnalysisFeedContainer.Controls[i].GetType() == typeof(PreviewAnalysisFeedControl))
                {
                    ((PreviewAnalysisFeedControl)pnlAnalysisFeedContainer.Controls[i]).CurrentWidth = pnlAnalysisFeedContainer.Width - 17;
                    pnlAnalysisFeedContainer.Controls[i].Location = new Point(0, y);
                    y += pnlAnalysisFeedContainer.Controls[i].Height + yPadding;
                }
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

        /// <summary>
        /// Tells callers whether a load is in progress, read from the loading panel's visibility.
        /// </summary>
        public bool InLoadingState => loadingPanel.Visible;

        /// <summary>
        /// Handles the changes in the size of this control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSizeChanged(object sender, EventArgs e)
        {
            if (pnlAnalysisFeedContainer == null)
                return;

            //Size the container so it takes the whole controll
            pnlAnalysisFeedContainer.Size = new Size(Width, Height);

            if (pnlAnalysisFeedContainer.Controls.Count < 1)
            {
                lastContainerWidth = pnlAnalysisFeedContainer.Width;
                return;
            }

            // The docked warning message needs no relayout on resize.
            if (pnlAnalysisFeedContainer.Controls[0] is WarningMessageControl)
                return;

            // Only width changes trigger relayout, because item widths depend on the panel width.
            if (lastContainerWidth != pnlAnalysisFeedContainer.Width)
            {
                //Save current vertical scroll position
                var currentVerticalScrollPosition = pnlAnalysisFeedContainer.VerticalScroll.Value;

                //Just update the analysis location without resizing
                UpdateControlsLocation();

                lastContainerWidth = pnlAnalysisFeedContainer.Width;

                //Restore vertical scroll position for better UX
                pnlAnalysisFeedContainer.VerticalScroll.Value = currentVerticalScrollPosition;
            }
        }

        /// <summary>
        /// Handles the feed_clicked event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void previewAnalysis_FeedClicked(object sender, EventArgs e)
        {
            ApplyAutoLink((PreviewAnalysisFeedControl)sender);
        }

        /// <summary>
        /// Handles the  preview feed's event of context menu open request
        /// </summary>
        /// <param name="location"></param>
        private void previewAnalysis_ContextMenuOpenRequested(object sender, Point location)
        {
            // The auto-link is applied before the menu opens, so both act on the same feed item.
            ApplyAutoLink((PreviewAnalysisFeedControl)sender);

            PreviewAnalysisFeedControl analysisDisplay = (PreviewAnalysisFeedControl)sender;
            analysisContextMenu.AnalysisInfo = analysisDisplay.AnalysisInfo;
            analysisContextMenu.ShowContextMenu(analysisDisplay, location);
        }

        private void ApplyAutoLink(PreviewAnalysisFeedControl analysisPreview)
        {
            ApplyAutoLink(analysisPreview.AnalysisInfo);
        }

        /// <summary>
        /// Sends the analysis's company to the screens linked to the screen hosting this control.
        /// </summary>
        protected void ApplyAutoLink(AnalysisInfo analysisInfo)
        {
            if (analysisInfo == null || analysisInfo.CompanyInfo == null)
                return;

            Services.ApplicationsSharedMethods.TcAppSharedMethods.UpdateAutoLinkedScreen(new object[] { FindForm(), analysisInfo.CompanyInfo.Symbol });
        }

        /// <summary>
        /// Gets the GUID of this control, created on first use
        /// </summary>
        private string RequestGuid
        {
            get
            {
                if (string.IsNullOrEmpty(requestGuid))
                    requestGuid = Common.ConversionUtils.ToString(System.Guid.NewGuid());
                return requestGuid;
            }
        }

        /// <summary>
        /// Build the context menu
        /// </summary>
        private void BuildContextMenu()
        {
            analysisContextMenu = ctrl_AnalysisContextMenu.CreateContextMenu(isChartCenter);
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
            this.SizeChanged += OnSizeChanged;
            this.Size = new Size(500, 500);
        }
        #endregion
    }
}
