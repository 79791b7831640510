/*
 * Defines RegressionType, five channel or trend kinds with explicit integer values.
 */
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels
{
    /// <summary>
    /// Explicit numbers fix each member's value, 0 Channel through 4 UpDownTrend, regardless of
    /// declaration order.
    /// </summary>
    public enum RegressionType { Channel = 0, AsynChannel = 1, StdChannel = 2, StdErrorChannel = 3, UpDownTrend = 4 }

}//End of namespace
