/*
 * Hosts an EditColumnsColorControl that edits per-column colour settings for the SeldaBex
 * my-orders view, reading from and writing to a properties object. The constructor builds the
 * editor from the currently visible columns and the existing settings, then mirrors child
 * positions for Arabic layout. SetProperties reloads the editor with the visible columns, and
 * GetProperties copies the edited settings back into the properties object.
 */
using System.Drawing;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Trading.SeldaBex;

namespace TickerChartLive.Views.Controls.Trading.SeldaBex.Properties_Controls
{
    public class SeldaBexMyOrdersColumnsColorControl : UserControl
    {
        private clsSeldaBexMyOrdersProperties _properties;
        internal EditColumnsColorControl _EditColumnsColorControlCtrl;
        private System.ComponentModel.Container components = null;

        public SeldaBexMyOrdersColumnsColorControl(clsSeldaBexMyOrdersProperties properties)
            : base()
        {
            _properties = properties;
            AutoScaleMode = AutoScaleMode.None;

            InitializeComponent();

            InitDesigner();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            // Runs after InitDesigner so that the editor added there is included in the
            // right-to-left mirroring.
            UpdateLayout();
        }

        private void InitDesigner()
        {
            // The initial column list comes from AvailableColumnsService, while SetProperties uses
            // SeldaBexAvailableColumns.
            AvailableColumnInfo[] visibleColumnsInfo = AvailableColumnsService.Instance.GetColumnsInfo(_properties.VisibleColumns);

            _EditColumnsColorControlCtrl = new EditColumnsColorControl(visibleColumnsInfo, _properties.ColumnsSettings);

            SuspendLayout();

            Controls.Add(_EditColumnsColorControlCtrl);

            ResumeLayout(false);
            PerformLayout();
        }

        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                foreach (Control ctrl in Controls)
                {
                    // Mirrors X across the control's width. With a width of 506, a 400-wide child
                    // at X 10 moves to 506 - 400 - 10 = 96, and the right anchor keeps that gap
                    // when the control resizes.
                    ctrl.Location = new Point(Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);
                    ctrl.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                }
            }
        }

        public void SetProperties()
        {
            AvailableColumnInfo[] visibleColumnsInfo = SeldaBexAvailableColumns.Instance.GetColumnsInfo(_properties.VisibleColumns);

            _EditColumnsColorControlCtrl.SetProperties(visibleColumnsInfo);
        }

        public void GetProperties()
        {
            // Replaces the stored settings with the editor's current ones. Edits reach the
            // properties object only when this method is called.
            _properties.ColumnsSettings = _EditColumnsColorControlCtrl.ColumnsSettings;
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
            Name = "SeldaBexMyOrdersColumnsColorControl";
            Size = new Size(506, 532);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
