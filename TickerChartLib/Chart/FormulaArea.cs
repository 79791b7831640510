using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using TickerChartLib.DataProvider;

namespace TickerChartLib
{
    /// <summary>Colours of the gradient drawn under a FormulaRenderType.Area_Gradient_TimeLine series.</summary>
    public class GradientAreaSettings
    {
        public Color Color1 = Color.SteelBlue;
        public Color Color2 = Color.White;
        public int Alpha = 128;
        public Color LineColor = Color.SteelBlue;
        public int LineWidth = 1;
    }

    /// <summary>The colours of rising or falling price bars: body, border and wick.</summary>
    public class BarSettings
    {
        public Color BrushColor;
        public Color BorderColor;
        public Color StickColor;
        /// <summary>The pen of the bars' outlines; its width is the outline's width.</summary>
        public Pen DrawPen;

        public BarSettings(Color color)
        {
            BrushColor = color;
            BorderColor = color;
            StickColor = color;
            DrawPen = new Pen(color, 1);
        }

        /// <summary>The brush of the bodies: a solid brush of BrushColor; setting one sets BrushColor.</summary>
        public Brush FillBrush
        {
            get { return new SolidBrush(BrushColor); }
            set
            {
                if (value is SolidBrush)
                    BrushColor = ((SolidBrush)value).Color;
            }
        }
    }

    /// <summary>The formulas of an area; one may be added by name.</summary>
    public class FormulaCollection : List<FormulaBase>
    {
        public void Add(string formulaName)
        {
            FormulaBase formula = FormulaBase.GetFormulaByName(formulaName);
            if (formula != null)
                Add(formula);
        }
    }

    public delegate void CustomDrawChartWaterMarkHandler(Graphics g, Rectangle bounds);

    /// <summary>Draws under an area's series, after its background and grid.</summary>
    public delegate void ChartAreaBeforeRenderingHandler(Graphics g, FormulaArea area);

    /// <summary>
    /// One pane of the chart: its formulas, their results (Packages, and FormulaDataArray with
    /// every series of them), a value axis, a date axis, and the rectangle it is laid out in.
    /// </summary>
    public class FormulaArea
    {
        public FormulaChart Parent;
        public string AreaID = "";
        public string Name = "";
        /// <summary>The share of the chart's height, relative to the other areas' shares.</summary>
        public double HeightPercent = 1;
        public Rectangle Rect;
        public FormulaCanvas Canvas;
        public bool Visible = true;
        public bool Selectable = true;
        public bool ShowAreaAxisLabel = true;
        public FormulaBack Back = new FormulaBack();
        public GradientAreaSettings GradientAreaSettings = new GradientAreaSettings();
        public List<FormulaAxisY> AxisYs = new List<FormulaAxisY>();
        public List<FormulaAxisX> AxisXs = new List<FormulaAxisX>();
        public FormulaCollection Formulas = new FormulaCollection();
        public List<FormulaPackage> Packages = new List<FormulaPackage>();
        public List<FormulaData> FormulaDataArray = new List<FormulaData>();
        public FormulaData SelectedData;
        public FormulaBase SelectedFormula;
        public int SelectedFormulaIndex = -1;
        public BarSettings UpBarSettings = new BarSettings(FormulaRenderer.UpColor);
        public BarSettings DownBarSettings = new BarSettings(FormulaRenderer.DownColor);
        public StockColoringStyle StockColoringStyle = StockColoringStyle.Filled;
        /// <summary>The colour of the title's texts for series with no colour of their own.</summary>
        public Color LegendColor = Color.Empty;
        /// <summary>The area's colours as the chart's settings give them (the first: the falling bars' colour).</summary>
        public Color[] Colors = { FormulaRenderer.DownColor };
        /// <summary>The pen of the last value's line and label (see GetLabelCurrentPen).</summary>
        public Pen LinePen = new Pen(Color.RoyalBlue, 1);
        /// <summary>Draws the wicks in the body's colour instead of the wick colour.</summary>
        public bool ColorWickAsCandle = true;
        /// <summary>Vertical lines where a new day starts (on intraday data).</summary>
        public bool ShowSessionBreaksLines;
        public Pen SessionBreaks_LinePen = new Pen(Color.LightGray) { DashStyle = DashStyle.Dash };
        /// <summary>Vertical lines where a new year starts, with the year written by it when ShowYearText is set.</summary>
        public bool ShowYearBreaksLines;
        public bool ShowYearText;
        public Pen YearBreaks_LinePen = new Pen(Color.Silver) { DashStyle = DashStyle.Dash };
        /// <summary>Where the series' names and last values are written, at the area's top.</summary>
        public Rectangle LastValuesRect;
        /// <summary>Draws a watermark on the area's background, under the series.</summary>
        public event CustomDrawChartWaterMarkHandler CustomDrawChartWaterMark;
        public event ChartAreaBeforeRenderingHandler ChartAreaBeforeRenderingRequested;
        /// <summary>The x position of the cursor in this area, or -1.</summary>
        public int CursorX = -1;
        public AreaToolbarDrawer AreaToolBarDrawer;

        public FormulaArea(FormulaChart parent)
        {
            Parent = parent;
            Canvas = new FormulaCanvas(parent);
            AreaToolBarDrawer = new AreaToolbarDrawer(this);
            AxisYs.Add(new FormulaAxisY());
            AxisXs.Add(new FormulaAxisX());
        }

        public FormulaAxisY AxisY
        {
            get { return AxisYs[0]; }
        }

        public FormulaAxisX AxisX
        {
            get { return AxisXs[0]; }
        }

        /// <summary>The area's first series (the price on the main area).</summary>
        public FormulaData MainFormula
        {
            get { return FormulaDataArray.Count > 0 ? FormulaDataArray[0] : null; }
        }

        /// <summary>The series at that position of FormulaDataArray.</summary>
        public FormulaData this[int index]
        {
            get { return FormulaDataArray[index]; }
        }

        public bool IsMain
        {
            get { return Parent != null && Parent.Areas.Count > 0 && Parent.Areas[0] == this; }
        }

        public CommonDataProvider DataProvider
        {
            get { return Parent == null ? null : Parent.DataProvider; }
        }

        public void AddFormula(FormulaBase formula)
        {
            Formulas.Add(formula);
        }

        public void AddFormula(string formulaName)
        {
            FormulaBase formula = FormulaBase.GetFormulaByName(formulaName);
            if (formula != null)
                AddFormula(formula);
        }

        public void RemoveFormula(FormulaBase formula)
        {
            Formulas.Remove(formula);
        }

        /// <summary>The value axis of an area holding the price shows the prices as they are, with no multiply factor.</summary>
        public void RemoveAutoMultiplyForStockYAxis()
        {
            if (FormulaDataArray.Exists(IsStock))
                AxisY.MultiplyFactor = 1;
        }

        /// <summary>
        /// The area's LinePen in the colour of a series' last value: for the price, the rising or
        /// the falling bars' colour by the last bar; the axis's line colour when the value lies
        /// outside the axis's range.
        /// </summary>
        public Pen GetLabelCurrentPen(FormulaData data, bool isAxisYContainsWithTheCombinedRange)
        {
            Color color = data.FormulaUpColor.IsEmpty ? Color.RoyalBlue : data.FormulaUpColor;
            if (IsStock(data) && DataProvider != null && DataProvider.Count > 0)
            {
                double[] open = DataProvider["Open"], close = DataProvider["Close"];
                int last = Math.Min(Parent.EndBar, close.Length - 1);
                color = last < 0 || close[last] >= open[last] ? UpBarSettings.BrushColor : DownBarSettings.BrushColor;
            }
            LinePen.Color = isAxisYContainsWithTheCombinedRange ? color : AxisY.LineColor;
            return LinePen;
        }

        /// <summary>Runs every formula of the area over the chart's data.</summary>
        public void Bind()
        {
            Packages.Clear();
            if (DataProvider != null)
                foreach (FormulaBase formula in Formulas)
                {
                    FormulaPackage package = formula.Run(DataProvider);
                    foreach (FormulaData data in package)
                    {
                        if (data.ParentFormula == null)
                            data.ParentFormula = formula;
                        // A formula's series are drawn against the formula's value axis.
                        data.AxisYIndex = formula.AxisYIndex;
                    }
                    Packages.Add(package);
                }
            ReBuildFormulaDataArray();
        }

        /// <summary>Runs one formula again (by index), or every formula when index is null.</summary>
        public void BindFormula(int? index, bool rebuild = true)
        {
            if (index == null || DataProvider == null)
            {
                Bind();
                return;
            }
            int i = index.Value;
            if (i < 0 || i >= Formulas.Count)
                return;
            FormulaPackage package = Formulas[i].Run(DataProvider);
            foreach (FormulaData data in package)
            {
                if (data.ParentFormula == null)
                    data.ParentFormula = Formulas[i];
                data.AxisYIndex = Formulas[i].AxisYIndex;
            }
            if (i < Packages.Count)
                Packages[i] = package;
            else
                Packages.Add(package);
            if (rebuild)
                ReBuildFormulaDataArray();
        }

        public void ReBuildFormulaDataArray()
        {
            FormulaDataArray.Clear();
            foreach (FormulaPackage package in Packages)
                foreach (FormulaData data in package)
                    FormulaDataArray.Add(data);
            if ((object)SelectedData != null && !FormulaDataArray.Contains(SelectedData))
                SelectedData = null;
        }

        public void SetSelectedData(FormulaData data)
        {
            SelectedData = data;
            SelectedFormula = (object)data == null ? null : data.ParentFormula;
            SelectedFormulaIndex = SelectedFormula == null ? -1 : Formulas.IndexOf(SelectedFormula);
        }

        private static bool IsStock(FormulaData data)
        {
            return data.RenderType == FormulaRenderType.Stock || data.RenderType == FormulaRenderType.Candle
                   || data.RenderType == FormulaRenderType.HollowCandle;
        }

        /// <summary>The value axis that a series is drawn against: the one of its AxisYIndex, or the nearest there is.</summary>
        public int AxisIndexOf(FormulaData data)
        {
            return Math.Min(Math.Max(0, data.AxisYIndex), AxisYs.Count - 1);
        }

        /// <summary>Sets MinY and MaxY of each value axis to the range of the visible bars of the series drawn against it.</summary>
        public void RecalculateAxesScale()
        {
            if (Parent == null)
                return;
            for (int axisIndex = 0; axisIndex < AxisYs.Count; axisIndex++)
                RecalculateAxisScale(axisIndex);
        }

        private void RecalculateAxisScale(int axisIndex)
        {
            double min = double.MaxValue, max = double.MinValue;
            int start = Math.Max(0, Parent.StartBar);
            foreach (FormulaData data in FormulaDataArray)
            {
                if (AxisIndexOf(data) != axisIndex)
                    continue;
                if (data.RenderType == FormulaRenderType.None || data.RenderType == FormulaRenderType.TEXT)
                    continue;
                if (IsStock(data) && DataProvider != null)
                {
                    double[] high = DataProvider["High"], low = DataProvider["Low"];
                    int stockEnd = Math.Min(Parent.EndBar, high.Length - 1);
                    for (int i = start; i <= stockEnd; i++)
                        Include(low[i], high[i], ref min, ref max);
                    continue;
                }
                if (data.Data == null)
                    continue;
                if (data.IsConst)
                {
                    Include(data.ConstValue, data.ConstValue, ref min, ref max);
                    continue;
                }
                int end = Math.Min(Parent.EndBar, data.Length - 1);
                for (int i = start; i <= end; i++)
                    Include(data[i], data[i], ref min, ref max);
                if (IsColumn(data))
                    Include(0, 0, ref min, ref max);
            }
            if (min > max)
            {
                min = 0;
                max = 1;
            }
            else if (min == max)
            {
                min -= 1;
                max += 1;
            }
            double pad = (max - min) * 0.05;
            FormulaAxisY axis = AxisYs[axisIndex];
            if (axis.AutoScale)
            {
                bool columnsOnly = min >= 0 && FormulaDataArray.TrueForAll(data => AxisIndexOf(data) != axisIndex || IsColumn(data));
                axis.MinY = columnsOnly ? 0 : min - pad;
                axis.MaxY = max + pad;
            }
        }

        private static void Include(double low, double high, ref double min, ref double max)
        {
            if (double.IsNaN(low) || double.IsNaN(high) || double.IsInfinity(low) || double.IsInfinity(high))
                return;
            if (low < min) min = low;
            if (high > max) max = high;
        }

        private static bool IsColumn(FormulaData data)
        {
            return data.RenderType == FormulaRenderType.Histogram || data.RenderType == FormulaRenderType.Volume
                   || data.RenderType == FormulaRenderType.Colored_Histogram || data.RenderType == FormulaRenderType.Histograms
                   || data.RenderType == FormulaRenderType.HistogramTwoColors;
        }

        /// <summary>Places the canvas and the axes inside Rect.</summary>
        public void Layout(bool showXAxis)
        {
            // Each visible value axis takes its width on its side: the main one and, when the chart
            // extends the Y axis, the second one on the other side.
            int leftWidth = 0, rightWidth = 0;
            foreach (FormulaAxisY axis in AxisYs)
                if (axis.Visible)
                {
                    if (axis.AxisPos == AxisPos.Right)
                        rightWidth += axis.Width;
                    else
                        leftWidth += axis.Width;
                }
            // The date axes stand one under the other below the canvas.
            int axisHeight = 0;
            if (showXAxis)
                foreach (FormulaAxisX axisX in AxisXs)
                    axisHeight += axisX.Visible ? Math.Max(axisX.Height, axisX.StaticHeight) : 0;
            Rectangle canvas = new Rectangle(Rect.Left + leftWidth, Rect.Top, Rect.Width - leftWidth - rightWidth, Rect.Height - axisHeight);
            Canvas.Rect = canvas;
            Canvas.ClipRect = canvas;
            Canvas.FrameRect = Rect;
            int left = canvas.Left, right = canvas.Right;
            foreach (FormulaAxisY axis in AxisYs)
            {
                int axisWidth = axis.Visible ? axis.Width : 0;
                axis.CanvasRect = new Rectangle(canvas.Left, canvas.Top + 4, canvas.Width, Math.Max(1, canvas.Height - 8));
                if (axis.AxisPos == AxisPos.Right)
                {
                    axis.Rect = new Rectangle(right, Rect.Top, axisWidth, canvas.Height);
                    right += axisWidth;
                }
                else
                {
                    left -= axisWidth;
                    axis.Rect = new Rectangle(left, Rect.Top, axisWidth, canvas.Height);
                }
            }
            int axisTop = canvas.Bottom;
            foreach (FormulaAxisX axisX in AxisXs)
            {
                int height = showXAxis && axisX.Visible ? Math.Max(axisX.Height, axisX.StaticHeight) : 0;
                axisX.Rect = new Rectangle(canvas.Left, axisTop, canvas.Width, height);
                axisX.StartValue = Parent.IndexToDate(Parent.StartBar).ToOADate();
                axisTop += height;
            }
        }

        public void Render(Graphics g, bool showXAxis)
        {
            if (!Visible)
                return;
            Layout(showXAxis);
            Canvas.Graphics = g;
            RecalculateAxesScale();
            Back.Render(g, Canvas.Rect);
            if (Parent.ShowHorizontalGrid && AxisY.MajorGrid.Visible)
                foreach (double value in AxisY.CalculateLabelValues())
                {
                    float y = AxisY.CalcY(value);
                    g.DrawLine(AxisY.MajorGrid.LinePen, Canvas.Rect.Left, y, Canvas.Rect.Right, y);
                }
            if (Parent.ShowVerticalGrid && AxisX.MajorGrid.Visible)
                foreach (int bar in AxisX.LabelBars(Parent))
                {
                    float x = Parent.IndexToX(bar);
                    g.DrawLine(AxisX.MajorGrid.LinePen, x, Canvas.Rect.Top, x, Canvas.Rect.Bottom);
                }

            if (CustomDrawChartWaterMark != null)
                CustomDrawChartWaterMark(g, Canvas.Rect);
            if (ShowSessionBreaksLines || ShowYearBreaksLines)
                DrawBreaks(g);
            if (ChartAreaBeforeRenderingRequested != null)
                ChartAreaBeforeRenderingRequested(g, this);

            GraphicsState state = g.Save();
            g.SetClip(Canvas.Rect);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (FormulaData data in FormulaDataArray)
                FormulaRenderer.DrawSeries(g, this, data);
            g.Restore(state);

            foreach (FormulaAxisY axis in AxisYs)
                axis.Render(g, Canvas.Rect);
            AxisY.LabelValues = PrependLastValueLabel(AxisY.LabelValues);
            if (showXAxis)
                foreach (FormulaAxisX axisX in AxisXs)
                    axisX.Render(g, Parent);
            if (ShowAreaAxisLabel)
                DrawTitle(g);
            AreaToolBarDrawer.Render(g);
        }

        /// <summary>The axis's labels with the main series' last value label first (null when it has none).</summary>
        private AxisLabelSettings[] PrependLastValueLabel(AxisLabelSettings[] labels)
        {
            AxisLabelSettings[] result = new AxisLabelSettings[labels.Length + 1];
            labels.CopyTo(result, 1);
            bool inRange;
            double lastValue = AxisY.GetLastValue(Canvas, this, 0, out inRange);
            if (!double.IsNaN(lastValue))
                result[0] = new AxisLabelSettings(lastValue, GetLabelCurrentPen(MainFormula, inRange).Color, AxisY.AxisPos == AxisPos.Right ? AxisY.Rect.Left : AxisY.Rect.Right);
            return result;
        }

        /// <summary>Vertical lines before the first bar of each day (session breaks) and of each year.</summary>
        private void DrawBreaks(Graphics g)
        {
            int start = Math.Max(1, Parent.StartBar), end = Math.Min(Parent.EndBar, Parent.GetTotalBars() - 1);
            for (int i = start; i <= end; i++)
            {
                DateTime previous = Parent.IndexToDate(i - 1), current = Parent.IndexToDate(i);
                float x = Parent.IndexToX(i) - (float)Parent.ColumnWidth / 2;
                if (ShowYearBreaksLines && current.Year != previous.Year)
                {
                    g.DrawLine(YearBreaks_LinePen, x, Canvas.Rect.Top, x, Canvas.Rect.Bottom);
                    if (ShowYearText)
                        using (Brush brush = new SolidBrush(YearBreaks_LinePen.Color))
                            g.DrawString(current.Year.ToString(), AxisY.LabelFont, brush, x + 2, Canvas.Rect.Bottom - 16);
                }
                else if (ShowSessionBreaksLines && current.Date != previous.Date)
                    g.DrawLine(SessionBreaks_LinePen, x, Canvas.Rect.Top, x, Canvas.Rect.Bottom);
            }
        }

        /// <summary>The area's title: each series' name and its value at the cursor (or last) bar.</summary>
        public string[] TitleTexts()
        {
            List<string> texts = new List<string>();
            int last = Math.Min(Parent.EndBar, Parent.GetTotalBars() - 1);
            int bar = Parent.CursorPos >= 0 && Parent.CursorPos <= last ? Parent.CursorPos : last;
            foreach (FormulaData data in FormulaDataArray)
            {
                if (!data.TextVisible || data.RenderType == FormulaRenderType.None)
                    continue;
                string name = string.IsNullOrEmpty(data.Name) && data.ParentFormula != null ? data.ParentFormula.Name : data.Name;
                double value = double.NaN;
                if (IsStock(data) && DataProvider != null && bar >= 0 && bar < DataProvider.Count)
                    value = DataProvider["Close"][bar];
                else if (data.Data != null && bar >= 0 && bar < data.Length)
                    value = data[bar];
                texts.Add(double.IsNaN(value) ? name : name + " " + AxisY.FormatValue(value));
            }
            return texts.ToArray();
        }

        private void DrawTitle(Graphics g)
        {
            float x = Canvas.Rect.Left + 4;
            LastValuesRect = new Rectangle(Canvas.Rect.Left, Canvas.Rect.Top, 0, (int)Math.Ceiling(AxisY.LabelFont.GetHeight(g)) + 2);
            int index = 0;
            string[] texts = TitleTexts();
            foreach (FormulaData data in FormulaDataArray)
            {
                if (!data.TextVisible || data.RenderType == FormulaRenderType.None)
                    continue;
                string text = texts[index++];
                Color color = !data.FormulaUpColor.IsEmpty ? data.FormulaUpColor : LegendColor.IsEmpty ? AxisY.LabelStyle.ForeColor : LegendColor;
                using (Brush brush = new SolidBrush(color))
                    g.DrawString(text, AxisY.LabelFont, brush, x, Canvas.Rect.Top + 2);
                x += g.MeasureString(text, AxisY.LabelFont).Width + 6;
            }
            LastValuesRect.Width = (int)(x - Canvas.Rect.Left);
        }

        public override string ToString()
        {
            return AreaID;
        }
    }
}
