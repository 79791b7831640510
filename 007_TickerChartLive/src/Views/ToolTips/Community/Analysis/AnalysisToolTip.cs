/*
 * Shows the comments of one community analysis in a single shared popup tooltip. Before each show,
 * the popup displays a loading image and asks AnalysisService for the comments of the current
 * AnalysisInfo's name. The callback then swaps in a freshly built comments control. The tooltip
 * registers itself as an analysis subscriber in its constructor and unregisters when disposed.
 * Real-time pushes for the same analysis name either refetch the comments or close the popup.
 * Callers must set AnalysisInfo before the popup is shown, because HandleToolTipBeforeShown and
 * both push handlers read its Name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Views.Controls.Community.Analysis;
using ObtaRia;
using Common;
using System.Collections.Generic;
using TickerChartLive.Loaders.Base;


namespace TickerChartLive.Views.ToolTips.Community.Analysis
{
    public class AnalysisToolTip : CustomToolTipBase, IAnalysisSubscriber
    {
        #region Members

        private bool _isChartCenter;
        /// <summary>
        /// Copied onto each new comments control when the comments callback runs, so changing it
        /// affects only the next successful fetch.
        /// </summary>
        private bool _scrollToCommentsContent;
        /// <summary>
        /// One shared popup; Instance replaces it only once it has been disposed.
        /// </summary>
        private static AnalysisToolTip _instance;

        private AnalysisInfo _analysisInfo;
        
        private Panel panel_Container;
        private ImagedButton btn_Close;
        private CustomLoadingPanel loadingScreen;
        /// <summary>
        /// Stays null until the first successful comments fetch, and each later success replaces
        /// it.
        /// </summary>
        private AnalysisCommentsControl customControl_CommentsControl;

        #endregion
        #region Properties

        public bool IsChartCenter
        {
            get { return _isChartCenter; }
            set { _isChartCenter = value; }
        }

        public bool ScrollToCommentsContent
        {
            get { return _scrollToCommentsContent; }
            set { _scrollToCommentsContent = value; }
        }

        public override FenvoVo.ToolTips.ToolTipType ToolTipType
        {
            get { return FenvoVo.ToolTips.ToolTipType.AnalysisToolTip; }
        }

        /// <summary>
        /// A new instance runs the constructor again and so registers again with AnalysisService.
        /// The Disposed handler unregisters the old one.
        /// </summary>
        public static AnalysisToolTip Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new AnalysisToolTip();
                }

                return _instance;
            }
        }

        public AnalysisInfo AnalysisInfo
        {
            get { return this._analysisInfo; }
            set { this._analysisInfo = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Private, so every caller goes through Instance.
        /// </summary>
        private AnalysisToolTip()
        {
            // Paired with RemoveSubscriber in AnalysisToolTip_Disposed; without that removal the
            // service would keep pushing to a disposed popup.
            AnalysisService.Instance.RegisterSubscriber(this);

            this.Alignment = ToolTipAlignment.BRU;
            this.IsClosedOnlyOnMouseClick = true;

            this.ScrollToCommentsContent = false;
            this.BorderColor = Main.CurrentTheme.GroupBox_BorderColor;
            this.BackColor = Main.CurrentTheme.Community_AnalysisTicket_BackColor;

            this.MinimumSize = new Size(800, 600);
            this.Size = new Size(600, 600);

            this.InitDesigner();
            // Must follow InitDesigner, because UpdateLayout mirrors the controls that
            // InitDesigner has just added.
            this.UpdateLayout();

            this.Disposed += new EventHandler(AnalysisToolTip_Disposed);
        }

        #endregion
        #region Designer

        private void InitDesigner()
        {
            this.panel_Container = new Panel();
            this.btn_Close = new ImagedButton();
            this.loadingScreen = new CustomLoadingPanel();

            this.SuspendLayout();
            #region panel_Container

            this.panel_Container.BorderStyle = BorderStyle.FixedSingle;
            this.panel_Container.Location = new Point(0, 0);
            this.panel_Container.Size = new Size(this.Width - 1, this.Height - 1);

            #endregion

            #region LoadingScreen

            this.loadingScreen.Location = new Point(5, this.btn_Close.Bottom);
            this.loadingScreen.Size = new Size(this.Width - 10, this.Height - 30);

            #endregion

            #region btn_Close

            this.btn_Close.BackgroundImage_Idle = Main.CurrentTheme.DockPanel_Document_InactiveClose;
            this.btn_Close.Size = this.btn_Close.BackgroundImage_Idle.Size;
            this.btn_Close.Location = new Point(this.Right - this.btn_Close.Width - 5, 3);
            this.btn_Close.MouseMove += new MouseEventHandler(BtnClose_MouseMove);
            this.btn_Close.MouseLeave += new EventHandler(BtnClose_MouseLeave);
            this.btn_Close.Click += new EventHandler(BtnClose_Click);

            #endregion
            
            // The close button sits inside panel_Container, so UpdateLayout mirrors it against the
            // panel's width rather than the tooltip's.
            this.panel_Container.Controls.Add(this.btn_Close);

            this.Controls.Add(this.loadingScreen);
            this.Controls.Add(this.panel_Container);
        }

        #endregion
        #region Public Methods

        public override void HandleToolTipOnShown()
        {
           
        }

        public override void HandleToolTipBeforeShown()
        {
            this.loadingScreen.ShowLoadingImage();
            // The loading image shown above stays up until GetAnalysisComments_CallBack hides it.
            AnalysisService.Instance.GetAnalysisComments(this.AnalysisInfo.Name, GetAnalysisComments_CallBack);
        }

        #endregion
        #region Private Methods

        private void UpdateLayout()
        {
            // Each X becomes containerWidth - controlWidth - oldX. For example, a 20-wide button
            // at X 775 in an 800-wide container moves to 800 - 20 - 775 = 5.
            if (!GlobalFlags.IsArabic) return;

            this.RightToLeft = RightToLeft.Yes;

            
            foreach (var ctrl in this.Controls)        
                (ctrl as Control).Location = new Point(this.Width - (ctrl as Control).Size.Width - (ctrl as Control).Location.X, (ctrl as Control).Location.Y);

            foreach (var ctrl in this.panel_Container.Controls)
                (ctrl as Control).Location = new Point(this.panel_Container.Width - (ctrl as Control).Size.Width - (ctrl as Control).Location.X, (ctrl as Control).Location.Y);
            
        }

        #region Buttons

        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BtnClose_MouseLeave(object sender, EventArgs e)
        {
            btn_Close.BackgroundImage_Idle = Main.CurrentTheme.DockPanel_Document_InactiveClose;
        }

        private void BtnClose_MouseMove(object sender, EventArgs e)
        {
            btn_Close.BackgroundImage_Idle = Main.CurrentTheme.DockPanel_Document_HighlightedClose;
        }

        #endregion
        #endregion
        #region Global Anlysis Handling


        /// <summary>
        /// Pushes for other analysis names are ignored. For the shown analysis, an edit refetches
        /// with the new info, while any other push (new or deleted) closes the popup.
        /// </summary>
        public void HandleAnalysisPushRealTime(AnalysisInfo analysisInfo, Boolean isNew, Boolean isEdited, Boolean isDeleted)
        {
            if (this.AnalysisInfo.Name == analysisInfo.Name)
            {
                if (isEdited)
                    this.UpdateAnalysisInfo(analysisInfo);
                else
                    this.Close();
            }
        }

        /// <summary>
        /// Hands the new state to the existing comments control only; it triggers no refetch and
        /// does nothing before the first load.
        /// </summary>
        public void AnalysisStateUpdated(AnalysisInfo analysisInfo)
        {
            if (this.AnalysisInfo.Name == analysisInfo.Name && this.customControl_CommentsControl != null)
                this.customControl_CommentsControl.UpdateAnalysisInfo(analysisInfo);
        }


        /// <summary>
        /// Unlike HandleToolTipBeforeShown, this refetch does not show the loading image again.
        /// </summary>
        private void UpdateAnalysisInfo(AnalysisInfo updatedAnalysisInfo)
        {
            this.AnalysisInfo = updatedAnalysisInfo;
            AnalysisService.Instance.GetAnalysisComments(this.AnalysisInfo.Name, GetAnalysisComments_CallBack);
        }

        #endregion
        #region Analysis Fetching Comments

        private void GetAnalysisComments_CallBack(LoaderResponse<AnalysisCommentsDetails> response)
        {
            // Hidden on both success and failure. On failure the previous comments control stays
            // as it was, and the popup closes only when the session has expired.
            this.loadingScreen.Hide();

            if (!response.IsSuccess)
            {
                if (response.IsSessionExpired)
                    this.Close();
                
                return;
            }

            // The old control is removed and disposed before a new one is built, so repeated
            // fetches never stack controls inside the panel.
            if (this.panel_Container.Controls.Contains(this.customControl_CommentsControl))
            {
                this.panel_Container.Controls.Remove(this.customControl_CommentsControl);
                this.customControl_CommentsControl.Dispose();
            }

            this.customControl_CommentsControl = new AnalysisCommentsControl(this.AnalysisInfo, response.Data, this.IsChartCenter);
            this.customControl_CommentsControl.Location = new Point(10, this.btn_Close.Bottom);
            this.customControl_CommentsControl.Size = new Size(this.panel_Container.Width - 20, this.panel_Container.Height - 30);
            this.customControl_CommentsControl.BackColor = Color.Transparent;


            this.panel_Container.Controls.Add(this.customControl_CommentsControl);

            // Controls added after UpdateLayout are not mirrored by it, so the new control is
            // mirrored here. With a panel width W and a control width of W - 20 at X 10, the
            // result is W - (W - 20) - 10 = 10, so it stays put.
            if (GlobalFlags.IsArabic)
                this.customControl_CommentsControl.Location = new Point(this.panel_Container.Width - this.customControl_CommentsControl.Size.Width - this.customControl_CommentsControl.Location.X, this.customControl_CommentsControl.Location.Y);


            this.customControl_CommentsControl.ScrollToCommentsContent = this.ScrollToCommentsContent;
            // Called after the control has been added to the panel, so it is already part of the
            // popup when it takes focus.
            this.customControl_CommentsControl.MakeFocused();
        }

        #endregion

        /// <summary>
        /// Raised once the tooltip is disposed, so the service stops delivering pushes and comment
        /// updates to it.
        /// </summary>
        private void AnalysisToolTip_Disposed(object sender, EventArgs e)
        {
            AnalysisService.Instance.RemoveSubscriber(this);
        }
    }
}
