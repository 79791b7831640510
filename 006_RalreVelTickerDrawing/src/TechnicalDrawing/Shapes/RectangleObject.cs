using System;
using System.Drawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Shapes
{
	public class RectangleObject : FillPolygonObject
	{
		public RectangleObject()
		{
		}

		/// <summary>
		/// The two control points are opposite corners; the rectangle runs through all four
		/// corners, so a drag in any direction gives the same box.
		/// </summary>
		public override PointF[] CalcPoint()
		{
			PointF[] points = ToPoints(ControlPoints);
			float left = Math.Min(points[0].X, points[1].X);
			float right = Math.Max(points[0].X, points[1].X);
			float top = Math.Min(points[0].Y, points[1].Y);
			float bottom = Math.Max(points[0].Y, points[1].Y);
			return new PointF[]
			{
				new PointF(left, top),
				new PointF(right, top),
				new PointF(right, bottom),
				new PointF(left, bottom)
			};
		}
	}
}
