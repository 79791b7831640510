using System;
using System.Collections.Generic;
using System.Drawing;
using TickerChartLib.DataProvider;

namespace TickerChartLib
{
    /// <summary>The areas of a chart, indexed by position or by AreaID.</summary>
    public class FormulaAreaCollection : List<FormulaArea>
    {
        public FormulaArea this[string areaId]
        {
            get { return Find(area => area.AreaID == areaId); }
        }
    }

    /// <summary>
    /// The chart: the data it draws, its areas stacked top to bottom by their height shares, the
    /// visible bar range (StartBar..EndBar) with the column width that follows from it, and the
    /// mapping between bars, dates and x positions.
    /// </summary>
    public class FormulaChart
    {
        public FormulaAreaCollection Areas = new FormulaAreaCollection();
        public CommonDataProvider DataProvider;
        public Rectangle Rect;
        /// <summary>Empty space kept at the chart's left and right edges.</summary>
        public int MarginWidth = 2;
        public int StartBar;
        public int EndBar = -1;
        /// <summary>Empty bars shown after the last bar.</summary>
        public int AfterBars;
        public double ColumnWidth = 7;
        /// <summary>The share of a column that a bar's body takes.</summary>
        public double ColumnPercent = 0.7;
        /// <summary>Set by callers that want the extras (drawings, marks) drawn again with the chart.</summary>
        public bool ExtraNeedRedraw;
        public FormulaLabel CursorXAxisLabel = new FormulaLabel();
        public FormulaLabel CursorYAxisLabel = new FormulaLabel();
        /// <summary>The point (OLE automation date, value) the cross cursor was last drawn at.</summary>
        public ObjectPoint CrossHairLastDrawnObjectPoint;
        public double MaxColumnWidth = 50;
        public bool ExpandDate;
        public bool ShowXAxis = true;
        public bool ShowXAxisInLastArea = true;
        public bool ShowHorizontalGrid = true;
        public bool ShowVerticalGrid = true;
        public StockRenderType StockRenderType = StockRenderType.Candle;
        /// <summary>The bar under the mouse, or -1.</summary>
        public int CursorPos = -1;
        public Pen CursorPen = new Pen(Color.Gray) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };
        /// <summary>The pen of the cross cursor's lines.</summary>
        public Pen CrossColor = new Pen(Color.Gray) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };
        /// <summary>The setting for the "+" sign at the cursor's value in the value axes (FormulaAxisY.PlusSignWidth wide), as ChartWinControl.ShowYAxisPlusSign.</summary>
        public bool ShowYAxisPlusSign;
        /// <summary>Raised when NeedRedraw is set, for the window that shows the chart to draw it again.</summary>
        public event EventHandler RedrawRequested;
        private bool _NeedRedraw;
        public string XCursorFormat = "dd/MM/yyyy";
        public XFormatCollection AllXFormats = XFormatCollection.Default;
        public FormulaArea SelectedArea;
        /// <summary>Raised by GetHitInfo with the answer, before it is returned.</summary>
        public event GetHitInfoHandler GetHitInfoEvent;

        /// <summary>Set when the chart must be drawn again: the window showing it repaints.</summary>
        public bool NeedRedraw
        {
            get { return _NeedRedraw; }
            set
            {
                _NeedRedraw = value;
                if (value && RedrawRequested != null)
                    RedrawRequested(this, EventArgs.Empty);
            }
        }

        public FormulaArea MainArea
        {
            get { return Areas.Count > 0 ? Areas[0] : null; }
        }

        public int GetTotalBars()
        {
            return DataProvider == null ? 0 : DataProvider.Count;
        }

        /// <summary>
        /// Adds an area holding the formulas named (space separated, e.g. "MAIN MA(14)"); a negative
        /// height share (the indicators' -1, "no share given") is the share a new area gets.
        /// </summary>
        public FormulaArea AddArea(string formulas, double heightPercent = 1)
        {
            FormulaArea area = new FormulaArea(this) { AreaID = NewAreaId(formulas), Name = formulas, HeightPercent = heightPercent < 0 ? GetNewAreaHeightPercent() : heightPercent };
            if (!string.IsNullOrEmpty(formulas))
                foreach (string name in formulas.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    area.AddFormula(name);
            Areas.Add(area);
            if (DataProvider != null)
                area.Bind();
            return area;
        }

        private string NewAreaId(string name)
        {
            string id = string.IsNullOrEmpty(name) ? "Area" : name;
            string candidate = id;
            for (int n = 1; Areas[candidate] != null; n++)
                candidate = id + n;
            return candidate;
        }

        public void RemoveArea(string areaId)
        {
            FormulaArea area = Areas[areaId];
            if (area == null)
                return;
            Areas.Remove(area);
            if (SelectedArea == area)
                SelectedArea = null;
        }

        /// <summary>The height share a new area would get: the mean share of the areas below the main one.</summary>
        public double GetNewAreaHeightPercent()
        {
            if (Areas.Count <= 1)
                return 1;
            double sum = 0;
            for (int i = 1; i < Areas.Count; i++)
                sum += Areas[i].HeightPercent;
            return sum / (Areas.Count - 1);
        }

        public void Bind()
        {
            foreach (FormulaArea area in Areas)
                area.Bind();
        }

        /// <summary>
        /// Gives each area whose formulas are drawn against axis 1 a second value axis, on the left
        /// for TwoYAxisType.Left; with None, or where no formula asks for it, the area keeps its
        /// main axis only and every series is drawn against that one.
        /// </summary>
        public void ExtendYAxis(TwoYAxisType twoYAxisType)
        {
            foreach (FormulaArea area in Areas)
            {
                bool usesSecondAxis = area.Formulas.Exists(formula => formula.AxisYIndex == 1);
                if (twoYAxisType == TwoYAxisType.None || !usesSecondAxis)
                {
                    if (area.AxisYs.Count > 1)
                        area.AxisYs.RemoveRange(1, area.AxisYs.Count - 1);
                    continue;
                }
                if (area.AxisYs.Count < 2)
                {
                    FormulaAxisY mainAxis = area.AxisY;
                    area.AxisYs.Add(new FormulaAxisY
                    {
                        Width = mainAxis.Width,
                        LabelFont = mainAxis.LabelFont,
                        LabelBrush = mainAxis.LabelBrush,
                        LabelStyle = mainAxis.LabelStyle,
                        Back = mainAxis.Back,
                        ScaleType = mainAxis.ScaleType
                    });
                }
                area.AxisYs[1].AxisPos = AxisPos.Left;
            }
        }

        /// <summary>Keeps the visible range inside the data (plus AfterBars) and works out the column width.</summary>
        public void AdjustVisibleBars(int canvasWidth)
        {
            int total = GetTotalBars();
            int last = Math.Max(0, total - 1 + AfterBars);
            if (EndBar < 0 || EndBar > last)
                EndBar = last;
            if (StartBar > EndBar)
                StartBar = EndBar;
            if (StartBar < 0)
                StartBar = 0;
            int visible = EndBar - StartBar + 1;
            ColumnWidth = visible > 0 ? Math.Max(0.1, (canvasWidth - 2 * MarginWidth) / (double)visible) : 1;
            if (ColumnWidth > MaxColumnWidth)
                ColumnWidth = MaxColumnWidth;
        }

        private Rectangle CanvasBounds
        {
            get
            {
                FormulaArea area = MainArea;
                return area != null && area.Canvas.Rect.Width > 0 ? area.Canvas.Rect : Rect;
            }
        }

        public float IndexToX(int index)
        {
            Rectangle canvas = CanvasBounds;
            return (float)(canvas.Left + MarginWidth + (index - StartBar + 0.5) * ColumnWidth);
        }

        public int XToIndex(float x)
        {
            Rectangle canvas = CanvasBounds;
            return StartBar + (int)Math.Floor((x - canvas.Left - MarginWidth) / ColumnWidth);
        }

        public DateTime IndexToDate(int index)
        {
            double[] dates = DataProvider == null ? null : DataProvider["DateTime"];
            // The empty bars that a chart holds until its data comes (LoadNullBinary) have no date.
            if (dates == null || dates.Length == 0 || double.IsNaN(dates[dates.Length - 1]))
                return DateTime.MinValue;
            if (index < 0)
                index = 0;
            if (index < dates.Length)
                return DateTime.FromOADate(dates[index]);
            // Bars after the last one are spaced like the last two bars.
            double step = dates.Length > 1 ? dates[dates.Length - 1] - dates[dates.Length - 2] : 1;
            return DateTime.FromOADate(dates[dates.Length - 1] + step * (index - dates.Length + 1));
        }

        /// <summary>The bar of a date (an OLE automation date): the last bar at or before it.</summary>
        public int DateToIndex(double oaDate)
        {
            double[] dates = DataProvider == null ? null : DataProvider["DateTime"];
            if (dates == null || dates.Length == 0)
                return 0;
            int index = Array.BinarySearch(dates, oaDate);
            if (index >= 0)
                return index;
            index = ~index;
            if (index >= dates.Length)
            {
                double step = dates.Length > 1 ? dates[dates.Length - 1] - dates[dates.Length - 2] : 1;
                return dates.Length - 1 + (step > 0 ? (int)Math.Round((oaDate - dates[dates.Length - 1]) / step) : 0);
            }
            return Math.Max(0, index - 1);
        }

        public int DateToIndex(DateTime date)
        {
            return DateToIndex(date.ToOADate());
        }

        /// <summary>
        /// The bar of a date inside the data (the last bar at or before it); notFoundIndex for a
        /// date before the first bar or after the last one.
        /// </summary>
        public int DateToIndex(double oaDate, int notFoundIndex)
        {
            double[] dates = DataProvider == null ? null : DataProvider["DateTime"];
            if (dates == null || dates.Length == 0 || oaDate < dates[0] || oaDate > dates[dates.Length - 1])
                return notFoundIndex;
            return DateToIndex(oaDate);
        }

        /// <summary>The date of the first bar shown.</summary>
        public DateTime StartTime
        {
            get { return IndexToDate(StartBar); }
            set { StartBar = DateToIndex(value); }
        }

        /// <summary>The date of the last bar shown.</summary>
        public DateTime EndTime
        {
            get { return IndexToDate(EndBar); }
            set { EndBar = DateToIndex(value); }
        }

        /// <summary>The position of a date and a value of the main area.</summary>
        public PointF GetPointAt(DateTime date, double value)
        {
            FormulaArea area = MainArea;
            return new PointF(IndexToX(DateToIndex(date)), area == null ? 0 : area.AxisY.CalcY(value));
        }

        /// <summary>
        /// The position of a date and a value of an area; a date of a chart of another data cycle
        /// (fromDataCycle not null) is taken at this chart's bar that holds it.
        /// </summary>
        public PointF GetPointAt(FormulaArea area, DateTime date, string fromDataCycle, double value)
        {
            double oaDate = fromDataCycle == null ? date.ToOADate() : GetMappedCandleDate(date.ToOADate(), fromDataCycle);
            return new PointF(IndexToX(DateToIndex(oaDate)), area.AxisY.CalcY(value));
        }

        /// <summary>The same, for the area of the given AreaID and a date given as an OLE date.</summary>
        public PointF GetPointAt(string areaId, double oaDate, string fromDataCycle, double value)
        {
            return GetPointAt(Areas[areaId], DateTime.FromOADate(oaDate), fromDataCycle, value);
        }

        /// <summary>The date of this chart's bar that holds a date of a chart of another data cycle.</summary>
        public double GetMappedCandleDate(double oaDate, string fromDataCycle)
        {
            return IndexToDate(DateToIndex(oaDate)).ToOADate();
        }

        /// <summary>Lays the areas out inside Rect, top to bottom by their height shares.</summary>
        public void LayoutAreas()
        {
            double shares = 0;
            foreach (FormulaArea area in Areas)
                if (area.Visible)
                    shares += area.HeightPercent;
            int top = Rect.Top;
            FormulaArea lastVisible = Areas.FindLast(area => area.Visible);
            foreach (FormulaArea area in Areas)
            {
                if (!area.Visible)
                    continue;
                int height = area == lastVisible ? Rect.Bottom - top : (int)(Rect.Height * area.HeightPercent / shares);
                area.Rect = new Rectangle(Rect.Left, top, Rect.Width, height);
                area.Layout(ShowsXAxis(area));
                top += height;
            }
        }

        private bool ShowsXAxis(FormulaArea area)
        {
            return ShowXAxis && (!ShowXAxisInLastArea || area == Areas.FindLast(a => a.Visible));
        }

        public void Render(Graphics g)
        {
            LayoutAreas();
            AdjustVisibleBars(MainArea == null ? Rect.Width : MainArea.Canvas.Rect.Width);
            foreach (FormulaArea area in Areas)
                area.Render(g, ShowsXAxis(area));
        }

        /// <summary>What lies under (x, y): the area, the series near the point, the bar under it.</summary>
        public FormulaHitInfo GetHitInfo(float x, float y)
        {
            FormulaHitInfo info = new FormulaHitInfo { X = x, Y = y, HitType = FormulaHitType.ChartBody };
            foreach (FormulaArea area in Areas)
            {
                if (!area.Visible || !area.Rect.Contains((int)x, (int)y))
                    continue;
                info.Area = area;
                info.CursorPos = XToIndex(x);
                if (Math.Abs(y - area.Rect.Top) <= 2 && area != MainArea)
                {
                    info.HitType = FormulaHitType.Border;
                    break;
                }
                if (!area.Canvas.Rect.Contains((int)x, (int)y))
                    break;
                info.HitType = FormulaHitType.AreaBack;
                info.Value = area.AxisY.GetValueFromY(y);
                if (area.ShowAreaAxisLabel && y < area.Canvas.Rect.Top + 16)
                {
                    info.HitType = FormulaHitType.AreaTitle;
                    break;
                }
                HitSeries(area, info);
                break;
            }
            if (GetHitInfoEvent != null)
            {
                GetHitInfoArgs args = new GetHitInfoArgs { HitInfo = info };
                GetHitInfoEvent(this, args);
                info = args.HitInfo;
            }
            return info;
        }

        private void HitSeries(FormulaArea area, FormulaHitInfo info)
        {
            int bar = info.CursorPos;
            const float tolerance = 4;
            foreach (FormulaData data in area.FormulaDataArray)
            {
                if (data.VolumeProfilerRectangles != null)
                {
                    int index = data.VolumeProfilerRectangles.FindIndex(rectangle => rectangle.Rectangle.Contains(info.X, info.Y));
                    if (index < 0)
                        continue;
                    info.VolumeProfilerRectangleIndex = index;
                    info.SessionIndex = data.VolumeProfilerRectangles[index].SessionIndex;
                    info.BarInSessionIndex = data.VolumeProfilerRectangles[index].BarInSessionIndex;
                    SetHit(info, FormulaHitType.htData, data);
                    return;
                }
                if (data.RenderType == FormulaRenderType.Stock || data.RenderType == FormulaRenderType.Candle
                    || data.RenderType == FormulaRenderType.HollowCandle)
                {
                    if (DataProvider == null || bar < 0 || bar >= DataProvider.Count)
                        continue;
                    float top = area.AxisY.CalcY(DataProvider["High"][bar]) - tolerance;
                    float bottom = area.AxisY.CalcY(DataProvider["Low"][bar]) + tolerance;
                    if (info.Y >= top && info.Y <= bottom)
                    {
                        SetHit(info, FormulaHitType.htStock, data);
                        return;
                    }
                    continue;
                }
                if (data.Data == null || data.RenderType == FormulaRenderType.None)
                    continue;
                double value = data.IsConst ? data.ConstValue : bar >= 0 && bar < data.Length ? data[bar] : double.NaN;
                if (double.IsNaN(value))
                    continue;
                if (Math.Abs(area.AxisY.CalcY(value) - info.Y) <= tolerance)
                {
                    SetHit(info, FormulaHitType.htData, data);
                    return;
                }
            }
        }

        private static void SetHit(FormulaHitInfo info, FormulaHitType hitType, FormulaData data)
        {
            info.HitType = hitType;
            info.Data = data;
            info.Formula = data.ParentFormula;
        }

        /// <summary>Selects the series of a hit in its area, within the package it is known to come from.</summary>
        public void SetSelectedDataWhereFormulaPackageIsKnown(FormulaHitInfo info, FormulaPackage package)
        {
            if (info == null || info.Area == null)
                return;
            SelectedArea = info.Area;
            FormulaData data = info.Data;
            if (package != null && ((object)data == null || !Contains(package, data)))
                data = package.Count > 0 ? package[0] : null;
            info.Area.SetSelectedData(data);
        }

        private static bool Contains(FormulaPackage package, FormulaData data)
        {
            foreach (FormulaData item in package)
                if ((object)item == data)
                    return true;
            return false;
        }

        /// <summary>The areas' formulas, one line per area, as AddArea takes them.</summary>
        public string[] AreaToStrings()
        {
            string[] lines = new string[Areas.Count];
            for (int i = 0; i < Areas.Count; i++)
            {
                List<string> names = new List<string>();
                foreach (FormulaBase formula in Areas[i].Formulas)
                    names.Add(formula.Name);
                lines[i] = string.Join(" ", names.ToArray());
            }
            return lines;
        }

        /// <summary>The chart drawn into a new bitmap of its size.</summary>
        public Bitmap GetMemBitmap()
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, Rect.Width), Math.Max(1, Rect.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                Render(g);
            }
            NeedRedraw = false;
            return bitmap;
        }

        /// <summary>The part of the chart's picture inside the given rectangle.</summary>
        public Bitmap GetMemBitmap(Rectangle rect)
        {
            using (Bitmap whole = GetMemBitmap())
            {
                return whole.Clone(Rectangle.Intersect(new Rectangle(Point.Empty, whole.Size), new Rectangle(rect.X - Rect.X, rect.Y - Rect.Y, rect.Width, rect.Height)), whole.PixelFormat);
            }
        }
    }
}
