/*
 * Wraps an EditColumnsControl so the user can choose which columns a market watch shows, reading
 * and writing the VisibleColumns list of a clsMarketWatchProperties object. ReloadProperties fills
 * the editor with every market watch column in the allowed categories together with the currently
 * visible ones. GetProperties stores the editor's resulting selection back into the same
 * properties object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Controls.PropertiesControls;
using Common.ServerLogger;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.MarketWatch
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public class MarketWatchEditSelectedColumnsControl : UserControl
    {
        #region Define

        private System.ComponentModel.Container components;
        private clsMarketWatchProperties m_clsMarketWatchProperties;
        internal EditColumnsControl editColumnsControl1;

        #endregion

        #region Designer

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even when disposing the component container
            // throws.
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

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MarketWatchEditSelectedColumnsControl";
            this.Size = new System.Drawing.Size(562, 532);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Constructor
        public MarketWatchEditSelectedColumnsControl(clsMarketWatchProperties properties)
        {
            // Any failure while building the control is logged and swallowed, so construction
            // returns normally even if editColumnsControl1 was not fully set up.
            try
            {
                this.AutoScaleMode = AutoScaleMode.None;
                InitializeComponent();
                // Stored here and read later by ReloadProperties and GetProperties.
                m_clsMarketWatchProperties = properties;
                InitDesigner();

                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.UserPaint, true);
                editColumnsControl1.Location = new System.Drawing.Point(editColumnsControl1.Width - editColumnsControl1.Size.Width - editColumnsControl1.Location.X, editColumnsControl1.Location.Y);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        private void InitDesigner()
        {
            editColumnsControl1 = new EditColumnsControl(true);
            this.SuspendLayout();
            this.Controls.Add(this.editColumnsControl1);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        public void ReloadProperties()
        {
            // Candidates are limited to columns owned by the market watch and to the categories
            // MarketWatchScreen allows.
            AvailableColumnInfo[] allAvailableColumns = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.MarketWatch, MarketWatchScreen.AllowedAvailableColumnsCategories);

            // Passes both the currently stored visible columns and the full candidate list to the
            // editor.
            editColumnsControl1.ReloadProperties(m_clsMarketWatchProperties.VisibleColumns, allAvailableColumns);
        }
        public void GetProperties()
        {
            // Replaces the stored VisibleColumns with whatever list the editor currently returns.
            m_clsMarketWatchProperties.VisibleColumns = editColumnsControl1.GetVisibleColumns();
        }
    }
}
