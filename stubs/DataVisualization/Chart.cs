// A plain stand-in for the framework's chart control (System.Windows.Forms.DataVisualization.Charting.Chart),
// which Mono does not implement (its BeginInit, ChartAreas.Add, Series.Add, Points.AddXY ... throw
// NotImplementedException) and no package registry serves for net48. It holds only the members the program
// calls, keeps what its callers set (ChartElements.cs) and paints it in the plainest form: the legend's texts,
// columns and lines scaled to the first area's axes, a pie's slices, the cursor line; then it raises PostPaint
// with a ChartGraphics that turns axis values into positions. A click or drag on an area whose cursor the user
// may move raises CursorPositionChanging. Printing hands the same drawing to Windows Forms' printing.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            ChartAreas = new ChartAreaCollection(this);
            Series = new SeriesCollection(this);
            Legends = new LegendCollection(this);
            Printing = new PrintingManager(this);
        }

        public ChartAreaCollection ChartAreas { get; }
        public SeriesCollection Series { get; }
        public LegendCollection Legends { get; }
        public PrintingManager Printing { get; }

        public event EventHandler<ChartPaintEventArgs> PostPaint;
        public event EventHandler<CursorEventArgs> CursorPositionChanging;

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawChart(e.Graphics, ClientRectangle);
        }

        /// <summary>Paints the whole chart into the bounds given (the control, a bitmap or a printed page).</summary>
        internal void DrawChart(Graphics g, Rectangle bounds)
        {
            if (BackColor.A == 255)
                using (SolidBrush brush = new SolidBrush(BackColor))
                    g.FillRectangle(brush, bounds);
            Rectangle rest = DrawLegend(g, bounds);
            if (ChartAreas.Count > 0)
            {
                ChartArea area = ChartAreas[0];
                if (area.BackColor.A > 0)
                    using (SolidBrush brush = new SolidBrush(area.BackColor))
                        g.FillRectangle(brush, rest);
                Series pie = Series.FirstOrDefault(s => s.Enabled && s.ChartType == SeriesChartType.Pie);
                if (pie != null)
                    DrawPie(g, rest, pie);
                else
                    DrawArea(g, rest, area);
            }
            PostPaint?.Invoke(this, new ChartPaintEventArgs(this, new ChartGraphics(this, g, bounds)));
        }

        /// <summary>Draws the first legend's items (a pie's points, else the series) in rows at its side; gives back the room left.</summary>
        private Rectangle DrawLegend(Graphics g, Rectangle bounds)
        {
            Legend legend = Legends.Count > 0 ? Legends[0] : null;
            List<KeyValuePair<string, Color>> items = new List<KeyValuePair<string, Color>>();
            foreach (Series series in Series.Where(s => s.Enabled))
            {
                if (series.ChartType == SeriesChartType.Pie)
                    items.AddRange(series.Points.Where(p => p.IsVisibleInLegend).Select(p => new KeyValuePair<string, Color>(p.LegendText == "" ? p.AxisLabel : p.LegendText, series.ColorOf(p))));
                else
                    items.Add(new KeyValuePair<string, Color>(series.LegendText == "" ? series.Name : series.LegendText, series.ColorOf(null)));
            }
            if (legend == null || !legend.Enabled || items.Count == 0)
                return bounds;

            int box = legend.Font.Height;
            List<List<KeyValuePair<string, Color>>> rows = new List<List<KeyValuePair<string, Color>>> { new List<KeyValuePair<string, Color>>() };
            float rowWidth = 0;
            foreach (var item in items)
            {
                float width = ItemWidth(g, legend, item.Key);
                if (rows.Last().Count > 0 && rowWidth + width > bounds.Width)
                {
                    rows.Add(new List<KeyValuePair<string, Color>>());
                    rowWidth = 0;
                }
                rows.Last().Add(item);
                rowWidth += width;
            }
            int height = rows.Count * (box + 4) + 4;
            float y = (legend.Docking == Docking.Bottom ? bounds.Bottom - height : bounds.Top) + 4;
            using (SolidBrush text = new SolidBrush(Or(legend.ForeColor, Color.Black)))
            {
                foreach (var row in rows)
                {
                    float width = row.Sum(item => ItemWidth(g, legend, item.Key));
                    float x = bounds.Left + (legend.Alignment == StringAlignment.Center ? (bounds.Width - width) / 2 : legend.Alignment == StringAlignment.Far ? bounds.Width - width : 0);
                    foreach (var item in row)
                    {
                        using (SolidBrush brush = new SolidBrush(item.Value))
                            g.FillRectangle(brush, x, y, box, box);
                        g.DrawString(item.Key, legend.Font, text, x + box + 4, y);
                        x += ItemWidth(g, legend, item.Key);
                    }
                    y += box + 4;
                }
            }
            return legend.Docking == Docking.Bottom
                ? new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height - height)
                : new Rectangle(bounds.X, bounds.Y + height, bounds.Width, bounds.Height - height);
        }

        private static float ItemWidth(Graphics g, Legend legend, string text)
        {
            return legend.Font.Height + 4 + g.MeasureString(text, legend.Font).Width + 12;
        }

        /// <summary>The slices in order from the top, clockwise, each its share of the values' total; the series' label on each ("#PERCENT": its share).</summary>
        private static void DrawPie(Graphics g, Rectangle rect, Series series)
        {
            double total = series.Points.Sum(p => Math.Abs(p.YValues[0]));
            int size = Math.Min(rect.Width, rect.Height) - 10;
            if (total <= 0 || size <= 0)
                return;
            Rectangle pie = new Rectangle(rect.X + (rect.Width - size) / 2, rect.Y + (rect.Height - size) / 2, size, size);
            float start = -90;
            foreach (DataPoint point in series.Points)
            {
                double share = Math.Abs(point.YValues[0]) / total;
                float sweep = (float)(share * 360);
                using (SolidBrush brush = new SolidBrush(series.ColorOf(point)))
                    g.FillPie(brush, pie, start, sweep);
                if (series.Label != "" && sweep > 0)
                {
                    string text = series.Label.Replace("#PERCENT", share.ToString("P2"));
                    double middle = (start + sweep / 2) * Math.PI / 180;
                    SizeF textSize = g.MeasureString(text, series.Font);
                    float x = pie.X + size / 2f + (float)(Math.Cos(middle) * size / 3) - textSize.Width / 2;
                    float y = pie.Y + size / 2f + (float)(Math.Sin(middle) * size / 3) - textSize.Height / 2;
                    using (SolidBrush brush = new SolidBrush(Or(series.LabelForeColor, Color.Black)))
                        g.DrawString(text, series.Font, brush, x, y);
                }
                start += sweep;
            }
        }

        /// <summary>The axes (grid lines, labels), then the columns side by side in each x's slot, the lines, and the cursor line.</summary>
        private void DrawArea(Graphics g, Rectangle rect, ChartArea area)
        {
            area.RecalculateAxesScale();
            Axis axisX = area.AxisX, axisY = area.AxisY;
            List<Series> plotted = area.PlottedSeries.ToList();
            bool dates = plotted.Any(s => s.XValueType == ChartValueType.DateTime);
            List<double> yTicks = Ticks(axisY);
            float labelWidth = axisY.LabelStyle.Enabled && yTicks.Count > 0 ? yTicks.Max(v => g.MeasureString(axisY.Format(v, false), axisY.LabelStyle.Font).Width) : 0;
            float labelHeight = axisX.LabelStyle.Enabled ? axisX.LabelStyle.Font.GetHeight(g) + 4 : 0;
            RectangleF plot = new RectangleF(rect.X + labelWidth + 8, rect.Y + 8, rect.Width - labelWidth - 16, rect.Height - labelHeight - 12);
            if (plot.Width <= 1 || plot.Height <= 1)
                return;
            area.PlotRectangle = plot;

            using (Pen grid = new Pen(Or(axisY.MajorGrid.LineColor, Color.LightGray), Math.Max(1, axisY.MajorGrid.LineWidth)))
            using (SolidBrush label = new SolidBrush(Or(axisY.LabelStyle.ForeColor, Color.Black)))
            {
                foreach (double value in yTicks)
                {
                    float y = (float)area.ValueToPixel(AxisName.Y, value);
                    if (axisY.MajorGrid.LineWidth > 0)
                        g.DrawLine(grid, plot.Left, y, plot.Right, y);
                    if (axisY.LabelStyle.Enabled)
                    {
                        string text = axisY.Format(value, false);
                        SizeF size = g.MeasureString(text, axisY.LabelStyle.Font);
                        g.DrawString(text, axisY.LabelStyle.Font, label, plot.Left - 4 - size.Width, y - size.Height / 2);
                    }
                }
            }
            DrawXLabels(g, area, plotted, plot, dates);
            using (Pen pen = new Pen(Or(axisY.LineColor, Color.Black)))
                g.DrawLine(pen, plot.Left, plot.Top, plot.Left, plot.Bottom);
            using (Pen pen = new Pen(Or(axisX.LineColor, Color.Black)))
                g.DrawLine(pen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);

            GraphicsState state = g.Save();
            g.SetClip(plot);
            List<Series> columns = plotted.Where(s => s.ChartType == SeriesChartType.Column).ToList();
            float slot = (float)(area.XStep() / (axisX.Maximum - axisX.Minimum) * plot.Width * 0.8);
            float width = Math.Max(1, slot / Math.Max(1, columns.Count));
            float zero = (float)area.ValueToPixel(AxisName.Y, Math.Max(axisY.Minimum, Math.Min(axisY.Maximum, 0)));
            for (int c = 0; c < columns.Count; c++)
            {
                for (int i = 0; i < columns[c].Points.Count; i++)
                {
                    DataPoint point = columns[c].Points[i];
                    if (double.IsNaN(point.YValues[0]))
                        continue;
                    float x = (float)area.ValueToPixel(AxisName.X, columns[c].XOf(i)) - slot / 2 + c * width;
                    float y = (float)area.ValueToPixel(AxisName.Y, point.YValues[0]);
                    using (SolidBrush brush = new SolidBrush(columns[c].ColorOf(point)))
                        g.FillRectangle(brush, x, Math.Min(y, zero), width, Math.Max(1, Math.Abs(zero - y)));
                }
            }
            foreach (Series line in plotted.Where(s => s.ChartType == SeriesChartType.Line))
            {
                PointF[] points = line.Points.Select((p, i) => new PointF((float)area.ValueToPixel(AxisName.X, line.XOf(i)), (float)area.ValueToPixel(AxisName.Y, p.YValues[0])))
                    .Where(p => !float.IsNaN(p.Y)).ToArray();
                if (points.Length > 1)
                    using (Pen pen = new Pen(line.ColorOf(null), Math.Max(1, line.BorderWidth)))
                        g.DrawLines(pen, points);
            }
            g.Restore(state);

            Cursor cursor = area.CursorX;
            if (!double.IsNaN(cursor.Position) && cursor.Position >= axisX.Minimum && cursor.Position <= axisX.Maximum)
            {
                float x = (float)area.ValueToPixel(AxisName.X, cursor.Position);
                using (Pen pen = new Pen(Or(cursor.LineColor, Color.Red), Math.Max(1, cursor.LineWidth)))
                {
                    if (cursor.LineDashStyle == ChartDashStyle.Dash)
                        pen.DashStyle = DashStyle.Dash;
                    else if (cursor.LineDashStyle == ChartDashStyle.Dot)
                        pen.DashStyle = DashStyle.Dot;
                    g.DrawLine(pen, x, plot.Top, x, plot.Bottom);
                }
            }
        }

        /// <summary>The x labels under the plot: indexed points show their axis label (text x), other axes the value (a date where the values are dates); labels that would overlap are skipped.</summary>
        private static void DrawXLabels(Graphics g, ChartArea area, List<Series> plotted, RectangleF plot, bool dates)
        {
            Axis axis = area.AxisX;
            List<KeyValuePair<double, string>> labels = new List<KeyValuePair<double, string>>();
            if (plotted.Any(s => s.IsIndexed))
            {
                int count = plotted.Max(s => s.Points.Count);
                for (int i = 0; i < count; i++)
                {
                    Series named = plotted.FirstOrDefault(s => s.Points.Count > i && s.Points[i].AxisLabel != "");
                    labels.Add(new KeyValuePair<double, string>(i + 1, named != null ? named.Points[i].AxisLabel : axis.Format(i + 1, false)));
                }
            }
            else if (plotted.Any(s => s.Points.Count > 0))
            {
                labels.AddRange(Ticks(axis).Select(v => new KeyValuePair<double, string>(v, axis.Format(v, dates))));
            }
            if (labels.Count == 0)
                return;

            float widest = labels.Max(l => g.MeasureString(l.Value, axis.LabelStyle.Font).Width) + 6;
            float apart = labels.Count > 1 ? (float)(area.ValueToPixel(AxisName.X, labels[1].Key) - area.ValueToPixel(AxisName.X, labels[0].Key)) : widest;
            int every = Math.Max(1, (int)Math.Ceiling(widest / Math.Max(1, apart)));
            using (Pen grid = new Pen(Or(axis.MajorGrid.LineColor, Color.LightGray), Math.Max(1, axis.MajorGrid.LineWidth)))
            using (SolidBrush brush = new SolidBrush(Or(axis.LabelStyle.ForeColor, Color.Black)))
            {
                for (int i = 0; i < labels.Count; i += every)
                {
                    float x = (float)area.ValueToPixel(AxisName.X, labels[i].Key);
                    if (axis.MajorGrid.LineWidth > 0)
                        g.DrawLine(grid, x, plot.Top, x, plot.Bottom);
                    if (axis.LabelStyle.Enabled)
                    {
                        SizeF size = g.MeasureString(labels[i].Value, axis.LabelStyle.Font);
                        g.DrawString(labels[i].Value, axis.LabelStyle.Font, brush, x - size.Width / 2, plot.Bottom + 2);
                    }
                }
            }
        }

        /// <summary>A colour left empty (not set) paints in the default one.</summary>
        private static Color Or(Color color, Color fallback)
        {
            return color.IsEmpty ? fallback : color;
        }

        private static List<double> Ticks(Axis axis)
        {
            List<double> ticks = new List<double>();
            double interval = axis.EffectiveInterval;
            if (interval > 0)
                for (int k = 0; axis.Minimum + k * interval <= axis.Maximum + interval * 1e-9 && k <= 100; k++)
                    ticks.Add(axis.Minimum + k * interval);
            return ticks;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            MoveCursor(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
                MoveCursor(e);
        }

        /// <summary>A click or drag in the plot moves the user's cursor to the nearest whole axis value, after CursorPositionChanging (whose handlers may change it).</summary>
        private void MoveCursor(MouseEventArgs e)
        {
            if (ChartAreas.Count == 0)
                return;
            ChartArea area = ChartAreas[0];
            if (!area.CursorX.IsUserEnabled || !area.PlotRectangle.Contains(e.Location))
                return;
            CursorEventArgs args = new CursorEventArgs(area, area.AxisX, Math.Round(area.PixelToX(e.X)));
            CursorPositionChanging?.Invoke(this, args);
            area.CursorX.Position = args.NewPosition;
            Invalidate();
        }
    }

    public class ChartPaintEventArgs : EventArgs
    {
        internal ChartPaintEventArgs(Chart chart, ChartGraphics chartGraphics)
        {
            Chart = chart;
            ChartGraphics = chartGraphics;
        }

        public Chart Chart { get; }
        public ChartGraphics ChartGraphics { get; }
    }

    /// <summary>The graphics of a paint, with the chart's conversions: a position is in percent of the chart's bounds.</summary>
    public class ChartGraphics
    {
        private readonly Chart chart;
        private readonly Rectangle bounds;

        internal ChartGraphics(Chart chart, Graphics graphics, Rectangle bounds)
        {
            this.chart = chart;
            this.bounds = bounds;
            Graphics = graphics;
        }

        public Graphics Graphics { get; }

        /// <summary>The relative position (0 to 100) of an axis value in the named area (an unknown name throws).</summary>
        public double GetPositionFromAxis(string chartAreaName, AxisName axis, double axisValue)
        {
            double pixel = chart.ChartAreas[chartAreaName].ValueToPixel(axis, axisValue);
            return axis == AxisName.X || axis == AxisName.X2 ? (pixel - bounds.X) * 100 / bounds.Width : (pixel - bounds.Y) * 100 / bounds.Height;
        }

        public PointF GetAbsolutePoint(PointF point)
        {
            return new PointF(bounds.X + point.X * bounds.Width / 100, bounds.Y + point.Y * bounds.Height / 100);
        }
    }

    /// <summary>Prints the chart, or shows it in a print preview, through Windows Forms' printing: one page, the chart scaled into its margins.</summary>
    public class PrintingManager
    {
        private readonly Chart chart;

        internal PrintingManager(Chart chart)
        {
            this.chart = chart;
        }

        public void PrintPreview()
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = Document() })
                dialog.ShowDialog();
        }

        public void Print(bool showPrintDialog)
        {
            PrintDocument document = Document();
            if (showPrintDialog)
                using (PrintDialog dialog = new PrintDialog { Document = document })
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return;
            document.Print();
        }

        private PrintDocument Document()
        {
            PrintDocument document = new PrintDocument();
            document.PrintPage += (sender, e) =>
            {
                Rectangle margins = e.MarginBounds;
                float scale = Math.Min(1f * margins.Width / Math.Max(1, chart.Width), 1f * margins.Height / Math.Max(1, chart.Height));
                chart.DrawChart(e.Graphics, new Rectangle(margins.X, margins.Y, (int)(chart.Width * scale), (int)(chart.Height * scale)));
            };
            return document;
        }
    }
}
