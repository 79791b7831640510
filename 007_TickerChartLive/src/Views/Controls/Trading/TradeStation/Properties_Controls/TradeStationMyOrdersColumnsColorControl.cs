/*
 * Hosts a column-color editor for a TradeStation orders properties object. The constructor builds
 * an EditColumnsColorControl from the columns named in the object's VisibleColumns and from its
 * current ColumnsSettings, then mirrors child placement when the layout is Arabic. SetProperties
 * refreshes the editor's column list from VisibleColumns. GetProperties copies the editor's
 * ColumnsSettings back into the same object, so both share that object for the control's lifetime.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Trading.TradeStation.Properties_Controls
{
    public class TradeStationMyOrdersColumnsColorControl : UserControl
    {
        private TradeStationMyOrdersProperties _property;
        internal EditColumnsColorControl EditColumnsColorControl;
        private IContainer components;

        public TradeStationMyOrdersColumnsColorControl(TradeStationMyOrdersProperties Properties)
        {
            _property = Properties;
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            // _property must already be assigned, because the editor is built from its
            // VisibleColumns and ColumnsSettings.
            InitDesigner();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            // This runs after the editor has been added, so there is a child to mirror.
            UpdateLayout();
        }

        private void InitDesigner()
        {
            var allowedColumns = TradeStationAvailableColumns.Instance.GetColumnsInfo(_property.VisibleColumns);

            EditColumnsColorControl = new EditColumnsColorControl(allowedColumns, _property.ColumnsSettings);

            SuspendLayout();

            Controls.Add(EditColumnsColorControl);

            ResumeLayout(false);
            PerformLayout();
        }

        private void UpdateLayout()
        {
            if (!global::Common.GlobalFlags.IsArabic) return;

            foreach (Control c in Controls)
            {
                // This mirrors the left margin onto the right side; for example, with width 506, a
                // child 400 wide at X 10 moves to X 96.
                c.Location = new Point(Width - c.Size.Width - c.Location.X, c.Location.Y);
                // Right anchoring keeps the mirrored margin when the control is resized.
                c.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }

        public void SetProperties()
        {
            var allowedColumns = TradeStationAvailableColumns.Instance.GetColumnsInfo(_property.VisibleColumns);
            EditColumnsColorControl.SetProperties(allowedColumns);
        }

        public void GetProperties()
        {
            // This assigns the editor's current settings to the shared properties object,
            // replacing its previous ColumnsSettings.
            _property.ColumnsSettings = EditColumnsColorControl.ColumnsSettings;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = NameConstants.TradeStationMyOrdersColumnsColorControl;
            Size = new Size(506, 532);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
