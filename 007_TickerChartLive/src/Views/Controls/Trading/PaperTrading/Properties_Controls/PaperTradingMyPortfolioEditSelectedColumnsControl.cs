/*
 * Hosts an EditColumnsControl that lets the user choose which columns the paper-trading portfolio
 * view shows, and moves that choice to and from the properties object. The constructor only builds
 * the empty editor. ReloadProperties fills it with every column registered for
 * ColumnOwner.PaperTradingMyPortfolio together with the current VisibleColumns. GetProperties
 * replaces VisibleColumns with the editor's selection, so ReloadProperties must run first for the
 * editor to hold real data.
 */
using System.Windows.Forms;
using System.Drawing;

using TickerChartLive.Services.ApplicationProperties;

using TickerChartLive.Services.AvailableColumns;

using TickerChartLive.Views.Controls.PropertiesControls;

using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading.Properties_Controls
{
    public class PaperTradingMyPortfolioEditSelectedColumnsControl : UserControl
    {
        #region Fields

        private clsPaperTradingMyPortfolioProperties Properties;
        internal EditColumnsControl EditColumnsControl1;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        public PaperTradingMyPortfolioEditSelectedColumnsControl(clsPaperTradingMyPortfolioProperties properties)
        {
            this.Properties = properties;
            this.AutoScaleMode = AutoScaleMode.None;
            this.InitializeComponent();
            this.InitDesigner();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        #endregion

        #region Functions

        private void InitDesigner()
        {
            // Created empty with the flag false; its columns arrive only through ReloadProperties.
            this.EditColumnsControl1 = new EditColumnsControl( false);

            this.SuspendLayout();

            this.Controls.Add(EditColumnsControl1);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void ReloadProperties()
        {
            // Asks for every column owned by the portfolio view, passing
            // AvailableColumnCategory.None as the category.
            var cols = Services.Trading.PaperTrading.PaperTradingAvailableColumns.Instance.GetAllColumnsInfo(ColumnOwner.PaperTradingMyPortfolio, AvailableColumnCategory.None);

            this.EditColumnsControl1.ReloadProperties(this.Properties.VisibleColumns, cols);
        }

        public void GetProperties()
        {
            // Replaces the whole list instead of merging; the portfolio colour control reads this
            // list when its SetProperties runs.
            this.Properties.VisibleColumns = this.EditColumnsControl1.GetVisibleColumns();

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
            this.Size = new Size(562, 532);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
