using System.Drawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Comments.Numbers
{
    /// <summary>
    /// Represents a Graphical Circle Like Object That Automatically Draws a Number On It.
    /// </summary>
    public class CustomCircleTextObject : CircleTextBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomCircleTextObject"/> class.
        /// </summary>
        public CustomCircleTextObject()
        {
            // Default Circle Brush
            Brush = new BrushMapper(Main.CurrentTheme.ChartDrawings_Color46);
            // Alpha 100 of 255 leaves the themed fill about 39% opaque over the chart.
            Brush.Alpha = 100;
        }
    }
}
