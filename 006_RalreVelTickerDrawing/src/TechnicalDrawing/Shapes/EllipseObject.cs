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
				PointF[] array = ToPoints(this.ControlPoints);
				try
				{
					float num = Math.Abs(array[1].X - array[0].X) * 2f;
					float num2 = Math.Abs(array[1].Y - array[0].Y) * 2f;
					// A zero width or height cannot form an arc, so the two points are returned as
					// they are.
					if (num <= 0f || num2 <= 0f)
					{
						return new PointF[]
						{
							array[0],
							array[1]
						};
					}
					float x;
					if (array[0].X < array[1].X)
					{
						x = array[0].X;
					}
					else
					{
						// When the second point is left of the first, the left edge is the first
						// point mirrored through the centre: 2*cx - x0.
						x = array[1].X * 2f - array[0].X;
					}
					float y;
					if (array[0].Y < array[1].Y)
					{
						y = array[0].Y * 2f - array[1].Y;
					}
					else
					{
						y = array[1].Y;
					}
					graphicsPath.AddArc(x, y, num, num2, 0f, 360f);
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
