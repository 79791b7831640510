using System.Collections.Generic;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    /// <summary>
    /// The drawings of a chart, in the order they are drawn.
    /// </summary>
    public class ObjectCollection : List<BaseObject>
    {
    }
}
