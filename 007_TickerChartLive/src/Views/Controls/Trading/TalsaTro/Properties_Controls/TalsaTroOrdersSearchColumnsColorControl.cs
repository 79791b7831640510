/*
 * Hosts one column-colour editor for an orders-search properties object and moves its settings in
 * and out. The constructor builds the editor from the visible columns and the saved
 * ColumnsSettings, then mirrors it horizontally when the Arabic flag is set. SetProperties reloads
 * the editor's columns from the properties' VisibleColumns, and GetProperties writes the edited
 * ColumnsSettings back, so edits reach the properties only when GetProperties is called.
 */
using TickerChartLive.Views.Controls.PropertiesControls;

namespace TickerChartLive.Views.Controls.Trading.TalsaTro.Properties_Controls
{
    public class TalsaTroOrdersSearchColumnsColorControl : System.Windows.Forms.UserControl
    {
        private TickerChartLive_Properties.clsTalsaTroOrdersSearchProperties _Properties;
        internal EditColumnsColorControl EditColumns;
        private System.ComponentModel.IContainer components;

        public TalsaTroOrdersSearchColumnsColorControl(TickerChartLive_Properties.clsTalsaTroOrdersSearchProperties Properties)
        {
            _Properties = Properties;
            // InitializeComponent then sets AutoScaleMode to Font with a 6 x 13 base, and that is
            // the mode in effect once construction ends.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;;
            InitializeComponent();
            InitDesigner();
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            // Runs after InitDesigner so the editor is already in Controls when it is mirrored.
            UpdateLayout();
        }
        private void InitDesigner()
        {
            var visibleColumns = Services.AvailableColumns.AvailableColumnsService.Instance.GetColumnsInfo(_Properties.VisibleColumns);
            EditColumns = new EditColumnsColorControl(visibleColumns, _Properties.ColumnsSettings);
            this.SuspendLayout();
            this.Controls.Add(EditColumns);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Mirrors each child's x as Width - childWidth - x and anchors it to the right. At the 506
        /// px design width, a 400 px child at x = 10 moves to 96.
        /// </summary>
        private void UpdateLayout()
        {
            if (global::Common.GlobalFlags.IsArabic == false)
                return;

            foreach (System.Windows.Forms.Control ctrl in this.Controls)
            {
                ctrl.Location = new System.Drawing.Point(this.Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);
                ctrl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            }
        }
        public void SetProperties()
        {
            // The list here comes from the TalsaTro column service, while the constructor uses the
            // general column service.
            var visibleColumns = TickerChartLive.Services.Trading.TalsaTro.TalsaTroAvailableColumns.Instance.GetColumnsInfo(_Properties.VisibleColumns);
            EditColumns.SetProperties(visibleColumns);
        }
        /// <summary>
        /// Copies only the colour settings; the search's VisibleColumns is left unchanged.
        /// </summary>
        public void GetProperties()
        {
            _Properties.ColumnsSettings = EditColumns.ColumnsSettings;
        }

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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(506, 532);
        }
    }
}
