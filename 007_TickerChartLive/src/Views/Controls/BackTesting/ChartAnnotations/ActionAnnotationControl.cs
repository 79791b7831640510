/*
 * Draws back-testing strategy actions on the chart's main area. Each action becomes a translucent
 * rectangle from its entry point to its exit point, plus a small round button centred under it
 * near the bottom of the area. SetActions rebuilds the two parallel lists, and every native paint
 * redraws them and recomputes each button's pixel position. The mouse handlers send hover and
 * click to the buttons. A click makes one button current, may zoom in, and opens a shared tooltip
 * whose Paint handler lists that action's details, resizes the tooltip and places it next to the
 * button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ChartControl4;
using ChartControl4.Views.ToolTips;
using Common;
using Common.ServerLogger;
using FenvoVo.ToolTips;
using TickerChartDocking.Docking;
using TickerChartLib;
using TickerChartLib.DataProvider;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Shapes;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.BackTesting;
using ObtaRia;
using BackTestingParser = Common.FormattingValuesUtilsForLive;
namespace TickerChartLive.Views.Controls.BackTesting.ChartAnnotations
{
    /// <summary>
    /// Owns one rectangle and one button per strategy action, and keeps them in sync with the chart
    /// through the chart control's paint and mouse events.
    /// </summary>
    public class ActionAnnotationControl
    {
        private ChartControl4.TickerChartChartControl _ChartControl;

        /// <summary>
        /// Parallel to _CircularButtons: index i in both lists describes the same action.
        /// SetActions adds them in pairs and Render indexes both with the same i, so their counts
        /// must stay equal.
        /// </summary>
        private List<RectangleObject> _Rectangles;
        private List<ExCircularButton> _CircularButtons;
        /// <summary>
        /// The clicked (selected) button, or null when none is selected. cButton_Click sets it and
        /// MouseUp clears it when a release lands outside it. DrawHighlight, the tooltip Paint
        /// handler and the placement handler all read it.
        /// </summary>
        private ExCircularButton _CurCircularButton;

        // TEXTS
        private string _EntryTimeText;
        private string _ExitTimeText;
        private string _EntryPriceText;
        private string _ExitPriceText;
        private string _ProfitText;
        private string _ChangePctText;
        private string _ReasonText;

        // FONTS
        private Font _WhiteFont;
        /// <summary>
        /// Created lazily by GetSF and then reused for every measure and draw call in the tooltip.
        /// </summary>
        private StringFormat _SF;

        /// <summary>
        /// Translates the labels once here so the tooltip Paint handler does not translate them on
        /// every repaint. The font is also read from the current theme only once, at construction.
        /// </summary>
        public ActionAnnotationControl(ChartControl4.TickerChartChartControl chartControl)
        {
            _Rectangles = new List<RectangleObject>();
            _CircularButtons = new List<ExCircularButton>();

            _EntryTimeText = TcTextTranslation.ArabizingFormText("Entry Time", 15);
            _ExitTimeText = TcTextTranslation.ArabizingFormText("Exit Time", 16);
            _EntryPriceText = TcTextTranslation.ArabizingFormText("Entry Price", 17);
            _ExitPriceText = TcTextTranslation.ArabizingFormText("Exit Price", 18);
            _ProfitText = TcTextTranslation.ArabizingFormText("Profit", 3);
            _ChangePctText = TcTextTranslation.ArabizingFormText("Chg %", 26);
            _ReasonText = TcTextTranslation.ArabizingFormText("Reason", 25);

            _WhiteFont = ObtaRia.Main.CurrentTheme.XXSmallFont.NonResizableFont;

            _ChartControl = chartControl;
            // NativePaint drives Render; MouseMove and MouseUp forward pointer activity to the
            // buttons.
            _ChartControl.ChartWinControl1.NativePaint += ChartWinControl1_NativePaint;
            _ChartControl.ChartWinControl1.MouseMove += ChartWinControl1_MouseMove;
            _ChartControl.ChartWinControl1.MouseUp += ChartWinControl1_MouseUp;
        }

        /// <summary>
        /// Works in two passes. The first pass handles a button that is already clicked: a release
        /// inside it keeps the selection and reopens the tooltip if it is hidden, and a release
        /// elsewhere deselects it. Because this runs before the second pass, the old selection is
        /// cleared before a new click is processed. The second pass lets the buttons handle the
        /// release. If none does, the tooltip is closed.
        /// </summary>
        private void ChartWinControl1_MouseUp(object sender, MouseEventArgs e)
        {
            foreach (var curCircularButton in _CircularButtons)
            {
                if ( curCircularButton.IsClicked )
                {
                    RectangleF r = curCircularButton.ClientRect;
                    if ( r.Contains(e.Location) )
                    {
                        if ( !ToolTipService.Instance.IsToolTipVisible(ToolTipType.StrategyActionTip) ) 
                            ShowToolTip();
                        return;
                    }

                    // IsClicked must be false before cButton_MouseLeave runs, otherwise that
                    // handler returns early and the alpha is never set back to 0.4.
                    curCircularButton.IsClicked = false;
                    _CurCircularButton = null;
                    cButton_MouseLeave(curCircularButton, null);
                }
            }

            foreach (var curCircularButton in _CircularButtons)
            {
                // Stops at the first button that reports it handled the release, so overlapping
                // buttons cannot both react.
                if ( curCircularButton.MouseUp(e) )
                {
                    // In quant mode, logs a click event chosen by the exact type of the active
                    // dock panel. Subclasses do not match these comparisons, and an unlisted panel
                    // type logs nothing.
                    if (GlobalFlags.IsQuant)
                    {
                    DockPanel curDP = StrategyBackTestingDialog.Instance.GetActiveDockPanel();
                    if (curDP.GetType() == typeof(StrategiesPerformanceDockPanelControl))
                        ServerLogger.Instance.LogAction(ServerLogMessageType.StrategiesPerformanceDockPanelControl_RecordClicked, "", "");
                    else if (curDP.GetType() == typeof(CompanyPerformanceDockPanelControl))
                        ServerLogger.Instance.LogAction(ServerLogMessageType.CompanyPerformanceDockPanelControl_RecordClicked, "", "");
                    else if (curDP.GetType() == typeof(ChartDockPanelControl))
                        ServerLogger.Instance.LogAction(ServerLogMessageType.StrategyChartDockPanelControl_ActionClicked, "", "");
                    else if (curDP.GetType() == typeof(StrategyHistoryDockPanelControl))
                        ServerLogger.Instance.LogAction(ServerLogMessageType.StrategyHistoryDockPanelControl_ActionClicked, "", "");
                    else if (curDP.GetType() == typeof(StrategyWatchDockPaneControl))
                        ServerLogger.Instance.LogAction(ServerLogMessageType.StrategyWatchDockPaneControl_StrategyClicked, "", "");
                    }

                    // Returning here skips the tooltip close below, which is meant only for
                    // releases that hit no button.
                    return;
                }
            }

            // close tooltip if it is visible and nothing was clicked ..
            if ( ToolTipService.Instance.IsToolTipVisible(ToolTipType.StrategyActionTip) )
                StrategyActionsToolTip.Instance.Close();
        }

        /// <summary>
        /// Buttons after the first one whose MouseMove returns true do not receive this move event.
        /// </summary>
        private void ChartWinControl1_MouseMove(object sender, MouseEventArgs e)
        {
            foreach (var curCircularButton in _CircularButtons)
            {
                if ( curCircularButton.MouseMove(e) )
                    break;
            }
        }

        /// <summary>
        /// Annotations are redrawn on top of every chart paint. A visible tooltip is invalidated as
        /// well, so its layout follows scrolling and zooming.
        /// </summary>
        private void ChartWinControl1_NativePaint(object sender, NativePaintArgs e)
        {
            Render(e.Graphics, _ChartControl.ChartWinControl1.Chart.MainArea);
            // update tooltip ..
            if ( ToolTipService.Instance.IsToolTipVisible(ToolTipType.StrategyActionTip) )
                StrategyActionsToolTip.Instance.Invalidate();
        }

        /// <summary>
        /// Saves the smoothing mode, turns it off while drawing, and restores it afterwards.
        /// Drawing is clipped to the area minus the Y axis width: for example, an area 800 pixels
        /// wide with a 60-pixel axis clips to 740 pixels starting at area.Rect.X.
        /// </summary>
        public void Render(Graphics g, FormulaArea area)
        {
            var smoothingMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.None;

            var dp = area.DataProvider;
            g.SetClip(new RectangleF(area.Rect.X, area.Rect.Y, area.Rect.Width - area.AxisY.Width, area.Rect.Height));

            object priceDataO = dp["PriceDataO"];
            object priceDataH = dp["PriceDataH"];
            object priceDataL = dp["PriceDataL"];
            object priceDataC = dp["PriceDataC"];
            object dateTime = dp["DateTime"];
            
            // The count comes from _Rectangles, but _CircularButtons is indexed with the same i,
            // which relies on both lists having the same length.
            for ( int i = 0; i < _Rectangles.Count; i++ )
            {
                _Rectangles[i].Draw(g);
                // The button position is recomputed on every paint from the rectangle's control
                // points, because scrolling or zooming changes their pixel coordinates.
                UpdateCircularButtonLocation(_CircularButtons[i], _Rectangles[i]);
                _CircularButtons[i].Draw(g);

                // Only the selected button gets the dashed connector lines.
                if ( _CurCircularButton != null && _CircularButtons[i] == _CurCircularButton )
                {
                    var rec = _Rectangles[i];
                    DrawHighlight(g, rec, ref area);
                }
            }

            g.ResetClip();
            g.SmoothingMode = smoothingMode;
        }

        /// <summary>
        /// Draws two dashed vertical lines at the button's horizontal centre: one from the top of
        /// the area down to the rectangle's top, and one from the rectangle's bottom down to the
        /// button. The colour is the button's BackColor with alpha Alpha*255 truncated, so 0.7
        /// gives 178. The dash pattern is 4 units on and 2 off.
        /// </summary>
        private void DrawHighlight(Graphics g, RectangleObject highlightRectangle, ref FormulaArea area)
        {   
            Color backColor = Main.CurrentTheme.Chart_ToolTip_BackColor;
            Color foreColor = Main.CurrentTheme.Chart_ToolTip_ForeColor;
            Font fnt = Main.CurrentTheme.XXSmallFont.NonResizableFont;
            Color borderColor = Main.CurrentTheme.Chart_ToolTip_BorderColor;

            using ( Pen hPen = new Pen(Color.FromArgb((int)(_CurCircularButton.Alpha*255), _CurCircularButton.BackColor)) )
            {                
                hPen.DashStyle = DashStyle.Dash;
                hPen.DashPattern = new float[] {4, 2};

                // GetMaxRect supplies the vertical extent used for the gap between the two lines.
                RectangleF bounds = highlightRectangle.GetMaxRect();

                // 1
                g.DrawLine(hPen, _CurCircularButton.ClientRect.X + _CurCircularButton.ClientRect.Width/2, area.Rect.Y, _CurCircularButton.ClientRect.X + _CurCircularButton.ClientRect.Width/2, bounds.Y);
                
                // 2
                g.DrawLine(hPen, _CurCircularButton.ClientRect.X + _CurCircularButton.ClientRect.Width/2, bounds.Y + bounds.Height, _CurCircularButton.ClientRect.X + _CurCircularButton.ClientRect.Width/2, _CurCircularButton.ActualRectangle().Y);
            }       
        }

        /// <summary>
        /// Converts both control points (X stored as an OA date, Y as a price) to pixels through
        /// the area's parent. The button is centred horizontally between the entry and exit X
        /// positions and placed above the bottom of the area. Example: area Y 0 and height 400,
        /// button 16x16, visible X axis 20 high, entry X 100 and exit X 200 give a top of
        /// 400-16-20-5 = 359 and a left of 100+50-8 = 142.
        /// </summary>
        private void UpdateCircularButtonLocation(ExCircularButton curCircularButton, RectangleObject curRectangle)
        {
            var entryPoint = curRectangle.Area.Parent.GetPointAt(curRectangle.ControlPoints[0].X.ParseOADate(), curRectangle.ControlPoints[0].Y);
            
            var exitPoint = curRectangle.Area.Parent.GetPointAt(curRectangle.ControlPoints[1].X.ParseOADate(), curRectangle.ControlPoints[1].Y);

            float y = curRectangle.Area.Rect.Y + curRectangle.Area.Rect.Height - curCircularButton.MinHeight ;
            // A hidden X axis takes no space, so the button then sits just 5 pixels above the
            // area's bottom edge.
            int axisH = curRectangle.Area.AxisX.Visible ? curRectangle.Area.AxisX.Height : 0;
            float height = y - axisH - 5;

            curCircularButton.ClientRect = new RectangleF(entryPoint.X + (exitPoint.X - entryPoint.X) / 2f - (curCircularButton.MinWidth/2f), height, curCircularButton.MinWidth, curCircularButton.MinHeight);

            // ActionRect is the trade's pixel box: left at the entry X, top at the smaller (higher
            // on screen) of the two Y values, and width and height taken as absolute differences.
            // The tooltip placement code uses it to avoid covering the trade.
            curCircularButton.ActionRect = new Rectangle((int)entryPoint.X, (int)Math.Min(entryPoint.Y, exitPoint.Y), (int)Math.Abs(exitPoint.X - entryPoint.X), (int)Math.Abs(exitPoint.Y - entryPoint.Y));
        }

        /// <summary>
        /// Replaces every annotation with one rectangle and one button per action; an empty list
        /// removes them all. The chart is refreshed right after clearing so the old annotations
        /// vanish, then a redraw is requested once the new pairs exist.
        /// </summary>
        public void SetActions(List<cls_StrategyAction_Info> lstActions)
        {
            _Rectangles.Clear();
            _CircularButtons.Clear();

            _ChartControl.Refresh();

            for (int i = 0; i < lstActions.Count; i++ )
            {
                var curRec = CreateRectangle(lstActions[i]);
                var curCB = CreateCircularButton(lstActions[i]);

                _Rectangles.Add(curRec);
                _CircularButtons.Add(curCB);
            }

            _ChartControl.ChartNeedRedraw();
        }

        /// <summary>
        /// The rectangle's corners are entry (time, price) and exit (time, price). It gets alpha 80
        /// and is attached to the main area and to the technical drawings object manager.
        /// </summary>
        private RectangleObject CreateRectangle(cls_StrategyAction_Info actionInfo)
        {
            var rectangle = new RectangleObject();

            rectangle.ControlPoints[0] = new ObjectPoint( actionInfo.EntryTime.ToOADate() , actionInfo.EntryPrice );
            rectangle.ControlPoints[1] = new ObjectPoint( actionInfo.ExitTime.ToOADate() , actionInfo.ExitPrice );

            rectangle.Brush.Alpha = 80;
            // Only a strictly positive profit takes the up colour; zero or negative profit takes
            // the down colour.
            if (actionInfo.Profit > 0)
            {
                rectangle.Brush.Color = Main.CurrentTheme.Grid_Price_Up_FontColor;
                rectangle.LinePen.Color = Main.CurrentTheme.Grid_Price_Up_FontColor;
            }
            else
            {
                rectangle.Brush.Color = Main.CurrentTheme.Grid_Price_Down_FontColor;
                rectangle.LinePen.Color = Main.CurrentTheme.Grid_Price_Down_FontColor;
            }

            rectangle.AreaID = _ChartControl.ChartWinControl1.Chart.MainArea.AreaID;

            rectangle.SetObjectManager(_ChartControl.TickerChartControl_TechnicalDrawings.ObjectManager);

            return rectangle;
        }

        /// <summary>
        /// Builds a 16x16 button whose letter comes from the exit stop. Its alpha is 0.4 at rest
        /// and 0.7 on hover. It uses the same profit-based colours as CreateRectangle so the button
        /// matches its rectangle.
        /// </summary>
        private ExCircularButton CreateCircularButton(cls_StrategyAction_Info actionInfo)
        {
            var x = new ExCircularButton(_ChartControl.ChartWinControl1);

            x.ActionInfo = actionInfo;

            x.BorderWidth = 2;
            x.MinWidth = 16;
            x.MinHeight = 16;

            // Hover and click are handled by this class, and these handlers also request the chart
            // redraws.
            x.MouseEnter += cButton_MouseEnter;
            x.MouseLeave += cButton_MouseLeave;
            x.Click += cButton_Click;
            x.Text = cls_StrategyBackTesting_Operation.Instance.GetActionStopLetter(actionInfo.ExitStop);
            x.Alpha = 0.4;
            x.HoverAlpha = 0.7;
            
            if (actionInfo.Profit > 0)
            {
                x.BackColor = Main.CurrentTheme.Grid_Price_Up_FontColor;
                x.BorderColor = Main.CurrentTheme.Grid_Price_Up_FontColor;
                x.BorderColor = Main.CurrentTheme.Grid_Price_Up_FontColor;
            }
            else
            {
                x.BackColor = Main.CurrentTheme.Grid_Price_Down_FontColor;
                x.BorderColor = Main.CurrentTheme.Grid_Price_Down_FontColor;
                x.BorderColor = Main.CurrentTheme.Grid_Price_Down_FontColor;
            }

            return x;
        }

        /// <summary>
        /// The chart redraw is needed as well as the button's own ReDraw, because the button is
        /// painted inside the chart's Render pass.
        /// </summary>
        private void cButton_MouseEnter(object sender, EventArgs e)
        {
            ((ExCircularButton)sender).Alpha = 0.7;
            ((ExCircularButton)sender).ReDraw();
            _ChartControl.ChartNeedRedraw();
        }

        /// <summary>
        /// Restores the resting alpha of 0.4, except for a clicked button, which keeps its
        /// highlighted alpha.
        /// </summary>
        private void cButton_MouseLeave(object sender, EventArgs e)
        {
            // just in case, because most of the time cButton_MouseLeave is called after clicked and it sets it to false back ..
            if ( ((ExCircularButton)sender).IsClicked )
            {
                _ChartControl.ChartNeedRedraw();
                return;
            }

            ((ExCircularButton)sender).Alpha = 0.4;
            ((ExCircularButton)sender).ReDraw();
            _ChartControl.ChartNeedRedraw();
        }

        /// <summary>
        /// Marks the button as clicked and current and brightens it. If it has no ActionInfo, it
        /// stops before zooming or showing the tooltip.
        /// </summary>
        private void cButton_Click(object sender, EventArgs e)
        {
            var asCircuralButton = sender as ExCircularButton;
            if ( asCircuralButton == null)
                return;

            asCircuralButton.IsClicked = true;
            _CurCircularButton = (ExCircularButton)sender;
            
            ((ExCircularButton)sender).Alpha = 0.7;
            ((ExCircularButton)sender).ReDraw();


            if ( asCircuralButton.ActionInfo == null)
                return;

            var entryIdx = _ChartControl.ChartWinControl1.Chart.DateToIndex(asCircuralButton.ActionInfo.EntryTime);
            var exitIdx = _ChartControl.ChartWinControl1.Chart.DateToIndex(asCircuralButton.ActionInfo.ExitTime);
            
            var visibleBarsDiff = 100;

            // When bars are narrower than 5 pixels, zooms to the entry bar with a range of 100
            // candles so the trade becomes readable before the tooltip opens.
            if ( _ChartControl.ChartWinControl1.Chart.ColumnWidth < 5 )
                _ChartControl.TickerChartControl_Zoom.ZoomToBarWithCandleRange(entryIdx, visibleBarsDiff);
            
            var asd = _ChartControl.ChartWinControl1.Chart.ColumnWidth;
            
            _ChartControl.Refresh();
            ShowToolTip();
        }

        /// <summary>
        /// Removing each handler before adding it keeps repeated calls from stacking duplicate
        /// subscriptions on the singleton tooltip. The strategy pattern tooltip is hidden first.
        /// The tooltip is shown at the chart's screen origin, and its real position is set by the
        /// location handler, which Paint calls again after sizing.
        /// </summary>
        private void ShowToolTip()
        {
            StrategyActionsToolTip.Instance.Paint -= StrategyActionsToolTip_Paint;
            StrategyActionsToolTip.Instance.Paint += StrategyActionsToolTip_Paint;
      
            StrategyActionsToolTip.Instance.ToolTipCustomLocationRequested -= StrategyActionsToolTip_CustomLocationRequested;
            StrategyActionsToolTip.Instance.ToolTipCustomLocationRequested += StrategyActionsToolTip_CustomLocationRequested;

            StrategyActionsToolTip.Instance.TickerChartControl = _ChartControl;
            ToolTipService.Instance.Hide(ToolTipType.StrategyPatternTip);
            ToolTipService.Instance.Show(StrategyActionsToolTip.Instance, _ChartControl, _ChartControl.PointToScreen(new Point(0, 0)));
            
            StrategyActionsToolTip.Instance.Invalidate();
        }

        /// <summary>
        /// By default the tooltip goes 10 pixels to the left of the button, with its bottom 2
        /// pixels above the button's top (Bottom - Height - button height = button top - tooltip
        /// height - 2). When the action's left edge is closer to the chart's left side than the
        /// tooltip width plus 10, drawOnLeft is true and the tooltip goes to the right of the
        /// button instead.
        /// </summary>
        private void StrategyActionsToolTip_CustomLocationRequested(Control parent, Rectangle curBounds)
        {
            Point iconLocation = _CurCircularButton.ActionRect.Location;
            bool drawOnLeft = (iconLocation.X < StrategyActionsToolTip.Instance.Width + 10);

            var cRectInScreen = _ChartControl.ChartWinControl1.RectangleToScreen(Rectangle.Round(_CurCircularButton.ClientRect));
            var aRectInScreen = _ChartControl.ChartWinControl1.RectangleToScreen(_CurCircularButton.ActionRect);
            int itemY = cRectInScreen.Bottom - StrategyActionsToolTip.Instance.Height - cRectInScreen.Height - 2;
            int itemX = cRectInScreen.Left - StrategyActionsToolTip.Instance.Width - 10;
            if ( drawOnLeft )
                itemX = cRectInScreen.Right + 10;

            // the width of the ToolTip visible part is less than its Width ..
            var toCalIntersection = StrategyActionsToolTip.Instance.ClientRectangle;
            // Inflating by 10 grows the width and height by 20. Resetting X and Y afterwards keeps
            // that extra margin only on the right and bottom. For example, a 200x154 client area
            // becomes a 220x174 test box at the proposed position.
            toCalIntersection.Inflate(10, 10);
            toCalIntersection.X = itemX;
            toCalIntersection.Y = itemY;
      
            // If the test box overlaps the trade's screen box, the tooltip is moved horizontally
            // to beyond the whole action rectangle rather than just beyond the button.
            if ( aRectInScreen.IntersectsWith(toCalIntersection) )
            {
                itemX = aRectInScreen.Left - StrategyActionsToolTip.Instance.Width - 10;
                if ( drawOnLeft )
                    itemX = aRectInScreen.Right + 10;
            }

            // The proposed point is finally passed to ReCalculateLocationToScreenBounds along with
            // the tooltip size and the chart's client rectangle.
            StrategyActionsToolTip.Instance.Location = ToolTipService.Instance.ReCalculateLocationToScreenBounds(_ChartControl, StrategyActionsToolTip.Instance.Size, new Point(itemX, itemY), _ChartControl.ChartWinControl1.ClientRectangle);
        }

        /// <summary>
        /// Draws the selected action's details and also sizes the tooltip, so the tooltip's Width
        /// and Height depend on each paint. It does nothing when no button is selected.
        /// </summary>
        private void StrategyActionsToolTip_Paint(object sender, PaintEventArgs e)
        {
            if ( _CurCircularButton == null)
                return;

            // Width and height are reduced by 1 because DrawRectangle covers one pixel beyond the
            // given size, and the border must stay inside the client area.
            Rectangle toolTipBounds = new Rectangle(StrategyActionsToolTip.Instance.ClientRectangle.X, StrategyActionsToolTip.Instance.ClientRectangle.Y, StrategyActionsToolTip.Instance.ClientRectangle.Width - 1, StrategyActionsToolTip.Instance.ClientRectangle.Height - 1);

            using ( Pen p = new Pen(StrategyActionsToolTip.Instance.BorderColor) )
                e.Graphics.DrawRectangle(p, toolTipBounds);


            string dateFormat;
            // Only an interval of "1T" shows date and time; every other interval shows the date
            // alone.
            if ( _CurCircularButton.ActionInfo.Interval == "1T" )
                dateFormat = ConversionUtils.DEFAULT_DATETIME_FORMAT;
            else
                dateFormat = ConversionUtils.DEFAULT_DATE_FORMAT;

            var entryTimeStr = ConversionUtils.ToString(_CurCircularButton.ActionInfo.EntryTime, dateFormat);
            var exitTimeStr = ConversionUtils.ToString(_CurCircularButton.ActionInfo.ExitTime, dateFormat);
            // Both prices are formatted with the LastClose column rules, and profit and change use
            // their own columns, all for the chart's company symbol.
            var entryPriceStr = BackTestingParser.Instance.FormatField(StrategiesTickersGridColInfo.LastClose.ToString(), ConversionUtils.ToString(_CurCircularButton.ActionInfo.EntryPrice), _ChartControl.CompanySymbol);
            var exitPriceStr = BackTestingParser.Instance.FormatField(StrategiesTickersGridColInfo.LastClose.ToString(), ConversionUtils.ToString(_CurCircularButton.ActionInfo.ExitPrice), _ChartControl.CompanySymbol);
            var profitStr = BackTestingParser.Instance.FormatField(StrategiesTickersGridColInfo.Profit.ToString(), ConversionUtils.ToString(_CurCircularButton.ActionInfo.Profit), _ChartControl.CompanySymbol);
            var changePctStr = BackTestingParser.Instance.FormatField(StrategiesTickersGridColInfo.ChangePct.ToString(), ConversionUtils.ToString(_CurCircularButton.ActionInfo.ChangePct), _ChartControl.CompanySymbol);
            var reasonStr = string.Empty;
            // The reason stays empty when the action has no exit stop, and that row is dropped
            // below.
            if ( !string.IsNullOrEmpty(_CurCircularButton.ActionInfo.ExitStop) )
                reasonStr = cls_StrategyBackTesting_Operation.Instance.GetActionStopTranslatedReason(_CurCircularButton.ActionInfo.ExitStop);

            // Each label and each value is measured with the same font and format used to draw it,
            // so the column widths match the drawn text.
            SizeF s_EntryTimeText  = TextUtils.MeasureString(e.Graphics, _EntryTimeText, _WhiteFont, 0, GetSF());
            SizeF s_EntryTimeValue = TextUtils.MeasureString(e.Graphics, entryTimeStr, _WhiteFont, 0, GetSF());

            SizeF s_ExitTimeText   = TextUtils.MeasureString(e.Graphics, _ExitTimeText, _WhiteFont, 0, GetSF());
            SizeF s_ExitTimeValue  = TextUtils.MeasureString(e.Graphics, exitTimeStr, _WhiteFont, 0, GetSF());

            SizeF s_EntryPriceText   = TextUtils.MeasureString(e.Graphics, _EntryPriceText, _WhiteFont, 0, GetSF());
            SizeF s_EntryPriceValue  = TextUtils.MeasureString(e.Graphics, entryPriceStr, _WhiteFont, 0, GetSF());

            SizeF s_ExitPriceText   = TextUtils.MeasureString(e.Graphics, _ExitPriceText, _WhiteFont, 0, GetSF());
            SizeF s_ExitPriceValue  = TextUtils.MeasureString(e.Graphics, exitPriceStr, _WhiteFont, 0, GetSF());

            SizeF s_ProfitText   = TextUtils.MeasureString(e.Graphics, _ProfitText, _WhiteFont, 0, GetSF());
            SizeF s_ProfitValue  = TextUtils.MeasureString(e.Graphics, profitStr, _WhiteFont, 0, GetSF());

            SizeF s_ChangePctText   = TextUtils.MeasureString(e.Graphics, _ChangePctText, _WhiteFont, 0, GetSF());
            SizeF s_ChangePctValue  = TextUtils.MeasureString(e.Graphics, changePctStr, _WhiteFont, 0, GetSF());

            SizeF s_ReasonText   = TextUtils.MeasureString(e.Graphics, _ReasonText, _WhiteFont, 0, GetSF());
            SizeF s_ReasonValue  = TextUtils.MeasureString(e.Graphics, reasonStr, _WhiteFont, 0, GetSF());

            // compute actual width
            int maxTextW = (int)Math.Ceiling(s_EntryTimeText.Width);
            maxTextW = (int)Math.Ceiling(Math.Max(maxTextW, s_ExitTimeText.Width));
            maxTextW = (int)Math.Ceiling(Math.Max(maxTextW, s_EntryPriceText.Width));
            maxTextW = (int)Math.Ceiling(Math.Max(maxTextW, s_ExitPriceText.Width));
            maxTextW = (int)Math.Ceiling(Math.Max(maxTextW, s_ProfitText.Width));
            maxTextW = (int)Math.Ceiling(Math.Max(maxTextW, s_ChangePctText.Width));
            maxTextW = (int)Math.Ceiling(Math.Max(maxTextW, s_ReasonText.Width));

            int maxValueW = (int)Math.Ceiling(s_EntryTimeValue.Width);
            maxValueW = (int)Math.Ceiling(Math.Max(maxValueW, s_ExitTimeValue.Width));
            maxValueW = (int)Math.Ceiling(Math.Max(maxValueW, s_EntryPriceValue.Width));
            maxValueW = (int)Math.Ceiling(Math.Max(maxValueW, s_ExitPriceValue.Width));
            maxValueW = (int)Math.Ceiling(Math.Max(maxValueW, s_ProfitValue.Width));
            maxValueW = (int)Math.Ceiling(Math.Max(maxValueW, s_ChangePctValue.Width));
            maxValueW = (int)Math.Ceiling(Math.Max(maxValueW, s_ReasonValue.Width));

            int xx_text = 5;
            int yy = 5;

            // Width is 5 margin + label column + 10 gap + value column + 5 margin; labels 60 wide
            // and values 80 wide give 160. It is set before the rtl calls below, so the
            // ClientRectangle they receive already has the new width.
            StrategyActionsToolTip.Instance.Width = 5 + maxTextW + 10 + maxValueW + 5;

            var wp = 5 + maxTextW;

            // Rows are 17 pixels high and start every 22 pixels from y 5. After the seven rows yy
            // is 5 + 7*22 = 159, which later becomes the tooltip height.
            Rectangle vEntryTimeText    = new Rectangle(xx_text, yy, wp, 17);     yy += 22;
            Rectangle vExitTimeText     = new Rectangle(xx_text, yy, wp, 17);     yy += 22;
            Rectangle vEntryPriceText   = new Rectangle(xx_text, yy, wp, 17);     yy += 22;
            Rectangle vExitPriceText    = new Rectangle(xx_text, yy, wp, 17);     yy += 22;
            Rectangle vProfitText       = new Rectangle(xx_text, yy, wp, 17);     yy += 22;
            Rectangle vChangePctText    = new Rectangle(xx_text, yy, wp, 17);     yy += 22;
            Rectangle vReasonText       = new Rectangle(xx_text, yy, wp, 17);     yy += 22;

            wp = maxValueW + 5;

            xx_text = 5 + maxTextW + 10;

            // Values sit 2 pixels lower than their labels, except the reason value, which shares
            // its label's Y.
            Rectangle vEntryTimeValue   = new Rectangle(xx_text, vEntryTimeText.Y + 2, wp, 17);
            Rectangle vExitTimeValue    = new Rectangle(xx_text, vExitTimeText.Y + 2, wp, 17);
            Rectangle vEntryPriceValue  = new Rectangle(xx_text, vEntryPriceText.Y + 2, wp, 17);
            Rectangle vExitPriceValue   = new Rectangle(xx_text, vExitPriceText.Y + 2, wp, 17);
            Rectangle vProfitValue      = new Rectangle(xx_text, vProfitText.Y + 2, wp, 17);
            Rectangle vChangePctValue   = new Rectangle(xx_text, vChangePctText.Y + 2, wp, 17);
            Rectangle vReasonValue      = new Rectangle(xx_text, vReasonText.Y, wp, 17);

            // The layout above is built left to right. Every rectangle is then passed through
            // DrawingUtils.rtl with the Arabic flag and the tooltip bounds.
            vEntryTimeText    = DrawingUtils.rtl(GlobalFlags.IsArabic, vEntryTimeText, StrategyActionsToolTip.Instance.ClientRectangle);
            vExitTimeText     = DrawingUtils.rtl(GlobalFlags.IsArabic, vExitTimeText, StrategyActionsToolTip.Instance.ClientRectangle);
            vEntryPriceText   = DrawingUtils.rtl(GlobalFlags.IsArabic, vEntryPriceText, StrategyActionsToolTip.Instance.ClientRectangle);
            vExitPriceText    = DrawingUtils.rtl(GlobalFlags.IsArabic, vExitPriceText, StrategyActionsToolTip.Instance.ClientRectangle);
            vProfitText       = DrawingUtils.rtl(GlobalFlags.IsArabic, vProfitText, StrategyActionsToolTip.Instance.ClientRectangle);
            vChangePctText    = DrawingUtils.rtl(GlobalFlags.IsArabic, vChangePctText, StrategyActionsToolTip.Instance.ClientRectangle);
            vReasonText       = DrawingUtils.rtl(GlobalFlags.IsArabic, vReasonText, StrategyActionsToolTip.Instance.ClientRectangle);

            vEntryTimeValue   = DrawingUtils.rtl(GlobalFlags.IsArabic, vEntryTimeValue, StrategyActionsToolTip.Instance.ClientRectangle);
            vExitTimeValue    = DrawingUtils.rtl(GlobalFlags.IsArabic, vExitTimeValue, StrategyActionsToolTip.Instance.ClientRectangle);
            vEntryPriceValue  = DrawingUtils.rtl(GlobalFlags.IsArabic, vEntryPriceValue, StrategyActionsToolTip.Instance.ClientRectangle);
            vExitPriceValue   = DrawingUtils.rtl(GlobalFlags.IsArabic, vExitPriceValue, StrategyActionsToolTip.Instance.ClientRectangle);
            vProfitValue      = DrawingUtils.rtl(GlobalFlags.IsArabic, vProfitValue, StrategyActionsToolTip.Instance.ClientRectangle);
            vChangePctValue   = DrawingUtils.rtl(GlobalFlags.IsArabic, vChangePctValue, StrategyActionsToolTip.Instance.ClientRectangle);
            vReasonValue      = DrawingUtils.rtl(GlobalFlags.IsArabic, vReasonValue, StrategyActionsToolTip.Instance.ClientRectangle);

            using (SolidBrush brush = new SolidBrush(Main.CurrentTheme.Pattern_Match_TextColor))
            {
                TextUtils.DrawString(e.Graphics, _EntryTimeText, _WhiteFont, brush, vEntryTimeText, GetSF());
                TextUtils.DrawString(e.Graphics, entryTimeStr, _WhiteFont, brush, vEntryTimeValue, GetSF());

                TextUtils.DrawString(e.Graphics, _ExitTimeText, _WhiteFont, brush, vExitTimeText, GetSF());
                TextUtils.DrawString(e.Graphics, exitTimeStr, _WhiteFont, brush, vExitTimeValue, GetSF());

                TextUtils.DrawString(e.Graphics, _EntryPriceText, _WhiteFont, brush, vEntryPriceText, GetSF());
                TextUtils.DrawString(e.Graphics, entryPriceStr, _WhiteFont, brush, vEntryPriceValue, GetSF());

                TextUtils.DrawString(e.Graphics, _ExitPriceText, _WhiteFont, brush, vExitPriceText, GetSF());
                TextUtils.DrawString(e.Graphics, exitPriceStr, _WhiteFont, brush, vExitPriceValue, GetSF());

                TextUtils.DrawString(e.Graphics, _ProfitText, _WhiteFont, brush, vProfitText, GetSF());

                TextUtils.DrawString(e.Graphics, _ChangePctText, _WhiteFont, brush, vChangePctText, GetSF());
            
                // Profit and change values are drawn in the button's BackColor, which is the
                // theme's up or down colour chosen from the profit sign.
                using (var textBrush = new SolidBrush(_CurCircularButton.BackColor))
                {
                    TextUtils.DrawString(e.Graphics, profitStr, _WhiteFont, textBrush, vProfitValue, GetSF());
                    TextUtils.DrawString(e.Graphics, changePctStr, _WhiteFont, textBrush, vChangePctValue, GetSF());
                }

                // Without a reason the last row is not drawn and its 22 pixels are removed, so the
                // height drops from 159 to 137.
                if ( !string.IsNullOrEmpty(reasonStr) )
                {
                    TextUtils.DrawString(e.Graphics, _ReasonText, _WhiteFont, brush, vReasonText, GetSF());
                    TextUtils.DrawString(e.Graphics, reasonStr, _WhiteFont, brush, vReasonValue, GetSF());
                }
                else
                    yy -= 22;
            }
            
            // Setting the height here, together with the width above, changes the tooltip size
            // during its own paint, so placement must be recomputed afterwards.
            StrategyActionsToolTip.Instance.Height = yy;
            
            // force recalculation of location because width/height may be changed, hence we need to ensure proper displaying of tool tip ..
            StrategyActionsToolTip_CustomLocationRequested(_ChartControl, Rectangle.Round(_CurCircularButton.ActualRectangle()));
        }

        /// <summary>
        /// Builds the format once with no wrapping, trailing spaces measured and near alignment.
        /// The right-to-left flag is read only on that first call, so a later change to IsArabic
        /// does not affect this format.
        /// </summary>
        private StringFormat GetSF()
        {
            if ( _SF == null )
            {
                _SF = new StringFormat();
                _SF.Alignment = StringAlignment.Near;
                _SF.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.MeasureTrailingSpaces | (GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft : 0);
            }
            return _SF;
        }
    }
}
