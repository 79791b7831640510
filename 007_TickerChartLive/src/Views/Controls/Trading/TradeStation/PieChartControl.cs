/*
 * Wraps a WinForms Chart to draw pie charts styled from the current theme. InitChart resets the
 * chart to one chart area and one legend, AddSeries adds a named pie series, and AddPoint appends
 * a labeled slice to a series looked up by its key. Call InitChart first, because it clears every
 * series and area. AddPoint needs a series that AddSeries already created under the same key.
 * Colors and fonts are read from ObtaRia.Main.CurrentTheme when each method runs, so a theme
 * change appears only after the methods are called again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
    public class PieChartControl : Chart
    {
        private Container components;

        public PieChartControl()
        {
            InitializeComponent();
        }

        public void InitChart(LegendStyle legendStyle = LegendStyle.Row, Docking docking = Docking.Bottom)
        {
            BackColor = Color.Transparent;

            // Clearing all three collections first lets InitChart run again without stacking extra
            // areas or legends, and it makes index 0 below refer to the area and legend added
            // here; any series added earlier is dropped as well.
            ChartAreas.Clear();
            Legends.Clear();
            Series.Clear();

            var chartArea1 = new ChartArea();
            chartArea1.Name = TickerChartWebServices.LanguageResource.Text_ChartArea1;
            ChartAreas.Add(chartArea1);
            Legends.Add(new Legend());

            ChartAreas[0].AxisX.LineColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_ForeColor;
            ChartAreas[0].AxisX.TitleForeColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_ForeColor;
            ChartAreas[0].AxisX.LabelStyle.ForeColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_ForeColor;

            ChartAreas[0].AxisY.LineColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_ForeColor;
            ChartAreas[0].AxisY.TitleForeColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_ForeColor;
            ChartAreas[0].AxisY.LabelStyle.ForeColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_ForeColor;

            Legends[0].LegendStyle = legendStyle;
            Legends[0].Docking = docking;
            Legends[0].Alignment = StringAlignment.Center;
            Legends[0].Title = "";
            Legends[0].BorderColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_HLinesColor;
            Legends[0].BackColor = Color.Transparent;
            Legends[0].ForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            Legends[0].Font = ObtaRia.Main.CurrentTheme.XXSmallFont.NonResizableFont;
            Legends[0].TitleForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            Legends[0].TitleFont = ObtaRia.Main.CurrentTheme.XXSmallFont.NonResizableFont;
            
            // A zero line width hides both major grids, so the Y grid color set next has an effect
            // only if that width is raised.
            ChartAreas[0].AxisX.MajorGrid.LineWidth = 0;
            ChartAreas[0].AxisY.MajorGrid.LineWidth = 0;

            ChartAreas[0].AxisY.MajorGrid.LineColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_HLinesColor;

            ChartAreas[0].BackColor = Color.Transparent;
        }

        public Series AddSeries(string key, string title, Color barColor)
        {
            var resultSeries = this.Series.Add(key);
            resultSeries.LegendText = title;
            resultSeries.Color = barColor;
            // Slice labels take the opposite theme's label color: a cls_Theme_Dark current theme
            // gives the light theme's color, and any other theme gives the dark theme's.
            resultSeries.LabelForeColor = ObtaRia.Main.CurrentTheme is cls_Theme_Dark ? ObtaRia.Main.LightTheme.LabelForeColor : ObtaRia.Main.DarkTheme.LabelForeColor;
            resultSeries.Font = ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont;
            resultSeries.IsXValueIndexed = true;
            resultSeries.BackGradientStyle = GradientStyle.None;
            resultSeries.XValueType = ChartValueType.String;

            resultSeries.ChartType = SeriesChartType.Pie;

            return resultSeries;
        }

        public DataPoint AddPoint(string seriesKey, string text, double yValue)
        {
            var series1 = this.Series[seriesKey];
            // Every call resets the series' Label and LegendText to resource text, which replaces
            // the title that AddSeries set.
            this.Series[seriesKey].Label = TickerChartWebServices.LanguageResource.Text_AddPointSeries;
            this.Series[seriesKey].LegendText = TickerChartWebServices.LanguageResource.Text_AddPointSeriesText;
            // AddXY returns the index of the new point, which is used to return that same point
            // object.
            var index = series1.Points.AddXY(text, yValue);

            return series1.Points[index];
        }

        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even if disposing components throws.
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = TickerChartLive.Constants.NameConstants.PieChartControl;
            this.Size = new System.Drawing.Size(230, 230);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
