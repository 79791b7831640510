/*
 * Builds and updates the status bar shown on the strategy back-testing screen, on top of the
 * shared MDI status bar base. BuildStatusbar creates five items (connection button,
 * downloading-updates animation, loading-data label, technical-support button and auto-saving
 * label) and adds them to the control. The connection button and two of the labels start in a
 * default state and are changed later by the update methods. UpdateConnectionButtonState and
 * UpdateConnectionErrorState rewrite the connection button text and image. Several inherited
 * notification hooks are overridden with empty bodies, so they change nothing on this bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomStatusBar;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.StatusBar;
using ObtaRia;

namespace TickerChartLive.Views.Controls.BackTesting
{
    public class StrategyBackTestingStatusBarControl : MDIStatusBarControl
    {
        #region Ctor

        public StrategyBackTestingStatusBarControl()
        {
            InitializeComponent();
        }

        #endregion

        #region BuildStatusbar

        /// <summary>
        /// Each item's Gravity follows the Arabic flag, docking it right for Arabic and left
        /// otherwise. Items are added in this order, so items with the same gravity are placed in
        /// that order. Any exception is logged and swallowed, so items created before the failure
        /// stay on the bar.
        /// </summary>
        protected override void BuildStatusbar()
        {
            try
            {
                //Status
                this.btnConnectDisconnect = new FlatStatusbarItem();
                this.btnConnectDisconnect.ItemImage = Main.CurrentTheme.MainMenu_Toolbar_Statusbar_StreamingDisconnected;
                this.btnConnectDisconnect.ItemText = "Not Connected";
                this.btnConnectDisconnect.BackColor = Color.Transparent;
                this.btnConnectDisconnect.TextColor = Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor;
                // Clicking the connection item runs the shared connect/disconnect handler, so this
                // bar and other callers of that handler share one behaviour.
                this.btnConnectDisconnect.ItemClick = new EventHandler(TcAppSharedMethods.MBI_ConnectDisconnect_Activate);
                this.btnConnectDisconnect.RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
                this.btnConnectDisconnect.Gravity = Common.GlobalFlags.IsArabic ? Gravity.Right : Gravity.Left;
                this.Controls.Add(this.btnConnectDisconnect);

                //Downloading Update
                this.picDownloadingUpdates = new AnimatedImageItem();
                this.picDownloadingUpdates.ItemImage = Main.CurrentTheme.MainMenu_Toolbar_Statusbar_DownloadingUpdates;
                this.picDownloadingUpdates.Visible = false;
                this.picDownloadingUpdates.Gravity = Common.GlobalFlags.IsArabic ? Gravity.Right : Gravity.Left;
                // Two pixels are added to the image width, so a 16-pixel-wide animation gives an
                // 18-pixel item.
                this.picDownloadingUpdates.Width = Main.CurrentTheme.MainMenu_Toolbar_Statusbar_DownloadingUpdates.Width + 2;
                this.Controls.Add(this.picDownloadingUpdates);

                //Loading Data
                this.lblLoadingData = new FlatStatusbarItem();
                this.lblLoadingData.ItemImage = null;
                this.lblLoadingData.ItemText = "Loading Data... ";
                this.lblLoadingData.TextColor = Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor;
                this.lblLoadingData.Gravity = Common.GlobalFlags.IsArabic ? Gravity.Right : Gravity.Left;
                this.lblLoadingData.Visible = false;
                // Selectable is false, so this label is display-only, unlike the clickable
                // connection and support items.
                this.lblLoadingData.Selectable = false;
                this.Controls.Add(this.lblLoadingData);

                //Technical Support
                this.btnTechnicalSupport = new FlatStatusbarItem();
                this.btnTechnicalSupport.ItemImage = Main.CurrentTheme.MainMenu_Toolbar_Statusbar_TechnicalSupport;
                // The text is resolved through the translation service, which looks it up by its
                // numeric key, here 317.
                this.btnTechnicalSupport.ItemText = TcTextTranslation.ArabizingFormText("Technical", 317);
                this.btnTechnicalSupport.TextColor = Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor;
                this.btnTechnicalSupport.ItemClick = new EventHandler(TcAppSharedMethods.MBI_TechnicalSupport_Activate);
                this.btnTechnicalSupport.Gravity = (Common.GlobalFlags.IsArabic) ? Gravity.Right : Gravity.Left;
                this.Controls.Add(this.btnTechnicalSupport);

                //Status Auto Saving
                this.lblStatusAutoSaving = new FlatStatusbarItem();
                this.lblStatusAutoSaving.ItemText = "  Auto Saving...";
                this.lblStatusAutoSaving.TextColor = Main.CurrentTheme.MainMenu_Toolbar_Statusbar_AutoSaveForeColor;
                this.lblStatusAutoSaving.Selectable = false;
                this.lblStatusAutoSaving.Visible = false;
                this.lblStatusAutoSaving.Gravity = Common.GlobalFlags.IsArabic ? Gravity.Right : Gravity.Left;
                this.Controls.Add(this.lblStatusAutoSaving);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

        }
        #endregion

        #region UpdateAccountTypeText

        /// <summary>
        /// btnMyAccount is not created in BuildStatusbar, so this relies on the item being created
        /// elsewhere before it is called.
        /// </summary>
        public virtual void UpdateAccountTypeText()
        {
            this.btnMyAccount.ItemText = TcTextTranslation.ArabizingFormText("Account:", 12);
        }
        #endregion

        #region UpdateWorkSpaceName
        public override void UpdateWorkSpaceName()
        {
        }
        #endregion


        #region Interface Members

        #region UpdateConnectionButtonState

        /// <summary>
        /// The choice between the two states depends only on the application's internet-connected
        /// flag. Only the connected branch changes the loading-data label, so after a disconnect
        /// that label keeps its last text. The heartbeat and connection images change in both
        /// branches.
        /// </summary>
        public override void UpdateConnectionButtonState()
        {
            if (Services.ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet)
            {
                this.lblLoadingData.ItemText = TcTextTranslation.ArabizingFormText("Connected to Internet... ", 308);
                this.btnHeartBeat.ItemImage = Main.CurrentTheme.MainMenu_Toolbar_Statusbar_HeartBeat1;

                this.btnConnectDisconnect.ItemText = TcTextTranslation.ArabizingFormText("Connected to Ticker Chart Live", 239);
                this.btnConnectDisconnect.ItemImage = Main.CurrentTheme.MainMenu_Toolbar_Statusbar_StreamingConnected;
            }
            else
            {
                this.btnHeartBeat.ItemImage = Main.CurrentTheme.MainMenu_Toolbar_Statusbar_NoHeartBeat;

                this.btnConnectDisconnect.ItemText = TcTextTranslation.ArabizingFormText("Not Connected to Ticker Chart Live", 240);
                this.btnConnectDisconnect.ItemImage = Main.CurrentTheme.MainMenu_Toolbar_Statusbar_StreamingDisconnected;
            }

            // The whole bar is invalidated so that both the heartbeat and connection items repaint
            // with their new images.
            this.Invalidate();
        }
        #endregion

        #region UpdateConnectionErrorState
        /// <summary>
        /// The error message replaces the connection button text as given, and only that button is
        /// repainted. The errorState flag is not read.
        /// </summary>
        public override void UpdateConnectionErrorState(bool errorState, string errorMessage)
        {
            this.btnConnectDisconnect.ItemText = errorMessage;
            this.btnConnectDisconnect.Invalidate();
        }
        #endregion

        #region HeartBeatStateChanged
        public override void HeartBeatStateChanged(bool filpState)
        {
        }
        #endregion

        #region UpdateSubscriptionExpiryState
        public virtual void UpdateSubscriptionExpiryState()
        {
        }
        #endregion

        #region OfflineModeStateChanged
        public virtual void OfflineModeStateChanged(bool offlineModeState)
        {
        }
        #endregion



        #endregion

        #region IDisposable Members

        /// <summary>
        /// The designer component container is disposed only on an explicit dispose, not from a
        /// finalizer. The base class then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region " Component Designer generated code "

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }
        #endregion
    }
}
