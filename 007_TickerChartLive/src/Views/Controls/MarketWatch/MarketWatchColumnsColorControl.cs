/*
 * Hosts a column colour editor for a market watch and moves its settings between that editor and a
 * clsMarketWatchProperties object. The constructor stores the properties, builds an
 * EditColumnsColorControl from the visible columns and the stored colours, conditional formatting
 * and double-click screens, then mirrors the layout for Arabic. SetProperties refreshes the
 * editor's column list, and GetProperties writes its three settings back into the same properties
 * object.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Controls.PropertiesControls;
using Common;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.MarketWatch
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public class MarketWatchColumnsColorControl : UserControl
    {

        #region Define

        private System.ComponentModel.Container components;
        private clsMarketWatchProperties m_clsMarketWatchProperties;
        internal EditColumnsColorControl m_editColumnColorControl;

        #endregion

        #region Designer

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even when disposing the component container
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

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MarketWatchColumnsColorControl";
            this.Size = new System.Drawing.Size(506, 532);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Sets the selected column to be used on opening this interface.
        /// </summary>
        public string CurrentColumn
        {
            // Write-only and forwarded straight to the inner editor, so it can only be set after
            // the constructor has created m_editColumnColorControl.
            set
            {
                m_editColumnColorControl.CurrentColumn = value;
            }

        }
        #endregion

        #region Constructor
        public MarketWatchColumnsColorControl(clsMarketWatchProperties Properties)
        {
            // Stored before InitDesigner, which reads the visible columns and the colour settings
            // from it.
            m_clsMarketWatchProperties = Properties;

            this.AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            // Runs last so the child added by InitDesigner is among the controls it repositions.
            UpdateLayout();
        }
        #endregion

        #region Methods


        void InitDesigner()
        {
            // Resolves the names in VisibleColumns to column info objects; only these visible
            // columns are offered to the colour editor.
            AvailableColumnInfo[] NoneEditableAvailableColumns = AvailableColumnsService.Instance.GetColumnsInfo(m_clsMarketWatchProperties.VisibleColumns);
            m_editColumnColorControl = new EditColumnsColorControl(NoneEditableAvailableColumns, m_clsMarketWatchProperties.ColumnsColors, m_clsMarketWatchProperties.ColumnsConditionalFormatting, m_clsMarketWatchProperties.ColumnsDblClickScreen);

            this.SuspendLayout();
            this.Controls.Add(this.m_editColumnColorControl);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void UpdateLayout()
        {
            // Mirroring applies only to the Arabic interface; otherwise the designer positions are
            // kept.
            if (!GlobalFlags.IsArabic)
                return;

            foreach (Control c in Controls)
            {
                // Reflects each child about this control's width: with Width 506, a child 200 wide
                // at X 10 moves to 506 - 200 - 10 = 296, keeping its 10-pixel gap but measured
                // from the right edge. The right anchor then holds that gap when the control is
                // resized.
                c.Location = new System.Drawing.Point(this.Width - c.Size.Width - c.Location.X, c.Location.Y);
                c.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }

        public void SetProperties()
        {
            // VisibleColumns is read again rather than reusing the constructor's list, so columns
            // added or removed since then reach the editor.
            AvailableColumnInfo[] NoneEditableAvailableColumns = AvailableColumnsService.Instance.GetColumnsInfo(m_clsMarketWatchProperties.VisibleColumns);

            m_editColumnColorControl.SetProperties(NoneEditableAvailableColumns);
        }

        public void GetProperties()
        {
            // Writes the editor's conditional formatting, colours and double-click screens back
            // into the properties object, replacing the values the constructor passed in.
            m_clsMarketWatchProperties.ColumnsConditionalFormatting = m_editColumnColorControl.marketWatchColumnsConditionalFormat.ColumnsConditionalFormatting;
            m_clsMarketWatchProperties.ColumnsColors = m_editColumnColorControl.marketWatchColumnsColors;
            m_clsMarketWatchProperties.ColumnsDblClickScreen = m_editColumnColorControl.marketWatchColumnDblClickScreen;
        }
        #endregion

    }
}
