/*
 * Hosts one child editor for the colors of a market scope's visible columns and links it to a
 * shared properties object. The constructor builds the child from that object's visible columns
 * and column settings. SetProperties reloads the column list into the child. GetProperties writes
 * the child's settings back into the object. For Arabic, every child is moved to the mirrored
 * horizontal position and anchored to the right.
 */
using Common;
using System;
using System.Windows.Forms;
using System.Drawing;
using FenvoVo.CustomControls;
using TickerChartLive.Services.AvailableColumns;

namespace TickerChartLive.Views.Controls.MarketScope
{
    public class MarketScopeColumnsColorControl : System.Windows.Forms.UserControl
    {
        private TickerChartLive_Properties.clsMarketScopeProperties marketScopeProperties;

        internal PropertiesControls.EditColumnsColorControl editColumnsColorControl;
        //Required by the Windows Form Designer
        private System.ComponentModel.Container components;

        /// <summary>
        /// The properties object is kept and edited in place, so other holders of the same instance
        /// see what GetProperties writes into it.
        /// </summary>
        public MarketScopeColumnsColorControl(TickerChartLive_Properties.clsMarketScopeProperties properties)
        {
            bw.ajz.adtl();
            // The field must be set before InitDesigner runs, because InitDesigner reads
            // VisibleColumns and ColumnsSettings from it.
            this.marketScopeProperties = properties;

            this.AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            UpdateLayout();
        }

        private void InitDesigner()
        {
            // The column info is looked up once, so the child only knows the columns that are
            // visible at this moment; SetProperties repeats the lookup later.
            AvailableColumnInfo[] columnsInfo = AvailableColumnsService.Instance.GetColumnsInfo(marketScopeProperties.VisibleColumns);
            this.editColumnsColorControl = new PropertiesControls.EditColumnsColorControl(columnsInfo, marketScopeProperties.ColumnsSettings);
            this.SuspendLayout();
            this.Controls.Add(this.editColumnsColorControl);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs once, from the constructor, while Width is still the 506 set by
        /// InitializeComponent.
        /// </summary>
        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;
            var enumerator = this.Controls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Control ctrl = (Control)enumerator.Current;
                    // Each control keeps the same gap to the right edge that it had to the left
                    // edge: a control 400 wide at X 20 in a width of 506 moves to X 86.
                    ctrl.Location = new Point(this.Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);
                    // Anchoring to the top and right keeps that right-hand gap when the host is
                    // resized later.
                    ctrl.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
        }

        public void SetProperties()
        {
            AvailableColumnInfo[] columnsInfo = AvailableColumnsService.Instance.GetColumnsInfo(marketScopeProperties.VisibleColumns);

            editColumnsColorControl.SetProperties(columnsInfo);
        }

        public void GetProperties()
        {
            // This is the only place the edited settings reach the properties object, so edits
            // made in the child are lost unless this is called.
            marketScopeProperties.ColumnsSettings = this.editColumnsColorControl.ColumnsSettings;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = bv.ajj.tE1kD1vbB(886195031 ^ 886249847);
            this.Size = new System.Drawing.Size(506, 532);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
