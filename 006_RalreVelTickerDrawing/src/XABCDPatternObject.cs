/*
 * Draws an XABCD pattern over five control points, with InitNum also 5. The constructor turns on
 * Percentages and creates a circle-style brush in the line colour at alpha 50. Draw passes that
 * brush to the base drawing overload, and hit testing checks the point against all control points
 * through the base InObject overload.
 */
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using System.Drawing;
using RalreVel.TickerDrawing.TechnicalDrawing;

namespace RalreVel.TickerDrawing
{
    public class XABCDPatternObject : XABCDPatternBase
    {
        public BrushMapper Brush { get; set; }

        public override int ControlPointNum
        {
            get { return 5; }
        }

        public override int InitNum
        {
            get { return 5; }
        }

        public XABCDPatternObject()
		{
			Percentages = true;
            Brush = new BrushMapper(LinePen.Color);
            Brush.BrushStyle = BrushMapperStyle.Circle;
            Brush.Alpha = 50;
        }

        public override bool InObject(float X, float Y)
        {
            return InObject(X, Y, ControlPoints);
        }

        public override void Draw(Graphics g)
        {
            Draw(g, Brush);
        }
    }
}
