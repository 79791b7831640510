using System;
using System.Drawing;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
	/// <summary>
	/// A drawing shown as one line through a list of screen points, which CalcPoint works out
	/// from the control points; Closed joins the last point back to the first.
	/// </summary>
	public class PolygonObject : BaseObject
	{
		#region Member Variables
		private PenMapper linePen;
		private PointF[] allPoints;
		#endregion

		#region Constructors
		public PolygonObject()
		{
			linePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 2);
			allPoints = new PointF[0];
		}
		#endregion

		#region Properties
		public PenMapper LinePen
		{
			get { return linePen; }
			set { linePen = value; }
		}

		/// <summary>
		/// The points of the last paint.
		/// </summary>
		protected PointF[] AllPoints
		{
			get { return allPoints; }
		}

		protected virtual bool Closed
		{
			get { return false; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// The screen points the line runs through: by default the control points.
		/// </summary>
		public virtual PointF[] CalcPoint()
		{
			return ToPoints(ControlPoints);
		}

		public override RectangleF GetMaxRect()
		{
			return GetMaxRect(CalcPoint(), linePen.Width);
		}

		public override bool InObject(float X, float Y)
		{
			PointF[] points = CalcPoint();
			for (int i = 0; i < points.Length - 1; i++)
			{
				if (InLineSegment(X, Y, points[i], points[i + 1], HitTolerance))
				{
					return true;
				}
			}
			if (Closed && points.Length > 2 && InLineSegment(X, Y, points[points.Length - 1], points[0], HitTolerance))
			{
				return true;
			}
			return IsClickOnHighlight(X, Y);
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			allPoints = CalcPoint();
			if (allPoints.Length < 2)
			{
				return;
			}
			using (Pen pen = linePen.GetPen())
			{
				if (Closed && allPoints.Length > 2)
				{
					g.DrawPolygon(pen, allPoints);
				}
				else
				{
					g.DrawLines(pen, allPoints);
				}
			}
		}
		#endregion
	}
}
