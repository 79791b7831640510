/*
 * Lists every market returned by WatchlistsService as a FlatFilesMaintenanceMarketControl row and
 * reports which market the user picked. The constructor builds the fixed labels, group box and
 * Close button, sets translated texts and mirrors the layout for Arabic. It then fills the group
 * box and resizes the dialog around the rows. Clicking a row's action stores that market in
 * MarketThatNeedsMaintenance and closes with OK. Otherwise the property keeps its initial null.
 */
#region Namespaces

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using TickerChartLive.Properties;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.Database.FlatFiles;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.FlatFiles;
using TickerChartLive.Views.Dialogs.FlatFiles;
using ObtaRia;

#endregion

namespace TickerChartLive.Views.Dialogs.FlatFiles
{
    /// <summary>
    /// Lists the markets and lets the user pick the one
    /// whose flat files need maintenance
    /// </summary>
    public class FlatFilesMaintenanceDialog: CustomDialogBox
    {
        #region Class Members
        /// <summary>
        /// Set only by CtrlFlatFilesMaintenanceOnEventActionClicked.
        /// </summary>
        private MarketRowInfo marketThatNeedsMaintenance;
        private CustomLabel lblTitle;
        private CustomLabel lblMarket;
        private CustomLabel lblMarketFlatFiles;
        private CustomGroupBox gbMain;
        private FenvoVo.CustomControls.CustomButton.CustomButton btnClose;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Read by the caller once the dialog closes with OK; the setter is private, so only the
        /// row click sets it.
        /// </summary>
        public MarketRowInfo MarketThatNeedsMaintenance { get { return this.marketThatNeedsMaintenance; } private set { this.marketThatNeedsMaintenance = value; } }
        #endregion Class Members

        #region Constructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        public FlatFilesMaintenanceDialog()
        {
            // InitializeComponent sets ClientSize first, because InitDesign sizes the controls
            // from Width.
            InitializeComponent();
            InitDesign();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            ShowInTaskbar = true;
            // Pressing Escape activates the Close button.
            CancelButton = this.btnClose;
            SetControlsText();
            UpdateLayout();
            // Runs last because it sets the group box height, moves the Close button and changes
            // the dialog height.
            LoadAvailableMarkets();
        }
        #endregion Constructor

        #region Methods
        #region Initialize Methods
        private void InitDesign()
        {
            this.lblTitle = new CustomLabel();
            this.lblMarket = new CustomLabel();
            this.lblMarketFlatFiles = new CustomLabel();
            this.gbMain = new CustomGroupBox();
            this.btnClose = new FenvoVo.CustomControls.CustomButton.CustomButton();
            SuspendLayout();
            //
            // lblTitle
            //
            this.lblTitle.BackColor = ObtaRia.Main.CurrentTheme.Applicatio_Properties_InternetSettings_BackColor;
            this.lblTitle.Location = new Point(30, 50);
            // The title starts at x = 30 and its width leaves a matching 30-pixel margin on the
            // right.
            this.lblTitle.Size = new Size(Width - lblTitle.Left * 2, 34);
            this.lblTitle.NonResizableFont = true;
            this.lblTitle.Padding = new Padding(5, 7, 5, 7);
            //
            // lblMarket
            //
            this.lblMarket.BackColor = Color.Transparent;
            this.lblMarket.Location = new Point(lblTitle.Left + 10, lblTitle.Bottom + 20);
            this.lblMarket.Size = new Size(200, 20);
            this.lblMarket.NonResizableFont = true;
            
            //
            // lblMarketFlatFiles
            //
            this.lblMarketFlatFiles.BackColor = Color.Transparent;
            // The second column header sits at a fixed x of 295, level with lblMarket.
            this.lblMarketFlatFiles.Location = new Point(295, lblMarket.Top);
            this.lblMarketFlatFiles.Size = new Size(200, 20);
            this.lblMarketFlatFiles.NonResizableFont = true;
            //
            // gbMain
            //
            this.gbMain.BackColor = Color.Transparent;
            this.gbMain.FlatStyle = FlatStyle.Flat;
            // LoadAvailableMarkets replaces this height once the rows are added.
            this.gbMain.Size = new Size(lblTitle.Width, 20);
            this.gbMain.Location = new Point(lblTitle.Left , lblMarketFlatFiles.Bottom+5);
            //
            // btnClose
            //
            this.btnClose.Size = new Size(98, 24);
            // LoadAvailableMarkets moves this button below the group box.
            this.btnClose.Location = new Point(this.Width/2 - this.btnClose.Width/2, 132);
            this.btnClose.NonResizableFont = true;
            // 
            // FlatFilesMaintenanceDialog
            // 
            Controls.Add(this.lblTitle);
            Controls.Add(this.lblMarket);
            Controls.Add(this.lblMarketFlatFiles);
            Controls.Add(this.gbMain);
            Controls.Add(this.btnClose);
            ResumeLayout(false);
        }
        private void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText(Properties.Resources.FlatFilesMaintenanceDialog_SetControlsText_Data_Maintenance, 0);
            this.lblTitle.Text = TcTextTranslation.ArabizingFormText(Properties.Resources.FlatFilesMaintenanceDialog_SetControlsText_There_is_New_Market__Data_Available_for_,1);
            this.lblMarket.Text = TcTextTranslation.ArabizingFormText(Properties.Resources.FlatFilesMaintenanceDialog_SetControlsText_TickerChart_Server_Market_Data, 2);
            this.lblMarketFlatFiles.Text = TcTextTranslation.ArabizingFormText(Properties.Resources.FlatFilesMaintenanceDialog_SetControlsText_Local_Application_Data, 3);
            this.btnClose.Text = TcTextTranslation.ArabizingFormText(Properties.Resources.FlatFilesMaintenanceDialog_SetControlsText_Close, 4);
        }
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;
            this.RightToLeft = RightToLeft.Yes;
            // All five controls are mirrored for right-to-left.
            ControlMirroringUtils.MirrorControls(new Control[] { this.lblTitle, this.lblMarket, this.lblMarketFlatFiles, this.gbMain, this.btnClose });
        }
        #endregion
        private void LoadAvailableMarkets()
        {
            SuspendLayout();
            // One row control per market, stacked from y = 10 with 10 pixels between rows.
            List<MarketRowInfo> markets = WatchlistsService.Instance.GetAllMarkets();
            int top = 10;
            foreach (MarketRowInfo marketRowInfo in markets)
            {
                var ctrlFlatFilesMaintenance = new FlatFilesMaintenanceMarketControl(marketRowInfo);
                ctrlFlatFilesMaintenance.Location = new Point(5, top);
                ctrlFlatFilesMaintenance.EventActionClicked += CtrlFlatFilesMaintenanceOnEventActionClicked;
                this.gbMain.Controls.Add(ctrlFlatFilesMaintenance);
                top = ctrlFlatFilesMaintenance.Bottom + 10;
            }
            // The group box ends 10 pixels below the last row. Two 40-pixel rows get tops 10 and
            // 60 and a height of 110, and with no markets the height is 10.
            gbMain.Height = top;
            // The Close button sits 30 pixels under the group box, and the dialog ends 11 pixels
            // below the button.
            this.btnClose.Top = this.gbMain.Bottom+30;
            Height = btnClose.Bottom + 11;
            // ResumeLayout(true) performs the pending layout now that all rows are in place.
            ResumeLayout(true);
        }
        private void CtrlFlatFilesMaintenanceOnEventActionClicked(MarketRowInfo marketFlatFilesInfo)
        {
            // The action on any row picks that row's market and ends the dialog with OK.
            MarketThatNeedsMaintenance = marketFlatFilesInfo;
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(585, 325);
        }

        #endregion
    }
}
