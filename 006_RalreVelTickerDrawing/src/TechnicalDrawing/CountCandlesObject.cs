using System;
using System.Collections.Generic;
using System.Drawing;
using Common;
using TickerChartLib.DataProvider;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing
{
    public class CountCandlesObject : BaseObject
    {
        #region Class Members

        public string[] Labels;
        public string Days;

        private int LineHeigth;

        private readonly List<string> rowCaptions;
        private readonly List<object> rowValues;

        private Color backColor;
        private Color borderColor;
        private Color fontColor;
        private Common.FontMapper font;
        private bool isRightToLeft;

        #endregion Class Members

        #region Public Properties

        public bool IsRightToLeft
        {
            get { return isRightToLeft; }
            set { isRightToLeft = value; }
        }

        public override int ControlPointNum
        {
            get { return 2; }
        }

        public BrushMapper Brush { get; set; }

        public PenMapper LinePen { get; set; }

        private FontMapper ObjectFont { get; set; }

        #endregion Public Properties

        #region Constructor, Init

        public CountCandlesObject()
        {
            Labels = new[]{
                "Begin Date",  
                "End Date",  
                "Begin Price",  
                "End Price",  
                "Price Amount",  
                "Candles", 
                "Volume"};
            Days = "Days";

            LineHeigth = 18;

            rowCaptions = new List<string>();
            rowValues = new List<object>();

            backColor = ObtaRia.Main.CurrentTheme.Chart_MeasureTool_BackColor;
            borderColor = ObtaRia.Main.CurrentTheme.Chart_MeasureTool_BorderColor;
            fontColor = ObtaRia.Main.CurrentTheme.Chart_MeasureTool_ForeColor;
            font = ObtaRia.Main.CurrentTheme.XXSmallFont;


            ControlPoints = new ObjectPoint[2];

            Brush = new BrushMapper(backColor);
            Brush.Alpha = 225;
            LinePen = new PenMapper(borderColor);
            ObjectFont = new FontMapper();
            ObjectFont.TextFont = font.Font;
            ObjectFont.TextBrush.Color = fontColor;


            IsRightToLeft = false;
        }

        public void InitCount()
        {
            //draw mode
            base.InitPoints = new PointF[2];
            base.InitPoints[0] = new PointF(0, 0);
            base.InitPoints[1] = new PointF(1, 1);

            base.ControlPoints = new ObjectPoint[2];
        }

        #endregion Constructor, Init

        #region Drawing

        /// <summary>
        /// מחזירה ריבוע מרבי שבו ניתן לצייר את האובייקט
        /// </summary>
        /// <returns></returns>
        public override RectangleF GetMaxRect()
        {
            return Manager.Canvas.Chart.Rect;
        }

        /// <summary>
        /// מצייר את האובייקט
        /// </summary>
        public override void Draw(Graphics g)
        {
            base.Draw(g);
            try
            {
                if (Manager.SelectedObject == this)
                {
                    //ציור
                    PointF ctrlPnt1 = ToPointF(this.ControlPoints[0]);
                    PointF ctrlPnt2 = ToPointF(this.ControlPoints[1]);

                    FormulaHitInfo ctrlHitInfoPnt1 = Manager.Canvas.Chart.GetHitInfo(ctrlPnt1.X, ctrlPnt1.Y);
                    FormulaHitInfo ctrlHitInfoPnt2 = Manager.Canvas.Chart.GetHitInfo(ctrlPnt2.X, ctrlPnt2.Y);

                    int ctr1Pos = ctrlHitInfoPnt1.CursorPos >= Manager.Canvas.Chart.DataProvider.Count ? Manager.Canvas.Chart.DataProvider.Count - 1 : ctrlHitInfoPnt1.CursorPos;
                    int ctr2Pos = ctrlHitInfoPnt2.CursorPos >= Manager.Canvas.Chart.DataProvider.Count ? Manager.Canvas.Chart.DataProvider.Count - 1 : ctrlHitInfoPnt2.CursorPos;

                    IDataProvider data = Manager.Canvas.Chart.DataProvider;
                    DateTime date1 = ConversionUtils.ParseOADate(data[ChartDataProperties.DateTime][ctr1Pos]);
                    DateTime date2 = ConversionUtils.ParseOADate(data[ChartDataProperties.DateTime][ctr2Pos]);
                    double HclP1 = Manager.RoundAccordingToTickSize(data[ChartDataProperties.Close][ctr1Pos]);
                    double HclP2 = Manager.RoundAccordingToTickSize(data[ChartDataProperties.Close][ctr2Pos]);
                    double vol = 0;

                    for (int i = Math.Min(ctr1Pos, ctr2Pos); i <= Math.Max(ctr1Pos, ctr2Pos); i++)
                        vol += data[ChartDataProperties.Volume][i];
                    string volString = Manager.FormatDouble(Properties.HdStockManager.Default.AggregatedValueAbbrev, vol);


                    if (!double.IsNaN(HclP1))
                        ControlPoints[0].Y = HclP1;

                    if (!double.IsNaN(HclP2))
                        ControlPoints[1].Y = HclP2;

                    ctrlPnt1 = ToPointF(ControlPoints[0]);
                    ctrlPnt2 = ToPointF(ControlPoints[1]);

                    if (ctr1Pos > ctr2Pos)
                    {
                        DateTime dtmp = date1;
                        date1 = date2;
                        date2 = dtmp;

                        double tmp = HclP1;
                        HclP1 = HclP2;
                        HclP2 = tmp;
                    }

                    rowCaptions.Clear();
                    rowValues.Clear();
                    rowCaptions.AddRange(Labels);

                    string candleString = Manager.FormatDouble(Properties.HdStockManager.Default.AggregatedValueAbbrev, Math.Abs(ctrlHitInfoPnt1.CursorPos - ctrlHitInfoPnt2.CursorPos) + 1);
                    string datesString = Manager.FormatDouble(Properties.HdStockManager.Default.AggregatedValueAbbrev, Math.Round(Math.Abs(date2.Subtract(date1).TotalDays + 1), 0));
                    string cng = Manager.FormatDouble(Properties.HdStockManager.Default.Format[ChartDataProperties.Percentage], Manager.RoundAccordingToTickSize(((HclP2 - HclP1) / HclP1) * 100));
                    string diff = Manager.FormatDouble(Properties.HdStockManager.Default.Format[ChartDataProperties.Value], Manager.RoundAccordingToTickSize(HclP2 - HclP1));
                    string diffCng = string.Format(Properties.HdStockManager.Default.ValueCangeStringFormat, diff, cng);
                    string rate = string.Format("{0} " + Days + " ({1})", candleString, datesString);

                    rowValues.AddRange(new object[] {
                                             ConversionUtils.ToString(date1, Properties.HdStockManager.Default.Format[ChartDataProperties.DateTime]), 
                                             ConversionUtils.ToString(date2, Properties.HdStockManager.Default.Format[ChartDataProperties.DateTime]),
                                             Manager.FormatDouble(Properties.HdStockManager.Default.Format[ChartDataProperties.Value], Manager.RoundAccordingToTickSize(HclP1)), 
                                             Manager.FormatDouble(Properties.HdStockManager.Default.Format[ChartDataProperties.Value], Manager.RoundAccordingToTickSize(HclP2)), 
                                             diffCng, 
                                             rate, 
                                             volString});

                    DrawGrid(g, ctrlPnt1, ctrlPnt2);
                }
                else
                    DeleteMe = true;
            }
            catch (Exception
#if DEBUG
ex
#endif
)
            {
#if DEBUG
                Manager.ShowError(ex);
#endif
            }
        }

        private void DrawGrid(Graphics g, PointF p1, PointF p2)
        {
            try
            {
                int captionWidth = 40;
                for (int i = 0; i < rowCaptions.Count; i++)
                    captionWidth = (int)Math.Max(captionWidth, TextUtils.MeasureString(g, rowCaptions[i], ObjectFont.TextFont).Width);

                int valueWidth = (int)TextUtils.MeasureString(g, ConversionUtils.ToString(rowValues[0]), ObjectFont.TextFont).Width;
                captionWidth = captionWidth + 10;
                valueWidth = valueWidth + (valueWidth + captionWidth) * 20 / 100;

                int height = Math.Max(rowValues.Count * LineHeigth, rowCaptions.Count * LineHeigth) + 5;
                int width = captionWidth + valueWidth;

                /**** DRAW SELECTED LINE (FROM DATE 1 TO DATE 2) - begin ****/

                g.DrawLine(LinePen.GetPen(), p1, p2);

                /**** DRAW SELECTED LINE (FROM DATE 1 TO DATE 2) - end ****/

                //ציור הריבוע
                int x1 = Area.Canvas.Rect.Left + 10;
                int y1 = Area.Canvas.Rect.Bottom - height - 10;

                g.FillRectangle(Brush.GetBrush(), x1, y1, width, height);
                g.DrawRectangle(LinePen.GetPen(), x1, y1, width, height);

                for (int i = 0; i < rowCaptions.Count; i++)
                    if (IsRightToLeft)
                    {
                        //ציור כותרות
                        StringFormat sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Full, StringAlignment.Near, StringAlignment.Far, StringFormatFlags.DirectionRightToLeft);
                        TextUtils.DrawString(g, rowCaptions[i], ObjectFont.TextFont, ObjectFont.TextBrush.GetBrush(), new RectangleF(new PointF(x1 + width - captionWidth - 2, y1 + LineHeigth * i + 3), new SizeF(captionWidth, LineHeigth)), sf, false);
                        //ציור נתונים
                        StringFormat sf1 = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Full, StringAlignment.Far, StringAlignment.Center);
                        TextUtils.DrawString(g, ConversionUtils.ToString(rowValues[i]), ObjectFont.TextFont, ObjectFont.TextBrush.GetBrush(), new RectangleF(new PointF(x1, y1 + LineHeigth * i + 5), new SizeF(valueWidth, LineHeigth)), sf1, false);
                    }
                    else
                    {
                        //ציור כותרות
                        StringFormat sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Full, StringAlignment.Near, StringAlignment.Near);
                        TextUtils.DrawString(g, rowCaptions[i], ObjectFont.TextFont, ObjectFont.TextBrush.GetBrush(), new RectangleF(new PointF(x1 + 2, y1 + LineHeigth * i + 3), new SizeF(captionWidth, LineHeigth)), sf, false);
                        //ציור נתונים
                        TextUtils.DrawString(g, ConversionUtils.ToString(rowValues[i]), ObjectFont.TextFont, ObjectFont.TextBrush.GetBrush(), new RectangleF(new PointF(x1 + captionWidth + 2, y1 + LineHeigth * i + 3), new SizeF(valueWidth, LineHeigth)), sf, false);
                    }
            }
            catch (Exception
#if DEBUG
ex
#endif
)
            {
#if DEBUG
                Manager.ShowError(ex);
#endif
            }
        }

        #endregion Drawing
    }
}
