/*
 * Draws a long or short trade planner on a chart: an entry line with a target zone and a stop zone
 * above and below it, shaded boxes, and text boxes with risk figures. Draw drives each redraw:
 * CalcPoint keeps the four control points aligned and ordered and caches their screen positions in
 * _Points, InitProperties copies the target and stop brushes into Pens, and then the zones and
 * lines are drawn. GetTouchedCandles then scans the Close, High, Low and Date series to find where
 * price entered and left the trade. That result feeds the inner box, its diagonal and, while the
 * object is selected, highlighted, hovered or moved, the text boxes built by ShowTextRectangles
 * and DrawRectText. Draw reads Pens, TargetColor, StopColor and ObjectFont, which InitLongPos and
 * InitShortPos create, and those calls also arm the one-time default layout; InObject tests
 * against the _Points of the last Draw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Common;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Trades
{
    [Serializable()]
    public partial class TickerPositionObject : BaseObject
    {
        #region Properties  
        /// <summary>
        /// Both alignment flags are constant true and have no setters.
        /// </summary>
        public bool HideVerticalAlignement { get { return true; } }
        public bool HideHorizontalAlignement { get { return true; } }

        /// <summary>
        /// Used as the base for percent risk and for the percent-of-account figures; InitProperties
        /// resets a zero to 1000 before the text is built in Draw.
        /// </summary>
        private double _AccountSize;
        /// <summary>
        /// Account Size in $
        /// </summary>
        public double AccountSize
        { get { return _AccountSize; } set { _AccountSize = value; } }

        /// <summary>
        /// Read as dollars when RiskType is Cash and as a percent of AccountSize otherwise;
        /// InitProperties replaces zero with 25 on each draw.
        /// </summary>
        private double _RiskValue;
        /// <summary>
        /// Exposed risk in $ or %
        /// </summary>
        public double RiskValue
        { get { return _RiskValue; } set { _RiskValue = value; } }

        /// <summary>
        /// Chooses how ShowTextRectangles reads RiskValue: Cash uses it directly, any other value
        /// treats it as a percent.
        /// </summary>
        private RiskType _RiskType;
        public RiskType RiskType
        { get { return _RiskType; } set { _RiskType = value; } }

        /// <summary>
        /// When true the text boxes use the short format strings, which leave out the titles and
        /// the percent-of-account figures.
        /// </summary>
        private bool _Compact;
        public bool Compact
        {get { return _Compact; } set { _Compact = value; }}

        /// <summary>
        /// Index 1 holds the target colour and index 0 the stop colour; InitProperties overwrites
        /// their Color and Alpha from TargetColor and StopColor on each draw, so edits made
        /// directly to these two entries last only until the next Draw.
        /// </summary>
        private PenMapper[] _Pens;
        public PenMapper[] Pens { get { return _Pens; } set { _Pens = value; } }

        /// <summary>
        /// Dashed pen for the entry line and for the diagonal inside the touched-candles box.
        /// </summary>
        private PenMapper _LinePen;
        public PenMapper LinePen { get { return _LinePen; } set { _LinePen = value; } }

        private BrushMapper _TargetColor;
        public BrushMapper TargetColor { get { return _TargetColor; } set { _TargetColor = value; } }

        private BrushMapper _StopColor;
        public BrushMapper StopColor { get { return _StopColor; } set { _StopColor = value; } }

        /// <summary>
        /// Font used to measure and draw the text boxes; its TextBrush colour also outlines the
        /// middle box.
        /// </summary>
        private FontMapper _ObjectFont;
        public FontMapper ObjectFont { get { return _ObjectFont; } set { _ObjectFont = value; } }

        public override int ControlPointNum
        {
            get { return 4; } //0: top-left ; 1: bottom-right; 2: target rect;3: stop rect
        }

        private PositionObject _PositionType;
        /// <summary>
        /// DefaultValue lets XmlSerializer omit the attribute when it is LongPosition, and
        /// RefreshProperties.All makes a property grid requery all properties after this one
        /// changes.
        /// </summary>
        [XmlAttribute()]
        [DefaultValue(PositionObject.LongPosition)]
        [RefreshProperties(RefreshProperties.All)]
        public PositionObject PositionType
        {
            get
            {
                return this._PositionType;
            }
            set
            {
                this._PositionType = value;
            }
        }

        /// <summary>
        /// Set by InternalInit and cleared by the first CalcPoint, which then spreads the target
        /// and stop levels away from the entry.
        /// </summary>
        private bool _IsInitialDraw;
        /// <summary>
        /// Control points as left by the previous CalcPoint; comparing its entry price with the
        /// current one tells CalcPoint how far the entry was dragged.
        /// </summary>
        private ObjectPoint[] _PrevControlPoints;
        /// <summary>
        /// Screen coordinates of the four control points from the last CalcPoint, shared by the
        /// drawing code, DrawRectText and InObject.
        /// </summary>
        private PointF[] _Points;
        #endregion

        /// <summary>
        /// Sizes both caches to four to match ControlPointNum; the pens, colour brushes, font and
        /// control points that Draw reads are created by InitLongPos or InitShortPos.
        /// </summary>
        public TickerPositionObject()
            : base() 
        {
            _PrevControlPoints = new ObjectPoint[4];
            _Points = new PointF[4];
            LinePen = new PenMapper();
        }

        /// <summary>
        /// Prepares a long position: the zone above the entry takes the target colour and the zone
        /// below takes the stop colour.
        /// </summary>
        public void InitLongPos()
        {
            PositionType = PositionObject.LongPosition;
            InternalInit();
        }

        /// <summary>
        /// Prepares a short position: the zone above the entry takes the stop colour and the zone
        /// below takes the target colour.
        /// </summary>
        public void InitShortPos()
        {
            PositionType = PositionObject.ShortPosition;
            InternalInit();
        }

        /// <summary>
        /// Resets the control points, the risk defaults (account 1000, risk 25 percent), the theme
        /// colours and the font, and arms _IsInitialDraw so the next CalcPoint lays out the default
        /// shape.
        /// </summary>
        private void InternalInit()
        {
            // The first CalcPoint offsets the positions placed in this fresh array: point 1 goes
            // 0.1 X units right of point 0, and points 2 and 3 move up and down from their own
            // current prices.
            ControlPoints = new ObjectPoint[ControlPointNum];

            AccountSize = 1000;
            RiskValue = 25;
            RiskType = RalreVel.TickerDrawing.TechnicalDrawing.Others.Trades.RiskType.Percent;
            _IsInitialDraw = true;
            // Pens[0] and Pens[2] share one theme colour and Pens[1] takes another; the brushes
            // below are built from Pens[1] and Pens[0], which is where target and stop get their
            // starting colours.
            Pens = new PenMapper[3] 
            {
                new PenMapper (Main.CurrentTheme.ChartDrawings_Color59),
                new PenMapper (Main.CurrentTheme.ChartDrawings_Color60),
                new PenMapper (Main.CurrentTheme.ChartDrawings_Color59),
            };

            // Alpha 80 of 255 makes the zone fills about a third opaque.
            TargetColor = new BrushMapper(Pens[1].Color) { Alpha = 80 };
            StopColor = new BrushMapper(Pens[0].Color) { Alpha = 80 };
            // Dashed pen with triangle dash caps in the theme's blue, used for the entry line and
            // the diagonal.
            LinePen = new PenMapper(Main.CurrentTheme.ColorPickerControl_Blue) { DashCap = DashCap.Triangle, DashStyle = DashStyle.Dash };
            ObjectFont = new FontMapper(Main.CurrentTheme.SmallFont.NonResizableFont);
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);

            // CalcPoint has to run before anything reads _Points or the control points, because it
            // realigns and clamps them and refreshes the screen cache.
            _Points = CalcPoint();
    
            // Copies the brush colours into Pens before the fills below read Pens[0] and Pens[1].
            InitProperties();


            #region Main Rect

            // Zone between the entry line and the upper level: it starts at point 2, whose X
            // equals point 0's after CalcPoint, spans the entry line's width and the vertical gap
            // between points 0 and 2, and takes the smaller Y as its top.
            RectangleF mainRect = new RectangleF(new PointF(_Points[2].X, Math.Min(_Points[1].Y, _Points[2].Y)), new SizeF(_Points[1].X - _Points[0].X, Math.Abs(_Points[0].Y - _Points[2].Y)));
            // When the right end is dragged left of the entry the width is negative; shifting the
            // origin by the width and negating it covers the same area with a positive size, e.g.
            // X 200 width -50 becomes X 150 width 50.
            if (mainRect.Width < 0)
            {
                mainRect.Offset(mainRect.Width, 0);
                mainRect.Width *= -1;
            }

            // Long fills the upper zone with the target colour in Pens[1]; short fills it with the
            // stop colour in Pens[0].
            PenMapper mainRectPen = PositionType == PositionObject.LongPosition ? Pens[1] : Pens[0];
            using (SolidBrush b = new SolidBrush(Color.FromArgb(mainRectPen.Alpha, mainRectPen.Color)))
            {
                g.FillRectangle (b,mainRect);
            }

            #endregion

            #region Opposite Rect

            // Zone between the entry line and the lower level at point 3, built and normalised the
            // same way.
            RectangleF stopOrTargetRect = new RectangleF(new PointF(_Points[0].X, Math.Min(_Points[0].Y, _Points[3].Y)), new SizeF(_Points[1].X - _Points[0].X, Math.Abs(_Points[3].Y - _Points[0].Y)));
            if (stopOrTargetRect.Width < 0)
            {
                stopOrTargetRect.Offset(stopOrTargetRect.Width, 0);
                stopOrTargetRect.Width *= -1;
            }

            // Colours are swapped relative to the upper zone, so the lower zone is stop for long
            // and target for short.
            PenMapper stopOrTargetRectPen = PositionType == PositionObject.LongPosition ? Pens[0] : Pens[1];
            using (SolidBrush b = new SolidBrush(Color.FromArgb(stopOrTargetRectPen.Alpha, stopOrTargetRectPen.Color)))
            {
                g.FillRectangle(b,stopOrTargetRect );
            }

            #endregion
                
            // Top Line
            using (Pen p = PositionType == PositionObject.LongPosition ? Pens[1].GetPen() : Pens[0].GetPen())
            {
                // Runs from point 2 across to the right end's X at point 2's height, in the upper
                // zone's colour.
                g.DrawLine(p, _Points[2], new PointF(_Points[1].X, _Points[2].Y));
            }

            // Middle Line
            using (Pen p = LinePen.GetPen())
            {
                g.DrawLine(p, _Points[0], _Points[1]);
            }
            
            // Bottom Line
            using (Pen p = PositionType == PositionObject.LongPosition ? Pens[0].GetPen() : Pens[1].GetPen())
            {
                // Runs from point 3 across to the right end's X at point 3's height, in the lower
                // zone's colour.
                g.DrawLine(p, _Points[3], new PointF(_Points[1].X, _Points[3].Y));
            }

            // The candle scan runs on each draw because the entry, the levels or the right end may
            // have moved since the last one.
            TouchedCandlesInfo touchedCandlesInfo = GetTouchedCandles();
            // Inner candles rect and line
            DrawInnerCandlesRectAndDiagonalLine(g, touchedCandlesInfo);

            // Text boxes are drawn only while the object is selected, highlighted, hovered or
            // being moved.
            if (Manager.SelectedObject==this||InHighlight||InHover||InMove)
            ShowTextRectangles(g, touchedCandlesInfo);
        }

        #region Drawing Support

        /// <summary>
        /// Recalculate the current top-left & the bottom-right control points
        /// </summary>
        /// <returns></returns>
        private PointF[] CalcPoint()
        {
            // On the first draw after InternalInit the shape is expanded by a fifth of the visible
            // Y range: an axis from 100 to 150 gives a distance of 10, so the upper level rises 10
            // and the lower level falls 10, and the right end sits 0.1 X units right of the entry.
            if (_IsInitialDraw)
            {
                // Default program load
                _IsInitialDraw = false;
                
                double maxY = Area.AxisY.MaxY; //graph box
                double minY = Area.AxisY.MinY;
                double distance = Math.Abs(maxY - minY) / 5;

                // Make it return the soft rect
                ControlPoints[1].X = ControlPoints[0].X + 0.1;                   
                ControlPoints[2].Y += distance;
                ControlPoints[3].Y -= distance;

              
            }

            //On drag ,recalclate
            ControlPoints[1].Y = ControlPoints[0].Y;
            // With the line above, this pins point 1 to the entry price and points 2 and 3 to the
            // entry time on each call, so the levels can move only in price and the right end only
            // in time.
            ControlPoints[2].X = ControlPoints[0].X;
            ControlPoints[3].X = ControlPoints[0].X;
            // A previous entry price of zero counts as no earlier draw. When the entry moved, the
            // same price difference is added to the three dependent points so the levels keep
            // their distance: entry 100 to 104 moves a target at 110 to 114 and a stop at 90 to
            // 94.
            if (_PrevControlPoints[0].Y != 0 && _PrevControlPoints[0].Y != ControlPoints[0].Y)
            {
                double difference = ControlPoints[0].Y - _PrevControlPoints[0].Y;
                ControlPoints[1].Y += difference;
                ControlPoints[2].Y += difference;
                ControlPoints[3].Y += difference;
            }
            

            // Confines
            if (ControlPoints[2].Y < ControlPoints[0].Y)
                ControlPoints[2].Y = ControlPoints[0].Y;


            // With the check above, this keeps the upper level at or above the entry price and the
            // lower level at or below it, the order that the zone colours and the distance figures
            // are built on.
            if (ControlPoints[3].Y > ControlPoints[0].Y)
                ControlPoints[3].Y = ControlPoints[0].Y;

            // The snapshot is taken after clamping, so the next call measures a drag from the
            // adjusted positions.
            _PrevControlPoints =  new ObjectPoint[4];
            Array.Copy (this.ControlPoints,_PrevControlPoints, 4);

            // Return
            return new PointF[] { ToPointF(ControlPoints[0]), ToPointF(ControlPoints[1]), ToPointF(ControlPoints[2]), ToPointF(ControlPoints[3]) };
        }

        /// <summary>
        /// Copying TargetColor and StopColor into Pens[1] and Pens[0] on each draw makes every fill
        /// and line follow edits to those two brushes; zero account size or risk fall back to the
        /// InternalInit defaults.
        /// </summary>
        private void InitProperties()
        {
            //New Pen
            Pens[1].Color = TargetColor.Color;
            Pens[1].Alpha = TargetColor.Alpha;

            Pens[0].Color = StopColor.Color;
            Pens[0].Alpha = StopColor.Alpha;

            // Default
            if (AccountSize==0)  AccountSize = 1000;
            if (RiskValue==0) RiskValue = 25;
        }

        /// <summary>
        /// Shades the span from the entry candle to the exit found by GetTouchedCandles, then draws
        /// its diagonal.
        /// </summary>
        private void DrawInnerCandlesRectAndDiagonalLine(Graphics g, TouchedCandlesInfo touchedCandlesInfo)
        {
            if (touchedCandlesInfo.HitFromIndex == -1 || touchedCandlesInfo.HitToIndex == -1)
                return; // no candle has reached the stop loss or target

            // Rectangle Side points
            PointF rectSide1 = ToPointF(new ObjectPoint(touchedCandlesInfo.HitFromTime, touchedCandlesInfo.HitFromPrice));
            // Corners are the entry time and price and the exit time and price, converted to
            // screen coordinates.
            PointF rectSide2 = ToPointF(new ObjectPoint(touchedCandlesInfo.HitToTime, touchedCandlesInfo.HitToPrice));
            //determine the top-left & the bottom-right points
            RectangleF innerRect = new RectangleF(rectSide1.X, rectSide1.Y, rectSide2.X - rectSide1.X, rectSide2.Y - rectSide1.Y);
            // A negative width is flipped as in Draw; the height is checked and flipped only in
            // the else branch, when the width was not negative.
            if (innerRect.Width < 0)
            {
                innerRect.Offset(innerRect.Width, 0);
                innerRect.Width *= -1;
            }
            else if (innerRect.Height < 0)
            {
                innerRect.Offset(0, innerRect.Height);
                innerRect.Height *= -1;
            }

            // Draw
            if (touchedCandlesInfo.HitToPrice <= ControlPoints[2].Y && touchedCandlesInfo.HitToPrice >= ControlPoints[3].Y //make sure that the data is at resonable distance with time
                && ControlPoints[0].X <= ControlPoints[1].X)
            {
                // Draw inner Rect
                if (touchedCandlesInfo.HitFromPrice >= touchedCandlesInfo.HitToPrice)
                { // if won in (long) , won in (short)
                    // Reached only when the exit price lies within the two levels and the right
                    // end is not left of the entry; an exit at or below the entry price uses the
                    // stop colour for long and the target colour for short.
                    PenMapper innerRectPen = PositionType == PositionObject.LongPosition ? Pens[0] : Pens[1];
                    // Adding 10 to the alpha makes the inner box slightly denser than the zones,
                    // capped at 255: alpha 80 becomes 90.
                    using (SolidBrush b = new SolidBrush(Color.FromArgb (Math.Min (255,innerRectPen.Alpha + 10),innerRectPen.Color))) 
                    {
                        g.FillRectangle(b, innerRect);
                    }

                }
                else // if lose in (long) , lose in (short)
                {
                    // An exit above the entry price uses the target colour for long and the stop
                    // colour for short.
                    PenMapper innerRectPen = PositionType == PositionObject.LongPosition ? Pens[1] : Pens[0];
                    using (SolidBrush b = new SolidBrush(Color.FromArgb(Math.Min(255, innerRectPen.Alpha + 10), innerRectPen.Color)))
                    {
                        g.FillRectangle(b, innerRect);
                    }

                }

                // Draw Diagonal line
                DrawInnerDiagonalLine(g, touchedCandlesInfo, innerRect);
            }
        }

        /// <summary>
        /// Draws the dashed diagonal across the inner box, from its top-left to its bottom-right
        /// corner when the exit price is at or below the entry, otherwise from bottom-left to
        /// top-right.
        /// </summary>
        private void DrawInnerDiagonalLine(Graphics g, TouchedCandlesInfo touchedCandlesInfo, RectangleF innerRect)
        {
            // Equal times put entry and exit on the same candle and NaN times fail the test, so no
            // line is drawn in either case.
            if (touchedCandlesInfo.HitFromTime < touchedCandlesInfo.HitToTime)
            {
                using (Pen p = LinePen.GetPen())
                {
                    if (touchedCandlesInfo.HitFromPrice >= touchedCandlesInfo.HitToPrice)
                    {// if won in (long) , won in (short)
                        g.DrawLine(p, new PointF(innerRect.X, innerRect.Top), new PointF(innerRect.Right, innerRect.Bottom));
                    }
                    else
                    { // if lose in (long) , lose in (short)
                        g.DrawLine(p, new PointF(innerRect.X, innerRect.Bottom), new PointF(innerRect.Right, innerRect.Top));
                    }
                }
            }

        }

        /// <summary>
        /// Computes risk, position size and level distances from the control points and writes them
        /// into three boxes: the middle one with size, ratio and result, and one each for the upper
        /// and lower level.
        /// </summary>
        private void ShowTextRectangles(Graphics g, TouchedCandlesInfo touchedCandlesInfo)
        {
            /* Calculations */
            double enterPrice = ControlPoints[0].Y;
            double stopPrice = ControlPoints[3].Y;

            // Risk
            double riskValue = (RiskType == RiskType.Cash) ? RiskValue : RiskValue/100*AccountSize;

            // Unit Size
            double unitSize = (enterPrice == stopPrice) ? 0 : Math.Floor(riskValue / (enterPrice - stopPrice));
     
            string info = StringUtils.ArabizingFormText("Info", 0);
            string stopCashTitle = StringUtils.ArabizingFormText("Amount", 2);


            // Stop or Target (Depending in which was won) : - or +
            double stopPips = (PositionType == PositionObject.LongPosition) ? ControlPoints[2].Y - ControlPoints[0].Y : ControlPoints[0].Y - ControlPoints[3].Y;
            double stopPercent = ((double)(stopPips / ControlPoints[0].Y) * 100);
            double stopCash = stopPips * unitSize;
            string stopInfoFull = "{0}, {1} {2}% : {3} = {4} {5}%";
            string stopInfoCompact = "{0} {1}% : {2}";

            // Profit or Loss (Depending in which was won) : - or +
            string gainOrStop = StringUtils.ArabizingFormText("Stop", 1);
            string plCashTitle = StringUtils.ArabizingFormText("Amount", 7);
            // The other distance: entry to lower level for long, upper level to entry for short;
            // long entry 100 with lower level 90 gives 10 and 250 in cash.
            double plPips = (PositionType == PositionObject.LongPosition) ? ControlPoints[0].Y - ControlPoints[3].Y : ControlPoints[2].Y - ControlPoints[0].Y;
            double plPercent = ((double)(plPips / ControlPoints[0].Y) * 100);
            double plCash = plPips * unitSize;
            string plInfoFull = "{0}, {1} {2}% : {3} = {4} {5}%";
            string plInfoCompact = "{0} {1}% : {2}";

            // Steps Hit result and value
            string stepsHitTitle = StringUtils.ArabizingFormText("Steps", 6);
            // Result label and signed move for the middle box's second line.
            string stepsHitResult = GetPLStatus(touchedCandlesInfo);
            double stepsHitValue = GetPLValue(touchedCandlesInfo);

            // Steps
            string stepTitle = StringUtils.ArabizingFormText("Unit Size", 3);
            // Ratio of the first distance to the second, shown after "1:"; with 10 and 10 it is 1,
            // and a zero second distance gives Infinity or NaN from double division rather than an
            // exception.
            double tRatio = ((double)(stopPips / plPips));
            string stepFull = "{0} {1}, R/D 1:{2} ({3})";
            string stepHitFull = "{0}: {1}";
            string stepCompact = "{0}, 1:{1}";
            string stepHitCompact = "P/L: {0}";

            // Every figure goes through Manager.FormatDouble with the "0.00" pattern.
            string numberFormat = "0.00";

            // Results
            string lineFull1 = String.Format(stopInfoFull, new object[] { info, Manager.FormatDouble(numberFormat, stopPips), Manager.FormatDouble(numberFormat, stopPercent), stopCashTitle, Manager.FormatDouble(numberFormat, stopCash), Manager.FormatDouble(numberFormat, riskValue == 0 ? 0 : stopCash / AccountSize * 100) });
            string lineCompact1 = String.Format(stopInfoCompact, new object[] { Manager.FormatDouble(numberFormat, stopPips), Manager.FormatDouble(numberFormat, stopPercent), Manager.FormatDouble(numberFormat, stopCash) });

            string lineFull2 = String.Format(plInfoFull, new object[] { gainOrStop, Manager.FormatDouble(numberFormat, plPips), Manager.FormatDouble(numberFormat, plPercent), plCashTitle, Manager.FormatDouble(numberFormat, plCash), Manager.FormatDouble(numberFormat, riskValue == 0 ? 0 : plCash / AccountSize * 100) });
            string lineCompact2 = String.Format(plInfoCompact, new object[] { Manager.FormatDouble(numberFormat, plPips), Manager.FormatDouble(numberFormat, plPercent), Manager.FormatDouble(numberFormat, plCash) });

            string lineStepFull = String.Format(stepFull, new object[] { stepTitle, Manager.FormatDouble(numberFormat, unitSize), stepsHitTitle, Manager.FormatDouble(numberFormat, tRatio) });
            string lineStepHitFull = String.Format(stepHitFull, new object[] { stepsHitResult, Manager.FormatDouble(numberFormat, stepsHitValue) });
            string lineStepCompact = String.Format(stepCompact, new object[] { Manager.FormatDouble(numberFormat, unitSize), Manager.FormatDouble(numberFormat, tRatio) });

            string lineStepHit = String.Format(stepHitCompact, new object[] { Manager.FormatDouble(numberFormat, stepsHitValue) });


            // Keys must run 0, 1, ... without gaps, because DrawRectText reads lines by index from
            // 0 to Count-1; the dictionary is cleared and refilled for each of the three boxes.
            Dictionary<int, string> dicLinesText = new Dictionary<int, string>();
            dicLinesText.Clear();
            // Middle box: unit size and ratio first, then the result label and value.
            dicLinesText[0] = Compact ? lineStepCompact : lineStepFull;
            dicLinesText[1] = Compact ? lineStepHit : lineStepHitFull;
            DrawRectText(g, VerticalAlignment.Middle, dicLinesText, touchedCandlesInfo);

            dicLinesText.Clear();
            dicLinesText[0] = Compact ? lineCompact1 : lineFull1;
            // The first line goes to the upper box for long and to the lower box for short; with
            // the second line placed the opposite way below, the upper box always describes the
            // upper level and the lower box the lower level.
            DrawRectText(g, PositionType == PositionObject.LongPosition ? VerticalAlignment.Top : VerticalAlignment.Bottom, dicLinesText, touchedCandlesInfo);

            dicLinesText.Clear();
            dicLinesText[0] = Compact ? lineCompact2 : lineFull2;
            DrawRectText(g, PositionType == PositionObject.LongPosition ? VerticalAlignment.Bottom : VerticalAlignment.Top, dicLinesText, touchedCandlesInfo);
        }

        /// <summary>
        /// Sizes a box to its text, places it above the upper level, on the entry line or below the
        /// lower level, fills it in the matching colour and draws the text in it.
        /// </summary>
        private void DrawRectText(Graphics g, VerticalAlignment verticalAlignment, Dictionary<int, string> dicLinesText, TouchedCandlesInfo touchedCandlesInfo)
        {
            int margin = 5;

            float horizontalPosition = 0;
            float verticalPosition = 0;
            for (int i = 0; i < dicLinesText.Keys.Count; i++)
            {
                SizeF lineWidth = GetLineWidth(g, dicLinesText[i]);
                horizontalPosition = Math.Max(horizontalPosition, lineWidth.Width);
                verticalPosition += lineWidth.Height;
            }
            horizontalPosition += margin * 2;

            // New Position
            RectangleF rect = RectangleF.Empty;
            // Default middle
            float horizontal = _Points[0].X + (_Points[1].X - _Points[0].X) / 2f - horizontalPosition / 2f;
            // The box is centred on the entry line's midpoint: an entry line from X 100 to 300 and
            // a box 130 wide put its left edge at 200 - 65 = 135.
            switch (verticalAlignment)
            {
                case VerticalAlignment.Top:
                       // The top box ends 1 pixel above the upper level line at point 2.
                       rect = new RectangleF(
                        horizontal,
                        this._Points[2].Y - verticalPosition - 1, horizontalPosition, verticalPosition);
                    break;
                case VerticalAlignment.Middle:
                    // The middle box straddles the entry line, with a third of its height above it
                    // and two thirds below.
                    rect = new RectangleF(
                       horizontal,
                        this._Points[0].Y - verticalPosition / 3, horizontalPosition, verticalPosition);
                    break;
                case VerticalAlignment.Bottom:
                    // The bottom box starts 1 pixel below the lower level line at point 3.
                    rect = new RectangleF(
                        horizontal,
                        this._Points[3].Y + 1, horizontalPosition, verticalPosition);
                    break;
            }
            // Inflate grows each side by 2, adding 4 to both width and height around the measured
            // text.
            rect.Inflate(2, 2);

            // Rect
            using (GraphicsPath path = DrawingUtils.RoundedRectangle(Rectangle.Round(rect), 2, 0))
            {
                // Boxes are filled fully opaque, unlike the translucent zones.
                int alpha = 255;
                switch (verticalAlignment)
                {
                    case VerticalAlignment.Top:
                        // Matches the upper zone: target colour for long, stop colour for short.
                        using (SolidBrush b = new SolidBrush(Color.FromArgb(alpha, (PositionType == PositionObject.LongPosition) ? Pens[1].Color : Pens[0].Color)))
                            g.FillPath(b, path);
                        break;
                    case VerticalAlignment.Middle:
                        // An exit price above the entry takes the upper zone's colour; anything
                        // else, including a NaN exit when nothing was found, takes the lower
                        // zone's colour.
                        if (touchedCandlesInfo.HitToPrice > ControlPoints[0].Y)
                        {
                            using (SolidBrush b = new SolidBrush(Color.FromArgb(alpha, (PositionType == PositionObject.LongPosition) ? Pens[1].Color : Pens[0].Color)))
                                g.FillPath(b, path);
                        }
                        else
                        {
                            using (SolidBrush b = new SolidBrush(Color.FromArgb(alpha, (PositionType == PositionObject.LongPosition) ? Pens[0].Color : Pens[1].Color)))
                                g.FillPath(b, path);
                        }

                        // Only the middle box gets an outline, in the font's text colour.
                        using (Pen p = new Pen(ObjectFont.TextBrush.Color))
                            g.DrawPath(p, path);
                        break;
                    case VerticalAlignment.Bottom:
                        // Matches the lower zone: stop colour for long, target colour for short.
                        using (SolidBrush b = new SolidBrush(Color.FromArgb(alpha, (PositionType == PositionObject.LongPosition) ? Pens[0].Color : Pens[1].Color)))
                            g.FillPath(b, path);
                        break;
                }
            }
            // Lines
            string text = string.Join(Environment.NewLine, new List<string>(dicLinesText.Values).ToArray());
            ObjectFont.DrawString(text, g, rect);
        }

        /// <summary>
        /// Returns both width and height of one line in the object's text font.
        /// </summary>
        private SizeF GetLineWidth(Graphics g, string line)
        {
            return g.MeasureString(line, ObjectFont.TextFont);
        }
        #endregion

        #region Results

        /// <summary>
        /// Check if stop loss or target has been reached
        /// </summary>
        private string GetPLStatus(TouchedCandlesInfo touchedCandlesInfo)
        {
            // Reports the target label only when the end came from touching the target side after
            // the entry time.
            if (!(touchedCandlesInfo.HitFromIndex == -1 || touchedCandlesInfo.HitToIndex == -1) && touchedCandlesInfo.HitToTime > touchedCandlesInfo.HitFromTime /*Time is more than the start date*/
                && touchedCandlesInfo.HitToPrice == (PositionType == PositionObject.LongPosition ? ControlPoints[2].Y : ControlPoints[3].Y))
            {
                // Exact equality works because GetTouchedCandles stores the level's own control
                // point price when a level is touched; an exit at a candle's close gets this label
                // only if it equals that level exactly.
                return StringUtils.ArabizingFormText("Target", 4);
            }
            // Every other case, including no entry candle or an exit on the other level, gets the
            // stop label.
            return StringUtils.ArabizingFormText("Stop", 5);
        }

        /// <summary>
        /// Signed move from entry to exit in the trade's direction: entry 100 and exit 110 give 10
        /// for long and -10 for short; a NaN exit price gives NaN.
        /// </summary>
        private double GetPLValue(TouchedCandlesInfo touchedCandlesInfo)
        {
            if (PositionType == PositionObject.LongPosition) { return touchedCandlesInfo.HitToPrice - ControlPoints[0].Y; }
            else { return ControlPoints[0].Y - touchedCandlesInfo.HitToPrice; }
        }

        #endregion

        #region Utils
        /// <summary>
        /// Finds the entry candle and the exit in the chart data between the entry time and the
        /// right end.
        /// </summary>
        private TouchedCandlesInfo GetTouchedCandles()
        {
            TouchedCandlesInfo retInfo = new TouchedCandlesInfo();
            // -1 indexes and NaN times and prices mean not found, which the drawing and result
            // code test for.
            retInfo.FromIndex = -1;
            retInfo.ToIndex = -1;
            retInfo.HitFromIndex = -1;
            retInfo.HitToIndex = -1;
            retInfo.HitFromPrice = double.NaN;
            retInfo.HitToPrice = double.NaN;
            retInfo.HitFromTime = double.NaN;
            retInfo.HitToTime = double.NaN;

            #region Getting last info from array
            int lstInfoIndex = -1;//we cant assume that self.DateArray.Length-1 will continue to have a value
            // With closes [5, 6, NaN, NaN] the scan stops at index 1, so later clamping lands on a
            // candle that has data.
            for (int i = this.Area.DataProvider["Close"].Length - 1; i >= 0; i--)
            {
                if (!double.IsNaN(this.Area.DataProvider["Close"][i]))
                {
                    lstInfoIndex = i;
                    break;
                }
            }
            #endregion
            retInfo.FromIndex = this.Area.Parent.DateToIndex(this.ControlPoints[0].X);
            // An entry or right end beyond the last real candle is clamped onto it.
            if (retInfo.FromIndex > lstInfoIndex) retInfo.FromIndex = lstInfoIndex;

            retInfo.ToIndex = this.Area.Parent.DateToIndex(this.ControlPoints[1].X);
            if (retInfo.ToIndex > lstInfoIndex)
                retInfo.ToIndex = lstInfoIndex;


            //sort to get (from-to) independently of the magnetics
            int From = Math.Min(retInfo.FromIndex, retInfo.ToIndex);
            int To = Math.Max(retInfo.FromIndex, retInfo.ToIndex);
            // Sorting lets the scan work when the right end lies left of the entry; if either
            // index is -1, as when no close is valid, the not-found result is returned.
            if (From == -1 || To == -1) return retInfo;

            // The entry price is the entry control point's; the loop finds the first candle from
            // From up to, but not including, To whose low-to-high range contains it.
            retInfo.HitFromPrice = ControlPoints[0].Y;
            for (int i = From; i < To; i++)
            {
                if (this.Area.DataProvider["High"][i] >= this.ControlPoints[0].Y && this.Area.DataProvider["Low"][i] <= this.ControlPoints[0].Y)
                {//this candle has in the middle of it the open price
                    retInfo.HitFromIndex = i;
                    retInfo.HitFromTime = this.Area.DataProvider["Date"][i];
                    break;
                }
            }
            // The default exit is candle To, priced at the close of the candle at ToIndex; the
            // loop below replaces it when a level is touched first.
            retInfo.HitToIndex = To;
            retInfo.HitToTime = this.Area.DataProvider["Date"][To];
            retInfo.HitToPrice = this.Area.DataProvider["Close"][retInfo.ToIndex];

            //get if the lower price was hit or is there still a > this close price
            for (int i = retInfo.HitFromIndex + 1; i < To; i++)// just after the close since it is where the candle reached
            {
                // The upper level takes precedence: a candle spanning both levels counts as
                // touching the upper one. If no entry candle was found the loop starts at 0, but
                // the date test against a NaN entry time is always false, so the default exit
                // stays.
                bool isUpHits = this.Area.DataProvider["High"][i] >= this.ControlPoints[2].Y && this.Area.DataProvider["Low"][i] <= this.ControlPoints[2].Y;
                bool isLowHits = !isUpHits && this.Area.DataProvider["High"][i] >= this.ControlPoints[3].Y && this.Area.DataProvider["Low"][i] <= this.ControlPoints[3].Y;
                if (this.Area.DataProvider["Date"][i] > retInfo.HitFromTime && (isUpHits || isLowHits))
                {//The date is after the start and the price has touched one of the sides
                    // The first touching candle after the entry becomes the exit, priced exactly
                    // at the touched level.
                    retInfo.HitToIndex = i;
                    retInfo.HitToTime = this.Area.DataProvider["Date"][i];
                    retInfo.HitToPrice = isUpHits ? ControlPoints[2].Y : ControlPoints[3].Y;
                    break;
                }
            }

            return retInfo;
        }
        #endregion


        #region Abstract Implementation

        /// <summary>
        /// Tests only the three horizontal lines from the last Draw, with a tolerance of 7 passed
        /// to InLineSegment; clicks inside the shaded zones or text boxes do not hit the object.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            // Ouline up and down
            PointF[] line1 = new PointF[2];
            line1[0] = _Points[2];
            line1[1] = new PointF(_Points[1].X, _Points[2].Y);
            if (this.InLineSegment(X, Y, line1[0], line1[1], 7))
                return true;

            PointF[] line2 = new PointF[2];
            line2[0] = _Points[0];
            line2[1] = _Points[1];
            if (this.InLineSegment(X, Y, line2[0], line2[1], 7))
                return true;

            PointF[] line3 = new PointF[2];
            line3[0] = _Points[3];
            line3[1] = new PointF(_Points[1].X, _Points[3].Y);
            if (this.InLineSegment(X, Y, line3[0], line3[1], 7))
                return true;

            return false;
        }

        public override RectangleF GetMaxRect()
        {
            return this.Area.Rect;
        }
        #endregion

        /// <summary>
        /// Result of GetTouchedCandles: FromIndex and ToIndex are the candle indexes of the entry
        /// and the right end, clamped to the last valid close, and the Hit fields describe the
        /// entry candle and the exit, with -1 and NaN for not found; times are values from the Date
        /// series.
        /// </summary>
        private struct TouchedCandlesInfo
        {
            public int FromIndex;
            public int ToIndex;
            public int HitFromIndex;
            public int HitToIndex;
            public double HitFromTime;
            public double HitToTime;
            public double HitFromPrice;
            public double HitToPrice;
        }
    }
}
