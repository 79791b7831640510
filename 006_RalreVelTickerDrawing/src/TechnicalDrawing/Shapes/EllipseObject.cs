using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Common;
using System.Drawing.Drawing2D;
using ObtaRia;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Shapes
{
	[XmlType(TypeName = "ArcObject")]
	public class EllipseObject : FillPolygonObject
	{
		public EllipseObject()
		{
		}

		/// <summary>
		/// The ellipse is centred at the second control point's X and the first one's Y, so it
		/// passes through both: the first is its left or right end, the second its top or bottom.
		/// </summary>
		public override PointF[] CalcPoint()
		{
			using (GraphicsPath graphicsPath = new GraphicsPath())
			{
				PointF[] points = ToPoints(this.ControlPoints);
				try
				{
					float width = Math.Abs(points[1].X - points[0].X) * 2f;
					float height = Math.Abs(points[1].Y - points[0].Y) * 2f;
					// A zero width or height cannot form an arc, so the two points are returned as
					// they are.
					if (width <= 0f || height <= 0f)
					{
						return new PointF[]
						{
							points[0],
							points[1]
						};
					}
					float x;
					if (points[0].X < points[1].X)
					{
						x = points[0].X;
					}
					else
					{
						// When the second point is left of the first, the left edge is the first
						// point mirrored through the centre: 2*cx - x0.
						x = points[1].X * 2f - points[0].X;
					}
					float y;
					if (points[0].Y < points[1].Y)
					{
						y = points[0].Y * 2f - points[1].Y;
					}
					else
					{
						y = points[1].Y;
					}
					graphicsPath.AddArc(x, y, width, height, 0f, 360f);
					// The arc is flattened into line segments so the fill polygon base gets plain
					// points.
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
