/*
 * Edits a detailed-quote settings object through a labelled drop-down that picks one or two grid
 * columns and an embedded column editor that picks which columns are shown. The constructor builds
 * the child controls, mirrors them for Arabic layout, sets translated text, then fills the
 * drop-down from the settings' current column count. ReloadProperties loads the column editor from
 * the settings and the market-watch column catalogue. GetProperties writes both choices back into
 * the same settings object passed to the constructor.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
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


namespace TickerChartLive.Views.Controls.DetailedQuote
{
    [DesignerGenerated]
    public class DetailedQuoteColumnsPropertiesControl : UserControl
    {

        //UserControl overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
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

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            //
            //DetailedQuoteColumnsPropertiesControl
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "DetailedQuoteColumnsPropertiesControl";
            Size = new System.Drawing.Size(506, 532);
            ResumeLayout(false);
            PerformLayout();
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.Container components;
        /// <summary>
        /// Held by reference, so GetProperties changes the caller's settings object in place rather
        /// than returning a new one.
        /// </summary>
        private clsDetailedQuoteProperties _properties;


        public DetailedQuoteColumnsPropertiesControl(clsDetailedQuoteProperties properties)
        {
            AutoScaleMode = AutoScaleMode.None;

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            // Must be assigned before FillDetailedQuoteColumnsViewOptions, which reads
            // NumberOfGridColumns from it.
            _properties = properties;

            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Creates the child controls that UpdateLayout, SetControlsText and the fill step
            // below all use, so it has to run before them.
            InitDesigner();

            // Add any initialization after the InitializeComponent() call
            UpdateLayout();
            SetControlsText();
            FillDetailedQuoteColumnsViewOptions();
        }


        #region Designer Code

        private CustomLabel shlbl_QuoteColumnsOptions;
        private CustomComboBox shdrp_DetailedQuoteColumnsOptions;
        private EditColumnsControl ucl_DetailedQuoteColumns;

        private void InitDesigner()
        {
            this.shlbl_QuoteColumnsOptions = new FenvoVo.CustomControls.CustomLabel();
            this.shdrp_DetailedQuoteColumnsOptions = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
            this.ucl_DetailedQuoteColumns = new TickerChartLive.Views.Controls.PropertiesControls.EditColumnsControl(true);

            this.SuspendLayout();

            // shlbl_QuoteColumnsOptions
            this.shlbl_QuoteColumnsOptions.BackColor = System.Drawing.Color.Transparent;
            this.shlbl_QuoteColumnsOptions.Location = new System.Drawing.Point(15, 15);
            this.shlbl_QuoteColumnsOptions.Size = new System.Drawing.Size(110, 21);
            this.shlbl_QuoteColumnsOptions.NonResizableFont = true;

            // shdrp_DetailedQuoteColumnsOptions
            this.shdrp_DetailedQuoteColumnsOptions.BackColor = System.Drawing.Color.Transparent;
            // Placed relative to the label, so the label's location and size must already be set:
            // label Right is 15 + 110 = 125, giving the combo x = 130 and y = 15 - 3 = 12.
            this.shdrp_DetailedQuoteColumnsOptions.Location = new System.Drawing.Point(this.shlbl_QuoteColumnsOptions.Right + 5, this.shlbl_QuoteColumnsOptions.Top - 3);
            this.shdrp_DetailedQuoteColumnsOptions.SelectedIndex = 0;
            this.shdrp_DetailedQuoteColumnsOptions.Size = new System.Drawing.Size(175, 23);
            this.shdrp_DetailedQuoteColumnsOptions.NonResizableFont = true;

            // ucl_DetailedQuoteColumns
            this.ucl_DetailedQuoteColumns.BackColor = System.Drawing.Color.Transparent;
            // Starts directly under the combo; with the combo at y = 12 and height 23, its Bottom
            // is 35.
            this.ucl_DetailedQuoteColumns.Location = new System.Drawing.Point(0, this.shdrp_DetailedQuoteColumnsOptions.Bottom);

            // DetailedQuoteColumnsPropertiesControl
            this.Controls.Add(this.shlbl_QuoteColumnsOptions);
            this.Controls.Add(this.shdrp_DetailedQuoteColumnsOptions);
            this.Controls.Add(this.ucl_DetailedQuoteColumns);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion


        #region Helper Procedures

        #region Translated Arabic Controls

        private void UpdateLayout()
        {
            // The Arabic layout is mirrored only once at construction, so the children keep their
            // left-to-right positions otherwise.
            if (!GlobalFlags.IsArabic)
                return;
            foreach (Control control in Controls)
            {
                // Mirrors each child horizontally within the control's width; with width 506, the
                // label at x = 15 and 110 wide moves to 506 - 110 - 15 = 381.
                control.Location = new Point(this.Width - control.Width - control.Location.X, control.Location.Y);
                // Right anchoring keeps the mirrored controls aligned to the right edge when the
                // control is resized.
                control.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                control.RightToLeft = RightToLeft.Yes;
            }
        }
        #endregion

        private void SetControlsText()
        {
            this.shlbl_QuoteColumnsOptions.Text = TcTextTranslation.ArabizingFormText("Show BidAsk In Summary Info", 5);
        }

        private void FillDetailedQuoteColumnsViewOptions()
        {
            this.shdrp_DetailedQuoteColumnsOptions.Items.Add(new ExtendedComboBoxItem(value: "1",
                strText: TcTextTranslation.ArabizingFormText("Single Column", 6)));
            this.shdrp_DetailedQuoteColumnsOptions.Items.Add(new ExtendedComboBoxItem(value: "2",
                strText: TcTextTranslation.ArabizingFormText("Double Columns", 7)));
            // Any count other than exactly 1, including 0 or 3, selects the second item, "Double
            // Columns".
            this.shdrp_DetailedQuoteColumnsOptions.SelectedIndex = this._properties.NumberOfGridColumns == 1 ? 0 : 1;
        }

        public void ReloadProperties()
        {
            // The column catalogue is requested afresh on each reload and filtered to the
            // categories the detailed-quote screen allows.
            AvailableColumnInfo[] colsInfo = AvailableColumnsService.Instance.GetAllColumnsInfo(
                ColumnOwner.MarketWatch, DetailedQuoteScreen.AllowedAvailableColumnsCategories);
            // Hands the editor the currently saved essential columns together with the catalogue,
            // so it can mark which available columns are visible.
            this.ucl_DetailedQuoteColumns.ReloadProperties(this._properties.EssentialColumns, colsInfo);
        }


        public void GetProperties()
        {
            this._properties.EssentialColumns = this.ucl_DetailedQuoteColumns.GetVisibleColumns();
            // Reads the selected item's value string, "1" or "2", and converts it to the column
            // count.
            this._properties.NumberOfGridColumns =
                ConversionUtils.ToInt(((ExtendedComboBoxItem) this.shdrp_DetailedQuoteColumnsOptions.SelectedItem).ItemValue);
        }

        public List<string> GetVisibleColumns()
        {
            // Returns a new list built from the editor's visible columns, leaving the settings
            // object untouched.
            return this.ucl_DetailedQuoteColumns.GetVisibleColumns().ToList();
        }

        #endregion
    }
}
