using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace FenvoVo.TickerChartTextBox
{
    /// <summary>
    /// A span of the text box's text from Start to End (End not included).
    /// </summary>
    public class Range
    {
        public readonly TickerChartTextBox tb;
        private Place start;
        private Place end;

        public Range(TickerChartTextBox tb)
        {
            this.tb = tb;
        }

        public Range(TickerChartTextBox tb, int iStartChar, int iStartLine, int iEndChar, int iEndLine)
            : this(tb, new Place(iStartChar, iStartLine), new Place(iEndChar, iEndLine))
        {
        }

        public Range(TickerChartTextBox tb, Place start, Place end)
        {
            this.tb = tb;
            this.start = start;
            this.end = end;
        }

        public Place Start
        {
            get { return start; }
            set { start = value; }
        }

        public Place End
        {
            get { return end; }
            set { end = value; }
        }

        /// <summary>
        /// Position of the first character in the whole text; Start and End may be given in either order.
        /// </summary>
        internal int FromPosition
        {
            get { return System.Math.Min(tb.PlaceToPosition(start), tb.PlaceToPosition(end)); }
        }

        internal int ToPosition
        {
            get { return System.Math.Max(tb.PlaceToPosition(start), tb.PlaceToPosition(end)); }
        }

        public string Text
        {
            get { return tb.Text.Substring(FromPosition, ToPosition - FromPosition); }
        }

        /// <summary>
        /// Applies the style to every character of the range.
        /// </summary>
        public void SetStyle(Style style)
        {
            tb.AddStyle(style, FromPosition, ToPosition);
        }

        /// <summary>
        /// Applies the style to every match of the pattern inside the range.
        /// </summary>
        public void SetStyle(Style style, string regexPattern)
        {
            SetStyle(style, new Regex(regexPattern));
        }

        public void SetStyle(Style style, Regex regex)
        {
            int from = FromPosition;
            foreach (Match match in regex.Matches(Text))
            {
                tb.AddStyle(style, from + match.Index, from + match.Index + match.Length);
            }
            tb.Invalidate();
        }

        /// <summary>
        /// Removes the given styles from every character of the range.
        /// </summary>
        public void ClearStyle(params Style[] styles)
        {
            tb.RemoveStyles(new List<Style>(styles), FromPosition, ToPosition);
            tb.Invalidate();
        }
    }
}
