/*
 * Hosts an EditColumnsControl as the page that picks the visible columns for the orders-search
 * view. ReloadProperties hands the child the stored visible columns plus the candidate list from
 * LorriLixAvailableColumns. GetProperties writes the child's selection back to the properties
 * object passed to the constructor. ReloadProperties must therefore run before the page is read if
 * the stored choice is to be kept.
 */
using System.Windows.Forms;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Services.AvailableColumns;

namespace TickerChartLive.Views.Controls.Trading.LorriLix.Properties_Controls {
    public class LorriLixOrdersSearchEditSelectedColumnsControl : UserControl {
        TickerChartLive_Properties.clsLorriLixOrdersSearchProperties currentProperties;
        internal EditColumnsControl editColumnsControl;
        System.ComponentModel.IContainer components;
        public LorriLixOrdersSearchEditSelectedColumnsControl(TickerChartLive_Properties.clsLorriLixOrdersSearchProperties properties) {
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
        /// The candidate list is requested with the LorriLixMyOrders owner, so this page offers the
        /// same column set as the orders page.
        /// </summary>
        public void ReloadProperties() {
            // The category filter is None, so no candidate column is excluded by category.
            AvailableColumnInfo[] allColumnsInfo =
                LorriLixAvailableColumns.Instance.GetAllColumnsInfo(ColumnOwner.LorriLixMyOrders, AvailableColumnCategory.None);
            editColumnsControl.ReloadProperties(currentProperties.VisibleColumns, allColumnsInfo);
        }
        public void GetProperties() {
            // The whole visible-column list is replaced by the child's current selection.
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
