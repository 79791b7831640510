/*
 * Builds a circle as a flattened polygon for the filled-polygon base, centred at control point 0
 * with radius equal to the distance to point 1.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Common;
using System.Drawing.Drawing2D;
using ObtaRia;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Shapes
{
	public class CircleObject : FillPolygonObject
	{
		public CircleObject()
		{
		}

		public override PointF[] CalcPoint()
		{
			using (GraphicsPath graphicsPath = new GraphicsPath())
			{
				PointF[] array = ToPoints(ControlPoints);
				float num = (float)Dist(array[0], array[1]);
				// A zero radius returns the raw points; a failure while building the path falls
				// back to base.CalcPoint.
				if (num == 0)
				{
					return array;
				}
				try
				{
					graphicsPath.AddArc(array[0].X - num, array[0].Y - num, num * 2, num * 2, 0f, 360f);
					graphicsPath.Flatten();
					return graphicsPath.PathPoints;
				}
				catch
				{
				}
				return base.CalcPoint();
			}
		}
	}
}
