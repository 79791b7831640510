/*
 * Lets the user pick which parts of the detailed quote screen are shown, with one check box per
 * part, backed by a clsDetailedQuoteProperties object passed in at construction. The constructor
 * builds eight stacked check boxes, assigns their translated captions and copies the current flags
 * into them. In Arabic mode it then mirrors the layout to the right. The check boxes do not write
 * through: the flags in the properties object change only when the owner calls GetProperties,
 * typically when the dialog's changes are accepted.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive.Views.Screens.DetailedQuote;
using TickerChartLive_Properties;
using static Common.Constants;
using NativeScreens = TickerChartLive.Views.Screens;
using ObtaRia;
using DetailedQuoteProperties =  TickerChartLive.Views.Screens.DetailedQuote.DetailedQuoteScreen;

#endregion

namespace TickerChartLive.Views.Controls.DetailedQuote
{
    /// <summary>
    /// Check box fields are assigned in InitDesigner; the properties object is read once at
    /// construction and written only by GetProperties.
    /// </summary>
    public class DetailedQuoteAdvanceFormatControl : UserControl
    {
        private clsDetailedQuoteProperties _properties;
        private CustomCheckBox shchk_Note;
        private CustomCheckBox shchk_BidAsk;
        private CustomCheckBox shchk_PriceRange;
        private CustomCheckBox shchk_Chart;
        private CustomCheckBox shchk_MarketDepth;
        private CustomCheckBox shchk_Grid;
        private CustomCheckBox shchk_Ratios;
        private CustomCheckBox shchk_Financials;

        /// <summary>
        /// Order matters: controls must exist before text and values are applied, _properties must
        /// be set before SetControlsProperties reads it, and UpdateLayout runs last so mirroring
        /// uses widths after the captions have been set.
        /// </summary>
        public DetailedQuoteAdvanceFormatControl(clsDetailedQuoteProperties properties)
        {
            AutoScaleMode = AutoScaleMode.None;

            InitializeComponent();
            InitDesigner();

            // These three styles make the control paint itself fully in WM_PAINT through an
            // off-screen buffer, which avoids flicker when repainting.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            _properties = properties;

            SetControlsText();
            SetControlsProperties();

            UpdateLayout();
        }

        #region Designer Code

        /// <summary>
        /// Creates the eight check boxes and stacks them in one column at X 20, each placed 20
        /// pixels below the previous one.
        /// </summary>
        private void InitDesigner()
        {
            this.shchk_Note = new FenvoVo.CustomControls.CustomCheckBox();
            this.shchk_BidAsk = new FenvoVo.CustomControls.CustomCheckBox();
            this.shchk_PriceRange = new FenvoVo.CustomControls.CustomCheckBox();
            this.shchk_Chart = new FenvoVo.CustomControls.CustomCheckBox();
            this.shchk_MarketDepth = new FenvoVo.CustomControls.CustomCheckBox();
            this.shchk_Grid = new FenvoVo.CustomControls.CustomCheckBox();
            this.shchk_Ratios = new FenvoVo.CustomControls.CustomCheckBox();
            this.shchk_Financials = new FenvoVo.CustomControls.CustomCheckBox();

            this.SuspendLayout();

            // shchk_Note
            this.shchk_Note.BackColor = System.Drawing.Color.Transparent;
            this.shchk_Note.Location = new System.Drawing.Point(20, 20);
            this.shchk_Note.NonResizableFont = true;
            this.shchk_Note.AutoSize = true;

            // shchk_BidAsk
            this.shchk_BidAsk.BackColor = System.Drawing.Color.Transparent;
            // Each Y is computed from the previous box's Bottom as it is at this moment, before
            // any caption is set; later size changes from AutoSize do not move the boxes below.
            this.shchk_BidAsk.Location = new System.Drawing.Point(20, this.shchk_Note.Bottom + 20);
            this.shchk_BidAsk.NonResizableFont = true;
            this.shchk_BidAsk.AutoSize = true;

            // shchk_PriceRange
            this.shchk_PriceRange.BackColor = System.Drawing.Color.Transparent;
            this.shchk_PriceRange.Location = new System.Drawing.Point(20, this.shchk_BidAsk.Bottom + 20);
            this.shchk_PriceRange.NonResizableFont = true;
            this.shchk_PriceRange.AutoSize = true;

            // shchk_Chart
            this.shchk_Chart.BackColor = System.Drawing.Color.Transparent;
            this.shchk_Chart.Location = new System.Drawing.Point(20, this.shchk_PriceRange.Bottom + 20);
            this.shchk_Chart.NonResizableFont = true;
            this.shchk_Chart.AutoSize = true;

            // shchk_MarketDepth
            this.shchk_MarketDepth.BackColor = System.Drawing.Color.Transparent;
            this.shchk_MarketDepth.Location = new System.Drawing.Point(20, this.shchk_Chart.Bottom + 20);
            this.shchk_MarketDepth.NonResizableFont = true;
            this.shchk_MarketDepth.AutoSize = true;

            // shchk_Grid
            this.shchk_Grid.BackColor = System.Drawing.Color.Transparent;
            this.shchk_Grid.Location = new System.Drawing.Point(20, this.shchk_MarketDepth.Bottom + 20);
            this.shchk_Grid.NonResizableFont = true;
            this.shchk_Grid.AutoSize = true;

            // shchk_Ratios
            this.shchk_Ratios.BackColor = System.Drawing.Color.Transparent;
            this.shchk_Ratios.Location = new System.Drawing.Point(20, this.shchk_Grid.Bottom + 20);
            this.shchk_Ratios.NonResizableFont = true;
            this.shchk_Ratios.AutoSize = true;

            // shchk_Financials
            this.shchk_Financials.BackColor = System.Drawing.Color.Transparent;
            this.shchk_Financials.Location = new System.Drawing.Point(20, this.shchk_Ratios.Bottom + 20);
            this.shchk_Financials.NonResizableFont = true;
            this.shchk_Financials.AutoSize = true;

            // DetailedQuoteAdvanceFormatControl
            this.Controls.Add(this.shchk_Note);
            this.Controls.Add(this.shchk_BidAsk);
            this.Controls.Add(this.shchk_PriceRange);
            this.Controls.Add(this.shchk_Chart);
            this.Controls.Add(this.shchk_MarketDepth);
            this.Controls.Add(this.shchk_Grid);
            this.Controls.Add(this.shchk_Ratios);
            this.Controls.Add(this.shchk_Financials);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Each caption is an English default plus a numeric key passed to
        /// TcTextTranslation.ArabizingFormText, which supplies the displayed text for the current
        /// language.
        /// </summary>
        private void SetControlsText()
        {
            this.shchk_Note.Text = TcTextTranslation.ArabizingFormText("Note", 26);
            this.shchk_BidAsk.Text = TcTextTranslation.ArabizingFormText("Show BidAsk In Summary Info", 27);
            this.shchk_PriceRange.Text = TcTextTranslation.ArabizingFormText("Show Price Range Bar", 28);
            this.shchk_Chart.Text = TcTextTranslation.ArabizingFormText("Show Chart", 29);
            this.shchk_MarketDepth.Text = TcTextTranslation.ArabizingFormText("Show Market Depth", 35);
            this.shchk_Grid.Text = TcTextTranslation.ArabizingFormText("Show Price Screen Grid", 32);
            this.shchk_Ratios.Text = TcTextTranslation.ArabizingFormText("Show Ratios", 30);
            this.shchk_Financials.Text = TcTextTranslation.ArabizingFormText("Show Financials", 31);
        }

        /// <summary>
        /// Copies the eight show flags into the matching check boxes; GetProperties writes the same
        /// eight back in the same pairing, so a flag added here needs a matching line there.
        /// </summary>
        private void SetControlsProperties()
        {
            this.shchk_Note.Checked = this._properties.IsNoteShown;
            this.shchk_BidAsk.Checked = this._properties.IsBidAskShown;
            this.shchk_PriceRange.Checked = this._properties.IsPriceRangeShown;
            this.shchk_Chart.Checked = this._properties.IsChartShown;
            this.shchk_MarketDepth.Checked = this._properties.IsMarketDepthShown;
            this.shchk_Grid.Checked = this._properties.IsGridShown;
            this.shchk_Ratios.Checked = this._properties.IsRatiosShown;
            this.shchk_Financials.Checked = this._properties.IsFinancialsShown;
        }

        /// <summary>
        /// Only in Arabic mode does this set RightToLeft and mirror each control's X. The formula
        /// is Width - control width - X: on the 506-pixel control, a 150-pixel box at X 20 moves to
        /// 506 - 150 - 20 = 336, so its right edge sits 20 pixels from the right.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;

            // Iterates every child control, which here is only the eight check boxes, and keeps
            // each Y unchanged.
            foreach (Control control in Controls)
                control.Location = new Point(this.Width - control.Width - control.Location.X, control.Location.Y);
        }

        /// <summary>
        /// Writes the current check states back into the properties object held since construction,
        /// overwriting all eight flags whether or not the user changed them.
        /// </summary>
        public void GetProperties()
        {
            this._properties.IsNoteShown = this.shchk_Note.Checked;
            this._properties.IsBidAskShown = this.shchk_BidAsk.Checked;
            this._properties.IsPriceRangeShown = this.shchk_PriceRange.Checked;
            this._properties.IsChartShown = this.shchk_Chart.Checked;
            this._properties.IsMarketDepthShown = this.shchk_MarketDepth.Checked;
            this._properties.IsGridShown = this.shchk_Grid.Checked;
            this._properties.IsRatiosShown = this.shchk_Ratios.Checked;
            this._properties.IsFinancialsShown = this.shchk_Financials.Checked;
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even if disposing the component container
            // throws.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Component Designer generated code

        //Required by the Windows Form Designer
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //DetailedQuoteAdvanceFormatControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DetailedQuoteAdvanceFormatControl";
            this.Size = new System.Drawing.Size(506, 532);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
