/*
 * A pie chart control built on the WinForms Chart control and styled from the application's
 * current theme. InitChart must run first: it empties the chart, then builds one chart area and
 * one legend, both coloured from the theme. AddSeries creates a pie series under a key, and
 * AddPoint finds that series by the key and appends one slice. Dispose releases the components
 * container before the base chart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ObtaRia;
namespace TickerChartLive.Views.Controls.Trading.PaperTrading
{
    public class PieChartControl : Chart
    {
        private Container components;

        public PieChartControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// By default the legend is a single row docked at the bottom. Calling this again throws
        /// away every series and point added so far.
        /// </summary>
        public void InitChart(LegendStyle legendStyle = LegendStyle.Row, Docking docking = Docking.Bottom)
        {
            var theme = ObtaRia.Main.CurrentTheme;

            BackColor = Color.Transparent;
            // Clearing first means a repeat call resets the chart instead of adding a second area
            // and legend, so the [0] indexes below always reach the ones made here.
            ChartAreas.Clear();
            Legends.Clear();
            Series.Clear();
            ChartArea chartArea = new ChartArea();
            chartArea.Name = "ChartArea_1";
            this.ChartAreas.Add(chartArea);

            this.Legends.Add(new Legend());
            base.ChartAreas[0].AxisX.LineColor = theme.CompanyTradeSummary_BarChart_ForeColor;
            base.ChartAreas[0].AxisX.TitleForeColor = theme.CompanyTradeSummary_BarChart_ForeColor;
            base.ChartAreas[0].AxisX.LabelStyle.ForeColor = theme.CompanyTradeSummary_BarChart_ForeColor;
            base.ChartAreas[0].AxisY.LineColor = theme.CompanyTradeSummary_BarChart_ForeColor;
            base.ChartAreas[0].AxisY.TitleForeColor = theme.CompanyTradeSummary_BarChart_ForeColor;
            base.ChartAreas[0].AxisY.LabelStyle.ForeColor = theme.CompanyTradeSummary_BarChart_ForeColor;


            base.Legends[0].LegendStyle = legendStyle;
            base.Legends[0].Docking = docking;
            base.Legends[0].Alignment = StringAlignment.Center;
            base.Legends[0].Title = "";
            base.Legends[0].BorderColor = theme.CompanyTradeSummary_BarChart_HLinesColor;
            base.Legends[0].BackColor = Color.Transparent;
            base.Legends[0].ForeColor = theme.LabelForeColor;
            base.Legends[0].Font = theme.XXSmallFont.NonResizableFont;
            base.Legends[0].TitleForeColor = theme.LabelForeColor;
            base.Legends[0].TitleFont = theme.XXSmallFont.NonResizableFont;
            //Disable vertical lines
            base.ChartAreas[0].AxisX.MajorGrid.LineWidth = 0;

            base.ChartAreas[0].AxisY.MajorGrid.LineWidth = 0;
            base.ChartAreas[0].AxisY.MajorGrid.LineColor = theme.CompanyTradeSummary_BarChart_HLinesColor;
            base.ChartAreas[0].BackColor = Color.Transparent;
        }
        public Series AddSeries(string key, string title, Color barColor)
        {
            Series chartSeries = Series.Add(key);
            chartSeries.LegendText = title;
            chartSeries.Color = barColor;
            // The label colour comes from the other theme: the light theme's label colour when the
            // current theme is dark, and the dark theme's otherwise.
            chartSeries.LabelForeColor = (ObtaRia.Main.CurrentTheme is cls_Theme_Dark ? ObtaRia.Main.LightTheme.LabelForeColor : ObtaRia.Main.DarkTheme.LabelForeColor);
            chartSeries.Font = ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont;
            // With indexed X values, points are placed in the order they are added, so the string
            // X values from AddPoint serve only as slice text.
            chartSeries.IsXValueIndexed = true;
            chartSeries.BackGradientStyle = GradientStyle.None;
            chartSeries.XValueType = ChartValueType.String;
            chartSeries.ChartType = SeriesChartType.Pie;
            return chartSeries;
        }
        /// <summary>
        /// seriesKey must name a series added by AddSeries since the last InitChart, because
        /// InitChart clears all series.
        /// </summary>
        public DataPoint AddPoint(string seriesKey, string text, double yValue)
        {
            Series chartSeries = Series[seriesKey];
            // Each call sets the label keyword for the whole series again: slices show their
            // percent of the total, and the legend shows each point's text.
            Series[seriesKey].Label = "#PERCENT";
            // AddXY returns the new point's index, which is used to set its legend text and to
            // return that point.
            int pointIndex = chartSeries.Points.AddXY(text, yValue);
            chartSeries.Points[pointIndex].LegendText = text;
            return chartSeries.Points[pointIndex];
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
                // Running in finally means the base chart is still disposed if disposing the
                // container throws.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Gives the control a default size of 230 by 230. ResumeLayout(false) restores layout
        /// without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Size = new Size(230, 230);
            ResumeLayout(false);
        }
    }
}
