/*
 * Hosts an EditColumnsControl for choosing which columns the SeldaBex my-portfolio view shows,
 * backed by a properties object. Nothing is loaded at construction. ReloadProperties fills the
 * editor with the stored visible columns and the full portfolio column catalogue, and
 * GetProperties writes the chosen visible columns back.
 */
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive_Properties;
using TickerChartLive.Services;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.SeldaBex;

namespace TickerChartLive.Views.Controls.Trading.SeldaBex.Properties_Controls
{
    public class SeldaBexMyPortfolioEditSelectedColumnsControl : UserControl
    {
        private clsSeldaBexMyPortfolioProperties _properties;
        internal EditColumnsControl _EditAllColumnsControl;
        private System.ComponentModel.Container components = null;

        public SeldaBexMyPortfolioEditSelectedColumnsControl(clsSeldaBexMyPortfolioProperties properties) : base()
        {
            _properties = properties;
            AutoScaleMode = AutoScaleMode.None;

            InitializeComponent();

            // Unlike the orders colour control, this control applies no right-to-left mirroring
            // after the editor is added.
            InitDesigner();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        private void InitDesigner()
        {
            _EditAllColumnsControl = new EditColumnsControl(false);

            SuspendLayout();

            Controls.Add(_EditAllColumnsControl);

            ResumeLayout(false);
            PerformLayout();
        }

        public void ReloadProperties()
        {
            // Requests every column owned by the my-portfolio view with category None, and the
            // editor offers these for selection.
            AvailableColumnInfo[] allColumnsInfo = SeldaBexAvailableColumns.Instance.GetAllColumnsInfo(ColumnOwner.SeldaBexMyPortfolio,
                                                                                            AvailableColumnCategory.None);
            _EditAllColumnsControl.ReloadProperties(_properties.VisibleColumns, allColumnsInfo);
        }

        public void GetProperties()
        {
            // Replaces the stored visible-column list with the editor's selection.
            // ReloadProperties is the only method here that loads the editor.
            _properties.VisibleColumns = _EditAllColumnsControl.GetVisibleColumns();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "SeldaBexMyPortfolioEditSelectedColumnsControl";
            Size = new Size(562, 532);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
