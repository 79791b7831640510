/*
 * Builds and shows a two-column tooltip of label/value rows for the chart position under the
 * cursor. GetToolTipData turns a FormulaHitInfo into a dictionary of labels to formatted strings.
 * It has separate branches for volume-profile formulas, company financial indicators, the
 * volume-profiler marker chart point and all other formulas. FillToolTip splits each value on
 * semicolons into rows of _leftLabels/_rightLabels and arms a one-shot show flag; ClearLabels must
 * run before it, or rows accumulate. Each paint recomputes the column width, resizes the control,
 * and draws the rows and a border. Size changes re-run placement so the tip stays near the cursor
 * inside the screen's working area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.ToolTips;
using TickerChartLib;
using ObtaRia;
using Microsoft.VisualBasic;
using TickerChartLib.Services.VolumeProfileTypes;
using Strings = Microsoft.VisualBasic.Strings;
using ArabicTextHelper = ChartControl4.FormTextLocalizer;

namespace ChartControl4.Views.ToolTips
{
    public class ChartCustomToolTip : ChartCustomToolTipBase
    {
        /// <summary>
        /// Shared instance returned by Instance.
        /// </summary>
        private static ChartCustomToolTip m_Instance;
        /// <summary>
        /// Parallel row lists: index i of each forms row i. CreateLabel adds to both and
        /// ClearLabels clears both, so their counts stay equal.
        /// </summary>
        List<string> _leftLabels;
        List<string> _rightLabels;
        /// <summary>
        /// Armed by FillToolTip and consumed by HandleToolTipOnShown.
        /// </summary>
        private bool m_ShowToolTipHintRequested;
        /// <summary>
        /// Width of each of the two equal columns, recomputed on every paint with 40 as its floor.
        /// </summary>
        private int _w;

        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.ChartDataToolTip; }
        }

        public static ChartCustomToolTip Instance
        {
            get
            {
                if (m_Instance == null || m_Instance.IsDisposed)
                {
                    m_Instance = new ChartCustomToolTip();
                }
                return m_Instance;
            }
        }

        public ChartCustomToolTip()
        {
            Alignment = ToolTipAlignment.TopCenterParent;
            Font = Main.CurrentTheme.XXSmallFont.NonResizableFont;
            // Height starts at zero; the first paint sets the real size from the rows.
            ClientSize = new Size(140, 0);
            _leftLabels = new List<string>();
            _rightLabels = new List<string>();

            _w = 40;

            Paint += ChartCustomToolTip_Paint;
            SizeChanged += ChartCustomToolTip_SizeChanged;
            ToolTipCustomLocationRequested += ChartCustomToolTip_CustomLocationRequested;
        }

        /// <summary>
        /// Returns null when there is no formula, no data provider, a cursor position past the data
        /// count, missing formula data, or any exception (logged). Otherwise it returns
        /// label-to-text entries; FillToolTip later splits their values on semicolons.
        /// </summary>
        public Dictionary<string, object> GetToolTipData(ChartControl4.TickerChartChartControl tickerChartChartControl, TickerChartLib.FormulaHitInfo myHitInfo)
        {
            try
            {
                var result = new Dictionary<string, object>();

                int pos = myHitInfo.CursorPos;

                if (null == myHitInfo.Formula)
                    return null;

                if (null == tickerChartChartControl.ChartWinControl1.Chart.DataProvider ||
                    myHitInfo.CursorPos >= tickerChartChartControl.ChartWinControl1.Chart.DataProvider.Count)
                    return null;

                // Exact type comparison, so only VPVR and VPIS themselves take this branch, not
                // subclasses.
                if (myHitInfo.Formula.GetType() == typeof (FML.VPVR) || myHitInfo.Formula.GetType() == typeof (FML.VPIS))
                {
                    if (Equals(null, myHitInfo.Data))
                    {
                        return null;
                    }

                    // Returns null when rectangles exist but the rectangle index is past their
                    // count, or when the session or bar index is -1.
                    if ((((null != myHitInfo.Data.VolumeProfilerRectangles) && (myHitInfo.Data.VolumeProfilerRectangles.Count <= myHitInfo.VolumeProfilerRectangleIndex)) || ((myHitInfo.SessionIndex == -1) || (myHitInfo.BarInSessionIndex == -1))))
                    {
                        return null; // cursor is outside volume profile rectangles
                    }
                
                    var formulaData = myHitInfo.Data;

                    if (formulaData.VolumeProfilerData == null) return null;
            
                    // The session index selects the session's profile and the bar index selects
                    // its price bar; hovering a rectangle marked IsProfileLine gives no tooltip.
                    var volumeProfilerData = formulaData.VolumeProfilerData[myHitInfo.SessionIndex];

                    if (formulaData.VolumeProfilerRectangles[myHitInfo.VolumeProfilerRectangleIndex].IsProfileLine)
                    {
                        return null;
                    }

                    var volumeProfilerDataBar = volumeProfilerData.Bars[myHitInfo.BarInSessionIndex];
                
                    // Three rows for the hovered profile bar: green, red and total volume, each
                    // formatted with the market rule for "Volume".
                    result.Add("U+05DB U+05DE U+05D5 U+05EA U+05DF U+05E7 U+05E0 U+05D9 U+05D9 U+05D4 ", tickerChartChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToMarket("Volume", volumeProfilerDataBar.GreenVolume));
                    result.Add("U+05DB U+05DE U+05D5 U+05EA U+05DF U+05DE U+05DB U+05D9 U+05E8 U+05D4 ", tickerChartChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToMarket("Volume", volumeProfilerDataBar.RedVolume));
                    result.Add("U+05DB U+05DE U+05D5 U+05EA U+05DF U+05DB U+05D5 U+05DC U+05DC ", tickerChartChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToMarket("Volume", volumeProfilerDataBar.TotalVolume));
                    return result;
                }

                // Uses `is`, so subclasses of CompanyFinancialIndicator also take this branch.
                // Empty or missing indicator data or date map gives no tooltip.
                if (myHitInfo.Formula is FML.CompanyFinancialIndicator)
                {
                    if (Equals(null, myHitInfo.Data))
                    {
                        return null;
                    }

                    if ((myHitInfo.Data.FinancialIndicatorData == null || //no financial indicator data
                        myHitInfo.Data.FinancialIndicatorData.Count == 0) || 
                        (myHitInfo.Data.FinancialIndicatorChartDateMap == null || //no financial indicator chart date map data
                        myHitInfo.Data.FinancialIndicatorChartDateMap.Length == 0))
                    {
                        return null;
                    }

                    var formulaData = myHitInfo.Data;

                    // A zero in the date map at the cursor column gives the candle's own date with
                    // "N/A" as the value.
                    double chartDate = formulaData.FinancialIndicatorChartDateMap[myHitInfo.CursorPos];

                    if (chartDate == 0)
                    {
                        result.Add(ArabicTextHelper.ArabizingFormText("U+05EA U+05D0 U+05E8 U+05D9 U+05DA", 9), Common.ConversionUtils.ToString(Common.ConversionUtils.ParseOADate(tickerChartChartControl.ChartWinControl1.Chart.DataProvider["Time"][pos]), "dd/MM/yyyy"));
                        result.Add(formulaData.Name, "N/A");
                    }
                    else
                    {
                        string chartDateStr = Common.ConversionUtils.ToString(Common.ConversionUtils.ParseOADate(tickerChartChartControl.ChartWinControl1.Chart.DataProvider["Time"][pos]), "dd/MM/yyyy");
                        string finIndValStr = tickerChartChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToMarket(formulaData.Name, formulaData[myHitInfo.CursorPos]);
                        // For the diamond render type, nearby columns are scanned and the last
                        // marked real point wins. Offset is the diamond width over the column
                        // width, rounded: width 12 and column width 4 give offset 3, scanning pos
                        // - 3 through pos + 4 inclusive. A match replaces both the date and the
                        // value, the value being read from FinancialIndicatorData by that date.
                        if (myHitInfo.Data.RenderType == TickerChartLib.FormulaRenderType.StepLineOuterDiamond)
                        {
                            var diamondOffset = (int)Math.Round(FormulaRenderer.StepLineOuterDiamondWidth / tickerChartChartControl.ChartWinControl1.Chart.ColumnWidth);
                            int diamondDisplayStart = myHitInfo.CursorPos - diamondOffset;
                            int diamondDisplayEnd = myHitInfo.CursorPos + diamondOffset + 1;
                            int i = diamondDisplayStart;
                            while (i <= diamondDisplayEnd)
                            {
                                if (myHitInfo.Data.FinancialIndicatorRealPointsMap[i] == 1.0d)
                                {
                                    chartDate = formulaData.FinancialIndicatorChartDateMap[i];
                                    chartDateStr = Common.ConversionUtils.ToString(Common.ConversionUtils.ParseOADate(myHitInfo.Data.FinancialIndicatorChartDateMap[i]), "dd/MM/yyyy");
                                    finIndValStr = tickerChartChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToMarket(formulaData.Name, formulaData.FinancialIndicatorData[chartDate]);
                                }
                                i++;
                            }
                        }

                        result.Add(ArabicTextHelper.ArabizingFormText("U+05EA U+05D0 U+05E8 U+05D9 U+05DA", 9), chartDateStr);
                        result.Add(formulaData.Name, finIndValStr);
                    }

                    return result;
                }

                // Later branches read "Time" at pos directly, so a short series or a time that
                // converts to "0" gives no tooltip.
                if (tickerChartChartControl.ChartWinControl1.Chart.DataProvider["Time"].Length <= pos)
                    return null;

                if (Common.ConversionUtils.ToString(tickerChartChartControl.ChartWinControl1.Chart.DataProvider["Time"][pos]).Equals("0"))
                    return null;

                // Marker branch: the change is measured against the previous close, or against the
                // open on the first bar. Percent stays 0 unless that base is positive. Close 105
                // after a close of 100 gives change 5 and percent 5.
                if (myHitInfo.Formula.FullName == "Main.Time.VolumeProfiler.Indicators.ChartPoints.Marker")
                {
                    //we want to display a special ToolTip for the VPVR\VPIS "Marker" ChartPoint

                    double valueOfChange = 0.0;
                    double closeOf = tickerChartChartControl.ChartWinControl1.Chart.DataProvider["Close"][pos];
                    if (pos > 0)
                    {
                        valueOfChange = tickerChartChartControl.ChartWinControl1.Chart.DataProvider["Close"][pos - 1];
                    }
                    else
                    {
                        valueOfChange = tickerChartChartControl.ChartWinControl1.Chart.DataProvider["Open"][pos];
                    }
                    double changeOf = closeOf - valueOfChange;
                    double percentChangeOf = 0;
                    if (valueOfChange > 0)
                    {
                        percentChangeOf = changeOf/valueOfChange*100.0;
                    }
                    result.Add(ArabicTextHelper.ArabizingFormText("U+05EA U+05D0 U+05E8 U+05D9 U+05DA", 9), Common.ConversionUtils.ToString(Common.ConversionUtils.ParseOADate(tickerChartChartControl.ChartWinControl1.Chart.DataProvider["Time"][pos]), "dd/MM/yyyy"));
                    // An extra time row is added only when the company interval is Interval1440.
                    if (tickerChartChartControl.CompanyInterval == TickerChartLive_Properties.EnumIntervals.Interval1440)
                    {
                        result.Add(ArabicTextHelper.ArabizingFormText("U+05E9 U+05E2 U+05D4", 22), Common.ConversionUtils.ToString(Common.ConversionUtils.ParseOADate(tickerChartChartControl.ChartWinControl1.Chart.DataProvider["Time"][pos]), "HH:mm"));
                    }
                    result.Add(ArabicTextHelper.ArabizingFormText("U+05DE U+05D7 U+05D9 U+05E8", 10), tickerChartChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToMarket("Close", tickerChartChartControl.ChartWinControl1.Chart.DataProvider["Close"][pos]));
                    result.Add(ArabicTextHelper.ArabizingFormText("U+05E4U+05EA U+05D7", 11), tickerChartChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToMarket("Open", tickerChartChartControl.ChartWinControl1.Chart.DataProvider["Open"][pos]));
                    result.Add(ArabicTextHelper.ArabizingFormText("U+05D2U+05D1U+05D5U+05D4", 12), tickerChartChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToMarket("High", tickerChartChartControl.ChartWinControl1.Chart.DataProvider["High"][pos]));
                    result.Add(ArabicTextHelper.ArabizingFormText("U+05E0U+05DE U+05D5U+05DA", 13), tickerChartChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToMarket("Low", tickerChartChartControl.ChartWinControl1.Chart.DataProvider["Low"][pos]));
                    result.Add(ArabicTextHelper.ArabizingFormText("U+05D8U+05E2U+05D5U+05DF U+05E9 U+05E0U+05E4U+05D7", 14), tickerChartChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToMarket("Volume", tickerChartChartControl.ChartWinControl1.Chart.DataProvider["Volume"][pos]));
                    result.Add(ArabicTextHelper.ArabizingFormText("U+05E9U+05D9U+05E0U+05D5U+05D9", 5), (tickerChartChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToMarket("ValueOfChange", changeOf)));
                    result.Add(ArabicTextHelper.ArabizingFormText("U+05D0U+05D7U+05D5U+05D96", 6), (tickerChartChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToMarket("ValueOfChange", percentChangeOf)));

                }
                else
                {
                    // Minute, Week and Reversal cycles get one date-time row with every " 00:00"
                    // removed, so midnight bars show only the date. Other cycles get separate date
                    // and time rows. Here the time comes from the hit area's data provider, and a
                    // NaN time gives no tooltip.
                    if (tickerChartChartControl.ChartWinControl1.CurrentDataCycle.CycleBase == DataCycleBase.Minute 
                        || tickerChartChartControl.ChartWinControl1.CurrentDataCycle.CycleBase == DataCycleBase.Week 
                        || tickerChartChartControl.ChartWinControl1.CurrentDataCycle.CycleBase == DataCycleBase.Reversal) 
                    {
                        double time = myHitInfo.Area.DataProvider["Time"][pos];
                        if (double.IsNaN(time))
                            return null;
                        result.Add(ArabicTextHelper.ArabizingFormText("U+05EA U+05D0 U+05E8 U+05D9 U+05DA", 9), Strings.Replace(Common.ConversionUtils.ToString(Common.ConversionUtils.ParseOADate(time), "dd/MM/yyyy HH:mm"), " 00:00", "", 1, -1, CompareMethod.Binary));
                    }
                    else
                    {
                        double time = myHitInfo.Area.DataProvider["Time"][pos];
                        if (double.IsNaN(time))
                            return null;

                        result.Add(ArabicTextHelper.ArabizingFormText("U+05EA U+05D0 U+05E8 U+05D9 U+05DA", 9), Common.ConversionUtils.ToString(Common.ConversionUtils.ParseOADate(time), "dd/MM/yyyy"));
                        result.Add(ArabicTextHelper.ArabizingFormText("U+05E9 U+05E2U+05D4", 22), Common.ConversionUtils.ToString(Common.ConversionUtils.ParseOADate(time), "HH:mm"));
                    }

                    // Every formula output except user-defined ones and those rendered as Tools
                    // adds a row. An existing entry with the same key is removed before adding, so
                    // the last output with that key wins and Add never meets a duplicate key.
                    foreach (FormulaData data in myHitInfo.FormulaResult)
                    {
                        if ((data.FormulaType != FormulaType.UserDefined) && (data.RenderType != TickerChartLib.FormulaRenderType.Tools))
                        {
                            // Unnamed outputs, or those without an initial name, are keyed by the
                            // parent formula's display name. Their row is skipped when the value
                            // converts to "0", and the earlier entry with that key stays removed.
                            if (data.Name == null || !data.HasInitialName)
                            {
                                if (result.ContainsKey(data.ParentFormula.DisplayNameWithParams))
                                {
                                    result.Remove(data.ParentFormula.DisplayNameWithParams);
                                }
                                if (!Common.ConversionUtils.ToString(data.Data[pos]).Equals("0"))
                                {
                                    result.Add(data.ParentFormula.DisplayNameWithParams, tickerChartChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToMarket("Close", data.Data[pos]));
                                }
                            }
                            else
                            {
                                if (result.ContainsKey(data.Name))
                                {
                                    result.Remove(data.Name);
                                }
                                if (!double.IsNaN(data.Data[pos]))
                                {
                                    result.Add(data.Name, tickerChartChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToMarket("Close", data.Data[pos]));
                                }
                                else if (data.RenderType == TickerChartLib.FormulaRenderType.StepLine || data.RenderType == TickerChartLib.FormulaRenderType.StepLineOuterDiamond)
                                {
                                    int lastValuePos = pos;
                                    while (lastValuePos > 0 && double.IsNaN(data.Data[lastValuePos]))
                                    {
                                        lastValuePos--;
                                    }
                                    if (!double.IsNaN(data.Data[lastValuePos]))
                                    {
                                        result.Add(data.Name, tickerChartChartControl.ChartWinControl1.Chart.DataProvider.ToStringFormattedAccordingToMarket("Close", data.Data[lastValuePos]));
                                    }
                                }
                            }
                        }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                return null;
            }


        }




        /// <summary>
        /// Call before each FillToolTip; FillToolTip only appends.
        /// </summary>
        public void ClearLabels()
        {
            _leftLabels.Clear();
            _rightLabels.Clear();
        }

        void CreateLabel(string text, string value)
        {
            _leftLabels.Add(text);
            _rightLabels.Add(value);
        }

        /// <summary>
        /// A null or empty container returns without arming the flag, so the next
        /// HandleToolTipOnShown closes the tip. Each key gets one row per non-empty semicolon
        /// piece, with the key repeated: "A; B;" gives rows (key, "A") and (key, "B"). Keys that
        /// are null or empty add no rows. Any "Group 0" text inside a piece is removed.
        /// </summary>
        public void FillToolTip(Dictionary<string, object> dataContainer)
        {
            if (dataContainer == null || dataContainer.Count == 0)
            {
                return;
            }
            
            foreach (var key in dataContainer.Keys)
            {
                var splittedValue = Strings.Split(ConversionUtils.ToString(dataContainer[key]), ";");
                if (!string.IsNullOrEmpty(key))
                {

                    foreach (var val in splittedValue)
                    {
                        var trimmedValue = val.Trim();

                        if (!string.IsNullOrEmpty(trimmedValue) && (trimmedValue.Trim().Length) > 0)
                        {
                            trimmedValue = trimmedValue.Replace("Group 0", "");
                            CreateLabel(key, trimmedValue.Trim());
                        }
                    }
                }
            }

            
            Refresh();
            m_ShowToolTipHintRequested = true;
        }

        /// <summary>
        /// Both columns share one width: the widest text in either list, with a floor of 40, plus
        /// 10. Height is 20 pixels per row plus 5. Widest text 70 and three rows give _w 80 and a
        /// 160 x 65 control.
        /// </summary>
        private void CalculateSize(Graphics g)
        {
            _w = 40;
            //measure left column
            for (int i = 0; i < _leftLabels.Count; i++)
            {
                _w = Math.Max(_w, (int)TextUtils.MeasureString(g, _leftLabels[i], Font).Width);
            }
            //measure right column
            for (int i = 0; i < _rightLabels.Count; i++)
            {
                _w = Math.Max(_w, (int)TextUtils.MeasureString(g, _rightLabels[i], Font).Width);
            }
            _w = _w + 10;

            //get max line height
            var height = Math.Max(_rightLabels.Count*20, _leftLabels.Count*20) + 5;
            //resize ourselves 
            Size = new Size(_w + _w, height);
        }

        /// <summary>
        /// Row i sits at y = 2 + 20i, with the label cell at x 4 and the value cell at x 4 + _w,
        /// each _w by 20. In Arabic mode rtl is applied to both cells against the client rectangle.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            float x = 4;
            float y = 2;
            for (int i = 0; i < _leftLabels.Count; i++)
            {
                StringFormat sf;
                if (GlobalFlags.IsArabic)
                {
                    // In Arabic mode, labels without this fixed text use right-to-left near
                    // alignment. Labels containing it use far alignment without the right-to-left
                    // flag.
                    if (_leftLabels[i].IndexOf("U+05E0U+05DB U+05D5U+05D5 U+05DF") == -1)
                    {
                        sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DefaultText,StringAlignment.Near,StringAlignment.Far,StringFormatFlags.DirectionRightToLeft);
                    }
                    else
                    {
                        sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DefaultText, StringAlignment.Far, StringAlignment.Far);
                    }
                }
                else
                    sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DefaultText, StringAlignment.Near, StringAlignment.Center);

                RectangleF r1 = new RectangleF(new PointF(x, y + 20 * i), new SizeF(_w, 20));
                RectangleF r2 = new RectangleF(new PointF(x + _w, y + 20 * i), new SizeF(_w, 20));

                r1 = DrawingUtils.rtl(GlobalFlags.IsArabic, r1, ClientRectangle);
                r2 = DrawingUtils.rtl(GlobalFlags.IsArabic, r2, ClientRectangle);

                using (var textBrush = new SolidBrush(ForeColor))
                {
                    TextUtils.DrawString(g, _leftLabels[i], Font, textBrush, r1, sf);
                    TextUtils.DrawString(g, _rightLabels[i], Font, textBrush, r2, sf);
                }
            }
        }
        /// <summary>
        /// Size is recalculated before drawing so the grid and border match the current rows;
        /// exceptions are logged and the paint is abandoned.
        /// </summary>
        void ChartCustomToolTip_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                CalculateSize(e.Graphics);
                DrawGrid(e.Graphics);
                using (var viewPen = new Pen(BorderColor, 1))
                {
                    e.Graphics.DrawRectangle(viewPen, new Rectangle(0, 0, Width - 1, Height - 1));
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        void ChartCustomToolTip_SizeChanged(object sender, EventArgs e)
        {
            ChartCustomToolTip_CustomLocationRequested(ParentControl, AbsoluteBounds);
        }

        /// <summary>
        /// Places the tip 15 pixels right of the cursor and 5 below it, clamped so its right and
        /// bottom edges stay 5 pixels inside the working area. Working area X 0 and width 1920 with
        /// Width 200 and bounds.X 1800 give Left = min(1815, 1715) = 1715. The left and top edges
        /// are not clamped.
        /// </summary>
        void ChartCustomToolTip_CustomLocationRequested(Control parent, Rectangle bounds)
        {
            if (!(parent is TickerChartLib.TickerForm.ChartWinControl))
                return; // only chart window relevant
            Point newRequestedPosition = new Point(bounds.X + 15, bounds.Y);
            Screen myScreen = Screen.FromPoint(bounds.Location);
            var rect = myScreen.WorkingArea;
            Left = Math.Min(newRequestedPosition.X, rect.X + rect.Width - Width - 5); //fix bounds problem
            Top = Math.Min(newRequestedPosition.Y + 5, rect.Y + rect.Height - Height - 5); //fix bounds problem
        }

        /// <summary>
        /// Closes the tip unless FillToolTip armed the flag since the last show, then resets the
        /// flag, so each fill keeps the tip open once.
        /// </summary>
        public override void HandleToolTipOnShown()
        {
            if (!m_ShowToolTipHintRequested)
            {
                Close();
            }
            m_ShowToolTipHintRequested = false;
            Refresh();
        }
    }
}
