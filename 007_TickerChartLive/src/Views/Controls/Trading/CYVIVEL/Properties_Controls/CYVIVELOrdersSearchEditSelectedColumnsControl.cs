/*
 * Lets the user choose which CYVIVEL orders-search columns are visible. The constructor keeps the
 * orders-search properties object and adds a single EditColumnsControl. ReloadProperties loads the
 * editor with the stored VisibleColumns and a list of offered columns. GetProperties stores the
 * editor's selection back into VisibleColumns. ReloadProperties has to be called before
 * GetProperties so the editor starts from the saved columns.
 */
using System.Windows.Forms;
using TickerChartLive_Properties;
using Common;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive.Services.AvailableColumns;

namespace TickerChartLive.Views.Controls.Trading.CYVIVEL.Properties_Controls
{
    public partial class CYVIVELOrdersSearchEditSelectedColumnsControl : UserControl
    {
        private clsCYVIVELOrdersSearchProperties Properties;

        internal EditColumnsControl _ctrlEditColumns;

        public CYVIVELOrdersSearchEditSelectedColumnsControl(clsCYVIVELOrdersSearchProperties properties)
        {
            // Overwritten by InitializeComponent, which sets Font as the final scale mode.
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            Properties = properties;
            InitializeComponent();
            InitDesigner();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Initilize the control for designer
        /// </summary>
        private void InitDesigner()
        {
            _ctrlEditColumns = new EditColumnsControl(false);
            // The add is wrapped in Suspend/ResumeLayout so the panel lays out once, in
            // PerformLayout.
            this.SuspendLayout();
            this.Controls.Add(_ctrlEditColumns);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
      
        public void ReloadProperties()
        {
            // The choices offered here come from the CYVIVELMyOrders column owner, with no
            // category filter.
            AvailableColumnInfo[] availableColumns =
                Services.Trading.CYVIVEL.CYVIVELAvailableColumns.Instance.GetAllColumnsInfo(TickerChartLive.Services.AvailableColumns.ColumnOwner.CYVIVELMyOrders, TickerChartLive.Services.AvailableColumns.AvailableColumnCategory.None);

            // A repeated call resets the editor to the stored VisibleColumns, dropping unsaved
            // changes.
            _ctrlEditColumns.ReloadProperties(Properties.VisibleColumns , availableColumns);
        }

        public void GetProperties()
        {
            // Writes to the object given to the constructor; VisibleColumns changes only here.
            Properties.VisibleColumns = _ctrlEditColumns.GetVisibleColumns();
        }        
    }
}
