/*
 * Line object that gets an arrow cap once InitArrow is called.
 */
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Lines
{
	#region Class ArrowLineObject
	public class ArrowLineObject : LineObject
	{
		public void InitArrow()
		{
			base.InitArrowCap();
		}
	}
	#endregion
}
