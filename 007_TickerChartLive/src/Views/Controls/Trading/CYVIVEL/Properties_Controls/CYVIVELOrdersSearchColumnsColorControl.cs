using System.Windows.Forms;
using System.Drawing;
using TickerChartLive_Properties;
using Common;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive.Services.AvailableColumns;

namespace TickerChartLive.Views.Controls.Trading.CYVIVEL.Properties_Controls
{
    /// <summary>
    /// Control to edit columns text color based on value
    /// </summary>
    public partial class CYVIVELOrdersSearchColumnsColorControl : UserControl
    {
        /// <summary>
        /// Column color properties
        /// </summary>
        private clsCYVIVELOrdersSearchProperties prop;

        /// <summary>
        /// Control to edit columns color
        /// </summary>
        internal EditColumnsColorControl ctrlEditColumnsColor;

        /// <summary>
        /// Initialize new instance of the class
        /// </summary>
        /// <param name="Properties">Color properties to be used</param>
        public CYVIVELOrdersSearchColumnsColorControl(clsCYVIVELOrdersSearchProperties Properties)
        {
            // Scaling is switched off before InitializeComponent, which sets AutoScaleMode back to
            // Font; the designer value is the one left in force.
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            prop = Properties;            
            InitializeComponent();
            // InitDesigner reads prop, so prop must be assigned before this call.
            InitDesigner();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            // Runs after InitDesigner so the hosted color editor is already in Controls and gets
            // mirrored.
            UpdateLayout();
        }

        /// <summary>
        /// Initilize the control for designer
        /// </summary>
        private void InitDesigner()
        {
            // The editor is first built from AvailableColumnsService; SetProperties later reloads
            // it from the CYVIVEL column service.
            AvailableColumnInfo[] availableColumns = AvailableColumnsService.Instance.GetColumnsInfo(prop.VisibleColumns);
            ctrlEditColumnsColor = new EditColumnsColorControl(availableColumns, prop.ColumnsSettings);

            this.SuspendLayout();
            this.Controls.Add(ctrlEditColumnsColor);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Update the layout and positions of the control's components
        /// based on controls Width and Arabic setting
        /// </summary>
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic == false)
                return;

            foreach (Control ctrl in this.Controls)
            {
                // Mirrors the left offset across the control width: with Width 506, a child 400
                // wide at X 10 moves to X 96.
                ctrl.Location = new Point(this.Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);
                // Right anchoring keeps the mirrored gap to the right edge when the control is
                // resized.
                ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }

        /// <summary>
        /// Update properties to be shown on the control
        /// </summary>
        public void SetProperties()
        {
            AvailableColumnInfo[] availableColumns = Services.Trading.CYVIVEL.CYVIVELAvailableColumns.Instance.GetColumnsInfo(prop.VisibleColumns);
            ctrlEditColumnsColor.SetProperties(availableColumns);
        }

        /// <summary>
        /// Set properties from the control
        /// </summary>
        public void GetProperties()
        {
            // Writes the edited color settings back into the shared properties object passed to
            // the constructor.
            prop.ColumnsSettings = ctrlEditColumnsColor.ColumnsSettings;
        }
    }
}
