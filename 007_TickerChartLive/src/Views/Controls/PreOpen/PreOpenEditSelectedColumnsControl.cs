using System.ComponentModel;
using System.Windows.Forms;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.PreOpen
{
    /// <summary>
    /// Edit columns dialog.
    /// </summary>
    public class PreOpenEditSelectedColumnsControl : UserControl
    {
        private clsMarketPreOpenProperties _MarketPreOpenProperties;

        internal EditColumnsControl _ucColumnsControl;

        private IContainer components;


        /// <summary>
        /// Initializes a new instance of the <see cref="PreOpenEditSelectedColumnsControl" /> class.
        /// </summary>
        /// <param name="properties"></param>
        public PreOpenEditSelectedColumnsControl(clsMarketPreOpenProperties properties)
        {
            // The properties object is held by reference, so GetProperties writes the chosen
            // columns straight back into the caller's instance.
            _MarketPreOpenProperties = properties;
            // InitializeComponent sets AutoScaleMode to Font after this line, and that later value
            // is the one that remains.
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();

            InitDesigner();

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }


        #region Designer

        private void InitDesigner()
        {
            // The false argument is passed through to EditColumnsControl unchanged; its meaning
            // lies in that class.
            _ucColumnsControl = new EditColumnsControl(false);

            SuspendLayout();

            Controls.Add(_ucColumnsControl);

            ResumeLayout(false);
            PerformLayout();
        }

        #endregion


        /// <summary>
        /// Reload from the properties.
        /// </summary>
        public void ReloadProperties()
        {
            // Every market pre-open column is fetched and then re-captioned, so the list shows the
            // current caption names rather than the defaults.
            AvailableColumnInfo[] availabelColumnsInfo = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.MarketPreOpen, AvailableColumnCategory.None);

            availabelColumnsInfo = AvailableColumnsCaptionService.Instance.GetAvailableColumnsWithNewCaptions(nameof(TickerChartLive_Properties.clsMarketPreOpenProperties), availabelColumnsInfo);

            // The current visible columns are passed along with the full list so the editor can
            // mark which ones are already selected.
            _ucColumnsControl.ReloadProperties(_MarketPreOpenProperties.VisibleColumns, availabelColumnsInfo);
        }


        /// <summary>
        /// Get the properties to _Properties object.
        /// </summary>
        public void GetProperties()
        {
            // This replaces VisibleColumns outright. Call ReloadProperties first, or the editor's
            // state may not match the properties.
            _MarketPreOpenProperties.VisibleColumns = _ucColumnsControl.GetVisibleColumns();
        }


        #region == Dispose ==

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region == Component Designer created code ==

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
