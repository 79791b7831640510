/*
 * Hosts an EditColumnsControl for choosing which columns the my-portfolio grid shows, bound to a
 * TradeStationMyPortfolioProperties object passed in. ReloadProperties gives the child every
 * my-portfolio column plus the current visible set. GetProperties stores the selection back into
 * VisibleColumns, which the portfolio color control reads in its SetProperties.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive_Properties;
using Common;
using ObtaRia;
using EvteRio.Windows.iGridLib;
using TickerChartLive.Services.AvailableColumns;

namespace TickerChartLive.Views.Controls.Trading.TradeStation.Properties_Controls
{
    public class TradeStationMyPortfolioEditSelectedColumnsControl : UserControl
    {
        private TradeStationMyPortfolioProperties _property;
        internal EditColumnsControl EditColumnsControl;
        private IContainer components;

        public TradeStationMyPortfolioEditSelectedColumnsControl(TradeStationMyPortfolioProperties properties)
        {
            // Kept so that ReloadProperties and GetProperties work on this same object.
            _property = properties;
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        private void InitDesigner()
        {
            EditColumnsControl = new EditColumnsControl(false);

            SuspendLayout();

            Controls.Add(EditColumnsControl);

            ResumeLayout(false);
            PerformLayout();
        }

        public void ReloadProperties()
        {
            // Lists all my-portfolio columns with AvailableColumnCategory.None and passes them to
            // the child together with the current visible selection.
            var allColumns = TradeStationAvailableColumns.Instance.GetAllColumnsInfo(ColumnOwner.TradeStationMyPortfolio, AvailableColumnCategory.None);
            EditColumnsControl.ReloadProperties(_property.VisibleColumns, allColumns);
        }

        public void GetProperties()
        {
            // Overwrites VisibleColumns entirely with the child's selection.
            _property.VisibleColumns = EditColumnsControl.GetVisibleColumns();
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
        /// Sets the designer name and a 562 by 532 size, and creates the components container that
        /// Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.components = new System.ComponentModel.Container();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = NameConstants.TradeStationMyPortfolioEditSelectedColumnsControl;
            this.Size = new System.Drawing.Size(562, 532);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
