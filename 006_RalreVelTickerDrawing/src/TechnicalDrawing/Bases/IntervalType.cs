/*
 * Defines IntervalType, five time units numbered from 0 for Minutes to 4 for Months.
 */
using System.Drawing.Drawing2D;

using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using RalreVel.TickerDrawing.TechnicalDrawing.Comments;
using RalreVel.TickerDrawing.TechnicalDrawing.Lines;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles;
using RalreVel.TickerDrawing.TechnicalDrawing.Others.Trades;
using RalreVel.TickerDrawing.TechnicalDrawing.Shapes;
using System.Xml.Serialization;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    /// <summary>
    /// Explicit values run from the shortest unit to the longest, so integer comparisons follow
    /// unit size.
    /// </summary>
    public enum IntervalType
    { Minutes = 0, Hours = 1, Days = 2, Weeks = 3, Months = 4 }

}//End of namespace
