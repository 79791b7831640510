using System.Windows.Forms;

namespace TickerChartLive.Views.Controls.BigTrades
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class BigTradesEditSelectedColumnsControl : System.Windows.Forms.UserControl
    {

        // UserControl overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && _Container is object)
                {
                    _Container.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // BigTradesEditSelectedColumnsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "BigTradesEditSelectedColumnsControl";
            Size = new System.Drawing.Size(506, 532);
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.Container _Container;
        private TickerChartLive_Properties.clsBigTradesProperties _propBigTrades;
        internal TickerChartLive.Views.Controls.PropertiesControls.EditColumnsControl _x1_EditColumnsControl;
        public BigTradesEditSelectedColumnsControl(TickerChartLive_Properties.clsBigTradesProperties properties)
        {

            this._propBigTrades = properties;
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

        }
        private void InitDesigner()
        {
            _x1_EditColumnsControl = new TickerChartLive.Views.Controls.PropertiesControls.EditColumnsControl(false);
            SuspendLayout();
            Controls.Add(_x1_EditColumnsControl);
            ResumeLayout(false);
            PerformLayout();
        }
        public void ReloadProperties()
        {
            var columnsInfo = Services.AvailableColumns.AvailableColumnsService.Instance.GetAllColumnsInfo(Services.AvailableColumns.ColumnOwner.BigTrades, Services.AvailableColumns.AvailableColumnCategory.None);
            columnsInfo = Services.AvailableColumns.AvailableColumnsCaptionService.Instance.GetAvailableColumnsWithNewCaptions(nameof(Services.AvailableColumns.ColumnOwner.BigTrades), columnsInfo);
            _x1_EditColumnsControl.ReloadProperties(_propBigTrades.VisibleColumns, columnsInfo);
        }
        public void GetProperties()
        {
            _propBigTrades.VisibleColumns = _x1_EditColumnsControl.GetVisibleColumns();
        }
    }
}
