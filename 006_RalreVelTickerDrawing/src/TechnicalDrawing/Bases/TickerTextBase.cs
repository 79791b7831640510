/*
 * Holds the font, fill brush, dashed pen and raw text of a chart text drawing, with defaults taken
 * from the current theme in the constructor. GetEvalutedText turns the raw text into display text
 * in three passes: it fills date, value and bar-price placeholders from the anchor point and the
 * bar under it, then evaluates each braced expression as arithmetic, and optionally stacks the
 * characters one per line. XInitText resets the points through InitText before storing the new
 * text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Common;
using ObtaRia;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    public class TickerTextBase : BaseObject
    {
        private FontMapper _ObjectFont = null;

        private BrushMapper _Brush = null;

        private PenMapper _LinePen = null;

        private string _Text = "";

        protected SizeF textSize;

        public FontMapper ObjectFont
        {
            get
            {
                return (_ObjectFont);
            }
            set
            {
                this._ObjectFont = value;
            }
        }

        public BrushMapper Brush
        {
            get
            {
                return (_Brush);
            }
            set
            {
                this._Brush = value;
            }
        }

        public PenMapper LinePen
        {
            get
            {
                return (_LinePen);
            }
            set
            {
                this._LinePen = value;
            }
        }

        public string Text
        {
            get
            {
                return (_Text);
            }
            set
            {
                this._Text = value;
            }
        }

        public TickerTextBase()
        {
            textSize = SizeF.Empty;

            this.ObjectFont = new FontMapper("Arial", 10);
            // The text is painted in the theme background color, while the fill brush below uses a
            // separate theme color with alpha set to 100.
            ObjectFont.TextBrush = new BrushMapper(Main.CurrentTheme.ChartDrawings_BackgroundColor);
            ObjectFont.Alignment = StringAlignment.Center;
            ObjectFont.LineAlignment = StringAlignment.Center;
            Brush = new BrushMapper(Main.CurrentTheme.ChartDrawings_Color50);
            Brush.Alpha = 100;

            LinePen = new PenMapper(Main.CurrentTheme.ChartDrawings_Color1, 3);
            LinePen.DashStyle = DashStyle.DashDotDot;

            Text = "";

            // The array is sized by ControlPointNum and its entries start null.
            ControlPoints = new ObjectPoint[ControlPointNum];
        }
        public virtual void InitText()
        {
            // InitText resets to a single initial point and replaces ControlPoints with a new
            // array, so any earlier control points are dropped.
            InitPoints = new PointF[] { new PointF(1, 1) };

            ControlPoints = new ObjectPoint[ControlPointNum];
        }
        public virtual void XInitText(string txt)
        {
            InitText();
            Text = txt;
        }
        public override RectangleF GetMaxRect()
        {
            // The drawing's bounds are its Area rectangle, with no extra margin.
            return ((RectangleF)this.Area.Rect);
        }

        protected string GetEvalutedText(ObjectPoint point, bool drawTextVertically)
        {
            PointF p = ToPointF(point);
            string text = Text;
            // Text under three characters is returned unchanged, and the chart hit test is
            // skipped, because the shortest pattern handled here, such as "{x}", is three
            // characters.
            if (text == string.Empty || text.Length < 3)
            {
                return text;
            }
            // The screen position is hit-tested so that CursorPos indexes the data bar under the
            // anchor point.
            FormulaHitInfo hitInfo = Manager.Canvas.Chart.GetHitInfo(p.X, p.Y);
            // point.X is read as an OLE Automation date.
            text = text.Replace("%DATE%", ConversionUtils.ToShortDateString(ConversionUtils.ParseOADate(point.X)));
            text = text.Replace("%VALUE%", ConversionUtils.ToString(Manager.RoundAccordingToMarket(point.Y, 2)));
            double oPEN = 0;
            double cLOSE = 0;
            double lOW = 0;
            double vOLUME = 0;
            double hIGH = 0;
            try
            {
                double[] dates = Manager.Canvas.Chart.DataProvider["Date"];
                // If CursorPos is past the last bar, the five prices stay 0 and their placeholders
                // become "0". An exception anywhere in this block is swallowed, leaving any
                // placeholders not yet replaced as typed.
                if (hitInfo.CursorPos < dates.Length)
                {
                    cLOSE = Manager.RoundAccordingToMarket(Manager.Canvas.Chart.DataProvider["Close"][hitInfo.CursorPos], 2);
                    oPEN = Manager.RoundAccordingToMarket(Manager.Canvas.Chart.DataProvider["Open"][hitInfo.CursorPos], 2);
                    double dPRICE = Manager.RoundAccordingToMarket(p.Y, 2);
                    lOW = Manager.RoundAccordingToMarket(Manager.Canvas.Chart.DataProvider["Low"][hitInfo.CursorPos], 2);
                    vOLUME = Manager.RoundAccordingToMarket(Manager.Canvas.Chart.DataProvider["Volume"][hitInfo.CursorPos], 2);
                    hIGH = Manager.RoundAccordingToMarket(Manager.Canvas.Chart.DataProvider["High"][hitInfo.CursorPos], 2);
                }
                text = text.Replace("%OPEN%", ConversionUtils.ToString(oPEN));
                text = text.Replace("%CLOSE%", ConversionUtils.ToString(cLOSE));
                text = text.Replace("%LOW%", ConversionUtils.ToString(lOW));
                text = text.Replace("%VOLUME%", ConversionUtils.ToString(vOLUME));
                text = text.Replace("%HIGH%", ConversionUtils.ToString(hIGH));
            }
            catch
            {
            }
            try
            {
                // The lazy match keeps "{1+2} and {3*4}" as two separate matches rather than one
                // spanning both.
                Regex regex = new Regex("{(.+?)}");
                MatchCollection matchCollection = regex.Matches(text);
                DataTable dataTable = new DataTable();
                foreach (Match match in matchCollection)
                {
                    // Example: "{2*3}" has its braces trimmed, DataTable.Compute("2*3") gives 6,
                    // and after rounding every occurrence of "{2*3}" becomes "6". If an expression
                    // fails to compute, the catch ends the loop, so later expressions stay as
                    // typed.
                    text = text.Replace(ConversionUtils.ToString(match), ConversionUtils.ToString(Manager.RoundAccordingToMarket(ConversionUtils.ToDouble(ConversionUtils.ToString(dataTable.Compute(ConversionUtils.ToString(match).Trim(new char[] { '{' }).Trim(new char[] { '}' }), ""))), 2)));
                }
            }
            catch
            {
            }
            // Example: "AB" builds "A", newline, "B", newline. Trimming trailing CR and LF removes
            // the final line break whether Environment.NewLine is "\r\n" or "\n".
            if (drawTextVertically)
            {
                StringBuilder stringBuilder = new StringBuilder();
                for (int i = 0; i < text.Length; i++)
                {
                    char ch = text[i];
                    stringBuilder.Append(ch);
                    stringBuilder.Append(Environment.NewLine);
                }
                return stringBuilder.ToString().TrimEnd(new char[]
				{
					'\r',
					'\n'
				});
            }
            return text;
        }
    }
}
