using System.Drawing.Drawing2D;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Lines
{
	#region Class LineObject
	/// <summary>
	/// The trend line: a straight line between two points, which either end may extend to the
	/// edge of the chart.
	/// </summary>
	public class LineObject : TrendLine
	{
		/// <summary>
		/// Ends the line in an arrow.
		/// </summary>
		protected void InitArrowCap()
		{
			LinePen.EndCap = LineCap.ArrowAnchor;
		}
	}
	#endregion
}
