/*
 * Builds a circle centred on the first control point and passing through the second, as a
 * flattened list of points for the filled-polygon base.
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
				PointF[] points = ToPoints(ControlPoints);
				float radius = (float)Dist(points[0], points[1]);
				// A zero radius returns the two control points unchanged, which then coincide.
				if (radius == 0)
				{
					return points;
				}
				try
				{
					graphicsPath.AddArc(points[0].X - radius, points[0].Y - radius, radius * 2, radius * 2, 0f, 360f);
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
