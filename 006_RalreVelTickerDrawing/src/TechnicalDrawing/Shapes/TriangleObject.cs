using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Shapes
{
	/// <summary>
	/// A triangle through its three control points, filled with the brush.
	/// </summary>
	public class TriangleObject : FillPolygonObject
	{
		public override int ControlPointNum
		{
			get { return 3; }
		}
	}
}
