/*
 * A text range that carries an optional hint string. Every constructor passes its arguments to the
 * base Range constructor. Only the Place-based constructor sets Hint, and it defaults to an empty
 * string; the other two leave the hint null until the property is set.
 */
using System;
using FenvoVo.TickerChartTextBox;
using r = ConvUtils.SpiderMonkey;

namespace ChartControl4.GaldaTix.Coding
{
    /// <summary>
    /// Class to process HotMarks.
    /// </summary>
    public class HotMarkRange : Range
    {
        private string hint;
        public HotMarkRange(TickerChartTextBox tb) : base(tb) 
        { 
            r.bp.bca(); 
        }
        public HotMarkRange(TickerChartTextBox tb, int iStartChar, int iStartLine, int iEndChar, int iEndLine) : base(tb, iStartChar, iStartLine, iEndChar, iEndLine) 
        { 
            r.bp.bca(); 
        }
        public HotMarkRange(TickerChartTextBox tb, Place start, Place end, string hint = "") : base(tb, start, end) 
        { 
            r.bp.bca(); 
            Hint = hint; 
        }
        public string Hint
        {
            get { return hint; }
            set { hint = value; }
        }
    }
}
