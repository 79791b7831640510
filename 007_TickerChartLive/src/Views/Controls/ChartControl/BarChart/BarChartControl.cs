/*
 * A Windows Forms chart that shows themed column series and fills them with data from callers.
 * InitChart must run first: it rebuilds the single chart area and legend and removes all series,
 * and every later method reaches `ChartAreas[0]` or looks up a series by its string key. AddSeries
 * then creates column series whose x-value type matches the axis format InitChart chose. Points
 * are loaded either in bulk, replacing a series' contents with duplicate x-values collapsed, or
 * one at a time through AddPoint overloads that can replace an earlier point at the same x-value
 * or label. ShowCursor adds a dashed vertical cursor without zooming, and ClearData and
 * ClearSeries empty or remove series.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Common;
using System.Collections.Generic;
using System.Linq;

namespace TickerChartLive.Views.Controls.ChartControl.BarChart
{
    public class BarChartControl : Chart
    {
        private Container components;

        public BarChartControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears chart areas, legends and series before rebuilding them, so calling it again
        /// discards every series added earlier; colours and fonts come from the current theme at
        /// call time.
        /// </summary>
        public void InitChart(TickerChartLive_Properties.X_AxisValueType xAxisValueType, LegendStyle legendStyle = LegendStyle.Row, Docking legendDockStyle = Docking.Top)
        {
            DoubleBuffered = true;

            BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_BackColor;
            this.ChartAreas.Clear();
            this.Legends.Clear();
            ChartArea chartArea = new ChartArea();
            chartArea.Name = "mainChartArea";
            chartArea.BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_BackColor;
            this.ChartAreas.Add(chartArea);
            Legends.Add(new Legend());

            // Picks the axis label format from the value type; with "HH:mm:ss" an x of 14:05:09 is
            // labelled in 24-hour form, and a type matching no branch keeps the default format.
            if (xAxisValueType == TickerChartLive_Properties.X_AxisValueType.Time)
            {
                this.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";
            }
            else if (xAxisValueType == TickerChartLive_Properties.X_AxisValueType.Date)
            {
                this.ChartAreas[0].AxisX.LabelStyle.Format = "dd/MM/yyyy";
            }
            else if (xAxisValueType == TickerChartLive_Properties.X_AxisValueType.D_HM)
            {
                this.ChartAreas[0].AxisX.LabelStyle.Format = "d-HH:mm";
                this.ChartAreas[0].AxisY.LabelStyle.Format = "d-HH:mm";
            }
            else if (xAxisValueType == TickerChartLive_Properties.X_AxisValueType.Undefined)
            {
                this.ChartAreas[0].AxisY.LabelStyle.Format = "dd/MM/yyyy hh:mm:ss";
            }

            this.ChartAreas[0].AxisX.LineColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_ForeColor;
            this.ChartAreas[0].AxisX.TitleForeColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_ForeColor;
            this.ChartAreas[0].AxisX.LabelStyle.ForeColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_ForeColor;

            this.ChartAreas[0].AxisY.LineColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_ForeColor;
            this.ChartAreas[0].AxisY.TitleForeColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_ForeColor;
            this.ChartAreas[0].AxisY.LabelStyle.ForeColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_ForeColor;

            this.Legends[0].LegendStyle = legendStyle;
            this.Legends[0].Docking = legendDockStyle;
            this.Legends[0].Alignment = StringAlignment.Center;
            this.Legends[0].BackColor = Color.Transparent;
            this.Legends[0].ForeColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_ForeColor;
            this.Legends[0].BackSecondaryColor = Color.Transparent;
            this.Legends[0].BackHatchStyle = ChartHatchStyle.None;
            this.Legends[0].BackGradientStyle = GradientStyle.TopBottom;
            this.Legends[0].Font = ObtaRia.Main.CurrentTheme.NormalFont.Font;

            // A zero-width major grid hides the vertical grid lines, leaving only the horizontal Y
            // grid in the theme's line colour.
            this.ChartAreas[0].AxisX.MajorGrid.LineWidth = 0;
            this.ChartAreas[0].AxisY.MajorGrid.LineWidth = 1;
            this.ChartAreas[0].AxisY.MajorGrid.LineColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_HLinesColor;

			this.ChartAreas[0].AxisX.IsLabelAutoFit = true;

            // Series are cleared last, after the new area and legend exist, so the chart leaves
            // this method with no series.
            Series.Clear();
        }

        /// <summary>
        /// Empties each series' points but keeps the series themselves with their colour, legend
        /// text and value types.
        /// </summary>
        public void ClearData()
        {
            foreach (var serie in Series)
            {
                serie.Points.Clear();
            }
        }

        /// <summary>
        /// The key given here is the name the AddPoint overloads and ClearSeries use to find the
        /// series; with IsXValueIndexed false, points sit at their real x-values rather than being
        /// spaced by insertion order.
        /// </summary>
        public Series AddSeries(string key, string title, Color barColor, TickerChartLive_Properties.X_AxisValueType xAxisValueType)
        {
            Series seria = Series.Add(key);
            seria.LegendText = title;
            seria.Color = barColor;
            seria.IsXValueIndexed = false;
            seria.BackGradientStyle = GradientStyle.None;

            // A DateTime value type makes the chart read x doubles as OLE Automation dates; the
            // tooltip AddPoint overload checks this type to decide how to print x.
            if (xAxisValueType == TickerChartLive_Properties.X_AxisValueType.Time)
            {
                seria.LabelFormat = "hh:mm:ss";
                seria.XValueType = ChartValueType.DateTime;
            }
            else if (xAxisValueType == TickerChartLive_Properties.X_AxisValueType.Date)
            {
                seria.XValueType = ChartValueType.DateTime;
            }
            else if (xAxisValueType == TickerChartLive_Properties.X_AxisValueType.D_HM)
            {
                seria.LabelFormat = "d-HH:mm";
                seria.XValueType = ChartValueType.Auto;
            }
            else if (xAxisValueType == TickerChartLive_Properties.X_AxisValueType.Undefined)
            {
                // String x-values go with the AddPoint overload that takes a string label for x.
                seria.XValueType = ChartValueType.String;
            }

            seria.ChartType = SeriesChartType.Column;
            return seria;
        }

        /// <summary>
        /// Needs InitChart first because it uses `ChartAreas[0]`; zoom is turned off and the
        /// selection colour is transparent, so dragging only moves the dashed cursor line and never
        /// rescales the view.
        /// </summary>
        public void ShowCursor()
        {
            System.Windows.Forms.DataVisualization.Charting.Cursor cursor = ChartAreas[0].CursorX;
            cursor.LineColor = ObtaRia.Main.CurrentTheme.IndexAnalysis_Chart_Cursor_Color;
            cursor.LineDashStyle = ChartDashStyle.Dash;
            cursor.LineWidth = 1;
            this.ChartAreas[0].CursorX.AxisType = AxisType.Primary;

            ChartAreas[0].AxisX.ScaleView.Zoomable = false;
            ChartAreas[0].AxisY.ScaleView.Zoomable = false;

            ChartAreas[0].CursorX.IsUserEnabled = true;
            ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            ChartAreas[0].CursorX.SelectionColor = Color.Transparent;
            ChartAreas[0].CursorX.AxisType = AxisType.Primary;
        }

        /// <summary>
        /// Reverses the input and keeps the first point of each XValue group, so for duplicate
        /// x-values the caller's last point wins and the series is filled in reverse order; for
        /// example (1,a),(2,b),(1,c) becomes (1,c),(2,b).
        /// </summary>
        public void AddPointsWithClearAllPreviousData(string seriesKey, List<DataPoint> dataPoints)
        {
            List<DataPoint> listfl = new List<DataPoint>(dataPoints.Count);
            Series serie;

            for (int i = dataPoints.Count - 1; i >= 0; i--)
            {
                listfl.Add(dataPoints[i]);
            }

            List<DataPoint> points = listfl.GroupBy(point => point.XValue).Select(group => group.First()).ToList();

            serie = Series[seriesKey];
            // Suspending updates stops the chart from redrawing after every added point;
            // Invalidate then asks for a single repaint.
            serie.Points.SuspendUpdates();
            serie.Points.Clear();
            foreach (var dataPoint in points)
            {
                serie.Points.Add(dataPoint);
            }
            serie.Points.ResumeUpdates();

            Invalidate();
        }

        /// <summary>
        /// Adds or replaces the point through the numeric overload and then sets a tooltip; on a
        /// DateTime series x is converted back from an OLE date and shown as "dd/MM/yyyy HH:mm:ss",
        /// otherwise the raw number is shown.
        /// </summary>
        public DataPoint AddPoint(string seriesKey, double xValue, double yValue, bool needToReplaceOldPoint, string tooltip)
        {
            DataPoint dataPoint = AddPoint(seriesKey, xValue, yValue, needToReplaceOldPoint);
            var serie = Series[seriesKey];
            if (serie.XValueType == ChartValueType.DateTime)
            {
                dataPoint.ToolTip = string.Format("{0}\nx value:{1}\n{2}~{3}", tooltip, ConversionUtils.ToString(ConversionUtils.ParseOADate(xValue), "dd/MM/yyyy HH:mm:ss"), serie.LegendText, yValue);
            }
            else
            {
                dataPoint.ToolTip = string.Format("{0}\nx value:{1}\n({2}, {3})", tooltip, xValue, serie.LegendText, yValue);
            }
            return dataPoint;
        }

        /// <summary>
        /// Only the first point whose XValue equals xValue exactly is removed, and the new point is
        /// then appended, so a replaced value moves to the end of the points collection.
        /// </summary>
        public DataPoint AddPoint(string seriesKey, double xValue, double yValue, bool needToReplaceOldPoint)
        {
            Series serie = this.Series[seriesKey];

            if (needToReplaceOldPoint)
            {
                DataPoint toReplace = null;
                foreach (var point in serie.Points)
                {
                    if (point.XValue == xValue)
                    {
                        toReplace = point;
                        break;
                    }
                }
                if (toReplace != null)
                {
                    serie.Points.Remove(toReplace);
                }
            }
            int newPointIndex = serie.Points.AddXY(xValue, yValue);
            return serie.Points[newPointIndex];
        }

        /// <summary>
        /// Finds an earlier point by its axis label rather than by XValue; a match has its Y set in
        /// place, keeping its position and properties, while no match (or no replacement requested)
        /// appends a new labelled point.
        /// </summary>
        public DataPoint AddPoint(string seriesKey, string xValue, double yValue, bool needToReplaceOldPoint, string tooltip, bool formatToolTipDendeingOnChartFormat = false)
        {
            Series serie = Series[seriesKey];

            DataPoint dataPoint = null;
            if (needToReplaceOldPoint)
            {
                foreach (var point in serie.Points)
                {
                    if (point.AxisLabel == xValue)
                    {
                        dataPoint = point;
                        break;
                    }
                }
            }
            if (dataPoint == null)
            {
                int newPointIndex = serie.Points.AddXY(xValue, yValue);
                dataPoint = serie.Points[newPointIndex];
            }
            else
            {
                dataPoint.SetValueY(yValue);
            }
            if (!String.IsNullOrEmpty(tooltip))
            {
                // When the flag is set, Y is formatted with the Y axis label format, so with a
                // format of "N2" the value 1234.5 is shown as "1,234.50".
                string yValueText = (!formatToolTipDendeingOnChartFormat) ? yValue.ToString() : yValue.ToString(ChartAreas[0].AxisY.LabelStyle.Format);
                dataPoint.ToolTip = string.Format("{0}\nx value:{1}\n{2}~{3}", tooltip, xValue, serie.LegendText, yValueText);
            }

            // Rescales the axes so the new or changed value fits in view without waiting for the
            // next full layout.
            ChartAreas[0].RecalculateAxesScale();
            return dataPoint;
        }

        /// <summary>
        /// Removes the whole series object, not just its points, and then rescales the axes to the
        /// remaining data; the only guard is that at least one series exists.
        /// </summary>
        public void ClearSeries(string seriesKey)
        {
            if (Series.Count > 0)
            {
                Series serie = this.Series[seriesKey];
                this.Series.Remove(serie);
                ChartAreas[0].RecalculateAxesScale();
            }
        }

        /// <summary>
        /// The finally block makes sure the base chart is disposed even if disposing the component
        /// container throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Sets the designer name and a default size of 550 by 387 pixels, with layout suspended
        /// while both are applied.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "DivChartControl";
            Size = new System.Drawing.Size(550, 387);
            ResumeLayout(false);
        }

        #endregion
    }
}
