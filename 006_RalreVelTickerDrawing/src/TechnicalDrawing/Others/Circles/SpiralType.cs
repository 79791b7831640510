/*
 * Defines SpiralType, five spiral kinds numbered explicitly from 0 to 4.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using System.Xml.Serialization;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Circles
{
    /// <summary>
    /// An unset SpiralType field defaults to 0, which is Archimedes.
    /// </summary>
    public enum SpiralType { Archimedes = 0, Logarithmic = 1, Parabolic = 2, Hyperbolic = 3, Lituus = 4 }

}//End of namespace
