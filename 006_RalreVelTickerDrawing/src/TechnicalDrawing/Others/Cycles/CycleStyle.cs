/*
 * Defines CycleStyle, four cycle spacing styles numbered explicitly from 0 to 3.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using System.Xml.Serialization;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Cycles
{
    /// <summary>
    /// An unset CycleStyle field defaults to 0, which is Equal.
    /// </summary>
    public enum CycleStyle { Equal = 0, FibonacciCycle = 1, Sqr = 2, Symmetry = 3 }

} //End of namespace
