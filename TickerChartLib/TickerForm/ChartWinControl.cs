using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLib.DataProvider;

namespace TickerChartLib.TickerForm
{
    /// <summary>
    /// The chart window: a control that draws its FormulaChart, binds the chart's formulas to
    /// its data, scrolls with a drag and zooms with the wheel, and answers hit tests at the mouse.
    /// </summary>
    public class ChartWinControl : UserControl
    {
        public FormulaChart Chart = new FormulaChart();

        private DateTime _StartTime;
        private DateTime _EndTime;
        private Point _DragStart;
        private int _DragStartBar;
        private int _DragEndBar;
        private Point _MousePosition = new Point(-1, -1);

        public bool Designing;
        public bool InReplayingMode;
        public bool IsCurrentlyReplayingBars;
        public bool IsDragging;
        public bool NativeContextMenu = true;
        public bool ShowCrossCursor = true;
        public bool ShowCursorLabel = true;
        public bool ShowTopLine;
        public bool ShowYAxisPlusSign;
        public bool ShowPrePostLastPrice;
        public bool HasExtendedTradingSession;
        public bool FixedTime;
        public bool ResetYAfterXChanged;
        public bool InvertScale;
        public string FavoriteFormulas = "";
        public double MinPrice;
        public double MaxPrice;
        /// <summary>The number of bars shown after BindData, counted back from the last one.</summary>
        public int StockBars = 150;
        public DataCycle CurrentDataCycle = DataCycle.Day;
        public MouseWheelMode MouseWheelMode = MouseWheelMode.Zoom;
        public MouseZoomMode MouseZoomMode = MouseZoomMode.Normal;
        public MouseReplayingMode MouseReplayingMode = MouseReplayingMode.None;
        public ChartDragMode ChartDragMode = ChartDragMode.None;
        public ZoomCenterPosition ZoomPosition = ZoomCenterPosition.RightVisibleBar;
        public MouseAction SelectFormulaMouseMode = MouseAction.Add;
        public Color MouseZoomBackColor = Color.FromArgb(60, Color.SteelBlue);
        public Color ExtendedSessionPreRegionBackColor = Color.Empty;
        public Color ExtendedSessionPostRegionBackColor = Color.Empty;
        /// <summary>The hit test at the last mouse press.</summary>
        public FormulaHitInfo MouseDownInfo;
        public ExchangeIntraday IntradayInfo = new ExchangeIntraday();
        public Common.SessionTradingHours.MarketTradingSessionType TradingSessionType;
        /// <summary>Marks the last close of the main area on its value axis.</summary>
        public LatestValueType LatestValueType = LatestValueType.None;

        public event EventHandler AfterBindData;
        /// <summary>Raised with the bitmap the chart was just drawn into, before it is shown.</summary>
        public event NativePaintHandler NativePaint;
        /// <summary>Raised after NativePaint with the same bitmap, to draw over the chart.</summary>
        public event NativePaintHandler ExtraPaint;
        public event ViewChangedHandler ViewChanged;
        public event PlusSignHandler PlusSignClicked;
        public event MethodInvoker PrePostLabelClicked;
        public delegate void MouseMoveOnEmptyDataAreaHandler(Point mouseLocation);
        public delegate void CrossHairPositionChangedHandler(ObjectPoint point, FormulaHitInfo hitInfo);
        /// <summary>Raised when the cross cursor moves, with its date (OLE automation) and value.</summary>
        public event CrossHairPositionChangedHandler CrossHairPositionChanged;
        public event MouseMoveOnEmptyDataAreaHandler MouseMoveOnEmptyDataArea;

        public ChartWinControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                     | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            Chart.RedrawRequested += delegate { Invalidate(); };
        }

        public CommonDataProvider DataProvider
        {
            get { return Chart.DataProvider; }
            set { Chart.DataProvider = value; }
        }

        public StockRenderType StockRenderType
        {
            get { return Chart.StockRenderType; }
            set { Chart.StockRenderType = value; }
        }

        public int AfterBars
        {
            get { return Chart.AfterBars; }
            set { Chart.AfterBars = value; }
        }

        public double MaxColumnWidth
        {
            get { return Chart.MaxColumnWidth; }
            set { Chart.MaxColumnWidth = value; }
        }

        /// <summary>The scale of every area's value axis.</summary>
        public ScaleType ScaleType
        {
            get { return Chart.MainArea == null ? ScaleType.Linear : Chart.MainArea.AxisY.ScaleType; }
            set
            {
                foreach (FormulaArea area in Chart.Areas)
                    foreach (FormulaAxisY axis in area.AxisYs)
                        axis.ScaleType = value;
            }
        }

        public ShowLineMode ShowHorizontalGrid
        {
            get { return Chart.ShowHorizontalGrid ? ShowLineMode.Default : ShowLineMode.None; }
            set { Chart.ShowHorizontalGrid = value != ShowLineMode.None; }
        }

        public ShowLineMode ShowVerticalGrid
        {
            get { return Chart.ShowVerticalGrid ? ShowLineMode.Default : ShowLineMode.None; }
            set { Chart.ShowVerticalGrid = value != ShowLineMode.None; }
        }

        /// <summary>
        /// The bar under the cursor as "key=value" items joined by ';' (Time as an OLE date, O, H,
        /// L, C and VOLUME), as the chart values window reads them; empty when the cursor is over no bar.
        /// </summary>
        public string StatisticData
        {
            get
            {
                CommonDataProvider provider = Chart.DataProvider;
                int bar = Chart.CursorPos;
                if (provider == null || bar < 0 || bar >= provider.Count)
                    return "";
                return "Time=" + Chart.IndexToDate(bar).ToOADate()
                    + ";O=" + provider[CommonDataProvider.Open][bar]
                    + ";H=" + provider[CommonDataProvider.High][bar]
                    + ";L=" + provider[CommonDataProvider.Low][bar]
                    + ";C=" + provider[CommonDataProvider.Close][bar]
                    + ";VOLUME=" + provider[CommonDataProvider.Volume][bar];
            }
        }

        /// <summary>The date of the first visible bar. Setting it (with data bound) moves the view's start there.</summary>
        public DateTime StartTime
        {
            get { return Chart.GetTotalBars() > 0 ? Chart.IndexToDate(Chart.StartBar) : _StartTime; }
            set
            {
                _StartTime = value;
                if (value.Ticks != 0 && Chart.GetTotalBars() > 0)
                    SetView(Chart.DateToIndex(value), Chart.EndBar);
            }
        }

        /// <summary>The date of the last visible bar. Setting it (with data bound) moves the view's end there.</summary>
        public DateTime EndTime
        {
            get { return Chart.GetTotalBars() > 0 ? Chart.IndexToDate(Chart.EndBar) : _EndTime; }
            set
            {
                _EndTime = value;
                if (value.Ticks != 0 && Chart.GetTotalBars() > 0)
                    SetView(Chart.StartBar, Chart.DateToIndex(value));
            }
        }

        /// <summary>Runs the formulas of every area over the data and shows the last StockBars bars.</summary>
        public void BindData()
        {
            Chart.Bind();
            int last = Chart.GetTotalBars() - 1 + Chart.AfterBars;
            if (_StartTime.Ticks != 0 && _EndTime.Ticks != 0 && Chart.GetTotalBars() > 0)
                SetView(Chart.DateToIndex(_StartTime), Chart.DateToIndex(_EndTime));
            else
                SetView(last - StockBars + 1, last);
            if (AfterBindData != null)
                AfterBindData(this, EventArgs.Empty);
            NeedRedraw();
        }

        /// <summary>Binds the data again and shows its last bars bars.</summary>
        public void Reset(int bars)
        {
            StockBars = bars;
            BindData();
        }

        /// <summary>Shows bars start..end (kept inside the data), and tells ViewChanged.</summary>
        public void SetView(int start, int end)
        {
            int oldStart = Chart.StartBar, oldEnd = Chart.EndBar;
            int last = Math.Max(0, Chart.GetTotalBars() - 1 + Chart.AfterBars);
            int count = Math.Max(1, end - start + 1);
            end = Math.Min(Math.Max(end, count - 1), last);
            start = Math.Max(0, end - count + 1);
            Chart.StartBar = start;
            Chart.EndBar = end;
            if ((oldStart != start || oldEnd != end) && ViewChanged != null)
                ViewChanged(this, new ViewChangedArgs(start, end, 0, last));
        }

        /// <summary>Scrolls the view by a number of bars (positive: towards the newer bars).</summary>
        public void MoveChartXBars(int bars)
        {
            SetView(Chart.StartBar + bars, Chart.EndBar + bars);
            NeedRedraw();
        }

        /// <summary>Zooms in (positive ratio) or out (negative) by that share of the visible bars,
        /// keeping the bar at ZoomPosition in place.</summary>
        public void ScaleChart(double ratio)
        {
            int visible = Chart.EndBar - Chart.StartBar + 1;
            int change = (int)Math.Round(visible * ratio);
            if (change == 0)
                change = Math.Sign(ratio);
            int newVisible = Math.Max(5, visible - change);
            if (ZoomPosition == ZoomCenterPosition.RightVisibleBar)
                SetView(Chart.EndBar - newVisible + 1, Chart.EndBar);
            else
            {
                int center = (Chart.StartBar + Chart.EndBar) / 2;
                SetView(center - newVisible / 2, center - newVisible / 2 + newVisible - 1);
            }
            NeedRedraw();
        }

        public void AutoScaleAxisY()
        {
            foreach (FormulaArea area in Chart.Areas)
                foreach (FormulaAxisY axis in area.AxisYs)
                    axis.AutoScale = true;
        }

        public void AutoAdjustYAxis()
        {
            foreach (FormulaArea area in Chart.Areas)
                area.RecalculateAxesScale();
        }

        public void NeedRedraw()
        {
            Invalidate();
        }

        public void NeedRedraw(FormulaArea area)
        {
            Invalidate(area == null ? ClientRectangle : area.Rect);
        }

        public void NeedRedraw(Rectangle rect)
        {
            Invalidate(rect);
        }

        public void HideCursor()
        {
            _MousePosition = new Point(-1, -1);
            Chart.CursorPos = -1;
            NeedRedraw();
        }

        public void ApplyCurrentCursor()
        {
            Cursor = IsDragging ? Cursors.SizeWE : Cursors.Default;
        }

        /// <summary>The chart as it is now, drawn into a new bitmap.</summary>
        public Bitmap GetBitmap()
        {
            Chart.Rect = ClientRectangle;
            return Chart.GetMemBitmap();
        }

        /// <summary>
        /// The chart drawn into a new bitmap; with withExtras, what the NativePaint and ExtraPaint
        /// handlers draw (drawings, logo, marks) is drawn into it too.
        /// </summary>
        public Bitmap GetBitmap(bool withExtras)
        {
            Bitmap bitmap = GetBitmap();
            if (withExtras)
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    if (NativePaint != null)
                        NativePaint(this, new NativePaintArgs(g, bitmap, Chart.Rect));
                    if (ExtraPaint != null)
                        ExtraPaint(this, new NativePaintArgs(g, bitmap, Chart.Rect));
                }
            return bitmap;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Chart.Rect = ClientRectangle;
            if (Chart.Rect.Width <= 0 || Chart.Rect.Height <= 0)
                return;
            using (Bitmap bitmap = new Bitmap(Chart.Rect.Width, Chart.Rect.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(BackColor);
                    Chart.Render(g);
                    Chart.NeedRedraw = false;
                    if (NativePaint != null)
                        NativePaint(this, new NativePaintArgs(g, bitmap, Chart.Rect));
                    // The overlays (alerts, orders and positions on the chart) draw into the bitmap too.
                    if (ExtraPaint != null)
                        ExtraPaint(this, new NativePaintArgs(g, bitmap, Chart.Rect));
                }
                e.Graphics.DrawImageUnscaled(bitmap, 0, 0);
            }
            if (LatestValueType != LatestValueType.None)
                DrawLatestValue(e.Graphics);
            if (ShowCrossCursor && _MousePosition.X >= 0)
                DrawCrossCursor(e.Graphics);
            base.OnPaint(e);
        }

        private void DrawLatestValue(Graphics g)
        {
            FormulaArea main = Chart.MainArea;
            int count = Chart.GetTotalBars();
            if (main == null || count == 0 || !main.AxisY.Visible)
                return;
            double[] close = DataProvider["Close"];
            bool up = count < 2 || close[count - 1] >= close[count - 2];
            float y = main.AxisY.CalcY(close[count - 1]);
            RectangleF label = new RectangleF(main.AxisY.Rect.Left, y - 8, main.AxisY.Rect.Width, 16);
            using (Brush brush = new SolidBrush(up ? FormulaRenderer.UpColor : FormulaRenderer.DownColor))
                g.FillRectangle(brush, label);
            g.DrawString(main.AxisY.FormatValue(close[count - 1]), main.AxisY.LabelFont, Brushes.White, label.Left + 4, label.Top + 1);

            // The extended session's last value, in its own label with its caption.
            LastValueInExtendedMinutesUpdatesEventsArgs extended = main.AxisY.RequestLastValueInExtendedMinutes();
            if (extended == null)
                return;
            float extendedY = main.AxisY.CalcY(extended.LastValue);
            RectangleF extendedLabel = new RectangleF(main.AxisY.Rect.Left, extendedY - 8, main.AxisY.Rect.Width, 16);
            g.FillRectangle(Brushes.DimGray, extendedLabel);
            g.DrawString(main.AxisY.FormatValue(extended.LastValue), main.AxisY.LabelFont, Brushes.White, extendedLabel.Left + 4, extendedLabel.Top + 1);
            if (!string.IsNullOrEmpty(extended.Caption))
            {
                SizeF captionSize = g.MeasureString(extended.Caption, main.AxisY.LabelFont);
                g.DrawString(extended.Caption, main.AxisY.LabelFont, Brushes.DimGray, extendedLabel.Left - captionSize.Width - 2, extendedLabel.Top + 1);
            }
        }

        private void DrawCrossCursor(Graphics g)
        {
            FormulaArea main = Chart.MainArea;
            if (main == null)
                return;
            float x = Chart.IndexToX(Chart.CursorPos);
            g.DrawLine(Chart.CrossColor, x, Chart.Rect.Top, x, Chart.Rect.Bottom);
            foreach (FormulaArea area in Chart.Areas)
                if (area.Canvas.Rect.Contains(_MousePosition))
                {
                    g.DrawLine(Chart.CrossColor, area.Canvas.Rect.Left, _MousePosition.Y, area.Canvas.Rect.Right, _MousePosition.Y);
                    if (ShowCursorLabel && area.AxisY.Visible)
                    {
                        string text = area.AxisY.FormatValue(area.AxisY.GetValueFromY(_MousePosition.Y));
                        Chart.CursorYAxisLabel.Draw(g, text, area.AxisY.LabelFont,
                            new RectangleF(area.AxisY.Rect.Left, _MousePosition.Y - 8, area.AxisY.Rect.Width, 16));
                    }
                }
            FormulaArea last = Chart.Areas.FindLast(a => a.Visible);
            if (ShowCursorLabel && last != null && last.AxisX.Visible && last.AxisX.Rect.Height > 0 && Chart.GetTotalBars() > 0)
            {
                string date = Chart.IndexToDate(Chart.CursorPos).ToString(Chart.XCursorFormat);
                SizeF size = g.MeasureString(date, last.AxisX.LabelFont);
                Chart.CursorXAxisLabel.Draw(g, date, last.AxisX.LabelFont,
                    new RectangleF(x - size.Width / 2 - 3, last.AxisX.Rect.Top, size.Width + 6, last.AxisX.Rect.Height));
            }
        }

        /// <summary>Shows the cross cursor at a position, as a mouse move there would (for charts that follow another one).</summary>
        public void MouseCrossCursor(FormulaHitInfo hitInfo, PointF position)
        {
            _MousePosition = Point.Round(position);
            Chart.CursorPos = Chart.XToIndex(position.X);
            NeedRedraw();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            MouseDownInfo = Chart.GetHitInfo(e.X, e.Y);
            if (e.Button == MouseButtons.Left)
            {
                if (MouseDownInfo.Area != null)
                {
                    Chart.SelectedArea = MouseDownInfo.Area;
                    if (SelectFormulaMouseMode == MouseAction.Add)
                        MouseDownInfo.Area.SetSelectedData(MouseDownInfo.Data);
                }
                if (MouseDownInfo.HitType == FormulaHitType.AreaBack && ChartDragMode != ChartDragMode.DoNothing
                    && MouseZoomMode != MouseZoomMode.DoNothing)
                {
                    IsDragging = true;
                    _DragStart = e.Location;
                    _DragStartBar = Chart.StartBar;
                    _DragEndBar = Chart.EndBar;
                }
                if (MouseDownInfo.HitType == FormulaHitType.Object && PlusSignClicked != null && MouseDownInfo.Area != null)
                    PlusSignClicked(this, new PlusSignArgs { Instance = this, Price = MouseDownInfo.Area.AxisY.GetValueFromY(e.Y), Location = e.Location, Area = MouseDownInfo.Area });
                NeedRedraw();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            _MousePosition = e.Location;
            Chart.CursorPos = Chart.XToIndex(e.X);
            if (IsDragging && Chart.ColumnWidth > 0)
            {
                int bars = (int)Math.Round((_DragStart.X - e.X) / Chart.ColumnWidth);
                SetView(_DragStartBar + bars, _DragEndBar + bars);
            }
            if (CrossHairPositionChanged != null)
            {
                FormulaHitInfo hitInfo = Chart.GetHitInfo(e.X, e.Y);
                double value = hitInfo.Area == null ? double.NaN : hitInfo.Area.AxisY.GetValueFromY(e.Y);
                CrossHairPositionChanged(new ObjectPoint(Chart.IndexToDate(Chart.CursorPos).ToOADate(), value), hitInfo);
            }
            if (MouseMoveOnEmptyDataArea != null && (Chart.CursorPos < 0 || Chart.CursorPos >= Chart.GetTotalBars()))
                MouseMoveOnEmptyDataArea(e.Location);
            NeedRedraw();
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            IsDragging = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            HideCursor();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (MouseWheelMode == MouseWheelMode.Zoom)
                ScaleChart(e.Delta > 0 ? 0.1 : -0.1);
            base.OnMouseWheel(e);
        }
    }
}
