/*
 * Hosts a single chart area that plots one value per minute as a gradient time-line, with three
 * horizontal lines marking the last, highest and lowest value. AddHistoricalData passes the
 * history to RefineData, which buckets samples into minute slots, fills missing minutes up to
 * EndTime with NaN, sets the three lines and binds the slot arrays to the chart.
 * AddNewRealTimePacket then updates one slot per tick under a lock and rebinds the arrays. The
 * chart's AfterBindData handler restyles the area and reapplies each line's colours, so style
 * fields changed later take effect on the next bind.
 */
using System.Windows.Forms.DataVisualization.Charting;
using TickerChartLib;
using TickerChartLib.DataProvider;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib.TickerForm;
using RalreVel.TickerDrawing;
using ChartControl4.DataProvider;
using Common;
using RalreVel.TickerDrawing.TechnicalDrawing;

namespace TickerChartLive.Views.Controls.ChartControl.SingleAreaChart
{
    public partial class SingleAreaChartControl: UserControl
    {
        #region Private Properties
        /// <summary>
        /// Four colours for each of the three lines (price or last value, low, high): the line
        /// itself, the label fill, the label border and the label text. The AfterBindData handler
        /// pushes them onto the lines.
        /// </summary>
        protected Color HorizontalPriceLine_TextBackBorderColor;
        protected Color HorizontalPriceLine_TextBackColor;
        protected Color HorizontalPriceLine_TextColor;
        protected Color HorizontalPriceLineColor;
        protected Color HorizontalLowLine_TextBackBorderColor;
        protected Color HorizontalLowLine_TextBackColor;
        protected Color HorizontalLowLine_TextColor;
        protected Color HorizontalLowLineColor;
        protected Color HorizontalHighLine_TextBackBorderColor;
        protected Color HorizontalHighLine_TextBackColor;
        protected Color HorizontalHighLine_TextColor;

        protected Color HorizontalHighLineColor;

        private FormulaArea _area;
        private ObjectManager _drawingManager;
        private DelegateFormatDouble _delegateFormatDouble;
        internal ChartWinControl ChartWinControlChart;
        /// <summary>
        /// _hline follows the last value, _hline1 the highest and _hline2 the lowest.
        /// </summary>
        private HLineDrawing _hline;
        private HLineDrawing _hline1;
        private HLineDrawing _hline2;
        /// <summary>
        /// Parallel arrays with one entry per minute slot after RefineData: the slot time as an OLE
        /// Automation date and its value, which is NaN for a minute with no data.
        /// </summary>
        private double[] _arrDateTime;
        private double[] _arrValue;
        /// <summary>
        /// AddNewRealTimePacket locks on this object so that ticks update the slot arrays and the
        /// lines one at a time.
        /// </summary>
        private Object _syncRoot;
        #endregion
        #region Constructor
        public SingleAreaChartControl(DelegateFormatDouble delegateFormatDouble)
        {
            // These are defaults for the area style; the AfterBindData handler copies them onto
            // the chart area, so values set later apply on the next bind.
            FormulaLineSize = 1;
            FormulaBackColorAlpha = 120;
            ChartFrameWidth = 1;
            this._syncRoot = new Object();

            this._delegateFormatDouble = delegateFormatDouble;
            AreaBackColor = Color.Black;
            FormulaLineColor = Color.Crimson;
            FormulaBackColor1 = Color.Maroon;
            FormulaBackColor2 = Color.Red;
            ChartFrameColor = Color.FromArgb(77, 77, 77);

            HorizontalPriceLine_TextBackBorderColor = Color.White;
            HorizontalPriceLine_TextBackColor = Color.Red;
            HorizontalPriceLine_TextColor = Color.White;
            HorizontalPriceLineColor = Color.White;

            HorizontalLowLine_TextBackBorderColor = Color.White;
            HorizontalLowLine_TextBackColor = Color.Red;
            HorizontalLowLine_TextColor = Color.White;
            HorizontalLowLineColor = Color.White;

            HorizontalHighLine_TextBackBorderColor = Color.White;
            HorizontalHighLine_TextBackColor = Color.Red;
            HorizontalHighLine_TextColor = Color.White;
            HorizontalHighLineColor = Color.White;



            // Order matters here: InitDesigner creates ChartWinControlChart, which the following
            // lines read, and initHLines reads the areas that InitChart sets up.
            this.InitializeComponent();
            InitDesigner();
            _area = ChartWinControlChart.Chart.MainArea;
            // The drawing manager works on the inner chart, and its creation event is routed to
            // DrawingCreated.
            _drawingManager = new ObjectManager(ChartWinControlChart);
            _drawingManager.AfterCreateFinished += new ObjectEventHandler(DrawingCreated);
            InitChart();

            initHLines();
        }

        #region Draw Controller

        private void InitDesigner()
        {
            try
            {
                // Event handlers are attached before the chart is added to Controls. Any exception
                // raised while building it is logged and not rethrown.
                ChartWinControlChart = new ChartWinControl();
                ChartWinControlChart.MouseDoubleClick += new MouseEventHandler(ChartDoubleClicked);
                ChartWinControlChart.AfterBindData += new System.EventHandler(this.ChartWinControl1_AfterBindData);
                this.SuspendLayout();
                //
                // ChartWinControl1
                //
                ChartWinControlChart.CausesValidation = false;
                ChartWinControlChart.Designing = false;
                ChartWinControlChart.Dock = DockStyle.Fill;
                ChartWinControlChart.EndTime = new DateTime(0L);
                ChartWinControlChart.FavoriteFormulas = "1 2 3 4 5 6 7 8 9 10 11 12 13 14 27 28 30 27 28 30";
                ChartWinControlChart.Location = new Point(0, 0);
                ChartWinControlChart.MaxPrice = 0.0;
                ChartWinControlChart.MinPrice = 0.0;
                ChartWinControlChart.Name = "ChartWinControl1";
                ChartWinControlChart.Size = new Size(391, 337);
                ChartWinControlChart.StartTime = new DateTime(0L);
                ChartWinControlChart.TabIndex = 0;
                ChartWinControlChart.MouseMove += new MouseEventHandler(this.ChartWinControl1_MouseMove);
                ChartWinControlChart.MouseLeave += new System.EventHandler(this.ChartWinControl1_MouseLeave);
                this.Controls.Add(ChartWinControlChart);
                this.ResumeLayout(false);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void ChartWinControl1_MouseLeave(object sender, EventArgs e)
        {
            // Forwards the inner chart's mouse event to this control's subscribers and does
            // nothing when none are attached; the mouse-move handler below works the same way.
            if (ChartWinControlOnMouseLeave != null)
                ChartWinControlOnMouseLeave();
        }

        private void ChartWinControl1_MouseMove(object sender, MouseEventArgs e)
        {
            if (ChartWinControlOnMouseMove != null)
                ChartWinControlOnMouseMove();
        }

        private void InitChart()
        {
            // Adds the area the data is drawn into and sets the select, drag, wheel, zoom and
            // replay mouse modes to do nothing, so the chart only displays data.
            ChartWinControlChart.Chart.AddArea("SellChart");
            ChartWinControlChart.CurrentDataCycle = DataCycle.Tick;
            ChartWinControlChart.StockRenderType = StockRenderType.Line;
            ChartWinControlChart.ShowHorizontalGrid = ShowLineMode.None;
            ChartWinControlChart.NativeContextMenu = false;
            ChartWinControlChart.ShowCursorLabel = false;
            ChartWinControlChart.ShowCrossCursor = false;
            ChartWinControlChart.ShowTopLine = false;
            ChartWinControlChart.FixedTime = false;
            ChartWinControlChart.ZoomPosition = ZoomCenterPosition.HorizontalScrollBar;
            ChartWinControlChart.SelectFormulaMouseMode = MouseAction.DoNothing;
            ChartWinControlChart.ChartDragMode = ChartDragMode.DoNothing;
            ChartWinControlChart.MouseWheelMode = MouseWheelMode.DoNothing;
            ChartWinControlChart.MouseZoomMode = MouseZoomMode.DoNothing;
            ChartWinControlChart.MouseReplayingMode = MouseReplayingMode.DoNothing;
            this.Cursor = Cursors.Arrow;
            ChartWinControlChart.Chart.ExpandDate = false;
            ChartWinControlChart.ResetYAfterXChanged = false;
            // This is only a starting value; AddHistoricalData replaces it with the number of
            // minutes between StartTime and EndTime.
            ChartWinControlChart.StockBars = 100;
            ChartWinControlChart.BorderStyle = BorderStyle.FixedSingle;
        }

        private void ChartDoubleClicked(object sender, EventArgs e)
        {
            // A double-click only forces a repaint.
            this.ChartWinControlChart.NeedRedraw();

        }
        private void ChartWinControl1_AfterBindData(object sender, EventArgs e)
        {
            try
            {
                // Runs after the chart binds data. It takes the first area again and copies this
                // control's style fields onto it.
                _area = ChartWinControlChart.Chart.Areas[0];


                _area.AxisY.Back.FrameWidth = ChartFrameWidth;
                _area.AxisY.Back.FrameColor = ChartFrameColor;

                _area.AxisX.Back.FrameWidth = ChartFrameWidth;
                _area.AxisX.Back.FrameColor = ChartFrameColor;

                _area.Back.FrameWidth = ChartFrameWidth;
                _area.Back.FrameColor = ChartFrameColor;
                _area.Back.BackGround.Color = AreaBackColor;
                _area.GradientAreaSettings.Color1 = FormulaBackColor1;
                _area.GradientAreaSettings.Color2 = FormulaBackColor2;
                _area.GradientAreaSettings.Alpha = FormulaBackColorAlpha;
                _area.GradientAreaSettings.LineColor = FormulaLineColor;
                _area.GradientAreaSettings.LineWidth = FormulaLineSize;

                // Renders the first formula series as a gradient area time-line, when one exists.
                if (_area.FormulaDataArray.Count > 0)
                    _area.FormulaDataArray[0].RenderType = FormulaRenderType.Area_Gradient_TimeLine;
                _area.AxisX.AutoScale = true;
                _area.AxisX.Visible = false;
                _area.AxisY.Visible = false;

                _area.AxisX.MajorTick.Visible = false;
                _area.AxisX.MinorTick.Visible = false;

                _area.AxisY.MajorTick.Visible = false;
                _area.AxisY.MinorTick.Visible = false;

                // Zero axis sizes, plus area and chart rectangles equal to the control's size, let
                // the plot fill the whole control with no room left for axes.
                _area.AxisX.Height = 0;
                _area.AxisY.Width = 0;
                _area.AxisX.StaticHeight = 1;
                _area.AxisY.ShowCursor = false;
                _area.ShowAreaAxisLabel = false;
                ChartWinControlChart.Padding = Padding.Empty;
                _area.Rect = new Rectangle(0, 0, Width, Height);
                _area.Back.MinimumBorders = false;
                ChartWinControlChart.Chart.Rect = new Rectangle(0, 0, Width, Height);

                ChartWinControlChart.ShowHorizontalGrid = ShowLineMode.Default;
                ChartWinControlChart.ShowVerticalGrid = ShowLineMode.Default;
                ChartWinControlChart.ShowCrossCursor = false;


                // Here each line gets its own colour set (price, high, low) and is attached to the
                // current area again; until this runs, all three carry the price colours set in
                // initHLines.
                if (null != _hline)
                {
                    _hline.Brush = new BrushMapper(this.HorizontalPriceLine_TextBackColor);
                    _hline.TextBackPen = new PenMapper(this.HorizontalPriceLine_TextBackBorderColor, 1);
                    _hline.ObjectFont.TextBrush = new BrushMapper(this.HorizontalPriceLine_TextColor);
                    _hline.LinePen.Color = this.HorizontalPriceLineColor;
                    _hline.AreaID = _area.AreaID;
                    _hline.AreaName = _area.Name;
                }
                if (null != _hline1)
                {
                    _hline1.Brush = new BrushMapper(this.HorizontalHighLine_TextBackColor);
                    _hline1.TextBackPen = new PenMapper(this.HorizontalHighLine_TextBackBorderColor, 1);
                    _hline1.ObjectFont.TextBrush = new BrushMapper(this.HorizontalHighLine_TextColor);
                    _hline1.LinePen.Color = this.HorizontalHighLineColor;
                    _hline1.AreaID = _area.AreaID;
                    _hline1.AreaName = _area.Name;
                }

                if (null != _hline2)
                {
                    _hline2.Brush = new BrushMapper(this.HorizontalLowLine_TextBackColor);
                    _hline2.TextBackPen = new PenMapper(this.HorizontalLowLine_TextBackBorderColor, 1);
                    _hline2.ObjectFont.TextBrush = new BrushMapper(this.HorizontalLowLine_TextColor);
                    _hline2.LinePen.Color = this.HorizontalLowLineColor;
                    _hline2.AreaID = _area.AreaID;
                    _hline2.AreaName = _area.Name;
                }
                ChartWinControlChart.Padding = Padding.Empty;
                ChartWinControlChart.Chart.MarginWidth = 0;

            }
            catch (System.Exception ex)
            {
            }
        }

        #endregion
        #endregion
        #region CreateObjects
        public void AddTechnicalDrawing(Type obj, string initMethod)
        {
            _area = ChartWinControlChart.Chart.Areas[0];
            ChartWinControlChart.NeedRedraw();
        }
        #endregion 
        #region Create Chart
        private void initHLines()
        {
            _area = ChartWinControlChart.Chart.Areas[0];

            // Each line is registered with the drawing manager, has its setup and move flags
            // cleared, and is tied to the first area by its ID and name.
            _hline1 = new HLineDrawing(this._delegateFormatDouble);
            _hline1.InitHLine();
            _drawingManager.Objects.Add(_hline1);
            _hline1.InSetup = false;
            _hline1.InMove = false;
            _hline1.AreaID = _area.AreaID;
            _hline1.AreaName = _area.Name;

            _hline2 = new HLineDrawing(this._delegateFormatDouble);
            _hline2.InitHLine();
            _drawingManager.Objects.Add(_hline2);
            _hline2.InSetup = false;
            _hline2.InMove = false;
            _hline2.AreaID = _area.AreaID;
            _hline2.AreaName = _area.Name;

            _hline = new HLineDrawing(this._delegateFormatDouble);
            _hline.InitHLine();
            _drawingManager.Objects.Add(_hline);
            _hline.InSetup = false;
            _hline.InMove = false;
            _hline.AreaID = _area.AreaID;
            _hline.AreaName = _area.Name;

            // All three lines start with the price-line colours; the high and low colours are only
            // applied in the AfterBindData handler.
            _hline.Brush = new BrushMapper(this.HorizontalPriceLine_TextBackColor);
            _hline.TextBackPen = new PenMapper(this.HorizontalPriceLine_TextBackBorderColor, 1);
            _hline.ObjectFont.TextBrush = new BrushMapper(this.HorizontalPriceLine_TextColor);
            _hline.LinePen.Color = this.HorizontalPriceLineColor;
            _hline.AreaID = _area.AreaID;
            _hline.AreaName = _area.Name;

            _hline1.Brush = new BrushMapper(this.HorizontalPriceLine_TextBackColor);
            _hline1.TextBackPen = new PenMapper(this.HorizontalPriceLine_TextBackBorderColor, 1);
            _hline1.ObjectFont.TextBrush = new BrushMapper(this.HorizontalPriceLine_TextColor);
            _hline1.LinePen.Color = this.HorizontalPriceLineColor;
            _hline1.AreaID = _area.AreaID;
            _hline1.AreaName = _area.Name;

            _hline2.Brush = new BrushMapper(this.HorizontalPriceLine_TextBackColor);
            _hline2.TextBackPen = new PenMapper(this.HorizontalPriceLine_TextBackBorderColor, 1);
            _hline2.ObjectFont.TextBrush = new BrushMapper(this.HorizontalPriceLine_TextColor);
            _hline2.LinePen.Color = this.HorizontalPriceLineColor;
            _hline2.AreaID = _area.AreaID;
            _hline2.AreaName = _area.Name;

        }
        public void DrawingCreated(object sender, BaseObject basObj)
        {
        }

        /// <summary>
        /// _arrValue takes the close array itself, not a copy, so the first element of the caller's
        /// arrClose is replaced by arrOpen[0] and the first slot shows the opening value. arrOpen
        /// must not be null, and arrClose needs at least as many entries as arrDateTime, or else
        /// RefineData stops without binding.
        /// </summary>
        public void AddHistoricalData(string symbol, double[] arrDateTime, double[] arrOpen, double[] arrHigh, double[] arrLow, double[] arrClose, double[] arrVolume)
        {
            this._arrDateTime = arrDateTime;
            this._arrValue = arrClose;
            if (this._arrValue.Length > 0 && arrOpen.Length > 0)
            {
                this._arrValue[0] = arrOpen[0];
            }
            this.RefineData(symbol);
            // One bar per minute of the range: a StartTime of 09:30 and an EndTime of 16:00 give
            // 390 bars.
            this.ChartWinControlChart.StockBars = (int)(this.EndTime - this.StartTime).TotalMinutes;
            this.ChartWinControlChart.ResetBindings();
            this.ChartWinControlChart.AutoAdjustYAxis();
            this.ChartWinControlChart.AutoScaleAxisY();
        }
        /// <summary>
        /// Buckets every sample into its minute, with seconds dropped, and keeps for each minute
        /// the value of the last sample in it. For the samples 09:30:10 = 10, 09:30:50 = 12 and
        /// 09:31:05 = 11, the slots are 09:30 = 12 and 09:31 = 11, while last = 11, max = 12 and
        /// min = 10, because max and min see every sample, even the overwritten ones. Any exception
        /// ends the method without binding new data.
        /// </summary>
        private void RefineData(string symbol)
        {
            try
            {
                double lastValue = 0;
                // The scan starts at the opposite extremes so the first number sets both; if no
                // sample is a number, they keep these values (with lastValue = 0) and the lines
                // draw nothing.
                double maxValue = Double.MinValue;
                double minValue = Double.MaxValue;
                // SortedList keeps the slots in time order; dates mirrors its keys as OA doubles
                // for the gap search below.
                var sorted = new SortedList<DateTime, DataPacket>();
                var dates = new List<double>();
                var indexValue = 0;
                for (int i = 0; this._arrDateTime.Length >= 0 && i <= this._arrDateTime.Length - 1; i++)
                {
                    DateTime date = ConversionUtils.ParseOADate(this._arrDateTime[i]);
                    date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
                    if (!sorted.ContainsKey(date))
                    {
                        dates.Add(date.ToOADate());
                        sorted.Add(date, new DataPacket(symbol, date, _arrValue[indexValue], this._arrValue[indexValue], this._arrValue[indexValue], this._arrValue[indexValue],
                        this._arrValue[indexValue], this._arrValue[indexValue]));
                    }
                    else
                    {
                        // A repeated minute overwrites every field with the later sample, so each
                        // minute shows its last value.
                        var newValue = sorted[date];
                        newValue.Date = date;
                        newValue.Open = this._arrValue[indexValue];
                        newValue.High = this._arrValue[indexValue];
                        newValue.Low = this._arrValue[indexValue];
                        newValue.Close = this._arrValue[indexValue];
                        newValue.Volume = this._arrValue[indexValue];
                        newValue.AdjClose = this._arrValue[indexValue];
                    }
                    // A NaN sample still creates a slot but never changes the last, max or min.
                    if (!Double.IsNaN(this._arrValue[indexValue]))
                    {
                        lastValue = this._arrValue[indexValue];
                        maxValue = Math.Max(this._arrValue[indexValue], maxValue);
                        minValue = Math.Min(minValue, this._arrValue[indexValue]);
                    }
                    indexValue++;
                }

                // fill empty dates
                var iStart = new DateTime(StartTime.Year, StartTime.Month, StartTime.Day, StartTime.Hour, StartTime.Minute, 0).AddMinutes(1);

                var iEnd = new DateTime(EndTime.Year, EndTime.Month, EndTime.Day, EndTime.Hour, EndTime.Minute, 0).AddMinutes(1);

                // Walks from the minute after StartTime up to and including EndTime's minute,
                // adding a NaN slot for each minute that has no sample: a StartTime of 09:30 and
                // an EndTime of 09:33 visit 09:31, 09:32 and 09:33. The stop test compares only
                // the hour and minute.
                for (var date = iStart; date.Hour != iEnd.Hour || date.Minute != iEnd.Minute; date = date.AddMinutes(1))
                {
                    if (!dates.Contains(date.ToOADate()))
                    {
                        var packet = new DataPacket(
                            symbol,
                            date, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
                        sorted.Add(date, packet);
                    }
                }

                // Flattens the slots into new arrays in time order, which replace the references
                // taken from the caller.
                this._arrDateTime = new double[sorted.Values.Count - 1 + 1];
                this._arrValue = new double[sorted.Values.Count - 1 + 1];
                var valueindex = 0;
                foreach (var v in sorted.Keys)
                {
                    DataPacket packet = sorted[v];
                    this._arrDateTime[valueindex] = packet.DoubleDate;
                    this._arrValue[valueindex] = packet.Close;
                    valueindex++;
                }
                if (null != _hline)
                {
                    _hline.Value = lastValue;
                }



                if (null != _hline1)
                {
                    _hline1.Value = maxValue;
                    // PacketIndex is set to the number of input samples scanned;
                    // AddNewRealTimePacket compares it with each tick's slot index to detect a new
                    // minute.
                    _hline1.PacketIndex = indexValue;
                    _hline1.RealValue = maxValue;
                }
                if (null != _hline2)
                {
                    _hline2.Value = minValue;
                    _hline2.PacketIndex = indexValue;
                    _hline2.RealValue = minValue;
                }


                // A new provider is loaded on each call; the value array fills every column except
                // the sixth, which takes the slot times.
                this.ChartWinControlChart.DataProvider =
                    ChartDataProvider.CreateDataProvider(StockRenderType.PointStockNoVolume, null);
                this.ChartWinControlChart.DataProvider.LoadBinary(new double[][]{this._arrValue, this._arrValue, this._arrValue,
                    this._arrValue, this._arrValue, this._arrDateTime,this._arrValue});
                this.ChartWinControlChart.BindData();
                ChartWinControlChart.Refresh();
            }
            catch (System.Exception ex)
            {
            }
        }
        #endregion

        #region Change Data
        /// <summary>
        /// Maps a tick to its minute slot, then updates that slot and the three lines. The slot key
        /// joins StartTime's date with the tick's hour and minute, so ticks are placed by time of
        /// day only, and a tick whose minute has no slot is ignored. The lookup needs an exact
        /// double match, which holds because both the slot times and this key are built from whole
        /// minutes.
        /// </summary>
        public void AddNewRealTimePacket(DataPacket dPacket)
        {
            lock(_syncRoot){
                try
                {
                    var indexValue = 0;
                    DateTime pktDate = ConversionUtils.ParseOADate(dPacket.DoubleDate);
                    DateTime date = new DateTime(StartTime.Year, StartTime.Month, StartTime.Day, pktDate.Hour, pktDate.Minute, 0);
                    double spckDate = date.ToOADate();
                    indexValue = Array.IndexOf(_arrDateTime, spckDate);
                    if (indexValue != -1 && indexValue < this._arrDateTime.Length)
                    {
                        // Slot 0 takes the tick's Open, matching AddHistoricalData, which puts the
                        // opening value in the first slot; every other slot takes the Close.
                        if(indexValue == 0)
                            _arrValue[indexValue] = dPacket.Open;
                        else
                            _arrValue[indexValue] = dPacket.Close;
                            

                        // Keeps the slot's time on the exact minute, so later ticks in the same
                        // minute still match this slot.
                        _arrDateTime[indexValue] = spckDate;

                        if (null != _hline)
                        {
                            _hline.Value = dPacket.Close;
                        }
                        if (null != _hline1)
                        {
                            // When a tick falls in a new slot, the current high is saved in
                            // RealValue as the high of the earlier minutes; within the slot, the
                            // line is the larger of that and the latest close, so it follows the
                            // slot value, which each tick overwrites. Example: with Value 12, a
                            // tick in slot 5 closing at 13 gives RealValue = 12 and Value = 13,
                            // and a later tick in slot 5 closing at 12.5 gives Value = 12.5.
                            if (_hline1.PacketIndex != indexValue)
                            {
                                _hline1.RealValue = _hline1.Value;
                                _hline1.PacketIndex = indexValue;
                            }
                            _hline1.Value = Math.Max(dPacket.Close, _hline1.RealValue);
                        }
                        if (null != _hline2)
                        {
                            // Works like the high line, keeping the smaller of the saved low and
                            // the latest close.
                            if (_hline2.PacketIndex != indexValue)
                            {
                                _hline2.RealValue = _hline2.Value;
                                _hline2.PacketIndex = indexValue;
                            }
                            _hline2.Value = Math.Min(dPacket.Close, _hline2.RealValue);
                        }
                        if (null != _hline2)
                            _hline2.Value = Math.Min(dPacket.Close, _hline2.Value);


                        // Each tick that hits a slot rebinds the full slot arrays through a new
                        // provider.
                        this.ChartWinControlChart.DataProvider =
                                    ChartDataProvider.CreateDataProvider(StockRenderType.PointStockNoVolume, null);
                        this.ChartWinControlChart.DataProvider.LoadBinary(new double[][]{this._arrValue, this._arrValue, this._arrValue,
                    this._arrValue, this._arrValue, this._arrDateTime,this._arrValue});
                        this.ChartWinControlChart.BindData();
                    }




                }
                catch (Exception ex)
                {

                }

            }
            
        }
        #endregion

    }
}
