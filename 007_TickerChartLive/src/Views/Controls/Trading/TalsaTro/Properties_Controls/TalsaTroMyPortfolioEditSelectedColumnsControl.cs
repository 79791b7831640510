/*
 * Wraps a column picker that decides which portfolio columns are visible. The constructor loads no
 * columns. A caller runs ReloadProperties to fill the picker with every TalsaTro portfolio column
 * and the saved selection, then runs GetProperties to store the chosen list in VisibleColumns.
 */
using TickerChartLive.Views.Controls.PropertiesControls;

namespace TickerChartLive.Views.Controls.Trading.TalsaTro.Properties_Controls
{
    public class TalsaTroMyPortfolioEditSelectedColumnsControl : System.Windows.Forms.UserControl
    {
        private TickerChartLive_Properties.clsTalsaTroMyPortfolioProperties _Properties;
        internal EditColumnsControl EditColumnsControl1;
        private System.ComponentModel.IContainer components;

        public TalsaTroMyPortfolioEditSelectedColumnsControl(TickerChartLive_Properties.clsTalsaTroMyPortfolioProperties properties)
        {
            _Properties = properties;
            // InitializeComponent replaces this with Font scaling on a 6 x 13 base.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
        }

        private void InitDesigner()
        {
            EditColumnsControl1 = new EditColumnsControl(false);
            this.SuspendLayout();
            this.Controls.Add(EditColumnsControl1);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        public void ReloadProperties()
        {
            // Offers all TalsaTro portfolio columns with no category filter; the saved visible
            // list marks which of them are checked.
            var visible = TickerChartLive.Services.Trading.TalsaTro.TalsaTroAvailableColumns.Instance.GetAllColumnsInfo(Services.AvailableColumns.ColumnOwner.TalsaTroMyPortfolio, Services.AvailableColumns.AvailableColumnCategory.None);
            EditColumnsControl1.ReloadProperties(_Properties.VisibleColumns, visible);
        }
        /// <summary>
        /// Replaces VisibleColumns with the picker's list; the properties' colour settings are not
        /// touched here.
        /// </summary>
        public void GetProperties()
        {
            _Properties.VisibleColumns = EditColumnsControl1.GetVisibleColumns();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 562 x 532 design size inside a suspended layout, then resumes it and performs
        /// layout once.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.components = new System.ComponentModel.Container();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(562, 532);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
