/*
 * Hosts an EditColumnsControl that selects the visible columns of the portfolio view.
 * ReloadProperties loads the stored visible columns together with every LorriLixMyPortfolio column
 * with no category filter. GetProperties stores the child's selection in the properties object
 * from the constructor, so ReloadProperties has to come first for the page to start from the saved
 * choice.
 */
using System.Windows.Forms;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Services.AvailableColumns;

namespace TickerChartLive.Views.Controls.Trading.LorriLix.Properties_Controls {
    public class LorriLixMyPortfolioEditSelectedColumnsControl : UserControl {
        TickerChartLive_Properties.clsLorriLixMyPortfolioProperties currentProperties;
        internal EditColumnsControl editColumnsControl;
        System.ComponentModel.IContainer components;
        public LorriLixMyPortfolioEditSelectedColumnsControl(TickerChartLive_Properties.clsLorriLixMyPortfolioProperties properties) {
            currentProperties = properties;
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);//a hack for fixing rendering artifacts
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
        }
        void InitDesigner() {

            editColumnsControl = new EditColumnsControl(false);
            SuspendLayout();
            Controls.Add(editColumnsControl);
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// The candidate list is requested with the LorriLixMyPortfolio owner and no category
        /// filter on every reload.
        /// </summary>
        public void ReloadProperties() {
            AvailableColumnInfo[] allColumnsInfo =
                LorriLixAvailableColumns.Instance.GetAllColumnsInfo(ColumnOwner.LorriLixMyPortfolio, AvailableColumnCategory.None);
            editColumnsControl.ReloadProperties(currentProperties.VisibleColumns, allColumnsInfo);
        }
        public void GetProperties() {
            // The child's current selection overwrites the stored list completely.
            currentProperties.VisibleColumns = editColumnsControl.GetVisibleColumns();
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        void InitializeComponent() {
            SuspendLayout();
            components = new System.ComponentModel.Container();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Size = new System.Drawing.Size(562, 532);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
