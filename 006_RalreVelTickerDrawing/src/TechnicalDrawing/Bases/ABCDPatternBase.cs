using System.Drawing;
using System.Drawing.Drawing2D;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
	/// <summary>
	/// The base of the AB=CD patterns: four points A, B, C and D joined by three legs, the
	/// triangles ABC and BCD filled, and the retracement of each leg against the one before it
	/// shown beside the dashed lines A–C and B–D.
	/// </summary>
	public class ABCDPatternBase : LabeledHarmonicsBase
	{
		#region Properties
		public bool Percentages
		{
			get { return percentages; }
			set { percentages = value; }
		}
		bool percentages;
		#endregion

		#region Constructors
		public ABCDPatternBase()
		{
			Percentages = true;
		}
		#endregion

		#region Methods
		/// <summary>
		/// True when (X, Y) is on the outline of the triangles ABC and BCD of the given points,
		/// or on the highlight.
		/// </summary>
		protected bool InObject(float X, float Y, ObjectPoint[] ControlPoints)
		{
			using (GraphicsPath path = new GraphicsPath())
			{
				PointF A = ToPointF(ControlPoints[0]);
				PointF B = ToPointF(ControlPoints[1]);
				PointF C = ToPointF(ControlPoints[2]);
				PointF D = ToPointF(ControlPoints[3]);

				path.AddPolygon(new[] { A, B, C });
				path.AddPolygon(new[] { B, C, D });

				return path.IsOutlineVisible(new PointF(X, Y), MeasurementPen) || IsClickOnHighlight(X, Y);
			}
		}

		/// <summary>
		/// Draws the pattern of the given points with the given pen and fill. Legs that still
		/// coincide with A, while the pattern is being placed, are left out.
		/// </summary>
		public void Draw(Graphics g, ObjectPoint[] ControlPoints, PenMapper LinePen, BrushMapper Brush)
		{
			PointF A = ToPointF(ControlPoints[0]);
			PointF B = ToPointF(ControlPoints[1]);
			PointF C = ToPointF(ControlPoints[2]);
			PointF D = ToPointF(ControlPoints[3]);

			using (Pen pen = LinePen.GetPen())
			using (Pen dashPen = (Pen)pen.Clone())
			using (Brush fill = Brush.GetBrush())
			{
				dashPen.DashStyle = DashStyle.Dash;
				dashPen.Width = 0.5f;

				if (!A.Equals(B))
				{
					g.DrawLine(pen, A, B);
					DrawLable(g, "A", A, B, Brush);
					DrawLable(g, "B", B, A, Brush);
				}

				if (!A.Equals(C))
				{
					g.FillPolygon(fill, new[] { A, B, C });
					g.DrawLine(pen, B, C);
					g.DrawLine(dashPen, A, C);
					DrawLable(g, "C", C, D, Brush);

					// The retracement of BC against AB, shown along A–C.
					DrawPercentage(g, ControlPoints[0], ControlPoints[1], ControlPoints[2], A, C, Brush, Percentages);
				}

				if (!A.Equals(D))
				{
					g.FillPolygon(fill, new[] { B, C, D });
					g.DrawLine(pen, C, D);
					g.DrawLine(dashPen, B, D);
					DrawLable(g, "D", D, C, Brush);

					// The extension of CD against BC, shown along B–D.
					DrawPercentage(g, ControlPoints[1], ControlPoints[2], ControlPoints[3], B, D, Brush, Percentages);
				}
			}
		}

		public void Draw(Graphics g, BrushMapper Brush)
		{
			base.Draw(g);
			Draw(g, ControlPoints, LinePen, Brush);
		}
		#endregion
	}
}
