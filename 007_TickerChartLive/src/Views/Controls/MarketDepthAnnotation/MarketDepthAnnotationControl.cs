/*
 * Draws a market-depth ladder of bid and ask bars in a strip added to the right margin of a chart,
 * and keeps it updated from pushed depth messages. The constructor registers with the depth topic
 * service, widens the chart margin and hooks chart, paint, mouse and scrollbar events; Dispose
 * undoes each of these. PushMarketDepthUpdates merges changed levels into _Levels and asks for a
 * redraw, and the NativePaint handler then calls Render to lay out and draw the bars. Mouse moves
 * update hover state and the tooltip, and clicking an overflow circle rescales the Y axis until
 * the next scroll or data reload restores auto-scaling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ChartControl4.Views.ToolTips;
using Common;
using Common.MarketDepth;
using Common.ServerLogger;
using FenvoVo.ToolTips;
using TickerChartLib;
using TickerChartLive.Services.MarketDepth;
using TickerChartLive.Services.MarketDepthAnnotation;
using TickerChartLive.Views.Screens.Chart;
using ObtaRia;

namespace TickerChartLive.Views.Controls.MarketDepthAnnotation
{
    public class MarketDepthAnnotationControl : IDisposable, IMarketDepthSubscriber
    {
        /// <summary>
        /// Pixel width of the depth strip. It is added to the chart's MarginWidth in the
        /// constructor and subtracted in Dispose, so both must use the same value.
        /// </summary>
        private const int MarketDepthAreaWidth = 60;

        public string Symbol { get { return m_ChartScreen == null ? null : m_ChartScreen.CompanySymbol; } }

        private ChartScreen m_ChartScreen = null;
        protected ChartControl4.TickerChartChartControl _ChartControl = null;

        /// <summary>
        /// Holds the Y axis AutoScale setting from before a circle click changed the axis range.
        /// Null means no override is in effect, so only the first click of a series records the
        /// original setting.
        /// </summary>
        private bool? m_Before_AutoScale = null;

        /// <summary>
        /// The bar currently under the mouse, or null. It is compared with the newly hit bar on
        /// each move so hover flags change only on a transition.
        /// </summary>
        private MarketDepthAnnotationBar m_HighlightedBar = null;

        /// <summary>
        /// Depth levels keyed by integer level id. Render and the height calculation walk them in
        /// key order, so that order decides which bar is stacked next to which.
        /// </summary>
        protected SortedList<int, MarketDepthAnnotationLevelInfo> _Levels = new SortedList<int, MarketDepthAnnotationLevelInfo>();

        /// <summary>
        /// Upper limit in pixels for a bar's height; Render also shrinks the usable area by this
        /// plus 4 on top and bottom.
        /// </summary>
        protected readonly float _BarMaxHeight = 16f;

        /// <summary>
        /// Markers drawn at the edge of the strip when more bid or ask bars exist than fit
        /// vertically; clicking one zooms the axis to show all levels.
        /// </summary>
        private MarketDepthAnnotationMoreBarsCircle m_BidMoreBarsCircle = new MarketDepthAnnotationMoreBarsCircle(MarketDepthAnnotationLevelType.Bid);
        private MarketDepthAnnotationMoreBarsCircle m_AskMoreBarsCircle = new MarketDepthAnnotationMoreBarsCircle(MarketDepthAnnotationLevelType.Ask);

        /// <summary>
        /// Initialises the overlay once by calling the update handler directly, so levels are
        /// cleared and topics subscribed before the first data event arrives.
        /// </summary>
        public MarketDepthAnnotationControl(ChartScreen chartScreen)
        {
            OnCreating();

            MarketDepthTopicService.Instance.RegisterSubscriber(this);

            m_ChartScreen = chartScreen;
            _ChartControl = chartScreen.ChartControl;

            _ChartControl.ChartWinControl1.Chart.MarginWidth += MarketDepthAreaWidth;

            m_ChartScreen.AfterUpdateData += new ChartScreen.AfterUpdateDataEventHandler(ChartScreenAfterUpdateData);
            _ChartControl.ChartWinControl1.NativePaint += new NativePaintHandler(ChartWinControl1_NativePaint);
            ChartScreenAfterUpdateData(null, null);

            _ChartControl.ChartWinControl1.MouseMove += ChartWinControl1_MouseMove;
            _ChartControl.ChartWinControl1.MouseUp += ChartWinControl1_MouseUp;
            _ChartControl.HScrollBar.ValueChanged += fHScrollBar_ValueChanged;
        }

        protected virtual void OnCreating() { }

        private void ChartWinControl1_MouseMove(object sender, MouseEventArgs e)
        {
            // Set whenever any hover flag actually changes, so the chart is redrawn only when
            // something looks different.
            bool hasAnyHover = false;

            bool mouseHoverDetected = m_BidMoreBarsCircle.ContainsPoint(e.X, e.Y);
            if (m_BidMoreBarsCircle.IsMouseHover != mouseHoverDetected)
            {
                m_BidMoreBarsCircle.IsMouseHover = mouseHoverDetected;
                hasAnyHover = true;
            }
            mouseHoverDetected = m_AskMoreBarsCircle.ContainsPoint(e.X, e.Y);
            if (m_AskMoreBarsCircle.IsMouseHover != mouseHoverDetected)
            {
                m_AskMoreBarsCircle.IsMouseHover = mouseHoverDetected;
                hasAnyHover = true;
            }

            MarketDepthAnnotationBar findedMarketDepthBar = null;

            // The first level in key order whose bar contains the point wins; later overlapping
            // bars are not checked.
            foreach (var barItem in _Levels)
            {
                MarketDepthAnnotationBar foundedBar = barItem.Value.GetBarAt(e.X, e.Y);

                if (foundedBar != null)
                {
                    findedMarketDepthBar = foundedBar;

                    break;
                }
            }

            // On a transition the old bar loses its hover flag and the new one gains it; if the
            // mouse stays on the same bar nothing changes here.
            if (m_HighlightedBar != findedMarketDepthBar)
            {
                if (m_HighlightedBar != null)
                {
                    if (m_HighlightedBar.IsMouseHover)
                    {
                        m_HighlightedBar.IsMouseHover = false;
                        hasAnyHover = true;
                    }
                }

                m_HighlightedBar = findedMarketDepthBar;

                if (m_HighlightedBar != null)
                {
                    if (!m_HighlightedBar.IsMouseHover)
                    {
                        m_HighlightedBar.IsMouseHover = true;
                        hasAnyHover = true;
                    }
                }
            }

            // Runs on every move, even without a hover change, so the tooltip follows the bar
            // being hovered.
            TryToShowToolTip();

            if (hasAnyHover)
                _ChartControl.ChartNeedRedraw();
        }

        private void ChartWinControl1_MouseUp(object sender, MouseEventArgs e)
        {
            // A click on either overflow circle fits the Y axis to the full price range of the
            // ladder. Example: lowest valid bid 10 and highest valid ask 12 give an axis from 9.5
            // to 12.6.
            if (m_BidMoreBarsCircle.ContainsPoint(e.X, e.Y) || m_AskMoreBarsCircle.ContainsPoint(e.X, e.Y))
            {
                double min_Price = double.MaxValue;
                double max_Price = double.MinValue;

                GetMinMaxPrice(out min_Price, out max_Price);

                min_Price = min_Price * 0.95;
                max_Price = max_Price * 1.05;

                // The original setting is saved only once, so repeated clicks do not overwrite it
                // with the already disabled value.
                if (m_Before_AutoScale == null)
                    m_Before_AutoScale = _ChartControl.ChartWinControl1.Chart.MainArea.AxisY.AutoScale;

                _ChartControl.ChartWinControl1.Chart.MainArea.AxisY.MinY = min_Price;
                _ChartControl.ChartWinControl1.Chart.MainArea.AxisY.MaxY = max_Price;
                _ChartControl.ChartWinControl1.Chart.MainArea.AxisY.AutoScale = false;

                _ChartControl.ChartNeedRedraw();
            }
        }

        /// <summary>
        /// Scrolling hands control back to auto-scaling. m_Before_AutoScale is left set, so a later
        /// click keeps the first recorded setting.
        /// </summary>
        private void fHScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (m_Before_AutoScale != null)
            {
                if (!(_ChartControl.ChartWinControl1.Chart.MainArea.AxisY.AutoScale == m_Before_AutoScale.Value))
                {
                    _ChartControl.ChartWinControl1.Chart.MainArea.AxisY.AutoScale = m_Before_AutoScale.Value;
                }
            }
        }

        private void TryToShowToolTip()
        {
            // The tooltip is opened only when not already visible, so moving between bars keeps
            // the existing instance. Its HighlightedBar is kept in step with the hovered bar.
            if (m_HighlightedBar != null)
            {
                if (!ToolTipService.Instance.IsToolTipVisible(ToolTipType.MarketDepth))
                {
                    ShowToolTip();
                }
                else if (MarketDepthToolTip.Instance.HighlightedBar != m_HighlightedBar)
                {
                    MarketDepthToolTip.Instance.HighlightedBar = m_HighlightedBar;
                }
            }
            else if (ToolTipService.Instance.IsToolTipVisible(ToolTipType.MarketDepth))
            {
                // Nothing is hovered, so an open depth tooltip is closed.
                MarketDepthToolTip.Instance.Close();
            }
        }

        private void ShowToolTip()
        {
            MarketDepthToolTip.Instance.TickerChartControl = _ChartControl;
            MarketDepthToolTip.Instance.HighlightedBar = m_HighlightedBar;

            // The interactive chart tooltip is hidden first so it is not shown together with the
            // depth tooltip, which is positioned at the chart's screen origin.
            ToolTipService.Instance.Hide(ToolTipType.Interactive_Chart);

            ToolTipService.Instance.Show(MarketDepthToolTip.Instance, _ChartControl, _ChartControl.PointToScreen(new Point(0, 0)));
        }

        /// <summary>
        /// Reverses each constructor step. Removing a freshly created delegate works because
        /// delegates compare equal by target and method. The fields are nulled afterwards, which
        /// makes PushMarketDepthUpdates ignore late messages.
        /// </summary>
        public virtual void Dispose()
        {
            MarketDepthTopicService.Instance.UnRegisterSubscriber(this);

            _ChartControl.ChartWinControl1.Chart.MarginWidth -= MarketDepthAreaWidth;

            m_ChartScreen.AfterUpdateData -= new ChartScreen.AfterUpdateDataEventHandler(ChartScreenAfterUpdateData);
            _ChartControl.ChartWinControl1.NativePaint -= new NativePaintHandler(ChartWinControl1_NativePaint);
            _ChartControl.ChartWinControl1.MouseMove -= ChartWinControl1_MouseMove;
            _ChartControl.ChartWinControl1.MouseUp -= ChartWinControl1_MouseUp;
            _ChartControl.HScrollBar.ValueChanged -= fHScrollBar_ValueChanged;

            m_ChartScreen = null;
            _ChartControl = null;
        }

        /// <summary>
        /// Runs when the chart screen reloads data, possibly for another symbol. Old levels are
        /// dropped, any axis override is undone and the topic service re-reads this subscriber's
        /// symbol. Failures are logged rather than thrown into the event source.
        /// </summary>
        private void ChartScreenAfterUpdateData(object sender, EventArgs e)
        {
            try
            {
                _Levels.Clear();

                if (m_Before_AutoScale != null)
                    _ChartControl.ChartWinControl1.Chart.MainArea.AxisY.AutoScale = m_Before_AutoScale.Value;
                m_Before_AutoScale = null;

                MarketDepthTopicService.Instance.SubscribedTopicsUpdated(this);

                SubscribedSymbolChanged();
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Hook for derived classes, called after the subscription has been refreshed.
        /// </summary>
        protected virtual void SubscribedSymbolChanged() { }

        private void ChartWinControl1_NativePaint(object sender, NativePaintArgs e)
        {
            Render(e.Graphics, _ChartControl.ChartWinControl1.Chart.MainArea);
        }

        private void Render(Graphics g, FormulaArea area)
        {
            SmoothingMode lastSmoothingMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.None;

            m_BidMoreBarsCircle.Location_Y = 0;
            m_AskMoreBarsCircle.Location_Y = 0;

            // The strip sits flush with the right edge of the canvas, one pixel up and left, and
            // runs the full canvas height.
            RectangleF mdAreaRect = new RectangleF(area.Canvas.Rect.Right - MarketDepthAreaWidth - 1, area.Canvas.Rect.Top - 1, MarketDepthAreaWidth, area.Canvas.Rect.Bottom - area.Canvas.Rect.Top - 1);

            using (SolidBrush mdAreaBackBrush = new SolidBrush(Color.FromArgb(100, ObtaRia.Main.CurrentTheme.MarketDepthAnnotation_MDAreaBackColor)))
            {
                g.FillRectangle(mdAreaBackBrush, mdAreaRect);
            }

            using (Pen mdLeftBorderPen = new Pen(ObtaRia.Main.CurrentTheme.MarketDepthAnnotation_MDAreaBackColor))
            {
                g.DrawRectangle(mdLeftBorderPen, mdAreaRect.X, mdAreaRect.Y, mdAreaRect.Width, mdAreaRect.Height);
            }

            // Minimum bar width, 10% of the strip: with a 60-pixel strip, no bar is narrower than
            // 6 pixels.
            float baseBarWidth = mdAreaRect.Width * 0.1f;

            double maxVol = GetMaxVolume(_Levels);
            
            Rectangle allowTestingRect = area.Canvas.Rect;
            // Shrinking the canvas by bar height plus 4 on each side leaves room at the edges for
            // the overflow circles.
            allowTestingRect.Inflate(0, (int)(-(_BarMaxHeight + 4)));
            float marketDepthBarHeight = Get_MarketDepthBarHeight(area, _Levels, allowTestingRect);
            // A zero height means fewer than two levels were usable for spacing, so nothing is
            // drawn.
            if (float.IsNaN(marketDepthBarHeight) || marketDepthBarHeight <= 0)
                return;
            if (marketDepthBarHeight > _BarMaxHeight)
                marketDepthBarHeight = _BarMaxHeight;

            // Bars are stacked from this running Y value. Zero means no bar has been placed yet,
            // and the ask loop starts from the last bid's position.
            float lastTestingLocation_Y = 0;
            // Bids are placed at their price's Y and pushed downward to avoid overlap; the first
            // one that would run past the bottom limit is replaced by the bid circle and the rest
            // are skipped.
            foreach (var item in _Levels.Values)
            {
                if (double.IsNaN(item.Bid.BidAskField.Price.Value) || item.Bid.BidAskField.Price.Value <= 0)
                    continue;

                float testingLocation_Y = GetBarLocation_Y(area, MarketDepthAnnotationLevelType.Bid, marketDepthBarHeight, item.Bid.BidAskField.Price.Value, lastTestingLocation_Y);
                if (testingLocation_Y + marketDepthBarHeight > allowTestingRect.Bottom)
                {
                    m_BidMoreBarsCircle.Location_Y = allowTestingRect.Bottom;
                    m_BidMoreBarsCircle.Draw(g, area);
                    break;
                }

                item.Bid.Bar.MaxBarWidth = mdAreaRect.Width;
                item.Bid.Bar.BackColor = ObtaRia.Main.CurrentTheme.MarketDepthAnnotation_BidBackColor;

                // Width scales with volume relative to the largest volume. Example: volume 500
                // against a maximum of 2000 in a 60-pixel strip gives 15 pixels; volume 50 gives
                // 1.5, raised to the 6-pixel minimum.
                float testingBarWidth = (float)(item.Bid.BidAskField.Volume.Value / maxVol * mdAreaRect.Width);

                testingBarWidth = Math.Max(testingBarWidth, baseBarWidth);

                // Bars are drawn from the strip's right edge, so bar widths are measured leftward
                // from there.
                item.Bid.Bar.Draw(g, mdAreaRect.Right, testingLocation_Y, testingBarWidth, marketDepthBarHeight);

                lastTestingLocation_Y = testingLocation_Y;
            }

            // Asks mirror the bid loop but stack upward and stop at the top limit, where the ask
            // circle is drawn just below the canvas top.
            foreach (var item in _Levels.Values)
            {
                if (double.IsNaN(item.Ask.BidAskField.Price.Value) || item.Ask.BidAskField.Price.Value <= 0)
                    continue;

                float testingLocation_Y = GetBarLocation_Y(area, MarketDepthAnnotationLevelType.Ask, marketDepthBarHeight, item.Ask.BidAskField.Price.Value, lastTestingLocation_Y);
                if (testingLocation_Y < allowTestingRect.Top)
                {
                    m_AskMoreBarsCircle.Location_Y = area.Canvas.Rect.Top + 2;
                    m_AskMoreBarsCircle.Draw(g, area);
                    break;
                }

                item.Ask.Bar.MaxBarWidth = mdAreaRect.Width;
                item.Ask.Bar.BackColor = ObtaRia.Main.CurrentTheme.MarketDepthAnnotation_AskBackColor;

                float testingBarWidth = (float)(item.Ask.BidAskField.Volume.Value / maxVol * mdAreaRect.Width);

                testingBarWidth = Math.Max(testingBarWidth, baseBarWidth);

                item.Ask.Bar.Draw(g, mdAreaRect.Right, testingLocation_Y, testingBarWidth, marketDepthBarHeight);

                lastTestingLocation_Y = testingLocation_Y;
            }

            g.SmoothingMode = lastSmoothingMode;
        }

        /// <summary>
        /// The range runs from the lowest valid bid to the highest valid ask; levels whose price is
        /// NaN or not positive are ignored on that side.
        /// </summary>
        private void GetMinMaxPrice(out double minPrice, out double maxPrice)
        {
            minPrice = double.MaxValue;
            maxPrice = double.MinValue;

            foreach (var item in _Levels.Values)
            {
                if (!double.IsNaN(item.Bid.BidAskField.Price.Value) && item.Bid.BidAskField.Price.Value > 0)
                {
                    minPrice = Math.Min(minPrice, item.Bid.BidAskField.Price.Value);
                }

                if (!double.IsNaN(item.Ask.BidAskField.Price.Value) && item.Ask.BidAskField.Price.Value > 0)
                {
                    maxPrice = Math.Max(maxPrice, item.Ask.BidAskField.Price.Value);
                }                
            }
        }

        /// <summary>
        /// Only a side with a non-NaN price adds its volume. An empty list gives 0.
        /// </summary>
        private double GetMaxVolume(SortedList<int, MarketDepthAnnotationLevelInfo> lstLevels)
        {
            double max_Vol = 0;

            foreach (var item in lstLevels.Values)
            {
                if (!double.IsNaN(item.Bid.BidAskField.Price.Value))
                    max_Vol = Math.Max(max_Vol, item.Bid.BidAskField.Volume.Value);

                if (!double.IsNaN(item.Ask.BidAskField.Price.Value))
                    max_Vol = Math.Max(max_Vol, item.Ask.BidAskField.Volume.Value);
            }

            return max_Vol;
        }

        /// <summary>
        /// Finds the smallest price step between consecutive bids and between consecutive asks,
        /// using only levels with both sides valid and on screen, and turns it into pixels at the
        /// first kept bid. Example: bids 10.00, 9.95, 9.90 and asks 10.05, 10.10 give a step of
        /// 0.05; if one price unit spans 200 pixels the height is 10. Fewer than two kept levels
        /// returns 0.
        /// </summary>
        protected virtual float Get_MarketDepthBarHeight(FormulaArea area, SortedList<int, MarketDepthAnnotationLevelInfo> lstLevels, Rectangle testingMarketDepthAreaRect)
        {
            float rtn = 0;

            double minHeightOfLevel = double.MaxValue;
            double tempMin = -1;

            double lastBidPriceValue = -1;
            double lastAskPriceValue = -1;

            foreach (var item in lstLevels.Values)
            {
                if (double.IsNaN(item.Bid.BidAskField.Price.Value) || item.Bid.BidAskField.Price.Value <= 0)
                    continue;

                // Screen Y grows downward, so a bid beyond the bottom limit or an ask above the
                // top limit is off the usable area and the level is skipped.
                if (area.AxisY.CalcY(item.Bid.BidAskField.Price.Value) > testingMarketDepthAreaRect.Bottom)
                    continue;

                if (double.IsNaN(item.Ask.BidAskField.Price.Value) || item.Ask.BidAskField.Price.Value <= 0)
                    continue;

                if (area.AxisY.CalcY(item.Ask.BidAskField.Price.Value) < testingMarketDepthAreaRect.Top)
                    continue;

                // The first kept bid price is the reference where the price step is measured in
                // pixels.
                if (tempMin == -1)
                    tempMin = item.Bid.BidAskField.Price.Value;

                if (lastBidPriceValue != -1)
                {
                    minHeightOfLevel = Math.Min(Math.Abs(item.Bid.BidAskField.Price.Value - lastBidPriceValue), minHeightOfLevel);
                }                

                lastBidPriceValue = item.Bid.BidAskField.Price.Value;

                if (lastAskPriceValue != -1)
                {
                    minHeightOfLevel = Math.Min(Math.Abs(item.Ask.BidAskField.Price.Value - lastAskPriceValue), minHeightOfLevel);
                }                

                lastAskPriceValue = item.Ask.BidAskField.Price.Value;
            }

            if (minHeightOfLevel != double.MaxValue)
            {
                rtn = area.AxisY.CalcY(tempMin) - area.AxisY.CalcY(tempMin + minHeightOfLevel);
            }

            return rtn;
        }

        /// <summary>
        /// Centres the bar on the price's Y, then pushes it away from the previous bar so they keep
        /// at least one pixel between them. Example: bar height 16, previous bid at 100 and this
        /// bid at 108 give a distance of 8, so it moves by 9 to 117.
        /// </summary>
        private float GetBarLocation_Y(FormulaArea area, MarketDepthAnnotationLevelType levelType, float barHeight, double price, float lastLocation_Y)
        {
            float rtn = area.AxisY.CalcY(price);
            rtn = rtn - barHeight / 2;

            // A previous location of 0 means this is the first bar, so no spacing is applied.
            if (lastLocation_Y != 0)
            {
                float thdis;
                if (levelType == MarketDepthAnnotationLevelType.Bid)
                {
                    thdis = rtn - lastLocation_Y;
                }
                else
                {
                    thdis = lastLocation_Y - rtn;
                }

                if (thdis < barHeight)
                {
                    if (levelType == MarketDepthAnnotationLevelType.Bid)
                    {
                        rtn = rtn + (barHeight - thdis + 1);
                    }
                    else
                    {
                        rtn = rtn - (barHeight - thdis + 1);
                    }
                }
            }

            return rtn;
        }

        #region IMarketDepthSubscriber

        string IMarketDepthSubscriber.MarketDepthSymbol() { return Symbol; }

        /// <summary>
        /// This subscriber always asks for equity stock depth.
        /// </summary>
        public MarketDepthType MarketDepthType()
        {
            return Common.MarketDepth.MarketDepthType.Equity_Stock;
        }

        /// <summary>
        /// Called by the topic service with depth changes for the subscribed symbol.
        /// </summary>
        public void PushMarketDepthUpdates(MarketDepthMessage update)
        {
            // Messages arriving after Dispose are ignored.
            if (_ChartControl == null)
                return;

            // Messages without a company, or for another symbol, are logged locally and dropped,
            // since they can arrive while the chart is switching symbols.
            if (update.FullData.Company == null)
            {
                string logMsg = string.Format("{0}: Recive the full data but Company is null. for the symbol : {1}", GetType().Name, Symbol);

                ServerLogger.Instance.LogInfoLocally(logMsg);
                return;
            }

            if (update.FullData.Company.Symbol != Symbol)
            {
                string logMsg = string.Format("{0}: Recive the full data but symbol not match. Subscribed symbol : {1}, Fulldata's symbol : {2}", GetType().Name, Symbol, update.FullData.Company.Symbol);

                ServerLogger.Instance.LogInfoLocally(logMsg);
                return;
            }

            // Each changed entry replaces the bid or ask side of its level, creating the level the
            // first time its id is seen. Levels are only removed when the chart reloads its data.
            foreach (var item in update.ChangedData)
            {
                int levelId = ConversionUtils.ToInt(item.LevelId);

                if (!_Levels.ContainsKey(levelId))
                    _Levels.Add(levelId, new MarketDepthAnnotationLevelInfo(item.LevelId));

                var searchedLevel = _Levels[levelId];

                if (item.LevelType == MarketDepthLevelType.Bid)
                {
                    searchedLevel.Bid.BidAskField = item;
                }
                else
                {
                    searchedLevel.Ask.BidAskField = item;
                }
            }

            _ChartControl.ChartNeedRedraw();
        }

        #endregion IMarketDepthSubscriber
    }
}
