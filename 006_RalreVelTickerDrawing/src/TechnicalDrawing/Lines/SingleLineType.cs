/*
 * Defines SingleLineType with three distinct values plus one alias name.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Lines
{
    /// <summary>
    /// Vertical_Line is bound to Vertical's value 0, so the two compare equal.
    /// </summary>
    public enum SingleLineType { Vertical = 0, Horizontal = 1, HorizontalRay = 2, Vertical_Line = Vertical }

}//End of namespace
