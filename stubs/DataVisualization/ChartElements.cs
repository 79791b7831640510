// A plain stand-in for the framework's chart control (System.Windows.Forms.DataVisualization.Charting),
// which Mono does not implement (its Chart.BeginInit, ChartAreas.Add, Series.Add, Points.AddXY ... throw
// NotImplementedException) and no package registry serves for net48. This file holds the elements that the
// program's callers set: areas with their axes and cursor, legends, series and their points, their
// collections and enums, with only the members the program calls. Chart.cs paints them.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum Docking { Top, Right, Bottom, Left }
    public enum LegendStyle { Column, Row, Table }
    public enum SeriesChartType { Column, Line, Pie }
    public enum ChartValueType { Auto, Double, String, DateTime }
    public enum GradientStyle { None, TopBottom }
    public enum ChartHatchStyle { None }
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    public enum AxisType { Primary, Secondary }
    public enum AxisEnabled { Auto, True, False }
    public enum AxisName { X, Y, X2, Y2 }
    public enum DateTimeIntervalType { Auto, Number }

    /// <summary>A collection whose elements are also found by name (an unknown name throws, as the framework's does).</summary>
    public class ChartNamedElementCollection<T> : Collection<T>
    {
        internal readonly Chart Chart;
        private readonly Func<T, string> nameOf;

        internal ChartNamedElementCollection(Chart chart, Func<T, string> nameOf)
        {
            Chart = chart;
            this.nameOf = nameOf;
        }

        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                    if (nameOf(item) == name)
                        return item;
                throw new ArgumentException(string.Format("A chart element with the name '{0}' could not be found in the '{1}'.", name, GetType().Name));
            }
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Chart?.Invalidate(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Chart?.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); Chart?.Invalidate(); }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart) : base(chart, a => a.Name) { }
        protected override void InsertItem(int index, ChartArea item) { item.Chart = Chart; base.InsertItem(index, item); }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart chart) : base(chart, l => l.Name) { }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart, s => s.Name) { }

        public Series Add(string name)
        {
            Series series = new Series(name);
            Add(series);
            return series;
        }

        protected override void InsertItem(int index, Series item) { item.Chart = Chart; base.InsertItem(index, item); }
    }

    public class ChartArea
    {
        internal Chart Chart;
        /// <summary>The plot rectangle of the last paint, in pixels of the drawing it was painted on.</summary>
        internal RectangleF PlotRectangle;

        public ChartArea()
        {
            AxisX = new Axis();
            AxisY = new Axis();
            AxisY2 = new Axis();
            CursorX = new Cursor { Area = this };
        }

        public string Name { get; set; } = "ChartArea1";
        public Color BackColor { get; set; } = Color.Empty;
        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Axis AxisY2 { get; }
        public Cursor CursorX { get; }

        internal IEnumerable<Series> PlottedSeries =>
            Chart == null ? Enumerable.Empty<Series>() : Chart.Series.Where(s => s.Enabled && s.ChartType != SeriesChartType.Pie);

        /// <summary>
        /// Works out the axes' automatic minimum, maximum and interval from the enabled series: string
        /// (indexed) points stand at 1, 2, 3 ...; columns keep zero in view; the bounds are rounded
        /// to the interval.
        /// </summary>
        public void RecalculateAxesScale()
        {
            List<Series> series = PlottedSeries.ToList();
            List<double> xs = series.SelectMany(s => s.Points.Select((p, i) => s.XOf(i))).ToList();
            if (series.Any(s => s.IsIndexed))
            {
                AxisX.SetAuto(0, Math.Max(1, series.Max(s => s.Points.Count)) + 1, 1);
            }
            else if (xs.Count > 0)
            {
                double step = XStep();
                AxisX.SetAuto(xs.Min() - step, xs.Max() + step, NiceInterval(xs.Max() - xs.Min() + 2 * step));
            }
            else
            {
                AxisX.SetAuto(0, 1, 1);
            }

            List<double> ys = series.SelectMany(s => s.Points.Select(p => p.YValues[0])).Where(y => !double.IsNaN(y) && !double.IsInfinity(y)).ToList();
            double min = ys.Count > 0 ? ys.Min() : 0, max = ys.Count > 0 ? ys.Max() : 1;
            if (series.Any(s => s.ChartType == SeriesChartType.Column))
            {
                min = Math.Min(0, min);
                max = Math.Max(0, max);
            }
            if (max <= min)
                max = min + 1;
            double interval = NiceInterval(max - min);
            AxisY.SetAuto(Math.Floor(min / interval) * interval, Math.Ceiling(max / interval) * interval, interval);
        }

        /// <summary>The smallest distance between two x values of the non-indexed points (1 where there is none).</summary>
        internal double XStep()
        {
            if (PlottedSeries.Any(s => s.IsIndexed))
                return 1;
            List<double> xs = PlottedSeries.SelectMany(s => s.Points.Select(p => p.XValue)).Distinct().OrderBy(x => x).ToList();
            double step = double.MaxValue;
            for (int i = 1; i < xs.Count; i++)
                step = Math.Min(step, xs[i] - xs[i - 1]);
            return step == double.MaxValue ? 1 : step;
        }

        private static double NiceInterval(double range)
        {
            double raw = range / 5;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double norm = raw / magnitude;
            return (norm <= 1 ? 1 : norm <= 2 ? 2 : norm <= 5 ? 5 : 10) * magnitude;
        }

        /// <summary>The pixel of an axis value in the last painted plot rectangle.</summary>
        internal double ValueToPixel(AxisName axisName, double value)
        {
            if (axisName == AxisName.X || axisName == AxisName.X2)
                return PlotRectangle.Left + (value - AxisX.Minimum) / (AxisX.Maximum - AxisX.Minimum) * PlotRectangle.Width;
            return PlotRectangle.Bottom - (value - AxisY.Minimum) / (AxisY.Maximum - AxisY.Minimum) * PlotRectangle.Height;
        }

        internal double PixelToX(float x)
        {
            return AxisX.Minimum + (x - PlotRectangle.Left) / PlotRectangle.Width * (AxisX.Maximum - AxisX.Minimum);
        }
    }

    public class Axis
    {
        private double minimum = double.NaN, maximum = double.NaN, autoMinimum, autoMaximum = 1, autoInterval = 1;

        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid { LineWidth = 1, LineColor = Color.LightGray };
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
        public Color LineColor { get; set; } = Color.Black;
        public Color TitleForeColor { get; set; } = Color.Black;
        public bool IsLabelAutoFit { get; set; } = true;
        public AxisEnabled Enabled { get; set; } = AxisEnabled.Auto;
        public DateTimeIntervalType IntervalType { get; set; } = DateTimeIntervalType.Auto;
        /// <summary>The interval set by a caller (0: automatic).</summary>
        public double Interval { get; set; }

        /// <summary>The set minimum, or the one last worked out from the data while none is set.</summary>
        public double Minimum { get { return double.IsNaN(minimum) ? autoMinimum : minimum; } set { minimum = value; } }
        public double Maximum { get { return double.IsNaN(maximum) ? autoMaximum : maximum; } set { maximum = value; } }

        internal double EffectiveInterval => Interval > 0 ? Interval : autoInterval;

        internal void SetAuto(double min, double max, double interval)
        {
            autoMinimum = min;
            autoMaximum = max;
            autoInterval = interval;
        }

        /// <summary>An axis value as the label shows it: a date where the values are dates, else the number, in the label's format.</summary>
        internal string Format(double value, bool isDate)
        {
            try
            {
                if (isDate)
                    return DateTime.FromOADate(value).ToString(string.IsNullOrEmpty(LabelStyle.Format) ? "d" : LabelStyle.Format);
                return value.ToString(LabelStyle.Format);
            }
            catch (Exception)
            {
                return value.ToString();
            }
        }
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
        public Color ForeColor { get; set; } = Color.Black;
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 8f);
        public bool Enabled { get; set; } = true;
    }

    public class Grid
    {
        public int LineWidth { get; set; }
        public Color LineColor { get; set; }
    }

    public class AxisScaleView
    {
        public bool Zoomable { get; set; } = true;
    }

    public class Cursor
    {
        internal ChartArea Area;

        public Color LineColor { get; set; } = Color.Red;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
        public int LineWidth { get; set; } = 1;
        public AxisType AxisType { get; set; }
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public Color SelectionColor { get; set; } = Color.LightGray;
        /// <summary>The cursor's axis value (NaN: none); the user's positions snap to whole steps of 1.</summary>
        public double Position { get; set; } = double.NaN;

        public void SetCursorPosition(double newPosition)
        {
            Position = newPosition;
            Area.Chart?.Invalidate();
        }
    }

    public class CursorEventArgs : EventArgs
    {
        public CursorEventArgs(ChartArea chartArea, Axis axis, double newPosition)
        {
            ChartArea = chartArea;
            Axis = axis;
            NewPosition = newPosition;
        }

        public ChartArea ChartArea { get; }
        public Axis Axis { get; }
        public double NewPosition { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; } = "Legend1";
        public LegendStyle LegendStyle { get; set; } = LegendStyle.Table;
        public Docking Docking { get; set; } = Docking.Right;
        public StringAlignment Alignment { get; set; } = StringAlignment.Near;
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackSecondaryColor { get; set; } = Color.Empty;
        public ChartHatchStyle BackHatchStyle { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 8f);
        public bool Enabled { get; set; } = true;
        public string Title { get; set; } = "";
        public Color BorderColor { get; set; } = Color.Empty;
        public Color TitleForeColor { get; set; } = Color.Black;
        public Font TitleFont { get; set; } = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold);
    }

    public class Series
    {
        internal Chart Chart;

        public Series(string name)
        {
            Name = name;
            Points = new DataPointCollection(this);
        }

        public string Name { get; set; }
        public string LegendText { get; set; } = "";
        public Color Color { get; set; } = Color.Empty;
        public bool IsXValueIndexed { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public string LabelFormat { get; set; } = "";
        public ChartValueType XValueType { get; set; }
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public DataPointCollection Points { get; }
        public bool Enabled { get; set; } = true;
        public Color BorderColor { get; set; } = Color.Empty;
        public int BorderWidth { get; set; } = 1;
        public AxisType YAxisType { get; set; }
        public Color LabelForeColor { get; set; } = Color.Black;
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 8f);
        /// <summary>The points' label; "#PERCENT" stands for a pie slice's share.</summary>
        public string Label { get; set; } = "";

        /// <summary>Points stand at 1, 2, 3 ... when the series says so or when they were given text x values (all x zero).</summary>
        internal bool IsIndexed => IsXValueIndexed || (Points.Count > 0 && Points.All(p => p.XValue == 0));

        internal double XOf(int index) => IsIndexed ? index + 1 : Points[index].XValue;

        internal Color ColorOf(DataPoint point)
        {
            Color color = point == null || point.Color.IsEmpty ? Color : point.Color;
            return color.IsEmpty ? Color.SteelBlue : color;
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;
        private bool suspended;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }

        /// <summary>A text x value becomes the point's axis label (its x stays 0); a date is kept as its OLE date.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint point = new DataPoint();
            if (xValue is string text)
                point.AxisLabel = text;
            else if (xValue is DateTime date)
                point.XValue = date.ToOADate();
            else
                point.XValue = Convert.ToDouble(xValue);
            point.SetValueY(yValue);
            Add(point);
            return Count - 1;
        }

        public void SuspendUpdates() { suspended = true; }

        public void ResumeUpdates()
        {
            suspended = false;
            Changed();
        }

        private void Changed()
        {
            if (!suspended)
                series.Chart?.Invalidate();
        }

        protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }
    }

    public class DataPoint
    {
        public DataPoint() { }

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; } = { 0.0 };
        public string AxisLabel { get; set; } = "";
        public string LegendText { get; set; } = "";
        public string ToolTip { get; set; } = "";
        public Color Color { get; set; } = Color.Empty;
        public bool IsVisibleInLegend { get; set; } = true;

        public void SetValueY(params object[] yValue)
        {
            YValues = yValue.Select(Convert.ToDouble).ToArray();
        }
    }
}
