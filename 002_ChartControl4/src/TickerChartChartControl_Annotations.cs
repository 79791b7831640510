/*
 * Keeps split, announcement and corporate-action markers for the chart's main area, draws them,
 * and shows their tooltips on hover and click. Add methods store AnnotationInfo entries by id in
 * _dicAnnotation. PlotAnnotationToChart rebuilds the drawn list from that store, snapping each
 * date to a candle and folding news that lands on one candle into a single marker. DrawAnnotations
 * paints that list. The chart's hit test flags annotation hits as Border, which MouseMove uses to
 * track the hovered marker and MouseUp uses to open a tooltip for its type. Changes to the store
 * reach the screen only after PlotAnnotationToChart runs, and DeleteAllAnnoucements does not call
 * it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ChartControl4.Annotations;
using ChartControl4.Views.ToolTips;
using Common;
using Common.ServerLogger;
using FenvoVo.ToolTips;
using TickerChartLib;
using TickerChartLive_Properties;

namespace ChartControl4
{
    public class TickerChartChartControl_Annotations
    {
        #region Variables
        /// <summary>
        /// Master store keyed by annotation id. Adding an id that is already present is ignored
        /// rather than overwritten.
        /// </summary>
        Dictionary<string, AnnotationInfo> _dicAnnotation = new Dictionary<string, AnnotationInfo>();
        Dictionary<DateTime, List<AnnotationInfo>> _dicPlottedAnnotation = new Dictionary<DateTime, List<AnnotationInfo>>();
        /// <summary>
        /// Markers that are actually drawn, rebuilt by each plot and sorted by type, then date. Hit
        /// testing walks the list backwards, so the last drawn marker wins where markers overlap.
        /// </summary>
        List<AnnotationOnChart> _listAnnotationOnChart = new List<AnnotationOnChart>();
        private readonly TickerChartChartControl _chartControl;
        /// <summary>
        /// News candle date mapped to every distinct original news date that snapped onto that
        /// candle. Only the first such news item gets a marker; the others are recorded only here
        /// and read back through GetNewsDatesInAPlotDate.
        /// </summary>
        private Dictionary<DateTime, List<DateTime>> _dicIndexNewsTabledates = new Dictionary<DateTime, List<DateTime>>();
        /// <summary>
        /// Marker under the mouse. MouseMove sets it, DrawAnnotations draws it last in selected
        /// style, and MouseUp uses it to pick the tooltip. Every plot resets it to null.
        /// </summary>
        private AnnotationOnChart _hoveredObject;
        #endregion

        #region Constructor
        /// <summary>
        /// Hooks the chart's mouse and hit-info events for the lifetime of this object; nothing in
        /// this class unsubscribes them.
        /// </summary>
        public TickerChartChartControl_Annotations(TickerChartChartControl tickerChartChartControl)
        {
            _chartControl = tickerChartChartControl;
            _chartControl.ChartWinControl1.MouseMove += ChartWinControl_MouseMove;
            _chartControl.ChartWinControl1.MouseUp += ChartWinControl1_MouseUp;
            _chartControl.ChartWinControl1.Chart.GetHitInfoEvent += ChartOnGetHitInfoEvent;
        }        
        #endregion

        #region Functions

        #region Public

        /// <summary>
        /// Turns each split into a tooltip dictionary and an annotation type, then adds them all
        /// and replots once. A null list returns at once and null entries are skipped. Because the
        /// batch is added only after the loop, an exception on any split is logged and none of the
        /// batch is added.
        /// </summary>
        public void AddBulkSplit(SortedList<double, SplitInfo> splits)
        {
            try
            {
                if (splits == null)
                    return;
                List<SplitToolTipInfo> dicData = new List<SplitToolTipInfo>();

                foreach (SplitInfo split in splits.Values)
                {
                    if (split == null)
                        continue;
                    // The split date arrives as an OLE Automation date number.
                    DateTime splitDate = Common.ConversionUtils.ParseOADate(split.SplitDate);
                    Dictionary<string, object> dicToolTip = new Dictionary<string, object>();
                    AnnotationType type;
                    string lblDate = Resources.Ticker.LBL_DATE.ArabizingFormText(15);
                    string lblRatio = Resources.Ticker.CONTEXT_SPLIT_RATIO.ArabizingFormText(16);
                    // Puts ": " before any "0." inside the localized adjustment-factor label.
                    string lblAdjustmentFactor = Resources.Ticker.LBL_ADJUSTMENT_FATOR.ArabizingFormText(17).Replace(@"0.", @": 0.");
                    string lblTitle = Resources.Ticker.LBL_SPLIT_ANNOUNCEMENT_TITLE.ArabizingFormText(21);

                    //fill the tool tip dictionary
                    dicToolTip.Add(lblTitle, Resources.Ticker.TOOLTIP_QUALIFIED_UPDATED_SYMBOL.ArabizingFormText(18).Replace(@"%1s", @"%1s "));
                    dicToolTip.Add(lblDate, ConversionUtils.ToString(splitDate, ConversionUtils.LongMediumDateWithMinuteFormat));
                    // The first field that differs from its neutral value decides the ratio text
                    // and type: BonusShares, RightIssue, CashDividend (neutral 0), StockSplit,
                    // StockDividend, then ExtraDividend. For example, BonusShares 1, RightIssue 1
                    // and CashDividend 0.5 give SplitCash with "0.5 / 1 " followed by the label.
                    // If no field differs, Ratio is shown and the type is SplitBonus.
                    if (split.BonusShares != 1)
                    {
                        dicToolTip.Add(lblRatio, split.BonusShares + @" / 1 " + lblAdjustmentFactor);
                        type = AnnotationType.SplitBonus;
                    }
                    else if (split.RightIssue != 1)
                    {
                        dicToolTip.Add(lblRatio, split.RightIssue + @" / 1 " + lblAdjustmentFactor);
                        type = AnnotationType.SplitRight;
                    }
                    else if (split.CashDividend != 0)
                    {
                        dicToolTip.Add(lblRatio, split.CashDividend + @" / 1 " + lblAdjustmentFactor);
                        type = AnnotationType.SplitCash;
                    }
                    else if (split.StockSplit != 1)
                    {
                        dicToolTip.Add(lblRatio, split.StockSplit + @" / 1 " + lblAdjustmentFactor);
                        type = AnnotationType.SplitStock;
                    }
                    else if (split.StockDividend != 1)
                    {
                        dicToolTip.Add(lblRatio, split.StockDividend + @" / 1 " + lblAdjustmentFactor);
                        type = AnnotationType.SplitStock;
                    }
                    else if (split.ExtraDividend != 1)
                    {
                        dicToolTip.Add(lblRatio, split.ExtraDividend + @" / 1 " + lblAdjustmentFactor);
                        type = AnnotationType.SplitStock;
                    }
                    else
                    {
                        dicToolTip.Add(lblRatio, split.Ratio + @" / 1 " + lblAdjustmentFactor);
                        type = AnnotationType.SplitBonus;
                    }
                    // Entries with a key already in the store are dropped later by AddAnnotation.
                    dicData.Add(new SplitToolTipInfo(splitDate, type, dicToolTip));
                }
                AddBulkSplit(dicData);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Replots once after the loop, even when every entry was a duplicate and nothing was
        /// added.
        /// </summary>
        private void AddBulkSplit(List<SplitToolTipInfo> lstSplits)
        {
            foreach (SplitToolTipInfo splitTooltipInfo in lstSplits)
            {
                AddAnnotation(splitTooltipInfo.SplitKey, splitTooltipInfo.SplitDate, splitTooltipInfo.SplitType, splitTooltipInfo.DicToolTip);
            }
            PlotAnnotationToChart();
        }

        /// <summary>
        /// Iterates a copy of the input dictionary. Each news tooltip holds the title with a "$"
        /// value and the news id. Ids already stored are skipped, and the chart is replotted once
        /// at the end.
        /// </summary>
        public void AddBulkAnnouncements(Dictionary<string, DateTime> dicChartNews)
        {
            Dictionary<string, DateTime> dictAnnouncements = new Dictionary<string, DateTime>(dicChartNews);
            foreach (var announcement in dictAnnouncements)
            {
                //fill the tool tip dictionary
                Dictionary<string, object> dicNewsToolTip = new Dictionary<string, object>();
                dicNewsToolTip.Add(Resources.Ticker.LBL_ANNOUNCEMENTS_TITLE.ToUpper(), "$");
                dicNewsToolTip.Add($"ID News:", announcement.Key);
                AddAnnotation(announcement.Key, announcement.Value, AnnotationType.News, dicNewsToolTip);
            }

            PlotAnnotationToChart();
        }
        /// <summary>
        /// The whole data object is stored as the tooltip value under "Description", while the date
        /// and annotation type come from the object itself. The chart is replotted once after all
        /// entries.
        /// </summary>
        public void AddBulkCorporateActions(Dictionary<string,ChartCorporateActionToolTipDataObject> dicChartCorporateActions)
        {
            Dictionary<string, ChartCorporateActionToolTipDataObject> dictCorporateActions = new Dictionary<string, ChartCorporateActionToolTipDataObject>(dicChartCorporateActions);
            foreach (var corporateActionAnnotation in dictCorporateActions)
            {
                ////fill the tool tip dictionary
                Dictionary<string, object> dicToolTip = new Dictionary<string, object>();
                dicToolTip.Add("Description", corporateActionAnnotation.Value);
                AddAnnotation(corporateActionAnnotation.Key, corporateActionAnnotation.Value.Date, corporateActionAnnotation.Value.AnnotationType, dicToolTip);
            }

            PlotAnnotationToChart();
        }

        /// <summary>
        /// Replots only when the id was new, so repeated announcements cost no redraw.
        /// </summary>
        public void AddAnnouncement(string newsID, DateTime newsDate)
        {
            Dictionary<string, object> dicNewsToolTip = new Dictionary<string, object>();
            dicNewsToolTip.Add(Resources.Ticker.LBL_ANNOUNCEMENTS_TITLE.ToUpper(), "$");
            dicNewsToolTip.Add($"ID News:", newsID);

            if (AddAnnotation(newsID, newsDate, AnnotationType.News, dicNewsToolTip))
            {
                PlotAnnotationToChart();
            }
        }
        
        /// <returns>true if announcement added, false if not</returns>
        private bool AddAnnotation(string id, DateTime annDate, AnnotationType annType, Dictionary<string, object> toolTip)
        {
            try
            {
                if (_dicAnnotation.ContainsKey(id))
                    return false;

                AnnotationInfo annInfo = new AnnotationInfo();
                annInfo.Key = id;
                annInfo.Date = annDate;
                annInfo.Type = annType;
                annInfo.ToolTip = toolTip;

                _dicAnnotation.Add(id, annInfo);
                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Removes an entry of any type by id, not only news. It replots only when the id existed.
        /// </summary>
        public void DeleteAnnouncement(string announcementID)
        {
            if (_dicAnnotation.ContainsKey(announcementID))
            {
                _dicAnnotation.Remove(announcementID);
                PlotAnnotationToChart();
            }
        }


        /// <summary>
        /// ToList takes a snapshot of the matching keys so the dictionary can be changed inside the
        /// loop. No replot happens here, so news markers stay on screen until the next
        /// PlotAnnotationToChart.
        /// </summary>
        public void DeleteAllAnnoucements()
        {
            foreach (var annoucementId in _dicAnnotation.Where(annotationItem => annotationItem.Value.Type == AnnotationType.News)
                                                        .Select(annotationItem=>annotationItem.Key).ToList())
            {
                _dicAnnotation.Remove(annoucementId);
            }
        }

        /// <summary>
        /// Empties the store and the drawn list, so nothing is painted afterwards. The news-date
        /// index and the hovered reference are reset only by PlotAnnotationToChart.
        /// </summary>
        public void RemoveAllAnnotation()
        {
            _dicAnnotation.Clear();
            _dicPlottedAnnotation.Clear();
            _listAnnotationOnChart.Clear();
        }

        public void PlotAnnotationToChart()
        {
            // Tooltips are hidden first because they may point at markers this rebuild throws
            // away.
            HideToolTips();

            _hoveredObject = null;
            _dicIndexNewsTabledates.Clear();
            _dicPlottedAnnotation.Clear();
            _listAnnotationOnChart.Clear();

            foreach (string key in _dicAnnotation.Keys)
            {
                AnnotationInfo annInfo = _dicAnnotation[key];
                // News needs the announcements option. Every other type needs both global data
                // adjustment and the adjustment-marks option.
                if (annInfo.Type == AnnotationType.News && !_chartControl.ChartControlProperties.Chart_Options_ShowAnnouncementsAnnoutation)
                    continue;
                if (annInfo.Type != AnnotationType.News && (!clsChartGlobaleProperties.AdjustData || !_chartControl.ChartControlProperties.Chart_Options_ShowAdjustmentMarks))
                    continue;

                if (!IsValidAnnotationDate(annInfo.Date))
                    continue;

                // Snaps the date to a bar that holds data, so several annotations can share one
                // plot date.
                DateTime plotDateTime = GetNearestCandleDate(annInfo.Date);

                //fill the _dicIndexNewsTabledates dictionary
                if (annInfo.Type == AnnotationType.News)
                {
                    if (_dicIndexNewsTabledates.ContainsKey(plotDateTime))
                    {
                        if (_dicIndexNewsTabledates[plotDateTime].Contains(annInfo.Date))
                            continue;

                        _dicIndexNewsTabledates[plotDateTime].Add(annInfo.Date);
                        continue;
                    }
                    else
                    {
                        _dicIndexNewsTabledates.Add(plotDateTime, new List<DateTime> { annInfo.Date });
                    }
                }

                AnnotationOnChart aoc = AnnotationOnChart.CreateAnnotationOnChart(annInfo);
                aoc.PlotDate = plotDateTime;
                _listAnnotationOnChart.Add(aoc);
            }

            // Equal types are ordered by their original date, not the snapped plot date.
            _listAnnotationOnChart.Sort((x, y) =>
            {
                    var retVal = x.AnnotationInfo.Type.CompareTo(y.AnnotationInfo.Type);
                    return retVal == 0 ? x.AnnotationInfo.Date.CompareTo(y.AnnotationInfo.Date) : retVal;
            });
        }

        /// <summary>
        /// Returns a copy so callers cannot change the index, or an empty list when no news snapped
        /// to that date.
        /// </summary>
        public List<DateTime> GetNewsDatesInAPlotDate(DateTime plotDate)
        {
            return _dicIndexNewsTabledates.ContainsKey(plotDate) ? new List<DateTime>(_dicIndexNewsTabledates[plotDate]) : new List<DateTime>();
        }

        #endregion

        #region Private
        /// <summary>
        /// Checks whether the plotted data contains the date of the annotation
        /// </summary>
        private bool IsValidAnnotationDate(DateTime annDate)
        {
            try
            {

                if (_chartControl.ChartWinControl1 == null) return false;
                if (_chartControl.ChartWinControl1.Chart == null) return false;
                if (_chartControl.ChartWinControl1.Chart.DataProvider == null) return false;
                if (_chartControl.ChartWinControl1.Chart.DataProvider[@"OpenPrice"] == null) return false;
                if (_chartControl.ChartWinControl1.Chart.DataProvider[@"OpenPrice"].Length == 0) return false;

                if (annDate.ToOADate() < _chartControl.ChartWinControl1.Chart.DataProvider[@"Date"][0])
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Returns the date unchanged when there are no bars. The index from DateToIndex is clamped
        /// to the last bar when it is negative or past the end.
        /// </summary>
        private DateTime GetNearestCandleDate(DateTime annDate)
        {
            if (_chartControl.ChartWinControl1.Chart.DataProvider[@"OpenPrice"].Length == 0)
                return annDate;

            var d = annDate.ToOADate();
            int index = _chartControl.ChartWinControl1.Chart.DateToIndex(d, -1);

            if (index < 0 || index >= _chartControl.ChartWinControl1.Chart.DataProvider[@"OpenPrice"].Length)
                index = _chartControl.ChartWinControl1.Chart.DataProvider[@"OpenPrice"].Length - 1;

            // Steps back over bars whose open is NaN, but stops at index 0 even if that bar is
            // NaN. Example: with 100 bars, index 120 becomes 99; if bars 99 and 98 are NaN, the
            // date of bar 97 is returned.
            while (index >= 1 && Double.IsNaN(_chartControl.ChartWinControl1.Chart.DataProvider[@"OpenPrice"][index]))
                index--;

            return ConversionUtils.ParseOADate(_chartControl.ChartWinControl1.Chart.DataProvider[@"Date"][index]);
        }
        #endregion


        /// <summary>
        /// Draws nothing in replay mode. The smoothing mode is saved and restored in finally, which
        /// also runs on the early return when the main area is hidden.
        /// </summary>
        public void DrawAnnotations(Graphics g)
        {
            if (_chartControl.ChartWinControl1.InReplayingMode)
                return;

            var oldSM = g.SmoothingMode;
            try
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                if (!_chartControl.ChartWinControl1.Chart.MainArea.Visible) return;

                var mainChartRect = (System.Drawing.RectangleF)_chartControl.ChartWinControl1.Chart.MainArea.Rect;

                // Left Y axes shift the clip's left edge, and all Y axes shrink its width.
                // Example: X 0, width 800, a 50-wide left axis and a 60-wide right axis give clip
                // X 50 and width 690. Only visible X axes reduce the height.
                float leftAxesWidth = 0;
                float allAxesWidth = 0;
                foreach (FormulaAxisY axisy in _chartControl.ChartWinControl1.Chart.MainArea.AxisYs)
                {
                    if (axisy.AxisPos == TickerChartLib.AxisPos.Left)
                        leftAxesWidth += axisy.Width;
                    allAxesWidth += axisy.Width;
                }

                float alltAxesHeight = 0;
                foreach (FormulaAxisX axisx in _chartControl.ChartWinControl1.Chart.MainArea.AxisXs)
                {
                    if (!axisx.Visible) continue;
                    alltAxesHeight += axisx.Height;
                }

                var newMainChartRect = new RectangleF(mainChartRect.X + leftAxesWidth,
                                                        mainChartRect.Y,
                                                        mainChartRect.Width - allAxesWidth,
                                                        mainChartRect.Height - alltAxesHeight);

                g.SetClip(newMainChartRect);

                // The hovered marker is skipped here and drawn last in selected style, so it sits
                // on top of the others.
                for (int i = 0; i < _listAnnotationOnChart.Count; i++)
                {
                    if (_listAnnotationOnChart[i] != _hoveredObject)
                        _listAnnotationOnChart[i].Draw(g, _chartControl.ChartWinControl1);
                }
                
                if (_hoveredObject != null)
                    _hoveredObject.DrawSelectedAnnotation(g, _chartControl.ChartWinControl1);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                g.ResetClip();
                g.SmoothingMode = oldSM;
            }
        }

        /// <summary>
        /// Only sets the hand cursor for a hovered marker. Restoring the cursor for the others
        /// happens elsewhere.
        /// </summary>
        private void UpdateCursorShape(AnnotationOnChart annotation)
        {
            if (!annotation.IsMouseHover) 
                return;

            _chartControl.ApplyCurrentCursor(ChartCursor.Hand);
        }

        /// <summary>
        /// Returns null when there is no canvas or the point is outside its clip rectangle. Markers
        /// with an empty Rect, which have no drawn bounds yet, are skipped.
        /// </summary>
        private AnnotationOnChart GetObjectAt(Point location)
        {
            if (_chartControl.ChartWinControl1.Chart.MainArea.Canvas == null) return null;
            if (!_chartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect.Contains(location)) return null;

            for (int i = _listAnnotationOnChart.Count - 1; i >= 0; i--)
            {
                var annotation = _listAnnotationOnChart[i];
                if (annotation.Rect.IsEmpty)
                    continue;

                if (annotation.Rect.Contains(location))
                    return annotation;
            }
            return null;
        }
        #endregion

        #region Events

        /// <summary>
        /// Marks hits on a marker as Border, the hit type that MouseMove and MouseUp look for. It
        /// does nothing while the chart is in design or replay mode.
        /// </summary>
        private void ChartOnGetHitInfoEvent(object sender, GetHitInfoArgs e)
        {
            if (_chartControl.ChartWinControl1.Designing || _chartControl.ChartWinControl1.InReplayingMode) return;

            var locationX = (int)e.HitInfo.X;
            var locationY = (int)e.HitInfo.Y;

            var hoveredObjectTmp = GetObjectAt(new Point(locationX, locationY));
            if (hoveredObjectTmp != null)
                e.HitInfo.HitType = FormulaHitType.Border;
        }


        /// <summary>
        /// Does nothing during a drag. Any non-Border hit clears the hover state. A Border hit from
        /// a chart element other than a marker leaves _hoveredObject null.
        /// </summary>
        private void ChartWinControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (_chartControl.ChartWinControl1.IsDragging)
                return;

            var afHitInfo = _chartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y);
            if (afHitInfo.HitType != FormulaHitType.Border)
            {
                ResetCurrentState();
                return;
            }

            bool needUpdate = false;

            _hoveredObject = GetObjectAt(e.Location);
            // Only markers whose hover flag changes trigger a cursor update, and the chart redraws
            // only when at least one flag changed.
            for (int i = _listAnnotationOnChart.Count - 1; i >= 0; i--)
            {
                var annotation = _listAnnotationOnChart[i];

                var isMouseHover = _hoveredObject != null && annotation == _hoveredObject;
                if (annotation.IsMouseHover == isMouseHover)
                    continue;

                annotation.IsMouseHover = isMouseHover;
                UpdateCursorShape(annotation);
                needUpdate = true;
            }
            if (needUpdate)
                _chartControl.ChartWinControl1.NeedRedraw();
        }


        /// <summary>
        /// Every mouse up closes open tooltips first, so clicking off a marker dismisses them. A
        /// new tooltip opens only for a Border hit with a hovered marker.
        /// </summary>
        private void ChartWinControl1_MouseUp(object sender, MouseEventArgs e)
        {
            HideToolTips();
            var afHitInfo = _chartControl.ChartWinControl1.Chart.GetHitInfo(e.X, e.Y);
            if (afHitInfo.HitType != FormulaHitType.Border)
                return;

            if (_hoveredObject != null)
            {
                ShowToolTip();
            }
        }

        /// <summary>
        /// Each of the three tooltip kinds is hidden only if it is visible.
        /// </summary>
        private void HideToolTips()
        {
            if (ToolTipService.Instance.IsToolTipVisible(ToolTipType.ChartAnnouncementsToolTip))
                ToolTipService.Instance.Hide(ToolTipType.ChartAnnouncementsToolTip);
            if (ToolTipService.Instance.IsToolTipVisible(ToolTipType.ChartCorporateActionsToolTip))
                ToolTipService.Instance.Hide(ToolTipType.ChartCorporateActionsToolTip);
            if (ToolTipService.Instance.IsToolTipVisible(ToolTipType.ChartSplitsToolTip))
                ToolTipService.Instance.Hide(ToolTipType.ChartSplitsToolTip);
        }

        /// <summary>
        /// Types not listed here open no tooltip.
        /// </summary>
        private void ShowToolTip()
        {
            switch (_hoveredObject.AnnotationInfo.Type)
            {
                case AnnotationType.News:
                    ShowAnnouncementToolTip();
                    break;
                case AnnotationType.CorporateActionCashDividends:
                case AnnotationType.CorporateActionCapitalDistributionDividends:
                    ShowCorporateActionsToolTip();
                    break;
                case AnnotationType.SplitBonus:
                case AnnotationType.SplitCash:
                case AnnotationType.SplitStock:
                case AnnotationType.SplitRight:
                    ShowSplitToolTip();
                    break;
            }
        }

        /// <summary>
        /// The options are checked again because they may have changed since the last plot; if they
        /// are off, the cursor is reset instead. The shared tooltip is filled with this marker's
        /// data and shown at the chart's context-menu position converted to screen coordinates.
        /// </summary>
        private void ShowSplitToolTip()
        {
            if (!clsChartGlobaleProperties.AdjustData || !_chartControl.ChartControlProperties.Chart_Options_ShowAdjustmentMarks)
            {
                _chartControl.ResetCursorToDefault();
                return;
            }
            var splitToolTip = ChartSplitsToolTip.Instance;
            splitToolTip.TickerChartControl = _chartControl;
            splitToolTip.ChartAnnotation = _hoveredObject;
            if (!splitToolTip.SplitDate.Equals(_hoveredObject.PlotDate))
            {
                splitToolTip.SplitDate = _hoveredObject.PlotDate;
            }
            splitToolTip.ToolTipInfo = _hoveredObject.AnnotationInfo.ToolTip;
            ToolTipService.Instance.Show(splitToolTip, _chartControl.ChartWinControl1, _chartControl.PointToScreen(_chartControl.ChartContextMenuPosition));
        }

        /// <summary>
        /// Showing the tooltip is handed to the chart control through its event, unless
        /// announcements are switched off.
        /// </summary>
        private void ShowAnnouncementToolTip()
        {
            if (!_chartControl.ChartControlProperties.Chart_Options_ShowAnnouncementsAnnoutation)
            {
                _chartControl.ResetCursorToDefault();
                return;
            }

            _chartControl.FireShowChartAnnouncementToolTip(_hoveredObject);
        }
        /// <summary>
        /// Same option gate as splits. A marker with an empty tooltip dictionary returns without
        /// resetting the cursor.
        /// </summary>
        private void ShowCorporateActionsToolTip()
        {
            if (!clsChartGlobaleProperties.AdjustData || !_chartControl.ChartControlProperties.Chart_Options_ShowAdjustmentMarks)
            {
                _chartControl.ResetCursorToDefault();
                return;
            }

            if(_hoveredObject.AnnotationInfo.ToolTip.Count == 0)
                return;
            var corporateActionToolTip = ChartCorporateActionsToolTip.Instance;
            // Removing the handler before adding it stops the shared tooltip from collecting
            // duplicate subscriptions across repeated shows.
            corporateActionToolTip.OpenCorporateActionsRequested -= _chartControl.OpenCorporateActions;
            corporateActionToolTip.OpenCorporateActionsRequested += _chartControl.OpenCorporateActions;
            corporateActionToolTip.TickerChartControl = _chartControl;
            corporateActionToolTip.ChartAnnotation = _hoveredObject;
            if (!ChartCorporateActionsToolTip.Instance.CorporateActionDate.Equals(_hoveredObject.PlotDate))
            {
                ChartCorporateActionsToolTip.Instance.CorporateActionDate = _hoveredObject.PlotDate;
            }
            ChartCorporateActionsToolTip.Instance.ToolTipInfo = _hoveredObject.AnnotationInfo.ToolTip;

            var showPoint = _chartControl.PointToScreen(_chartControl.ChartContextMenuPosition);
            ToolTipService.Instance.Show(ChartCorporateActionsToolTip.Instance, _chartControl.ChartWinControl1,showPoint);
        }

        /// <summary>
        /// Clears every hover flag but redraws only when something was hovered, so mouse moves over
        /// empty space cost nothing. The cursor is not changed here.
        /// </summary>
        private void ResetCurrentState()
        {
            foreach (var annotation in _listAnnotationOnChart)
            {
                annotation.IsMouseHover = false;
            }
            var needUpdate = _hoveredObject != null;
            _hoveredObject = null;
            if (needUpdate)
                _chartControl.ChartWinControl1.NeedRedraw();
        }
        #endregion
    }
}
