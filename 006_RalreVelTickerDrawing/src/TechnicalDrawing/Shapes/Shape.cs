/*
 * Defines Shape, listing ParralleloGram and Triangle, and SnapType, listing three snapping modes.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using System.Xml.Serialization;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Shapes
{
    public enum Shape { ParralleloGram = 0, Triangle = 1 }
    /// <summary>
    /// An unset SnapType field defaults to 0, which is None.
    /// </summary>
    public enum SnapType { None = 0, Price = 1, Band = 2 }

}//End of namespace
