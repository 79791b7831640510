/*
 * Hosts a chart control that fills this control. The chart is set up for several bar sets per X
 * value, with a table legend, theme label colors and the caller's font on the legend and both axis
 * labels. Callers add series by key, then add points under the same key, and every added point
 * re-spaces the Y axis into quarters of its current range. Clear drops all series but leaves the
 * axis setup in place.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TickerChartLive.Views.Controls.ChartControl.BarChart;
using TickerChartLive.Services.TextTranslation;
using System.Windows.Forms.DataVisualization.Charting;
using TickerChartLive_Properties;
using System.Drawing;
using ObtaRia;

namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
	public class CompanyFinancialReportBarChartControl : UserControl
	{
		internal BarChartControl barChartControl;
		private IContainer components;

		public string YAsisLabelFormat
		{
			set { this.barChartControl.ChartAreas[0].AxisY.LabelStyle.Format = value; }
		}
		public CompanyFinancialReportBarChartControl(Docking legendDockStyle, Font legendFont)
		{
			// WinForms throws when BackColor is set to Color.Transparent unless this style is
			// enabled first, so these two lines must stay in this order.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;

			InitializeComponent();

			// InitBarChart reads barChartControl, so InitDesigner must run first to create it.
			InitDesigner();
			InitBarChart(legendDockStyle, legendFont);
			// Keeps the width at 30 pixels or more, while a zero height sets no vertical limit.
			MinimumSize = new Size(30, 0);
		}
		
		private void InitDesigner()
		{
			barChartControl = new BarChartControl();
			barChartControl.BeginInit();
			SuspendLayout();
			barChartControl.BackColor = Color.Transparent;
			barChartControl.Dock = DockStyle.Fill;
			Controls.Add(barChartControl);
			barChartControl.EndInit();
			ResumeLayout(false);
		}
		private void InitBarChart(Docking legendDockStyle, Font legendFont)
		{
			barChartControl.InitChart(X_AxisValueType.MultipleBarsSet, LegendStyle.Table, legendDockStyle);

			// Only the primary Y axis is drawn.
			barChartControl.ChartAreas[0].AxisY2.Enabled = AxisEnabled.False;

			barChartControl.Legends[0].Font = legendFont;
			barChartControl.Legends[0].ForeColor = Main.CurrentTheme.LabelForeColor;
			barChartControl.Legends[0].Alignment = StringAlignment.Center;
			
			barChartControl.ChartAreas[0].AxisY.LabelStyle.ForeColor = Main.CurrentTheme.LabelForeColor;
			barChartControl.ChartAreas[0].AxisY.LabelStyle.Font = legendFont;

			barChartControl.ChartAreas[0].AxisX.LabelStyle.ForeColor = Main.CurrentTheme.LabelForeColor;
			barChartControl.ChartAreas[0].AxisX.LabelStyle.Font = legendFont;

			// Marks the Y interval set in AddPoint as a plain number rather than a date span.
			barChartControl.ChartAreas[0].AxisY.IntervalType = DateTimeIntervalType.Number;
		}

		public Series AddSeries(string seriesKey, string seriesCaption, Color seriesColor, X_AxisValueType xaxisValueType, SeriesChartType seriesChartType = SeriesChartType.Column, AxisType axisType = AxisType.Primary)
		{
			Series series = barChartControl.AddSeries(seriesKey, seriesCaption, seriesColor, xaxisValueType);

			series.BorderColor = Color.Transparent;
			series.BorderWidth = 4;
			series.ChartType = seriesChartType;
			series.YAxisType = axisType;
			return series;
		}
		public void AddPoint(string seriesKey, string xvalue, double yValue)
		{
			barChartControl.AddPoint(seriesKey, xvalue, yValue, false, TcTextTranslation.ArabizingFormText("Refresh", 41), true);

			// For example, with Maximum 100 and Minimum 0 the interval becomes (100 - 0) / 4 = 25,
			// which splits the axis into four steps.
			double maximumY = barChartControl.ChartAreas[0].AxisY.Maximum;
			double minimumY = barChartControl.ChartAreas[0].AxisY.Minimum;
			double intervalSize = (maximumY - minimumY) / 4;
			barChartControl.ChartAreas[0].AxisY.Interval = intervalSize;
		}
		public void Clear()
		{
			if (IsDisposed) { return; }
			barChartControl.Series.Clear();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
			Size = new Size(200, 250);
		}
	}
}
