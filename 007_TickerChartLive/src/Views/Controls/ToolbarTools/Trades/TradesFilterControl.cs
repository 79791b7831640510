/*
 * Builds a trades filter panel with four stacked filter rows (price, volume, power, importance)
 * and OK, Cancel and Close buttons, and raises ApplyFilterFired, CancelFilterFired or
 * CloseFilterFired when the matching button is clicked. The constructor must run
 * InitializeComponent first so the 416-pixel width is set, then InitDesigner to create and place
 * the children, then SetControlsText, then UpdateLayout, which mirrors positions from that width.
 * Cancel clears every row before telling subscribers. IsPassedCondition is a standalone test of
 * one value against an operation and its bounds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ToolsToolBar;
using TickerChartLive.Views.Controls.ToolsToolBar.Trades;
using Common;
using TickerChartLive_Properties;
using ObtaRia;
namespace TickerChartLive.Views.Controls.ToolbarTools.Trades
{
    public class TradesFilterControl : UserControl
    {
        private System.ComponentModel.Container components = null;

        public TradesFilterControl()
        {
            // The back colour is read from the current theme once, at construction; nothing in
            // this class applies it again.
            this.BackColor = Main.CurrentTheme.Others_Filter_BackColor;
            InitializeComponent();
            InitDesigner();
            SetControlsText();
            // UpdateLayout must come last because it reads this.Width and each child's final
            // Location; run before InitDesigner it would find an empty Controls collection and
            // mirror nothing.
            UpdateLayout();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer, and base.Dispose in the finally block runs even if that throws.
            try { if (disposing && (components != null)) components.Dispose(); }
            finally { base.Dispose(disposing); }
        }


        #region Designer
        public delegate void ApplyFilterEventHandler(object sender, EventArgs e);
        public event ApplyFilterEventHandler ApplyFilterFired;

        public delegate void CancelFilterEventHandler(object sender, EventArgs e);
        public event CancelFilterEventHandler CancelFilterFired;

        public delegate void CloseFilterEventHandler(object sender, EventArgs e);
        public event CloseFilterEventHandler CloseFilterFired;

        internal TradeFilterItemControl ucTradeFilterItemPrice;
        internal TradeFilterItemControl ucTradeFilterItemVolume;
        internal TradeFilterItemControl ucTradeFilterItemPower;
        internal TradeFilterItemControl ucTradeFilterItemImportance;

        internal FenvoVo.CustomControls.CustomButton.CustomButton btnCancelFilter;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnApplyFilter;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnCloseFilter;


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //TradesFilterControl
            //
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "TradesFilterControl";
            this.Size = new Size(416, 155);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion




        private void InitDesigner()
        {
            this.ucTradeFilterItemPrice = new TradeFilterItemControl();
            this.ucTradeFilterItemVolume = new TradeFilterItemControl();
            this.ucTradeFilterItemPower = new TradeFilterItemControl();
            this.ucTradeFilterItemImportance = new TradeFilterItemControl();

            this.btnCancelFilter = new FenvoVo.CustomControls.CustomButton.CustomButton();
            // Each Click handler is attached as soon as its button is created, so the buttons
            // respond as soon as they are added to Controls.
            this.btnCancelFilter.Click += new EventHandler(this.btnCancelFilter_Click);
            this.btnCloseFilter = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnCloseFilter.Click += new EventHandler(this.btnCloseFilter_Click);
            this.btnApplyFilter = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.btnApplyFilter.Click += new EventHandler(this.btnApplyFilter_Click);

            this.SuspendLayout();

            //
            //btnCloseFilter
            //
            this.btnCloseFilter.Location = new Point(285, 129);
            // In left-to-right layout the three 90-pixel buttons share one row at y 129: Apply at
            // x 78, Cancel at 181 and Close at 285, leaving gaps of 13 and 14 pixels.
            this.btnCloseFilter.Size = new Size(90, 22);
            this.btnCloseFilter.TabIndex = 6;
            this.btnCloseFilter.NonResizableFont = true;

            //
            //btnCancelFilter
            //
            this.btnCancelFilter.Location = new Point(181, 129);
            this.btnCancelFilter.Size = new Size(90, 22);
            this.btnCancelFilter.TabIndex = 5;
            this.btnCancelFilter.NonResizableFont = true;
            //
            //btnApplyFilter
            //
            this.btnApplyFilter.Location = new Point(78, 129);
            this.btnApplyFilter.Size = new Size(90, 22);
            this.btnApplyFilter.TabIndex = 4;
            this.btnApplyFilter.NonResizableFont = true;
            //
            //ucTradeFilterItemPrice
            //
            this.ucTradeFilterItemPrice.Location = new Point(0, 4);
            this.ucTradeFilterItemPrice.FilterName = TcTextTranslation.ArabizingFormText("Price", 1);
            this.ucTradeFilterItemPrice.TabIndex = 0;

            // ucTradeFilterItemVolume//

            this.ucTradeFilterItemVolume.Location = new Point(ucTradeFilterItemPrice.Left, ucTradeFilterItemPrice.Bottom);
            // Each row takes the price row's Left and the previous row's Bottom, so the rows stack
            // without gaps and must be positioned in this order; no Size is set here, so the row
            // height is whatever the row control reports.
            this.ucTradeFilterItemVolume.FilterName = TcTextTranslation.ArabizingFormText("Volume", 2);
            this.ucTradeFilterItemVolume.TabIndex = 1;

            // ucTradeFilterItemPower//
            this.ucTradeFilterItemPower.Location = new Point(ucTradeFilterItemPrice.Left, ucTradeFilterItemVolume.Bottom);
            this.ucTradeFilterItemPower.FilterName = TcTextTranslation.ArabizingFormText("Power", 22);
            this.ucTradeFilterItemPower.TabIndex = 2;

            // ucTradeFilterItemImportance//
            this.ucTradeFilterItemImportance.Location = new Point(ucTradeFilterItemPrice.Left, ucTradeFilterItemPower.Bottom);
            this.ucTradeFilterItemImportance.FilterName = TcTextTranslation.ArabizingFormText("Importance", 24);
            this.ucTradeFilterItemImportance.TabIndex = 3;




            // UpdateLayout walks this same Controls collection, so anything added here is also
            // mirrored when the layout is flipped.
            this.Controls.Add(this.ucTradeFilterItemPrice);
            this.Controls.Add(this.ucTradeFilterItemVolume);
            this.Controls.Add(this.ucTradeFilterItemPower);
            this.Controls.Add(this.ucTradeFilterItemImportance);
            this.Controls.Add(this.btnApplyFilter);
            this.Controls.Add(this.btnCancelFilter);
            this.Controls.Add(this.btnCloseFilter);

            this.ResumeLayout(false);
            this.PerformLayout();
        }


        /// <summary>
        /// Layout syncronization with arabic and english
        /// </summary>
        private void UpdateLayout()
        {
            // Mirrors every child horizontally: the new X is Width minus the child's width minus
            // its old X, and Top|Right anchoring keeps that right-edge distance when the panel
            // resizes. With Width 416, Apply (x 78, 90 wide) moves to 248, Cancel to 145 and Close
            // to 41, so the button order reverses.
            if (GlobalFlags.IsArabic)//global flag contains language
            {
                foreach (Control item in this.Controls)
                {
                    item.Anchor = ((AnchorStyles.Top | AnchorStyles.Right) );
                    item.Location = new Point(this.Width - item.Size.Width - item.Location.X, item.Location.Y);
                }
            }
        }

        private void SetControlsText()
        {
            btnApplyFilter.Text = TcTextTranslation.ArabizingFormText("OK", 4);
            btnCancelFilter.Text = TcTextTranslation.ArabizingFormText("Cancel", 5);
            btnCloseFilter.Text = TcTextTranslation.ArabizingFormText("Close", 6);
        }


        #region events
        private void btnApplyFilter_Click(object sender, EventArgs e)
        {
            // Handlers receive the clicked button as sender, not this control, because the
            // button's own sender is passed through.
            if (ApplyFilterFired != null)
                ApplyFilterFired(sender, e);
        }

        /// <summary>
        /// Clears all four rows first, so any CancelFilterFired subscriber already sees empty
        /// filters.
        /// </summary>
        private void btnCancelFilter_Click(object sender, EventArgs e)
        {
            ucTradeFilterItemPrice.Clear();
            ucTradeFilterItemVolume.Clear();
            ucTradeFilterItemPower.Clear();
            ucTradeFilterItemImportance.Clear();
            if (CancelFilterFired != null)
                CancelFilterFired(sender, e);

        }

        private void btnCloseFilter_Click(object sender, EventArgs e)
        {
            if (CloseFilterFired != null) CloseFilterFired(sender, e);
        }
        #endregion


        /// <summary>
        /// Returns false only when the chosen operation fails; a condition outside the six handled
        /// cases falls out of the switch and passes. toValue is read only for Between, whose range
        /// includes both ends: with value 10 and toValue 20, newValue 20 passes and 20.5 fails. A
        /// NaN newValue fails every handled operation because every comparison with NaN is false.
        /// </summary>
        public bool IsPassedCondition(CompanyTradesFilterOperation condition, Double newValue, Double value, Double toValue)
        {
            switch (condition)
            {
                case CompanyTradesFilterOperation.GreaterThan:
                    if (!(newValue > value))
                        return false;
                    break;
                case CompanyTradesFilterOperation.LessThan:
                    if (!(newValue < value))
                        return false;
                    break;
                case CompanyTradesFilterOperation.EqualTo:
                    if (!(newValue == value))
                        return false;
                    break;
                case CompanyTradesFilterOperation.GreaterThanOrEqual:
                    if (!(newValue >= value))
                        return false;
                    break;
                case CompanyTradesFilterOperation.LessThanOrEqual:
                    if (!(newValue <= value))
                        return false;
                    break;
                case CompanyTradesFilterOperation.Between:
                    if (!(newValue >= value && newValue <= toValue))
                        return false;
                    break;
            }
            return true;
        }




    }
}
