/*
 * Defines PositionObject for long or short sides and RiskType for percent or cash.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Trades
{
    public enum PositionObject { LongPosition = 0, ShortPosition = 1 }
    public enum RiskType { Percent = 0, Cash = 1 }
}
