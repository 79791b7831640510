/*
 * Hosts an EditColumnsColorControl as the column-colour page for the portfolio properties, built
 * from their visible columns and column settings. SetProperties later feeds the child column info
 * for the stored visible columns, taken from LorriLixAvailableColumns. GetProperties copies the
 * child's column settings back into the properties object the constructor received.
 */
using System.Windows.Forms;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Controls.PropertiesControls;

namespace TickerChartLive.Views.Controls.Trading.LorriLix.Properties_Controls {
    public class LorriLixMyPortfolioColumnsColorControl : UserControl {
        TickerChartLive_Properties.clsLorriLixMyPortfolioProperties currentProperties;
        internal EditColumnsColorControl editColumnsColorControl;
        System.ComponentModel.IContainer components;
        public LorriLixMyPortfolioColumnsColorControl(TickerChartLive_Properties.clsLorriLixMyPortfolioProperties properties) {
            currentProperties = properties;
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);//a hack for fixing rendering artifacts
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            // Mirroring needs the child already in Controls, which InitDesigner has just done.
            UpdateLayout();
        }
        void InitDesigner() {
            // The initial column info is taken from AvailableColumnsService; SetProperties uses
            // LorriLixAvailableColumns instead.
            AvailableColumnInfo[] visibleColumnsInfo = AvailableColumnsService.Instance.GetColumnsInfo(currentProperties.VisibleColumns);
            editColumnsColorControl = new EditColumnsColorControl(visibleColumnsInfo, currentProperties.ColumnsSettings);

            SuspendLayout();
            Controls.Add(editColumnsColorControl);
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// In Arabic mode the new X is the control width minus child width minus old X, and the
        /// child is anchored top-right. For example, 506 - 300 - 20 gives 186.
        /// </summary>
        void UpdateLayout() {
            if (!global::Common.GlobalFlags.IsArabic)
                return;
            foreach (Control ctrl in this.Controls) {
                ctrl.Location = new System.Drawing.Point((this.Width - ctrl.Size.Width) - ctrl.Location.X, ctrl.Location.Y);
                ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }
        public void SetProperties() {
            AvailableColumnInfo[] storedColumnsInfo = LorriLixAvailableColumns.Instance.GetColumnsInfo(currentProperties.VisibleColumns);
            editColumnsColorControl.SetProperties(storedColumnsInfo);
        }
        public void GetProperties() {
            // The child's settings replace the stored value outright.
            currentProperties.ColumnsSettings = editColumnsColorControl.ColumnsSettings;
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        void InitializeComponent() {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Size = new System.Drawing.Size(506, 532);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
