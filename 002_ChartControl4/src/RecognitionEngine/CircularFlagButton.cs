/*
 * A round chart button that marks one match found for a pattern; it holds the Pattern and its
 * PatternMatch. UpdateLocation must run whenever the chart area or its data changes. It colours
 * the button with the pattern color, centres it under the match's candle span, keeps it near the
 * bottom of the area and picks a bullish or bearish icon. Fade and GotFocus are only stored here,
 * starting at 0 and false.
 */
using System.Drawing;
using System.Windows.Forms;


using Common;
using ChartControl4.RecognitionEngine;
using ChartControl4.Syncroizer;
using ChartControl4.TechnicalDrawings;
using ChartControl4.GaldaTix;
using TickerChartLib;
using TickerChartLib.TickerForm;

namespace ChartControl4.RecognitionEngine
{
    public class CircularFlagButton : CircularButton
    {
        private float mFade;

        public float Fade
        {
            get { return mFade; }
            set { mFade = value; }
        }

        private bool mGotFocus;

        public bool GotFocus
        {
            get { return mGotFocus; }
            set { mGotFocus = value; }
        }

        private Pattern.PatternMatch theMatch;

        public Pattern.PatternMatch Match
        {
            get { return theMatch; }
            set { theMatch = value; }
        }
    
        private Pattern thePattern;

        public Pattern ThePattern
        {
            get { return thePattern; }
            set { thePattern = value; }
        }
	

        public CircularFlagButton(Pattern pattern, Pattern.PatternMatch match, ChartWinControl owner)
            : base(owner)
        {
            Match = match;
            ThePattern = pattern;
            GotFocus = false;
            Fade = 0f;
        }

        public Pattern GetPattern()
        {
            return thePattern;
        }

        public Pattern.PatternMatch GetMatch()
        {
            return theMatch;
        }

        // must update ClientRect with new location

        public void UpdateLocation(ref FormulaArea area, ref double[] high, ref double[] date)
        {
            // update Colors
            BackColor = thePattern.Color;
            BorderColor = thePattern.Color;

            // StartCandle and EndCandle index both arrays, so they must be valid for high and date
            // alike; each date is an OLE Automation value converted before the area's parent maps
            // it, with the candle's high, to a screen point.
            PointF startPnt = area.Parent.GetPointAt(ConversionUtils.ParseOADate(date[theMatch.StartCandle]), high[theMatch.StartCandle]);
            PointF endPnt = area.Parent.GetPointAt(ConversionUtils.ParseOADate(date[theMatch.EndCandle]), high[theMatch.EndCandle]);

            // Puts the button's bottom 5 pixels above the area's bottom edge, lifted further by
            // the X axis height when that axis is visible. For example, area Y 100, height 300,
            // button height 20 and axis height 25 give 100 + 300 - 20 - 25 - 5 = 350. The current
            // ClientRect height is used, so the size must be set before this call.
            float y = area.Rect.Y + area.Rect.Height - this.ClientRect.Height - (area.AxisX.Visible ? area.AxisX.Height : 0) - 5;

            // X is the midpoint between the two candle points minus half the button width, which
            // centres the button under the match; width and height are kept as they are.
            this.ClientRect = new RectangleF(startPnt.X + (endPnt.X - startPnt.X) / 2 - this.ClientRect.Width / 2,
                                             y,
                                             this.ClientRect.Width,
                                             this.ClientRect.Height);

            // The _black images are used when the pattern color is light and the _white ones
            // otherwise, so the icon stands out against the button's own back color.
            if (theMatch.MatchType == Pattern.PatternMatchType.Bullish)
                Image = DrawingUtils.IsLightColor(thePattern.Color) ? Analyzer._blackBullish : Analyzer._whiteBullish;
            else
                Image = DrawingUtils.IsLightColor(thePattern.Color) ? Analyzer._blackBearish : Analyzer._whiteBearish;
        }
    }
}
