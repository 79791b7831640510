using System;
using System.Collections.Generic;
using System.Drawing;

namespace TickerChartLib
{
    /// <summary>
    /// The value axis of an area: it maps values to the area's canvas height between MinY and
    /// MaxY, and draws its labels at the side given by AxisPos.
    /// </summary>
    public class FormulaAxisY
    {
        /// <summary>Width of the "+" sign drawn at the cursor's value in the axis.</summary>
        public static int PlusSignWidth = 14;

        public double MinY;
        public double MaxY;
        public Rectangle Rect;
        public int Width = 60;
        public bool Visible = true;
        public bool AutoScale = true;
        public bool InvertScale;
        public bool ShowCursor = true;
        public AxisPos AxisPos = AxisPos.Right;
        public Font LabelFont = new Font("Tahoma", 8f);
        /// <summary>The labels' brush; left black, the labels take LabelStyle.ForeColor.</summary>
        public SolidBrush LabelBrush = new SolidBrush(Color.Black);
        public Color TitleForeColor = Color.Black;
        public Color LineColor = Color.Gray;
        /// <summary>Shows the extended session's (pre/post market) last value by the axis.</summary>
        public bool ShowPrePostLastPrice = true;
        public double MultiplyFactor = 1;
        public int Decimals = 2;
        public FormulaBack Back = new FormulaBack();
        /// <summary>The background of the multiply factor's label (e.g. "x1000").</summary>
        public FormulaBack MultiplyBack = new FormulaBack();
        public AxisLine MajorGrid = new AxisLine { LinePen = new Pen(Color.FromArgb(225, 225, 225), 1) };
        public AxisLine MajorTick = new AxisLine();
        public AxisLine MinorTick = new AxisLine { Visible = false };
        public AxisLabelStyle LabelStyle = new AxisLabelStyle();
        /// <summary>
        /// The labels of the last render: first the last value's label (null when there is none),
        /// then the grid values' labels.
        /// </summary>
        public AxisLabelSettings[] LabelValues = new AxisLabelSettings[0];

        /// <summary>The canvas rectangle that values are mapped into; set when the area lays out.</summary>
        public Rectangle CanvasRect;

        public ScaleType ScaleType = ScaleType.Linear;

        /// <summary>Raised when the axis's last value is drawn, for the extended session's value.</summary>
        public event EventHandler<LastValueInExtendedMinutesUpdatesEventsArgs> LastValueInExtendedMinutesUpdatesRequested;

        /// <summary>The extended session's value that the listeners give, or null when none is to be shown.</summary>
        public LastValueInExtendedMinutesUpdatesEventsArgs RequestLastValueInExtendedMinutes()
        {
            if (!ShowPrePostLastPrice || LastValueInExtendedMinutesUpdatesRequested == null)
                return null;
            LastValueInExtendedMinutesUpdatesEventsArgs args = new LastValueInExtendedMinutesUpdatesEventsArgs();
            LastValueInExtendedMinutesUpdatesRequested(this, args);
            return args.ShowPrePostLabel && !double.IsNaN(args.LastValue) ? args : null;
        }

        /// <summary>A value as the axis spaces it: its logarithm or square root on those scales.</summary>
        private double Scaled(double value)
        {
            switch (ScaleType)
            {
                case ScaleType.Logarithmic:
                    return Math.Log(Math.Max(value, 1e-9));
                case ScaleType.SquareRoot:
                    return Math.Sqrt(Math.Max(value, 0));
                default:
                    return value;
            }
        }

        private double Unscaled(double scaled)
        {
            switch (ScaleType)
            {
                case ScaleType.Logarithmic:
                    return Math.Exp(scaled);
                case ScaleType.SquareRoot:
                    return scaled * scaled;
                default:
                    return scaled;
            }
        }

        public float CalcY(double value)
        {
            double min = Scaled(MinY), max = Scaled(MaxY);
            if (max == min)
                return CanvasRect.Top + CanvasRect.Height / 2f;
            float share = (float)((Scaled(value) - min) / (max - min));
            if (InvertScale)
                return CanvasRect.Top + share * CanvasRect.Height;
            return CanvasRect.Bottom - share * CanvasRect.Height;
        }

        public double GetValueFromY(float y)
        {
            if (CanvasRect.Height == 0)
                return MinY;
            double share = InvertScale ? (y - CanvasRect.Top) / (double)CanvasRect.Height
                                       : (CanvasRect.Bottom - y) / (double)CanvasRect.Height;
            double min = Scaled(MinY), max = Scaled(MaxY);
            return Unscaled(min + share * (max - min));
        }

        /// <summary>Values for about one label per 40 pixels, on a 1-2-5 step.</summary>
        public double[] CalculateLabelValues()
        {
            if (!(MaxY > MinY) || CanvasRect.Height <= 0)
                return new double[0];
            int count = Math.Max(2, CanvasRect.Height / 40);
            double rawStep = (MaxY - MinY) / count;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(rawStep)));
            double step = magnitude;
            foreach (double multiple in new[] { 1.0, 2.0, 5.0, 10.0 })
            {
                step = multiple * magnitude;
                if (step >= rawStep)
                    break;
            }
            double first = Math.Ceiling(MinY / step) * step;
            int n = (int)Math.Floor((MaxY - first) / step) + 1;
            double[] values = new double[Math.Max(0, n)];
            for (int i = 0; i < values.Length; i++)
                values[i] = first + i * step;
            return values;
        }

        public void Render(Graphics g, Rectangle canvasRect)
        {
            double[] labelValues = CalculateLabelValues();
            LabelValues = Array.ConvertAll(labelValues, value => new AxisLabelSettings(value, LabelStyle.ForeColor, AxisPos == AxisPos.Right ? Rect.Left : Rect.Right));
            if (!Visible || Rect.Width <= 0)
                return;
            Back.Render(g, Rect);
            using (Brush brush = new SolidBrush(LabelStyle.ForeColor))
            {
                foreach (double value in labelValues)
                {
                    float y = CalcY(value);
                    if (MajorTick.Visible && MajorTick.ShowLine)
                    {
                        float x = AxisPos == AxisPos.Right ? Rect.Left : Rect.Right - 4;
                        g.DrawLine(MajorTick.LinePen, x, y, x + 4, y);
                    }
                    if (MajorTick.ShowText)
                    {
                        string text = FormatValue(value);
                        SizeF size = g.MeasureString(text, LabelFont);
                        float textX = AxisPos == AxisPos.Right ? Rect.Left + 5 : Rect.Right - 5 - size.Width;
                        g.DrawString(text, LabelFont, LabelBrush.Color == Color.Black ? brush : LabelBrush, textX, y - size.Height / 2);
                    }
                }
                if (MultiplyFactor != 1 && MultiplyFactor != 0)
                {
                    string factor = "x" + MultiplyFactor;
                    SizeF size = g.MeasureString(factor, LabelFont);
                    Rectangle box = new Rectangle(Rect.Left + 2, Rect.Bottom - (int)size.Height - 4, (int)size.Width + 4, (int)size.Height + 2);
                    MultiplyBack.Render(g, box);
                    g.DrawString(factor, LabelFont, brush, box.Left + 2, box.Top + 1);
                }
            }
        }

        /// <summary>
        /// The last value of the series at dataIndex of the area (the close for the price) at the
        /// last bar shown, and whether it lies inside the axis's range.
        /// </summary>
        public double GetLastValue(FormulaCanvas canvas, FormulaArea area, int dataIndex, out bool isAxisYContainsWithTheCombinedRange)
        {
            isAxisYContainsWithTheCombinedRange = false;
            if (dataIndex < 0 || dataIndex >= area.FormulaDataArray.Count || canvas.Chart == null)
                return double.NaN;
            FormulaData data = area.FormulaDataArray[dataIndex];
            double[] values = data.IsStock && area.DataProvider != null ? area.DataProvider["Close"] : data.Data;
            if (values == null)
                return double.NaN;
            double value = double.NaN;
            for (int i = Math.Min(canvas.Chart.EndBar, values.Length - 1); i >= 0 && double.IsNaN(value); i--)
                value = values[i];
            isAxisYContainsWithTheCombinedRange = value >= Math.Min(MinY, MaxY) && value <= Math.Max(MinY, MaxY);
            return value;
        }

        public string FormatValue(double value)
        {
            value /= MultiplyFactor == 0 ? 1 : MultiplyFactor;
            if (!string.IsNullOrEmpty(LabelStyle.Format))
                return value.ToString(LabelStyle.Format);
            return value.ToString("F" + Decimals);
        }
    }

    /// <summary>The date axis: it labels the visible bars with their dates.</summary>
    public class FormulaAxisX
    {
        public Rectangle Rect;
        public int Height = 20;
        public int StaticHeight;
        public bool Visible = true;
        public bool AutoScale = true;
        public bool IsLabelAutoFit = true;
        public Font LabelFont = new Font("Tahoma", 8f);
        /// <summary>The labels' brush; left black, the labels take LabelStyle.ForeColor.</summary>
        public SolidBrush LabelBrush = new SolidBrush(Color.Black);
        public Color TitleForeColor = Color.Black;
        public Color LineColor = Color.Gray;
        /// <summary>When set, a label stands at each bar that starts a new period of this cycle (e.g. each year).</summary>
        public DataCycle DataCycle;
        /// <summary>When set, the labels' date format, in place of LabelStyle.Format.</summary>
        public string Format;
        public string CursorFormat = "dd/MM/yyyy";
        /// <summary>The date (OLE automation date) of the first visible bar, set by the area's Layout.</summary>
        public double StartValue;
        public FormulaBack Back = new FormulaBack();
        public AxisLine MajorGrid = new AxisLine { LinePen = new Pen(Color.FromArgb(225, 225, 225), 1) };
        public AxisLine MajorTick = new AxisLine();
        public AxisLine MinorTick = new AxisLine { Visible = false };
        public AxisLabelStyle LabelStyle = new AxisLabelStyle();
        public AxisXProvider AxisXProvider = new AxisXProvider();

        /// <summary>Takes the look and the settings of another date axis.</summary>
        public void CopyFrom(FormulaAxisX axis)
        {
            Height = axis.Height;
            StaticHeight = axis.StaticHeight;
            Visible = axis.Visible;
            AutoScale = axis.AutoScale;
            IsLabelAutoFit = axis.IsLabelAutoFit;
            LabelFont = axis.LabelFont;
            LabelBrush = new SolidBrush(axis.LabelBrush.Color);
            TitleForeColor = axis.TitleForeColor;
            LineColor = axis.LineColor;
            DataCycle = axis.DataCycle;
            Format = axis.Format;
            CursorFormat = axis.CursorFormat;
            Back = axis.Back;
            MajorGrid = new AxisLine { Visible = axis.MajorGrid.Visible, ShowLine = axis.MajorGrid.ShowLine, ShowText = axis.MajorGrid.ShowText, LinePen = (Pen)axis.MajorGrid.LinePen.Clone() };
            MajorTick = new AxisLine { Visible = axis.MajorTick.Visible, ShowLine = axis.MajorTick.ShowLine, ShowText = axis.MajorTick.ShowText, LinePen = (Pen)axis.MajorTick.LinePen.Clone() };
            LabelStyle = axis.LabelStyle;
        }

        /// <summary>The bars that get a label: about one per 80 pixels, or the first bar of each period of DataCycle.</summary>
        public int[] LabelBars(FormulaChart chart)
        {
            if (DataCycle != null)
            {
                List<int> starts = new List<int>();
                for (int bar = Math.Max(1, chart.StartBar); bar <= chart.EndBar; bar++)
                    if (DataCycle.BarStart(chart.IndexToDate(bar)) != DataCycle.BarStart(chart.IndexToDate(bar - 1)))
                        starts.Add(bar);
                return starts.ToArray();
            }
            int visible = chart.EndBar - chart.StartBar + 1;
            if (visible <= 0 || chart.ColumnWidth <= 0)
                return new int[0];
            int every = Math.Max(1, (int)Math.Ceiling(80 / chart.ColumnWidth));
            int first = chart.StartBar + (every - chart.StartBar % every) % every;
            int count = Math.Max(0, (chart.EndBar - first) / every + 1);
            int[] bars = new int[count];
            for (int i = 0; i < count; i++)
                bars[i] = first + i * every;
            return bars;
        }

        /// <summary>The time between two labelled bars.</summary>
        private TimeSpan LabelSpan(FormulaChart chart)
        {
            int[] bars = LabelBars(chart);
            if (bars.Length < 2)
                return TimeSpan.FromDays(1);
            return chart.IndexToDate(bars[1]) - chart.IndexToDate(bars[0]);
        }

        public void Render(Graphics g, FormulaChart chart)
        {
            if (!Visible || Rect.Height <= 0)
                return;
            Back.Render(g, Rect);
            int total = chart.GetTotalBars();
            using (Brush brush = new SolidBrush(LabelStyle.ForeColor))
            {
                foreach (int bar in LabelBars(chart))
                {
                    if (bar >= total)
                        break;
                    float x = chart.IndexToX(bar);
                    if (MajorTick.Visible && MajorTick.ShowLine)
                        g.DrawLine(MajorTick.LinePen, x, Rect.Top, x, Rect.Top + 4);
                    if (MajorTick.ShowText)
                    {
                        string format = string.IsNullOrEmpty(Format) ? LabelStyle.Format : Format;
                        string text = chart.IndexToDate(bar).ToString(string.IsNullOrEmpty(format) ? chart.AllXFormats.FormatFor(LabelSpan(chart)) : format);
                        SizeF size = g.MeasureString(text, LabelFont);
                        g.DrawString(text, LabelFont, LabelBrush.Color == Color.Black ? brush : LabelBrush, x - size.Width / 2, Rect.Top + 4);
                    }
                }
            }
        }
    }

    /// <summary>A label of a value axis: its value, its colour and the x where it stands.</summary>
    public class AxisLabelSettings
    {
        public double LabelValue;
        public Color LabelColor;
        public float LabelX;

        public AxisLabelSettings(double labelValue, Color labelColor, float labelX)
        {
            LabelValue = labelValue;
            LabelColor = labelColor;
            LabelX = labelX;
        }
    }

    /// <summary>The text of the date axis at a bar: the bar's date in the format asked for.</summary>
    public class AxisXProvider
    {
        public string GetString(FormulaChart chart, int index, string format)
        {
            return chart.IndexToDate(index).ToString(format);
        }
    }

    /// <summary>A date format of the date axis, used while labelled bars are at least Span apart.</summary>
    public class XFormat
    {
        public TimeSpan Span;
        public string Format;

        public XFormat(TimeSpan span, string format)
        {
            Span = span;
            Format = format;
        }
    }

    /// <summary>The date axis's formats, from the shortest span between labels to the longest.</summary>
    public class XFormatCollection : List<XFormat>
    {
        public static XFormatCollection Default
        {
            get
            {
                return new XFormatCollection
                {
                    new XFormat(TimeSpan.Zero, "HH:mm"),
                    new XFormat(TimeSpan.FromDays(1), "dd/MM/yy"),
                    new XFormat(TimeSpan.FromDays(28), "MMM yy"),
                    new XFormat(TimeSpan.FromDays(365), "yyyy")
                };
            }
        }

        /// <summary>The format of the longest span that the labels' span reaches.</summary>
        public string FormatFor(TimeSpan labelSpan)
        {
            string format = "dd/MM/yy";
            foreach (XFormat xFormat in this)
                if (labelSpan >= xFormat.Span)
                    format = xFormat.Format;
            return format;
        }
    }
}
