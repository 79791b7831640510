/*
 * Draws a vertical line through one chart point. While the line is dragged, hovered or selected,
 * it also draws a box listing every series in its area at the bar under that point. CalcPoint
 * turns the control point into a vertical pair of points and stretches them with ExpandLine. Draw
 * lets the base paint the line, then GetAreaIndicatorsValues gathers the rows and
 * DrawAreaIndicatorsValues measures, sizes, places and paints the box. ObjectFont, set by
 * VerticalRay, is used both to measure and to draw the text, and its alignments decide where the
 * box sits.
 */
using System;
using System.Drawing;
using Common;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing
{
    /// <summary>
    /// Uses the inherited pfStart/pfEnd arrays, ControlPoints, Area and Manager. Its own state is
    /// only the brush and pen used to paint the box.
    /// </summary>
    public class VerticalRayObject : LineGroupTextObject
    {
        #region Nested type: VerticalRayObjectSeriesIndicatorData

        /// <summary>
        /// One row of the value box: a label, an optional value text, the colour of the strip at
        /// its left, and a flag that marks detail rows.
        /// </summary>
        private class VerticalRayObjectSeriesIndicatorData
        {
            private string indicatorName;
            /// <summary>
            /// Left null for the candle header row, and set to empty for a package header row that
            /// is followed by its sub-series.
            /// </summary>
            private string indicatorValue;
            private Color seriesColor;
            private bool isSmallRect;

            public string IndicatorName
            {
                get { return indicatorName; }
                set { indicatorName = value; }
            }
            public string IndicatorValue
            {
                get { return indicatorValue; }
                set { indicatorValue = value; }
            }
            public Color SeriesColor
            {
                get { return seriesColor; }
                set { seriesColor = value; }
            }

            /// <summary>
            /// True for detail rows: the candle's date, time, OHLC and volume rows, and package
            /// sub-series. DrawRect shifts such a row's strip and label right by one xPadding, and
            /// DrawRowRectContent skips the extra xPadding it adds before the value on other rows.
            /// Values therefore stay in one column while detail labels appear indented.
            /// </summary>
            public bool IsSmallRect
            {
                get { return isSmallRect; }
                set { isSmallRect = value; }
            }

            /// <summary>
            /// Rows start as header rows; callers set IsSmallRect only for detail rows.
            /// </summary>
            public VerticalRayObjectSeriesIndicatorData()
            {
                IsSmallRect = false;
            }
        }

        #endregion

        /// <summary>
        /// Box fill uses the theme tooltip back colour at alpha 229 of 255. The brush and the
        /// 1-pixel border pen below are created once per object and reused on every draw.
        /// </summary>
        private Brush backBrush;
        private Pen borderPen;

        /// <summary>
        /// InitNum and ControlPointNum are both 1: the whole object is defined by one point. That
        /// point's X is a date, which picks the bar shown in the box.
        /// </summary>
        public override int InitNum
        {
            get { return 1; }
        }

        public override int ControlPointNum
        {
            get { return 1; }
        }

        public VerticalRayObject()
        {
            backBrush = new SolidBrush(Color.FromArgb(229, ObtaRia.Main.CurrentTheme.Chart_ToolTip_BackColor));
            borderPen = new Pen(ObtaRia.Main.CurrentTheme.Chart_ToolTip_BorderColor, 1f);
        }

        /// <summary>
        /// Sets the box font to a non-resizable theme font with its text brush in the current line
        /// colour. The alignments are Far horizontally and Near vertically, so GetRectAlignment
        /// places the box near the right edge and at the top of the text rectangle. The constructor
        /// does not call this method.
        /// </summary>
        public void VerticalRay()
        {
			ObjectFont = new FontMapper(ObtaRia.Main.CurrentTheme.XXSmallAlwaysEnglishFont.NonResizableFont);
            ObjectFont.Alignment = StringAlignment.Far;
            ObjectFont.LineAlignment = StringAlignment.Near;
            ObjectFont.TextBrush = new BrushMapper(LinePen.Color);
        }

        /// <summary>
        /// Rebuilds the ray's geometry from the control point on every call.
        /// </summary>
        public override void CalcPoint()
        {
            // Both flags start true and are passed by value, so SetSnapLine cannot clear them and
            // both ExpandLine calls below always run.
            bool snapX = true;
            bool snapY = true;

            // While dragging, SetSnapLine is given control point 0 before that point is converted
            // below, so any change it makes is used.
            if (InMove)
                SetSnapLine(0, snapX, snapY);

            pfStart = new PointF[1];
            pfEnd = new PointF[1];
            pfStart[0] = ToPointF(ControlPoints[0]);
            // The end copies the start and then moves 1 pixel down, which gives ExpandLine two
            // points with the same X. For example, a control point at (120, 80) gives start (120,
            // 80) and end (120, 81).
            pfEnd[0] = pfStart[0];
            pfEnd[0].Y += 1;
            // Keeps the unexpanded point, because the first ExpandLine call receives pfStart[0] by
            // ref and may change it.
            PointF center = pfStart[0];

            if (snapX)
                ExpandLine(ref pfEnd[0], ref pfStart[0]);
            if (snapY)
                ExpandLine(ref center, ref pfEnd[0]);
        }

		/// <summary>
		/// Reports the whole area rectangle as the object's extent, since the expanded line can run
		/// through the area's full height.
		/// </summary>
		public override RectangleF GetMaxRect()
		{
			return Area.Rect;
		}

        public override void Draw(Graphics g)
        {
          base.Draw(g);

          // The box appears only while the ray is dragged, selected or under the mouse. Its rows
          // are rebuilt on each such draw, so they follow the ray's current bar.
          if (InMove || Manager.SelectedObject == this || InHover)
          {
              List<VerticalRayObjectSeriesIndicatorData> lstSeries =
                  GetAreaIndicatorsValues(Area);
              DrawAreaIndicatorsValues(g, lstSeries);
          }
        }

        /// <summary>
        /// Collects rows for area.Formulas in order. Formulas and Packages are read with the same
        /// index i, so each non-candle formula's package is expected at that index.
        /// </summary>
        private List<VerticalRayObjectSeriesIndicatorData> GetAreaIndicatorsValues(FormulaArea area)
        {
            List<VerticalRayObjectSeriesIndicatorData> lstSeries = new List<VerticalRayObjectSeriesIndicatorData>();
            // DateToIndex turns the control point's X into the bar index used for every series
            // lookup below.
            int currentDateIndex = area.Parent.DateToIndex(ControlPoints[0].X);


            for (int i = 0; i < area.Formulas.Count; i++)
            {
                FormulaBase curFormula = area.Formulas[i];
                string formulaName = curFormula.DisplayNameWithParams;
                // The main area's candle series gets a header row with no value, coloured with the
                // up-bar brush colour, followed by its date, time, OHLC and volume rows.
                if (area.IsMain &&
                    string.Equals(curFormula.FormulaName, "@CANDLE", StringComparison.InvariantCultureIgnoreCase))
                {
                    VerticalRayObjectSeriesIndicatorData mainSeriesIndicatorData =
                        new VerticalRayObjectSeriesIndicatorData();
                    // The display name goes through InforceRightToLeftDirectionForArarbicString
                    // together with the Arabic flag; sub-series names further down are used as
                    // they are.
                    mainSeriesIndicatorData.IndicatorName =
                        TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, formulaName);
                    mainSeriesIndicatorData.SeriesColor = area.UpBarSettings.BrushColor;
                    lstSeries.Add(mainSeriesIndicatorData);

                    List<VerticalRayObjectSeriesIndicatorData> mainFormulaSeriesInfo =
                        GetMainFormulaSeriesInfo(curFormula, currentDateIndex);

                    lstSeries.AddRange(mainFormulaSeriesInfo);
                }
                else
                {
                    List<VerticalRayObjectSeriesIndicatorData> lstPackageSeries =
                        new List<VerticalRayObjectSeriesIndicatorData>();
                    // Any other formula is handled as a package. Its header row takes the display
                    // name, the up colour of package[0] and package[0]'s value at the current bar.
                    FormulaPackage package = area.Packages[i];

                    VerticalRayObjectSeriesIndicatorData packageMainFormulaData =
                        new VerticalRayObjectSeriesIndicatorData();
                    packageMainFormulaData.IndicatorName =
                        TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, formulaName);
                    packageMainFormulaData.SeriesColor = package[0].FormulaUpColor;
                    // The value is formatted with G10 and a trailing ".00" is removed; a NaN value
                    // is shown as "NA".
                    string valueString = SearchAndTrimDecimalZeros(Manager.FormatDouble("G10", package[0][currentDateIndex]));
                    packageMainFormulaData.IndicatorValue = double.IsNaN(package[0][currentDateIndex])
                                                                ? "NA"
                                                                : valueString;
                    lstPackageSeries.Add(packageMainFormulaData);

                    // Every entry of type SubFormulaSeries, from index 0 on, becomes an indented
                    // detail row with its own name, value and up colour.
                    for (int j = 0; j < package.Count; j++)
                    {
                        FormulaData nextFormulaData = package[j];
                        if (nextFormulaData.FormulaType == FormulaType.SubFormulaSeries)
                        {
                            VerticalRayObjectSeriesIndicatorData nextSeriesInfo =
                                new VerticalRayObjectSeriesIndicatorData();
                            nextSeriesInfo.IndicatorName = nextFormulaData.Name;
                            string nextSeriesValueString =
                                SearchAndTrimDecimalZeros(Manager.FormatDouble("G10", nextFormulaData[currentDateIndex]));
                            nextSeriesInfo.IndicatorValue = double.IsNaN(nextFormulaData[currentDateIndex])
                                                                ? "NA"
                                                                : nextSeriesValueString;
                            nextSeriesInfo.SeriesColor = nextFormulaData.FormulaUpColor;
                            nextSeriesInfo.IsSmallRect = true;

                            lstPackageSeries.Add(nextSeriesInfo);
                        }
                    }

                    // With the header plus at least two sub-series, the header's value is cleared
                    // and all rows are listed; otherwise only the header is shown, with
                    // package[0]'s value. Example: one sub-series gives 2 rows, so only the header
                    // appears. Three sub-series give 4 rows, so the header, now without a value,
                    // and three detail rows appear.
                    if (lstPackageSeries.Count > 2)
                    {
                        lstPackageSeries[0].IndicatorValue = string.Empty;
                        lstSeries.AddRange(lstPackageSeries);
                    }
                    else
                    {
                        lstSeries.Add(lstPackageSeries[0]);
                    }
                }
            }
            return lstSeries;
        }

        /// <summary>
        /// Builds the candle's detail rows for bar valueIndex in a fixed order: Date, Time
        /// (intraday only), Open, High, Low, Close, Vol. Prices use G10 with a trailing ".00"
        /// removed, volume uses N0 without trimming, and any NaN is shown as "NA".
        /// </summary>
        private List<VerticalRayObjectSeriesIndicatorData> GetMainFormulaSeriesInfo(FormulaBase curFormula, int valueIndex)
        {
            List<VerticalRayObjectSeriesIndicatorData> lstResult = new List<VerticalRayObjectSeriesIndicatorData>();
            // Reads through the object's own Area, not through the area argument that
            // GetAreaIndicatorsValues received.
            DateTime currentDate = Area.Parent.IndexToDate(valueIndex);
            double openValue = curFormula.OPEN[valueIndex];
            double closeValue = curFormula.CLOSE[valueIndex];
            double lowValue = curFormula.LOW[valueIndex];
            double highValue = curFormula.HIGH[valueIndex];
            double volumeValue = curFormula.VOLUME[valueIndex];

            VerticalRayObjectSeriesIndicatorData dateIndicatorData = new VerticalRayObjectSeriesIndicatorData();
            dateIndicatorData.IndicatorName = "Date";
            dateIndicatorData.IndicatorValue = ConversionUtils.ToString(currentDate, "yyyy-MM-dd");
            dateIndicatorData.IsSmallRect = true;
            lstResult.Add(dateIndicatorData);

            // The Time row is added only for intraday data cycles; other cycles show the date
            // alone.
            if (Area.Parent.DataProvider.DataCycle.CycleBase == DataCycleBase.Intraday)
            {
                dateIndicatorData = new VerticalRayObjectSeriesIndicatorData();
                dateIndicatorData.IndicatorName = "Time";
                dateIndicatorData.IndicatorValue = ConversionUtils.ToString(currentDate, "HH:mm:ss");
                dateIndicatorData.IsSmallRect = true;
                lstResult.Add(dateIndicatorData);
            }

            dateIndicatorData = new VerticalRayObjectSeriesIndicatorData();
            string s =  null;
            dateIndicatorData.IndicatorName = "Open: ";
            s = SearchAndTrimDecimalZeros(Manager.FormatDouble("G10", openValue));
            dateIndicatorData.IndicatorValue = double.IsNaN(openValue) ? "NA" : s;
            dateIndicatorData.IsSmallRect = true;
            lstResult.Add(dateIndicatorData);

            dateIndicatorData = new VerticalRayObjectSeriesIndicatorData();
            dateIndicatorData.IndicatorName = "High: ";
            s = SearchAndTrimDecimalZeros(Manager.FormatDouble("G10", highValue));
            dateIndicatorData.IndicatorValue = double.IsNaN(highValue) ? "NA" : s;
            dateIndicatorData.IsSmallRect = true;
            lstResult.Add(dateIndicatorData);

            dateIndicatorData = new VerticalRayObjectSeriesIndicatorData();
            dateIndicatorData.IndicatorName = "Low: ";
            s = SearchAndTrimDecimalZeros(Manager.FormatDouble("G10", lowValue));
            dateIndicatorData.IndicatorValue = double.IsNaN(lowValue) ? "NA" : s;
            dateIndicatorData.IsSmallRect = true;
            lstResult.Add(dateIndicatorData);

            dateIndicatorData = new VerticalRayObjectSeriesIndicatorData();
            dateIndicatorData.IndicatorName = "Close: ";
            s = SearchAndTrimDecimalZeros(Manager.FormatDouble("G10", closeValue));
            dateIndicatorData.IndicatorValue = double.IsNaN(closeValue) ? "NA" : s;
            dateIndicatorData.IsSmallRect = true;
            lstResult.Add(dateIndicatorData);

            dateIndicatorData = new VerticalRayObjectSeriesIndicatorData();
            dateIndicatorData.IndicatorName = "Vol: ";
            // Volume is formatted with N0 and is not passed through SearchAndTrimDecimalZeros.
            dateIndicatorData.IndicatorValue = double.IsNaN(volumeValue) ? "NA" : Manager.FormatDouble("N0", volumeValue);
            dateIndicatorData.IsSmallRect = true;
            lstResult.Add(dateIndicatorData);

            return lstResult;
        }

        /// <summary>
        /// Removes exactly a trailing ".00": "12.00" becomes "12", while "12.50", "12.0" and
        /// "1,200" stay the same. A null input is returned as null.
        /// </summary>
        private string SearchAndTrimDecimalZeros(string value)
        {
            if (value != null && value.EndsWith(".00"))
                value = value.Substring(0, value.Length - 3);
            return value;
        }

        /// <summary>
        /// Sizes the box from the measured rows, places it, then paints the background, the border
        /// and the rows in that order.
        /// </summary>
        private void DrawAreaIndicatorsValues(Graphics g, List<VerticalRayObjectSeriesIndicatorData> lstSeries)
        {
            float maxTextWidth = float.MinValue;
            float maxValueWidth = float.MinValue;
            float rowHeight = 0;
            int countRows = 0;
            Get_TextWidth_ValueWidth_CountRows(g, lstSeries, out maxTextWidth, out maxValueWidth, out rowHeight, out countRows);

            // Adds 4 pixels to the row height, 2 above and 2 below the text. DrawRect later
            // shrinks each drawn cell by 2 on each side, so a cell keeps the text height while
            // rows are spaced 4 pixels apart.
            rowHeight += 4;
            float xPadding = 6;
            float yPadding = 6;
            float paddingBetweenTextAndValue = 5;
            float seriesColorRectWidth = 5;

            // The width is padding, strip, padding, widest label, twice the label-to-value gap,
            // widest value and padding, which works out to 33 + maxTextWidth + maxValueWidth. For
            // example, labels up to 40 and values up to 50 pixels wide give a 123-pixel box.
            float virtualRectWidth = xPadding + seriesColorRectWidth + xPadding + maxTextWidth + paddingBetweenTextAndValue * (2) + maxValueWidth + xPadding;
            // The height is 6 + rowHeight × rows + 6. For example, a text height of 14 (row 18)
            // with 9 rows gives 174 pixels; an empty row list gives a 12-pixel box.
            float virtualRectHeight = yPadding + rowHeight*countRows + yPadding;

            RectangleF textRect = GetTextRect();
            // The box starts at the text rectangle's origin and is then moved by GetRectAlignment
            // according to ObjectFont's alignments.
            RectangleF backRect = new RectangleF(textRect.X, textRect.Y, virtualRectWidth, virtualRectHeight);
            backRect = GetRectAlignment(textRect, backRect);

            g.FillRectangle(backBrush, backRect);
            g.DrawRectangle(borderPen, backRect.X, backRect.Y, backRect.Width, backRect.Height);
			DrawRect(g, lstSeries, backRect, xPadding, yPadding, paddingBetweenTextAndValue, seriesColorRectWidth, maxTextWidth, maxValueWidth, rowHeight);
        }

        /// <summary>
        /// One pass over the rows finds the widest label, the widest value and the row count. The
        /// row height comes from the last row's label, not the largest one. With an empty list,
        /// every result stays 0.
        /// </summary>
        private void Get_TextWidth_ValueWidth_CountRows(Graphics g, List<VerticalRayObjectSeriesIndicatorData> lstIndicators, out float maxTextWidth, out float maxValueWidth, out float rowHeight, out int countRows)
        {
            maxTextWidth = 0;
            maxValueWidth = 0;
            rowHeight = 0;
            countRows = 0;

            SizeF textSizeF;
            SizeF valueSizeF;

            foreach (VerticalRayObjectSeriesIndicatorData indicator in lstIndicators)
            {
                textSizeF = GetLineWidth(g, indicator.IndicatorName);
                valueSizeF = GetLineWidth(g, indicator.IndicatorValue);
                maxTextWidth = Math.Max(maxTextWidth, textSizeF.Width);
                maxValueWidth = Math.Max(maxValueWidth, valueSizeF.Width);
                rowHeight = textSizeF.Height;
                countRows++;
            }
        }

        private SizeF GetLineWidth(Graphics g, string line)
        {
			// The same font is used to draw the rows, so the columns match the widths measured
			// here.
			return g.MeasureString(line, ObjectFont.TextFont);
        }

        public override RectangleF GetTextRect()
        {
            return base.GetTextRect(0, false);
        }

        /// <summary>
        /// Here backRect is the anchor (the text rectangle) and rect is the box being placed. Far
        /// alignment puts the box's right edge 5 pixels inside the anchor's right edge; for
        /// example, anchor width 100 and box width 60 move X by 35. Near moves X by 5, and Center
        /// centres the box.
        /// </summary>
        private RectangleF GetRectAlignment(RectangleF backRect, RectangleF rect)
        {
            if (ObjectFont.Alignment == StringAlignment.Center)
                rect.X += (backRect.Width - rect.Width) / 2;
            else if (ObjectFont.Alignment == StringAlignment.Far)
                rect.X += backRect.Width - rect.Width - 5;
            else if (ObjectFont.Alignment == StringAlignment.Near)
                rect.X += 5;

            // Near, the setting made by VerticalRay, leaves the box at the anchor's top. Center
            // centres the box vertically, and Far aligns its bottom with no margin.
            if (ObjectFont.LineAlignment == StringAlignment.Center)
                rect.Y += (backRect.Height - rect.Height) / 2;
            else if (ObjectFont.LineAlignment == StringAlignment.Far)
                rect.Y += backRect.Height - rect.Height;
            return rect;
        }

        private void DrawRect(Graphics g, List<VerticalRayObjectSeriesIndicatorData> lstIndicators, RectangleF textRect, float xPadding, float yPadding, float paddingBetweenTextAndValue, float seriesColorRectWidth, float maxTextWidth, float maxValueWidth, float rowHeight)
        {
            // Rows are laid out from the top, starting one yPadding inside the box.
            float curY = textRect.Y + yPadding;

            foreach (VerticalRayObjectSeriesIndicatorData indicator in lstIndicators)
            {
                float curX = textRect.X;
                RectangleF rowRect = new RectangleF(curX, curY, textRect.Width, rowHeight);

                curX = textRect.X + xPadding;
                rowRect = new RectangleF(curX, curY, textRect.Width, rowHeight);
                // curY moves by the full row height before Inflate, so rows stay rowHeight apart
                // while the drawn cell loses 2 pixels at the top and bottom.
                curY += rowRect.Height;
                rowRect.Inflate(0, -2);

                // Detail rows start one xPadding further right; DrawRowRectContent makes up for
                // this before the value column.
                if (indicator.IsSmallRect)
                    curX += xPadding;

                // Labels and values are left-aligned and vertically centred in their cells; a
                // StringFormat is requested for every row.
                StringFormat sfCommon = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Near, StringAlignment.Center, StringFormat.GenericTypographic.FormatFlags);

                DrawRowRectContent(g, indicator, curX, xPadding, maxTextWidth, maxValueWidth, paddingBetweenTextAndValue, rowRect, seriesColorRectWidth, sfCommon);
            }
        }

        /// <summary>
        /// Draws one row from left to right: colour strip, label cell of maxTextWidth, gap, value
        /// cell of maxValueWidth. With the paddings used here, the value cell starts at box X + 28
        /// + maxTextWidth for both kinds of row. Header rows get there as 6 + 5 + 6 + maxTextWidth
        /// + 5 + 6, and detail rows as 12 + 5 + 6 + maxTextWidth + 5.
        /// </summary>
        private void DrawRowRectContent(Graphics g, VerticalRayObjectSeriesIndicatorData series, float startX, float xPadding, float maxTextWidth, float maxValueWidth, float paddingBetweenTextAndValue, RectangleF rowRect, float seriesColorRectWidth, StringFormat sf)
        {
            RectangleF seriesColorRect = new RectangleF(startX, rowRect.Y, seriesColorRectWidth, rowRect.Height);
            // The strip's brush is created and disposed for each row, and the strip fills the
            // shrunken cell height.
            using (Brush seriesColorBrush = new SolidBrush(series.SeriesColor))
            {
                g.FillRectangle(seriesColorBrush, seriesColorRect.X, seriesColorRect.Y, seriesColorRect.Width, seriesColorRect.Height);
            }

            startX += seriesColorRect.Width + xPadding;

            RectangleF seriesNameRectF = new RectangleF(startX, rowRect.Y, maxTextWidth, rowRect.Height);
            using(Brush textBrush = ObjectFont.TextBrush.GetBrush())
            {
				Common.TextUtils.DrawString(g, series.IndicatorName, ObjectFont.TextFont, textBrush, seriesNameRectF, sf, false);  
            }

            startX += seriesNameRectF.Width + paddingBetweenTextAndValue;

            // Only header rows add xPadding here, which cancels the indent DrawRect gave detail
            // rows so that all values line up.
            if (!series.IsSmallRect)
                startX += xPadding;

            RectangleF seriesValueRectF = new RectangleF(startX, rowRect.Y, maxValueWidth, rowRect.Height);

            using (Brush textBrush = ObjectFont.TextBrush.GetBrush())
            {
				Common.TextUtils.DrawString(g, series.IndicatorValue, ObjectFont.TextFont, textBrush, seriesValueRectF, sf, false);
            }
        }
    }
}
