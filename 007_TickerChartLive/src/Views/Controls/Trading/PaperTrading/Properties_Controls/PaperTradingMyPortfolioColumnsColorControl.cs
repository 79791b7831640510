/*
 * Hosts the column-colour editor for the paper-trading portfolio properties object and moves
 * colour settings between the two. The constructor stores the properties object and sizes the
 * control in InitializeComponent. InitDesigner then builds an EditColumnsColorControl from the
 * column info for the current VisibleColumns and the stored ColumnsSettings, and UpdateLayout
 * mirrors the children for right-to-left layout. SetProperties refreshes the editor with column
 * info from PaperTradingAvailableColumns, whereas the constructor uses AvailableColumnsService.
 * GetProperties copies the editor's ColumnsSettings back onto the properties object.
 */
using System.Windows.Forms;
using System.Drawing;


using TickerChartLive.Services.ApplicationProperties;

using TickerChartLive.Services.AvailableColumns;

using TickerChartLive.Views.Controls.PropertiesControls;

using Common;

using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading.Properties_Controls
{
    public class PaperTradingMyPortfolioColumnsColorControl : UserControl
    {
        #region Fields

        /// <summary>
        /// The caller's object; GetProperties writes into this same instance rather than returning
        /// a result.
        /// </summary>
        private clsPaperTradingMyPortfolioProperties Properties;
        internal EditColumnsColorControl EditColumnsColorControl1;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        public PaperTradingMyPortfolioColumnsColorControl(clsPaperTradingMyPortfolioProperties Properties)
        {
            this.Properties = Properties;
            this.AutoScaleMode = AutoScaleMode.None;
            this.InitializeComponent();
            this.InitDesigner();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            
            // Runs after InitDesigner so the editor is already among the Controls being mirrored.
            this.UpdateLayout();
        }

        #endregion

        #region Functions

        private void InitDesigner()
        {
            var cols = TickerChartLive.Services.AvailableColumns.AvailableColumnsService.Instance.GetColumnsInfo(this.Properties.VisibleColumns);

            this.EditColumnsColorControl1 = new EditColumnsColorControl(cols, Properties.ColumnsSettings);

            this.SuspendLayout();

            this.Controls.Add(EditColumnsColorControl1);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void UpdateLayout()
        {
            // Left-to-right layouts keep the positions the children were created with.
            if (!GlobalFlags.IsArabic) return;

            foreach (Control C in this.Controls)
            {
                // Mirrors each child horizontally: new X = Width - child width - old X. With Width
                // 506, a 300-wide child at X 20 moves to X 186, and the right anchor keeps that
                // right-hand gap on resize.
                C.Location = new Point(this.Width - C.Size.Width - C.Location.X, C.Location.Y);
                C.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }
        
        public void SetProperties()
        {
            // Reads VisibleColumns at call time, so a column selection saved into the same
            // properties object before this call shows up in the editor.
            var cols = Services.Trading.PaperTrading.PaperTradingAvailableColumns.Instance.GetColumnsInfo(this.Properties.VisibleColumns);
            EditColumnsColorControl1.SetProperties(cols);
        }

        public void GetProperties()
        {
            this.Properties.ColumnsSettings = this.EditColumnsColorControl1.ColumnsSettings;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(506, 532);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
