/*
 * Builds a small panel with a checkbox that turns historical-trades viewing on, a date picker for
 * the trade date, a help button, and Apply and Close buttons that raise ApplyFilter and
 * CloseFilter. The two public properties read and write the checkbox and the date picker directly,
 * so they always reflect what is on screen. Ticking the checkbox enables the date picker and
 * un-dims its label. The constructor builds the children, sets translated texts, resets the date
 * to today as date only, and when GlobalFlags.IsArabic is set anchors and mirrors each child
 * against the 303-pixel width. The constructor, InitDesigner and the checkbox handler log
 * exceptions through ServerLogger instead of throwing.
 */
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

//Custom


using TickerChartLive.Services.TextTranslation;
using ObtaRia;

namespace TickerChartLive.Views.Controls.ToolbarTools.Trades
{
    public class TradesHistoricalControl : UserControl
    {
        private System.ComponentModel.Container components = null;
        #region Events

        public delegate void ApplyFilterEventHandler(object sender, EventArgs e);
        public event ApplyFilterEventHandler ApplyFilter;

        public delegate void CloseFilterEventHandler(object sender, EventArgs e);
        public event CloseFilterEventHandler CloseFilter;

        #endregion

        #region controls
        internal FenvoVo.CustomControls.CustomCheckBox chkWatchHistoricalTrades;
        internal FenvoVo.CustomControls.CustomLabel lblHistoricalTradesDate;
        internal FenvoVo.CustomControls.DatePicker.CustomDatePicker txtHistoricalTradesDate;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnFilterClose;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnFilterApply;
        internal FenvoVo.CustomControls.CustomHelpButton ucHelpButton;

        #endregion

        #region State

        /// <summary>
        /// Passes straight through to the checkbox, which exists only after InitDesigner has run in
        /// the constructor.
        /// </summary>
        public Boolean WatchHistoricalTrades
        {
            get
            {
                return chkWatchHistoricalTrades.Checked;
            }
            set
            {
                chkWatchHistoricalTrades.Checked = value;
            }
        }

        /// <summary>
        /// Returns the picker's Value as is; the constructor sets it to DateTime.Now with DateOnly
        /// on, so any trimming of the time of day is left to the picker.
        /// </summary>
        public DateTime HistoricalTradesDate
        {
            get
            {
                return txtHistoricalTradesDate.Value;
            }
            set
            {
                txtHistoricalTradesDate.Value = value;
            }
        }

        #endregion

        #region Constructor
        public TradesHistoricalControl()
        {
            // Any exception during setup is logged and swallowed, so the control is still created
            // but may be left without its translated texts or its mirrored layout.
            try
            {
                InitializeComponent();
                InitDesigner();
                BackColor = ObtaRia.Main.CurrentTheme.Others_Filter_BackColor;
                // These translated texts replace the English placeholder texts set in
                // InitDesigner.
                this.chkWatchHistoricalTrades.Text = TcTextTranslation.ArabizingFormText("Show Historical Trades", 18);
                this.lblHistoricalTradesDate.Text = TcTextTranslation.ArabizingFormText("Trade Date", 19);

                // Overwrites the fixed value set in InitDesigner, so the picker opens on the
                // current day.
                this.txtHistoricalTradesDate.Value = DateTime.Now;
                this.txtHistoricalTradesDate.DateOnly = true;

                this.btnFilterApply.Text = TcTextTranslation.ArabizingFormText("Apply", 14);
                this.btnFilterClose.Text = TcTextTranslation.ArabizingFormText("Close", 6);

                // The first IsArabic block right-anchors each child so it keeps its distance from
                // the right edge on resize; the second block then mirrors each X position.
                if (Common.GlobalFlags.IsArabic) // RTL Text
                {
                    chkWatchHistoricalTrades.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
                    lblHistoricalTradesDate.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
                    txtHistoricalTradesDate.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
                    ucHelpButton.Anchor = (((AnchorStyles.Top | AnchorStyles.Right)));
                    btnFilterApply.Anchor = (((AnchorStyles.Top | AnchorStyles.Right)));
                    btnFilterClose.Anchor = (((AnchorStyles.Top | AnchorStyles.Right)));
                }

                if (Common.GlobalFlags.IsArabic)
                {
                    // The new X is Width minus the child's width minus its old X. With Width 303,
                    // Apply (x 88, 85 wide) moves to 130 and Close (x 192) moves to 26, so Close
                    // ends up left of Apply.
                    chkWatchHistoricalTrades.Location = new Point(this.Width - chkWatchHistoricalTrades.Size.Width - chkWatchHistoricalTrades.Location.X, chkWatchHistoricalTrades.Location.Y);
                    this.ucHelpButton.Location = new Point(this.Width - this.ucHelpButton.Size.Width - this.ucHelpButton.Location.X, this.ucHelpButton.Location.Y);
                    lblHistoricalTradesDate.Location = new Point(this.Width - lblHistoricalTradesDate.Size.Width - lblHistoricalTradesDate.Location.X, lblHistoricalTradesDate.Location.Y);
                    txtHistoricalTradesDate.Location = new Point(this.Width - txtHistoricalTradesDate.Size.Width - txtHistoricalTradesDate.Location.X, txtHistoricalTradesDate.Location.Y);
                    btnFilterApply.Location = new Point(this.Width - btnFilterApply.Size.Width - btnFilterApply.Location.X, btnFilterApply.Location.Y);
                    btnFilterClose.Location = new Point(this.Width - btnFilterClose.Size.Width - btnFilterClose.Location.X, btnFilterClose.Location.Y);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, not from a finalizer,
        /// and base.Dispose in the finally block runs even if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try { if (disposing && (components != null)) components.Dispose(); }
            finally { base.Dispose(disposing); }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TradesHistoricalControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TradesHistoricalControl";
            this.Size = new System.Drawing.Size(303, 120);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void InitDesigner()
        {
            // A failure here is logged and swallowed, leaving some child fields unassigned; the
            // constructor's later steps then fall into its own catch and are logged too.
            try
            {
                this.chkWatchHistoricalTrades = new FenvoVo.CustomControls.CustomCheckBox();
                this.chkWatchHistoricalTrades.CheckedChanged += new System.EventHandler(this.chkWatchHistoricalTrades_CheckedChanged);
                this.lblHistoricalTradesDate = new FenvoVo.CustomControls.CustomLabel();

                this.txtHistoricalTradesDate = new FenvoVo.CustomControls.DatePicker.CustomDatePicker();

                this.btnFilterClose = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this.btnFilterClose.Click += new EventHandler(this.btnCloseFilter_Click);

                this.btnFilterApply = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this.btnFilterApply.Click += new EventHandler(this.btnApplyFilter_Click);

                this.ucHelpButton = new FenvoVo.CustomControls.CustomHelpButton(Common.VideoTutorialID.PossibleLiquidityTab_Filter);

                this.SuspendLayout();
                // 
                // chkWatchHistoricalTrades
                // 
                this.chkWatchHistoricalTrades.BackColor = System.Drawing.Color.Transparent;
                this.chkWatchHistoricalTrades.Location = new System.Drawing.Point(20, 10);
                this.chkWatchHistoricalTrades.Name = "chkWatchHistoricalTrades";
                this.chkWatchHistoricalTrades.Size = new System.Drawing.Size(250, 22);
                this.chkWatchHistoricalTrades.TabIndex = 0;
                this.chkWatchHistoricalTrades.Text = "Show Historical Trades";
                this.chkWatchHistoricalTrades.UseVisualStyleBackColor = false;
                this.chkWatchHistoricalTrades.NonResizableFont = true;
                this.chkWatchHistoricalTrades.AutoSize = true;
                this.chkWatchHistoricalTrades.Checked = false;
                // 
                // ucHelpButton
                //
                this.ucHelpButton.BackColor = Color.Transparent;
                this.ucHelpButton.AutoSize = true;
                this.ucHelpButton.TabIndex = 6;
                // The vertical position depends on IsArabic, 15 pixels when set and 11 otherwise;
                // the x of 256 is mirrored later by the constructor.
                this.ucHelpButton.Location = new System.Drawing.Point(256, GlobalFlags.IsArabic ? 15 : 11);
                this.ucHelpButton.Name = "ucHelpButton";

                // 
                // lblHistoricalTradesDate
                // 
                this.lblHistoricalTradesDate.AutoSize = true;
                this.lblHistoricalTradesDate.BackColor = System.Drawing.Color.Transparent;
                this.lblHistoricalTradesDate.Location = new System.Drawing.Point(33, 47);
                this.lblHistoricalTradesDate.Name = "lblHistoricalTradesDate";
                this.lblHistoricalTradesDate.Size = new System.Drawing.Size(37, 18);
                this.lblHistoricalTradesDate.TabIndex = 1;
                this.lblHistoricalTradesDate.Text = "Date";
                this.lblHistoricalTradesDate.NonResizableFont = true;
                // The label starts dimmed and the date picker starts disabled to match the
                // unchecked box; chkWatchHistoricalTrades_CheckedChanged keeps both in step after
                // that.
                this.lblHistoricalTradesDate.MarkAsDisabled = true;
                // 
                // txtHistoricalTradesDate
                // 
                this.txtHistoricalTradesDate.Location = new System.Drawing.Point(88, 42);
                this.txtHistoricalTradesDate.Name = "txtHistoricalTradesDate";
                this.txtHistoricalTradesDate.Size = new System.Drawing.Size(188, 25);
                this.txtHistoricalTradesDate.TabIndex = 2;
                this.txtHistoricalTradesDate.Value = new System.DateTime(2015, 3, 25, 14, 57, 44, 174);
                this.txtHistoricalTradesDate.Enabled = false;
                // 
                // btnFilterClose
                // 
                this.btnFilterClose.Location = new System.Drawing.Point(192, 84);
                this.btnFilterClose.Name = "btnFilterClose";
                this.btnFilterClose.Size = new System.Drawing.Size(85, 22);
                this.btnFilterClose.TabIndex = 3;
                this.btnFilterClose.Text = "Close";
                this.btnFilterClose.NonResizableFont = true;
                // 
                // btnFilterApply
                // 
                this.btnFilterApply.Location = new System.Drawing.Point(88, 84);
                this.btnFilterApply.Name = "btnFilterApply";
                this.btnFilterApply.Size = new System.Drawing.Size(85, 22);
                this.btnFilterApply.TabIndex = 4;
                this.btnFilterApply.Text = "Apply";
                this.btnFilterApply.NonResizableFont = true;
                // 
                // TradesHistoricalControl
                // 
                this.Controls.Add(this.btnFilterApply);
                this.Controls.Add(this.btnFilterClose);
                this.Controls.Add(this.txtHistoricalTradesDate);
                this.Controls.Add(this.lblHistoricalTradesDate);
                this.Controls.Add(this.chkWatchHistoricalTrades);
                this.Controls.Add(this.ucHelpButton);

                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

        }

        #endregion

        #region Events
        /// <summary>
        /// The checkbox state drives both controls: checked enables the date picker and clears the
        /// label's dimmed look, unchecked does the reverse.
        /// </summary>
        private void chkWatchHistoricalTrades_CheckedChanged(Object sender, EventArgs e)
        {
            try
            {
                lblHistoricalTradesDate.MarkAsDisabled = (!chkWatchHistoricalTrades.Checked);
                txtHistoricalTradesDate.Enabled = (chkWatchHistoricalTrades.Checked);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void btnApplyFilter_Click(object sender, EventArgs e)
        {
            // The null check skips raising when nobody has subscribed; sender is the clicked
            // button, not this control.
            if (this.ApplyFilter != null)
            {
                ApplyFilter(sender, e);
            }
        }

        private void btnCloseFilter_Click(object sender, EventArgs e)
        {
            // Same pattern as Apply: raised only when subscribed, with the button as sender.
            if (this.CloseFilter != null)
            {
                CloseFilter(sender, e);
            }
        }

        #endregion

    }
}
