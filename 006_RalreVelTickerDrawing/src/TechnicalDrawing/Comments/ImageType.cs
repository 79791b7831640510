/*
 * Defines ImageType with explicit values: FixedSize 0, Resizable 1, Rotate 2.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Comments
{
    public enum ImageType { FixedSize = 0, Resizable = 1, Rotate = 2 }

}//End of namespace
