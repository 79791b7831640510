using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing
{
	/// <summary>
	/// A closed polygon through its five control points, filled with the brush.
	/// </summary>
	public class TCPolygonObject : FillPolygonObject
	{
		public override int ControlPointNum
		{
			get { return 5; }
		}
	}
}
