/*
 * Builds the column-color page of the market report settings by wrapping one
 * EditColumnsColorControl. The constructor looks up the visible columns for the report type held
 * in the shared clsMarketReportProperties. It resolves them to AvailableColumnInfo through
 * AvailableColumnsService and hands those, plus the stored ColumnsSettings, to the child.
 * SetProperties refreshes the child's columns later. GetProperties writes the child's colors back
 * into the same properties object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.MarketReports;
using TickerChartLive.Views.Controls.PropertiesControls;

using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.MarketReports
{
	public partial class MarketReportsColumnsColorControl
	{
		#region Private Variables

		private TickerChartLive_Properties.clsMarketReportProperties m_Properties;

		#endregion

		#region Constructors
		public MarketReportsColumnsColorControl(TickerChartLive_Properties.clsMarketReportProperties properties)
		{
			// Must be assigned before InitDesigner, which reads ReportType and ColumnsSettings
			// from it.
			m_Properties = properties;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			InitializeComponent();
			InitDesigner();
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
			UpdateLayout();
		}
		#endregion

		#region InitDesigner

		private void InitDesigner()
		{
            String[] columnsNames = MarketReports_VisibleColumns.Instance.GetVisibleColumns(m_Properties.ReportType);
            TickerChartLive.Services.AvailableColumns.AvailableColumnInfo[] columnsInfo = AvailableColumnsService.Instance.GetColumnsInfo(columnsNames);
            m_mrEditColumnsColorControl = new TickerChartLive.Views.Controls.PropertiesControls.EditColumnsColorControl(columnsInfo, m_Properties.ColumnsSettings);
			SuspendLayout();
			Controls.Add(m_mrEditColumnsColorControl);
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion

		#region MarketReportsColumnsColorControl.UpdateLayout()

		private void UpdateLayout()
		{
			if (!Common.GlobalFlags.IsArabic) return;
			foreach (Control item in Controls)
			{
				// Mirrors each child horizontally for right-to-left layout. For example, a
				// 400-wide child at X 20 in a 506-wide control moves to 506 - 400 - 20 = 86, and
				// the right anchor keeps that margin when the control is resized.
				item.Location = new Point(Width - item.Size.Width - item.Location.X, item.Location.Y);
				item.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			}
		}
		#endregion

        #region SetProperties()
        public void SetProperties()
        {
            String[] columnsNames = MarketReports_VisibleColumns.Instance.GetVisibleColumns(m_Properties.ReportType);
            TickerChartLive.Services.AvailableColumns.AvailableColumnInfo[] columnsInfo = AvailableColumnsService.Instance.GetColumnsInfo(columnsNames);
            m_mrEditColumnsColorControl.SetProperties(columnsInfo);
        }
        #endregion

        #region GetProperties()
        public void GetProperties()
		{
            // Takes the child's edited colors as they stand; the properties object only changes
            // when this is called.
            m_Properties.ColumnsSettings = m_mrEditColumnsColorControl.marketWatchColumnsColors;
		}
		#endregion
	}
}
