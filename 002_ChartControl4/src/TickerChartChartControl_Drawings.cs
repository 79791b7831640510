/*
 * Draws a row of clickable icons (my drawings, delayed data, alerts, my trades), a separate
 * publish icon and a dashed last-price line over a chart, and handles hover and click on those
 * icons. The constructor builds the five icon objects and subscribes to the chart's paint,
 * mouse-move, mouse-up and hit-test events. On each paint, every icon's MainRect is cleared and
 * then recomputed only if the icon is shown. The hit-test and mouse handlers find icons through
 * GetObjectAt using those rectangles, so hit detection always reflects the most recent paint. It
 * can also save a bitmap snapshot to a user-chosen file, with the image format picked from the
 * file extension.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Common;
using Common.Market;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Common.ServerLogger;
using TickerChartLib;
using TickerChartLive_Properties;


namespace ChartControl4
{
    /// <summary>
    /// Bound to one TickerChartChartControl. Its only state is the five icon objects and the icon
    /// last found under the mouse.
    /// </summary>
    public class TickerChartChartControl_Drawings
    {
        #region Public Events

        /// <summary>
        /// Lets the host report, on each paint, whether this chart has alerts and how many.
        /// </summary>
        public delegate void BeforeDrawAlertIconEventHandler(BeforeDrawAlertIconOnChartEventArgs e);

        /// <summary>
        /// Raised on each paint just before the alert icon is laid out. The icon is drawn only if a
        /// handler sets ChartContainsAlert on the args, and NumberOfAlertsOnChart becomes its text.
        /// </summary>
        public event BeforeDrawAlertIconEventHandler BeforeDrawAlertIconEvent;

        public delegate void BeforeDrawMyTradesOnChartEventHandler(BeforeDrawMyTradesOnChartEventArgs e);

        /// <summary>
        /// Raised on each paint before the my-trades icon is laid out. The icon is drawn only if
        /// the args report IsConnectedWithBroker after the handlers run.
        /// </summary>
        public event BeforeDrawMyTradesOnChartEventHandler BeforeDrawMyTradesButtonEvent;
        public delegate void ChartControlDrawingClickedEventHandler(ChartControlDrawingType clickedChartDrawingType);

        public delegate void CompanyDelayedAnnotationToolTipEventHandler(Control parentControl, Rectangle bounds);

        /// <summary>
        /// Raised on mouse up with the type of the icon recorded under the pointer at the last
        /// mouse move. It is never raised for the Delayed icon.
        /// </summary>
        public event ChartControlDrawingClickedEventHandler ChartControlDrawingClicked;
        /// <summary>
        /// Raised when the pointer starts hovering the delayed-data icon. It passes the owning
        /// chart control and the icon's rectangle so the host can place a tooltip.
        /// </summary>
        public event CompanyDelayedAnnotationToolTipEventHandler CompanyDelayedToolTipRequested;


        #endregion Public Events


        #region Members

        /// <summary>
        /// Save-dialog filter. Each extension listed here has a matching case in SaveAsImage; any
        /// other extension falls back to PNG there.
        /// </summary>
        public static readonly string AllowedImageFormats = @"Png Files|*.png|Bmp Files|*.bmp|Jpeg Files|*.jpg|GIF Files|*.gif|Wmf Files|*.wmf|Tiff Files|*.tiff";

        private readonly TickerChartChartControl _tickerChartChartControl;

        /// <summary>
        /// Holds all five icons in creation order and is walked on every mouse move to update hover
        /// flags.
        /// </summary>
        private List<ChartControlDrawing> _chartControlDrawingObjects;

        private ChartControlDrawing _myDrawingsChartControl;
        private ChartControlDrawing _delayedDataChartControl;
        private ChartControlDrawing _alertsChartControl;
        private ChartControlDrawing _myTradesChartControl;
        private ChartControlDrawing _publishChartControl;

        /// <summary>
        /// The icon under the pointer at the last mouse move, or null when there is none. MouseUp
        /// reads it to decide what was clicked.
        /// </summary>
        private ChartControlDrawing _chartControlDrawingObject;

        #endregion Members


        #region ctor

        /// <summary>
        /// The icons are created before the event subscriptions, so no handler can run while the
        /// icon fields are still null.
        /// </summary>
        public TickerChartChartControl_Drawings(TickerChartChartControl tickerChartChartControl)
        {
            _tickerChartChartControl = tickerChartChartControl;

            InitChartControlDrawings();

            _tickerChartChartControl.ChartWinControl1.NativePaint +=
                new NativePaintHandler(ChartWinControl1_NativePaint);
            _tickerChartChartControl.ChartWinControl1.MouseMove += new MouseEventHandler(ChartWinControl1_MouseMove);
            _tickerChartChartControl.ChartWinControl1.MouseUp += new MouseEventHandler(ChartWinControl1_MouseUp);

            _tickerChartChartControl.ChartWinControl1.Chart.GetHitInfoEvent +=
                new GetHitInfoHandler(ChartWinControl1_GetHitInfoEvent);
        }

        #endregion ctor

        #region Chart Control Drawings Methods

        #region Drawings General functions

        /// <summary>
        /// Creates each icon exactly once. GetObjectAt checks them in this same order, so when
        /// rectangles overlap the earlier icon wins.
        /// </summary>
        private void InitChartControlDrawings()
        {
            _chartControlDrawingObjects = new List<ChartControlDrawing>();

            _myDrawingsChartControl = new MyDrawingsChartControl(_tickerChartChartControl);
            _chartControlDrawingObjects.Add(_myDrawingsChartControl);

            _delayedDataChartControl = new DelayedDataChartControl(_tickerChartChartControl);
            _chartControlDrawingObjects.Add(_delayedDataChartControl);

            _myTradesChartControl = new MyTradesChartControl(_tickerChartChartControl);
            _chartControlDrawingObjects.Add(_myTradesChartControl);

            _alertsChartControl = new AlertsChartControl(_tickerChartChartControl);
            _chartControlDrawingObjects.Add(_alertsChartControl);

            _publishChartControl = new PublishChartControl(_tickerChartChartControl);
            _chartControlDrawingObjects.Add(_publishChartControl);
        }

        #endregion Drawings General functions

        #region Drawings Events

        /// <summary>
        /// Exceptions are logged and swallowed so that a failing overlay does not break the chart's
        /// own painting.
        /// </summary>
        private void ChartWinControl1_NativePaint(object sender, NativePaintArgs e)
        {
            try
            {
                DrawChartOptions(e.Graphics);
            }
            catch (Exception loggerException)
            {
                ServerLogger.Instance.LogError(loggerException);
            }
        }

        /// <summary>
        /// Marks a chart hit test as a hit on an icon so that other hit-test consumers, including
        /// MouseMove here, can tell icons apart from chart content. Publish gets its own hit type.
        /// In designing or replay mode the hit type is left untouched.
        /// </summary>
        private void ChartWinControl1_GetHitInfoEvent(object sender, GetHitInfoArgs e)
        {
            if (_tickerChartChartControl.ChartWinControl1.Designing || _tickerChartChartControl.ChartWinControl1.InReplayingMode)
            {
                return;
            }

            // Uses the rectangles set by the last paint. Icons that were not drawn have Empty
            // rectangles and cannot match.
            var theDrawingUnderCursor = GetObjectAt((int)e.HitInfo.X, (int)e.HitInfo.Y);

            if (theDrawingUnderCursor == null)
            {
                return;
            }

            if (theDrawingUnderCursor.DrawingType == ChartControlDrawingType.Publish)
            {
                e.HitInfo.HitType = FormulaHitType.ChartControlDrawingPublish;
                return;
            }

            e.HitInfo.HitType = FormulaHitType.ChartControlDrawing;
        }

        /// <summary>
        /// Hover flow: confirm the pointer is over an icon through the chart hit test, find which
        /// icon it is, flip the hover flags that changed, and redraw once if any flag changed.
        /// </summary>
        private void ChartWinControl1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (_tickerChartChartControl.ChartWinControl1.Designing)
                {
                    return;
                }

                // Hover is not updated while the chart is being dragged.
                if (_tickerChartChartControl.ChartWinControl1.IsDragging)
                {
                    return;
                }

                var hitType = _tickerChartChartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y).HitType;

                // Only the two hit types assigned in ChartWinControl1_GetHitInfoEvent count as
                // being over an icon. Any other hit clears all hover state.
                if (hitType != FormulaHitType.ChartControlDrawing && hitType != FormulaHitType.ChartControlDrawingPublish)
                {
                    ResetCurrentState();
                    return;
                }

                var isSomethingChanged = false;

                _chartControlDrawingObject = GetObjectAt(e.X, e.Y);

                foreach (var chartControlDrawing in _chartControlDrawingObjects)
                {
                    // Icons not drawn in the last paint are skipped, so their hover flag is left
                    // as it is.
                    if (chartControlDrawing.MainRect == Rectangle.Empty)
                    {
                        continue;
                    }

                    // At most one icon is hovered at a time: the one GetObjectAt returned.
                    var isMouseHover = _chartControlDrawingObject != null && chartControlDrawing == _chartControlDrawingObject;

                    // Acting only on a change means the cursor update, tooltip request and redraw
                    // happen once per enter or leave, not on every pixel of movement.
                    if (chartControlDrawing.IsMouseHover != isMouseHover)
                    {
                        chartControlDrawing.IsMouseHover = isMouseHover;

                        UpdateCursorShape(chartControlDrawing);

                        // The tooltip is requested only on entering the delayed icon, not on
                        // leaving it.
                        if (chartControlDrawing.IsMouseHover && chartControlDrawing.DrawingType == ChartControlDrawingType.Delayed && CompanyDelayedToolTipRequested != null)
                        {
                            CompanyDelayedToolTipRequested.Invoke(_tickerChartChartControl, chartControlDrawing.MainRect);
                        }

                        isSomethingChanged = true;
                    }
                }

                // A single redraw covers all the flags changed in the loop above.
                if (isSomethingChanged)
                {
                    _tickerChartChartControl.ChartWinControl1.NeedRedraw();
                }
            }
            catch (Exception loggerException)
            {
                ServerLogger.Instance.LogError(loggerException);
            }
        }

        /// <summary>
        /// The click target is the icon recorded at the last mouse move, not one recomputed at the
        /// release point.
        /// </summary>
        private void ChartWinControl1_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The delayed-data icon only shows a tooltip and never produces a click.
                if (_chartControlDrawingObject == null || _chartControlDrawingObject.DrawingType == ChartControlDrawingType.Delayed)
                {
                    return;
                }

                if (ChartControlDrawingClicked != null)
                {
                    ChartControlDrawingClicked.Invoke(_chartControlDrawingObject.DrawingType);
                }
            }
            catch (Exception loggerException)
            {
                ServerLogger.Instance.LogError(loggerException);
            }
        }

        #endregion Drawings Events

        #region Drawing Functions

        /// <summary>
        /// Paint order puts the price line underneath, the icons above it, and the annotations on
        /// top. In replay mode none of these are drawn, annotations included.
        /// </summary>
        private void DrawChartOptions(Graphics g)
        {
            if (this._tickerChartChartControl.ChartWinControl1.InReplayingMode)
            {
                return;
            }

            DrawPriceLine(g);

            // Example: with one left axis at X 0 and width 60, the icons start at 60. With no left
            // axis they start at 0. When there are several left axes, the last one in the loop
            // sets the start.
            int curShapeX = 0;   // The X coordinate where we may start drawing floating annotations (my drawings, delayed data, alerts icon and my trades)
            if (this._tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisYs.Count > 0)
            {
                foreach (FormulaAxisY curFormulaAxisY in _tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisYs)
                {
                    if (curFormulaAxisY.AxisPos == AxisPos.Left)
                    {
                        curShapeX = curFormulaAxisY.Rect.X + curFormulaAxisY.Rect.Width;
                    }
                }
            }

            // Each icon that is drawn moves the X position to its own right edge, and a hidden
            // icon leaves it unchanged, so the icons that are shown pack together. For example, if
            // my drawings spans 60 to 140 and delayed is hidden, alerts starts at 140.
            DrawMyDrawingsItem(g, ref curShapeX);

            DrawDelayedDataItem(g, ref curShapeX);

            DrawAlertsItem(g, ref curShapeX);

            // My trades is the last icon in the row, so its right edge is not passed on.
            DrawMyTradesItem(g, curShapeX);

            // Publish is laid out on its own from offset 0 and does not take part in the row.
            DrawPublishChartItem(g);

            // Draw annotations
            _tickerChartChartControl.Annotations.DrawAnnotations(g);
        }

        private void DrawMyDrawingsItem(Graphics g, ref int xLocation)
        {
            // The rectangle is cleared on every paint, so an icon that is now hidden can no longer
            // be hit or hovered.
            _myDrawingsChartControl.MainRect = Rectangle.Empty;

            if (!_tickerChartChartControl.ChartWinControl1.Chart.MainArea.Visible || !clsChartGlobaleProperties.ShowMyDrawingsButton)
            {
                return;
            }

            _myDrawingsChartControl.PrepareRectangles(g, xLocation);
            _myDrawingsChartControl.Draw(g);

            xLocation = _myDrawingsChartControl.MainRect.Right;
        }


        /// <summary>
        /// Draws the Delayed Icon if there is delayed data about the chart symbol
        /// </summary>
        /// <param name="g">The graphics passed by the NativePaintArgs in the ChartWinControl1_NativePaint function</param>
        /// <param name="xLocation">The position X to draw the Icon</param>
        private void DrawDelayedDataItem(Graphics g, ref int xLocation)
        {
            _delayedDataChartControl.MainRect = Rectangle.Empty;

            if (!_tickerChartChartControl.ChartWinControl1.Chart.MainArea.Visible)
            {
                return;
            }

            // Looks up the company currently shown on the chart. With no company, the icon is not
            // drawn.
            var chartSymbol = _tickerChartChartControl.ChartWinControl1.Chart.MainArea.Parent.DataProvider.GetChartCompany();

            if (chartSymbol == null)
            {
                return;
            }

            // The icon appears only when the company has at least one annotation of type Delayed.
            if (!chartSymbol.CompanyAnnotations.Any(curAnnotation => curAnnotation.Type == AnnotationType.Delayed))
            {
                return;
            }

            _delayedDataChartControl.PrepareRectangles(g, xLocation);
            _delayedDataChartControl.Draw(g);

            xLocation = _delayedDataChartControl.MainRect.Right;
        }

        /// <summary>
        /// Draws the Alert Icon if there is an alert for this specific chart
        /// </summary>
        /// <param name="g">The graphics passed by the NativePaintArgs in the ChartWinControl1_NativePaint function</param>
        /// <param name="xLocation">The position X to draw the Icon</param>
        private void DrawAlertsItem(Graphics g, ref int xLocation)
        {
            _alertsChartControl.MainRect = Rectangle.Empty;

            if (!_tickerChartChartControl.ChartWinControl1.Chart.MainArea.Visible)
            {
                return;
            }

            // A new args object is made on each paint, so an alert state from an earlier paint
            // never carries over.
            var beforeDrawAlertIconArgs = new BeforeDrawAlertIconOnChartEventArgs();

            if (BeforeDrawAlertIconEvent != null)
            {
                BeforeDrawAlertIconEvent.Invoke(beforeDrawAlertIconArgs);
            }

            if (!beforeDrawAlertIconArgs.ChartContainsAlert)
            {
                return;
            }

            // For example, 3 alerts give the text "(3)".
            _alertsChartControl.Text = string.Format(@"({0})", beforeDrawAlertIconArgs.NumberOfAlertsOnChart);
            _alertsChartControl.PrepareRectangles(g, xLocation);
            _alertsChartControl.Draw(g);

            xLocation = _alertsChartControl.MainRect.Right;
        }

        /// <summary>
        /// Takes X by value because no icon is laid out after this one.
        /// </summary>
        private void DrawMyTradesItem(Graphics g, int xLocation)
        {
            _myTradesChartControl.MainRect = Rectangle.Empty;

            if (!_tickerChartChartControl.ChartWinControl1.Chart.MainArea.Visible || !clsChartGlobaleProperties.ShowMyTradesButton)
            {
                return;
            }

            var beforeDrawMyTradesArgsArgs = new BeforeDrawMyTradesOnChartEventArgs();

            if (BeforeDrawMyTradesButtonEvent != null)
            {
                BeforeDrawMyTradesButtonEvent.Invoke(beforeDrawMyTradesArgsArgs);
            }

            if (!beforeDrawMyTradesArgsArgs.IsConnectedWithBroker)
            {
                return;
            }

            _myTradesChartControl.PrepareRectangles(g, xLocation);
            _myTradesChartControl.Draw(g);
        }

        private void DrawPublishChartItem(Graphics g)
        {
            _publishChartControl.MainRect = Rectangle.Empty;

            // The publish icon is drawn only when the chart is strictly wider and taller than 400
            // pixels. For example, a 400 by 600 chart hides it.
            const int minWidth = 400;
            const int minHeight = 400;
            if (!clsChartGlobaleProperties.ShowPublishChartButton || _tickerChartChartControl.ChartWinControl1.Width <= minWidth || _tickerChartChartControl.ChartWinControl1.Height <= minHeight)
            {
                return;
            }

            _publishChartControl.PrepareRectangles(g, 0);
            _publishChartControl.Draw(g);
        }

        #endregion Drawing Functions

        #region Auxiliary functions

        /// <summary>
        /// Clears every hover flag. A redraw is requested only if an icon was previously recorded
        /// under the pointer.
        /// </summary>
        private void ResetCurrentState()
        {
            foreach (var chartControlDrawing in _chartControlDrawingObjects)
            {
                chartControlDrawing.IsMouseHover = false;
            }

            bool isRedrawNeeded = _chartControlDrawingObject != null;

            _chartControlDrawingObject = null;

            if (isRedrawNeeded)
            {
                _tickerChartChartControl.ChartWinControl1.NeedRedraw();
            }
        }

        /// <summary>
        /// Only sets the hand cursor when hovering starts. Nothing here restores the cursor on
        /// leave.
        /// </summary>
        private void UpdateCursorShape(ChartControlDrawing chartControlDrawing)
        {
            if (chartControlDrawing.IsMouseHover)
            {
                _tickerChartChartControl.ApplyCurrentCursor(ChartCursor.Hand);
            }
        }


        /// <summary>
        /// Returns the first icon whose last-painted rectangle contains the point, in the fixed
        /// order below. An Empty rectangle has zero size and contains no point.
        /// </summary>
        private ChartControlDrawing GetObjectAt(int x, int y)
        {
            var mousePoint = new Point(x, y);

            if (_myDrawingsChartControl.MainRect.Contains(mousePoint))
            {
                return _myDrawingsChartControl;
            }

            if (_delayedDataChartControl.MainRect.Contains(mousePoint))
            {
                return _delayedDataChartControl;
            }

            if (_alertsChartControl.MainRect.Contains(mousePoint))
            {
                return _alertsChartControl;
            }

            if (_myTradesChartControl.MainRect.Contains(mousePoint))
            {
                return _myTradesChartControl;
            }

            if (_publishChartControl.MainRect.Contains(mousePoint))
            {
                return _publishChartControl;
            }

            return null;
        }

        #endregion Auxiliary functions

        #region Save Image as File

        /// <summary>
        /// Builds a default file name and folder, asks the user for a path, remembers the chosen
        /// folder, optionally paints an overlay onto the bitmap, then saves it.
        /// </summary>
        public void SaveAsImage(Bitmap map, string chartTitle, IPainter extraPainter = null)
        {
            // The year, month and day are not zero-padded, so month 3 and day 5 end in "-3-5".
            var defaultSaveFileName = string.Format("{0} {1} {2}-{3}-{4}", chartTitle, @"Snapshot", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

            defaultSaveFileName = FileUtils.FormulateValidFileName(defaultSaveFileName);
            var defaultSaveFileNameDir = AppConfiguration.GetInstance.ChartScreenShotSaveDir;
            // Falls back to the user's desktop when no screenshot folder has been stored yet.
            defaultSaveFileNameDir = string.IsNullOrEmpty(defaultSaveFileNameDir) ? FilesPaths.UserDeskTopPath : defaultSaveFileNameDir;

            string fileSaveName;
            // If the dialog is cancelled, nothing is logged, saved or remembered.
            if (!FileUtils.TrySaveFileUsingSaveFileDialog(_tickerChartChartControl, defaultSaveFileName, defaultSaveFileNameDir, AllowedImageFormats, out fileSaveName))
            {
                return;
            }

            ServerLogger.Instance.LogAction(ServerLogMessageType.screenshot_save_on_device, "", "");

            // Stores the chosen folder so the next save dialog opens there.
            AppConfiguration.GetInstance.ChartScreenShotSaveDir = Path.GetDirectoryName(fileSaveName);

            var saveImageFile = new FileInfo(fileSaveName);

            // The extension is lower-cased first, so ".PNG" matches. An unlisted extension such as
            // ".jpeg" keeps the PNG default, which means PNG data is written under that name.
            var imageFormat = ImageFormat.Png;
            switch (saveImageFile.Extension.ToLowerInvariant())
            {
                case @".png":
                    imageFormat = ImageFormat.Png;
                    break;

                case @".bmp":
                    imageFormat = ImageFormat.Bmp;
                    break;

                case @".jpg":
                    imageFormat = ImageFormat.Jpeg;
                    break;

                case @".gif":
                    imageFormat = ImageFormat.Gif;
                    break;

                case @".wmf":
                    imageFormat = ImageFormat.Wmf;
                    break;

                case @".tiff":
                    imageFormat = ImageFormat.Tiff;
                    break;
            }

            // Draw extra painter (e.g. a headers row painter) before we save our snapshot
            if(extraPainter != null)
            {
                // The overlay is painted directly onto the bitmap the caller passed in, so that
                // bitmap is changed as well as the file.
                var g = Graphics.FromImage(map);
                extraPainter.DoPaintMe(new PaintEventArgs(g, new Rectangle(0, 0, map.Width, map.Height)));
                g.Flush();
                g.Dispose();
            }

            map.Save(fileSaveName, imageFormat);
        }
        

        #endregion Save Image as File

        #region Price Line

        /// <summary>
        /// Holds the data needed to draw the price line: the price, the pen and the X position
        /// where the line starts.
        /// </summary>
        public class PriceLineInfo
        {
            private double mPrice;
            private Pen mLinePin;
            private float mLocationX;

            public double Price
            {
                get { return mPrice; }
                set { mPrice = value; }
            }
            public Pen LinePin
            {
                get { return mLinePin; }
                set { mLinePin = value; }
            }

            public float LocationX
            {
                get { return mLocationX; }
                set { mLocationX = value; }
            }
        }

        
        /// <summary>
        /// Fallback used when there is no usable axis label. It returns null when the main area has
        /// no data series or the first series is empty.
        /// </summary>
        private PriceLineInfo GetPriceLineInfoFromDataArray()
        {
            PriceLineInfo priceLineInfo = new PriceLineInfo();
            if (_tickerChartChartControl.ChartWinControl1.Chart.MainArea.FormulaDataArray == null ||
                _tickerChartChartControl.ChartWinControl1.Chart.MainArea.FormulaDataArray.Count < 1 ||
                _tickerChartChartControl.ChartWinControl1.Chart.MainArea.FormulaDataArray[0].Length < 1)
            {
                return null;
            }

            
            // With a right-side axis, the line starts at the canvas's right edge minus the axis
            // width. With a left-side axis, it starts at the axis width.
            priceLineInfo.LocationX = _tickerChartChartControl.ChartWinControl1.Chart.MainArea.Canvas.FrameRect.Right - _tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.Width;
            if(_tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.AxisPos == AxisPos.Left)
            {
                priceLineInfo.LocationX = _tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.Width;
            }
            bool isAxisYContainsWithTheCombinedRange;
            // The price is the last value of the first series on its Y axis. The out flag tells
            // GetLabelCurrentPen whether the axis covers the combined range, and that affects
            // which pen it returns.
            priceLineInfo.Price = _tickerChartChartControl.ChartWinControl1.Chart.MainArea.FormulaDataArray[0].AxisY.GetLastValue(_tickerChartChartControl.ChartWinControl1.Chart.MainArea.Canvas, _tickerChartChartControl.ChartWinControl1.Chart.MainArea, 0,
                                                                                                                           out isAxisYContainsWithTheCombinedRange);
            priceLineInfo.LinePin = _tickerChartChartControl.ChartWinControl1.Chart.MainArea.GetLabelCurrentPen(_tickerChartChartControl.ChartWinControl1.Chart.MainArea.FormulaDataArray[0], isAxisYContainsWithTheCombinedRange);

            return priceLineInfo;
        }

        /// <summary>
        /// Prefers the first Y-axis label for price, colour and X position. It falls back to the
        /// data array when there are no label values or the first label is null.
        /// </summary>
        private PriceLineInfo GetPriceLineInfo()
        {
            PriceLineInfo priceLineInfo = new PriceLineInfo();
            if (_tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.LabelValues != null)
            {
                AxisLabelSettings labelSettings = _tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.LabelValues[0];
                if (labelSettings == null)
                {
                    return GetPriceLineInfoFromDataArray();
                }
                priceLineInfo.Price = labelSettings.LabelValue;
                // Creates a 1-pixel pen in the label's colour. DrawPriceLine restyles it later.
                priceLineInfo.LinePin = new Pen(labelSettings.LabelColor, 1);
                priceLineInfo.LocationX = labelSettings.LabelX;
            }
            else
            {
                return GetPriceLineInfoFromDataArray();
            }

            return priceLineInfo;
        }
        

        /// <summary>
        /// Reports the same price the price line uses. On failure it returns false and lastPrice
        /// stays NaN.
        /// </summary>
        public bool TryGetLastPrice(out double lastPrice)
        {
            lastPrice = double.NaN;

            var priceLineInfo = this.GetPriceLineInfo();
            if (priceLineInfo == null)
            {
                return false;
            }

            lastPrice = priceLineInfo.Price;
            return true;
        }


        /// <summary>
        /// Draws a dashed horizontal line at the last price, across the main area from the axis
        /// label's side. It is skipped when the line is turned off, when the main area or Y axis is
        /// hidden, or when no price is available.
        /// </summary>
        private void DrawPriceLine(Graphics g)
        {
            if (!_tickerChartChartControl.ShowPriceLine)
            {
                return;
            }

            if (!_tickerChartChartControl.ChartWinControl1.Chart.MainArea.Visible ||
                !_tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.Visible)
            {
                return;
            }

            var priceLineInfo = this.GetPriceLineInfo();
            if (priceLineInfo == null)
            {
                return;
            }

            // A NaN Y means the price cannot be placed on the axis, so nothing is drawn.
            var y = _tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.CalcY(priceLineInfo.Price);
            if (float.IsNaN(y))
            {
                return;
            }

            var mainAreaRectF = (RectangleF)_tickerChartChartControl.ChartWinControl1.Chart.MainArea.Rect;
            var linePin = priceLineInfo.LinePin;

            // The pen is restyled to 1 pixel wide with a dash pattern of 5 units drawn and 6 units
            // gap.
            linePin.Width = 1f;
            linePin.DashStyle = DashStyle.Dash;
            linePin.DashPattern = new float[] { 5.0F, 6.0F };

            // The line runs from the label's X position to the opposite side of the main area:
            // toward the right edge for a left axis, and toward the left edge for a right axis.
            if (_tickerChartChartControl.ChartWinControl1.Chart.MainArea.AxisY.AxisPos == AxisPos.Left)
            {
                g.DrawLine(linePin, priceLineInfo.LocationX, y, mainAreaRectF.Right, y);
            }
            else
            {
                g.DrawLine(linePin, priceLineInfo.LocationX, y, mainAreaRectF.X, y);
            }
        }
        #endregion Price Line

        #endregion Chart Control Drawings Methods
    }
}
