using System.Windows.Forms;

namespace TickerChartLive.Views.Controls.BigTrades
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class BigTradesColumnsColorControl : System.Windows.Forms.UserControl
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
            // BigTradesColumnsColorControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "BigTradesColumnsColorControl";
            Size = new System.Drawing.Size(506, 532);
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.Container _Container;
        public string CurrentColumn
        {
            set
            {
                _x1_EditColumnsColorControl.CurrentColumn = value;
            }
        }
        private TickerChartLive_Properties.clsBigTradesProperties _propBigTrades;
        internal TickerChartLive.Views.Controls.PropertiesControls.EditColumnsColorControl _x1_EditColumnsColorControl;
        public BigTradesColumnsColorControl(TickerChartLive_Properties.clsBigTradesProperties properties)
        {

            this._propBigTrades = properties;
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            UpdateLayout();


        }
        private void InitDesigner()
        {
            var columnsInfo = Services.AvailableColumns.AvailableColumnsService.Instance.GetColumnsInfo(_propBigTrades.VisibleColumns);

            _x1_EditColumnsColorControl = new TickerChartLive.Views.Controls.PropertiesControls.EditColumnsColorControl(columnsInfo, _propBigTrades.ColumnsSettings);
            SuspendLayout();
            Controls.Add(_x1_EditColumnsColorControl);
            ResumeLayout(false);
        }
        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;
            foreach (Control track in Controls)
            {
                track.Location = new System.Drawing.Point(this.Width - track.Size.Width - track.Location.X, track.Location.Y);
                track.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }
        public void SetProperties()
        {
            var columnsInfo = Services.AvailableColumns.AvailableColumnsService.Instance.GetColumnsInfo(_propBigTrades.VisibleColumns);
            columnsInfo = Services.AvailableColumns.AvailableColumnsCaptionService.Instance.GetAvailableColumnsWithNewCaptions(nameof(Services.AvailableColumns.ColumnOwner.BigTrades), columnsInfo);
            _x1_EditColumnsColorControl.SetProperties(columnsInfo);
        }
        public void GetProperties()
        {
            _propBigTrades.ColumnsSettings = _x1_EditColumnsColorControl.marketWatchColumnsColors;
        }
    }
}
