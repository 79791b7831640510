/*
 * Draws a triangle price pattern from four control points. It strokes three connected segments and
 * optionally fills a translucent triangle built by extending those lines. Draw converts the points
 * to display coordinates and draws the segments. Unless the brush is transparent, it tries a fixed
 * order of DrawTriangleCase helpers until one reports that it filled something. Each helper gets
 * far points from GraphicsUtil.GetRayAcrossPoints and corners from GraphicsUtil.FindIntersection,
 * and gives up when an intersection comes back as PointF.Empty. Hit testing in InObject uses the
 * same three segments, widened, plus the base highlight check.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing;
namespace RalreVel.TickerDrawing
{
    /// <summary>
    /// This class describes a price pattern triangle.
    /// See TriangleForm for directions on how to use this.
    /// </summary>
    [Serializable]
    public class TrianglePatternObject : BaseObject
	{  
       
	    /// <summary>
        /// If a filled shape, what brush to use to fill.
        /// </summary>
        private BrushMapper brush ;

        public BrushMapper Brush
        {
            get { return brush; }
            set { brush = value; }
        }

        /// <summary>
        /// Pen for the three pattern segments; the brush is derived from it in the constructor.
        /// </summary>
        private PenMapper linePen ;

        public PenMapper LinePen
        {
            get { return linePen; }
            set { linePen = value; }
        }

        /// <summary>
        /// Exactly four control points are stored and read; Draw and InObject index 0 through 3
        /// without checking.
        /// </summary>
        public override int ControlPointNum
		{
			get{ return 4; }
		}

		public override int InitNum
		{
			get{ return 4;}
		}

		/// <summary>
		/// The brush takes the pen's colour value at construction, so changing LinePen later does
		/// not recolour the fill. Alpha 50 out of 255 makes the fill translucent.
		/// </summary>
		public TrianglePatternObject() : base()
		{
			LinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 1);
			this.ControlPoints = new ObjectPoint[ControlPointNum];
			Brush = new BrushMapper(LinePen.Color);
			Brush.Alpha = 50;
		}

		public override bool InObject(float X, float Y)
		{
			// Hit testing covers only the open path p1-p2-p3-p4, not the filled area; the path is
			// never closed back to p1.
			using (GraphicsPath path = new GraphicsPath())
			{
				PointF p1 = ToPointF(this.ControlPoints[0]);
				PointF p2 = ToPointF(this.ControlPoints[1]);
				PointF p3 = ToPointF(this.ControlPoints[2]);
				PointF p4 = ToPointF(this.ControlPoints[3]);

				path.AddLine(p1, p2);
				path.AddLine(p2, p3);
				path.AddLine(p3, p4);

				bool inObject;

				// A 7-wide pen lets a click within a few pixels either side of a segment count as
				// a hit; only its width matters, not its colour.
				using (Pen pen = new Pen(ObtaRia.Main.CurrentTheme.ChartDrawings_Color1, 7))
				{
					inObject = path.IsOutlineVisible(new PointF(X, Y), pen);
				}

				return inObject || this.IsClickOnHighlight(X, Y);
			}
		}

		/// <summary>
		/// Initializator method for this object.
		/// </summary>
		public void InitPattern()
		{
			// Resets the object to its uninitialised state: one placeholder init point and a fresh
			// four-slot control point array.
			InitPoints = new PointF[] {new PointF(1.0f, 1.0f)};
			ControlPoints = new ObjectPoint[ControlPointNum];
		}

		/// <summary>
		/// The drawing may extend anywhere inside the chart's rectangle, which matches the rays the
		/// fill helpers extend up to the chart height.
		/// </summary>
		public override RectangleF GetMaxRect()
		{
			return (RectangleF) Manager.Canvas.Chart.Rect;
		}

		/// <summary>
		/// Fills the triangle bounded by the line through p4 and p2, the line through p3 and p1,
		/// and the vertical line at p4.X. Returns true only if both corner intersections were found
		/// and the shape was drawn.
		/// </summary>
		private bool DrawTriangleCase1(Graphics g, Pen p, Color transColor, PointF p1, PointF p2, PointF p3, PointF p4)
		{
			PointF ptBotRay = GraphicsUtil.GetRayAcrossPoints(p4, p2, Int32.MaxValue);
			PointF ptL2Ray = GraphicsUtil.GetRayAcrossPoints(p3, p1, Int32.MaxValue);
			PointF pointBotRay12 = GraphicsUtil.GetRayAcrossPoints(p1, p3, Int32.MaxValue);

			// Endpoints of a vertical segment at p4.X from the top of the chart (y = 0) down to
			// its height, used as a clipping edge for the triangle.
			PointF p4_ = new PointF( p4.X , 0);
			PointF p4_2 = new PointF( p4.X , Manager.Canvas.Chart.Rect.Height);

			// If both rays end at the same far point, the two lines are treated as coincident, and
			// no fill is attempted.
			if (!ptL2Ray.Equals(ptBotRay))
			{
				PointF pIntersection = GraphicsUtil.FindIntersection(p4, ptBotRay, p3, ptL2Ray);

				PointF pIntersection2 = GraphicsUtil.FindIntersection(p4_, p4_2, p3, pointBotRay12);

				if (!pIntersection.Equals(PointF.Empty) && !pIntersection2.Equals(PointF.Empty))
				{
					// The closing vertex is repeated in the point list. Both fill and outline use
					// the dash pen's colour and width.
					using (SolidBrush fillBrush = new SolidBrush(transColor))
						g.FillPolygon(fillBrush, new PointF[] { p4, pIntersection, pIntersection2, p4 });

					g.DrawPolygon(p, new PointF[] { p4, pIntersection, pIntersection2, p4 });

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Same construction as case 1, but the vertical edge sits at p1.X and the rays run from p2
		/// through p4 and from p1 through p3.
		/// </summary>
		private bool DrawTriangleCase2(Graphics g, Pen p, Color transColor, PointF p1, PointF p2, PointF p3, PointF p4)
		{

			PointF ptBotRay = System.Drawing.PointF.Empty; PointF ptR2Ray = System.Drawing.PointF.Empty;
			PointF ptR1Ray = System.Drawing.PointF.Empty; PointF ptB_1Ray = System.Drawing.PointF.Empty;
			PointF pointBotRay12 = System.Drawing.PointF.Empty; PointF pointBB1 = System.Drawing.PointF.Empty;
			ptB_1Ray = GraphicsUtil.GetRayAcrossPoints(p2, p4, Int32.MaxValue);
			ptR2Ray = GraphicsUtil.GetRayAcrossPoints(p4, p2, Int32.MaxValue);
			ptR1Ray = GraphicsUtil.GetRayAcrossPoints(p1, p3, Int32.MaxValue);
			pointBB1 = new PointF(p1.X, 0);
			pointBotRay12 = new PointF(p1.X, Manager.Canvas.Chart.Rect.Height);

			// ptBotRay is never reassigned here, so this test only skips when ptB_1Ray equals
			// PointF.Empty.
			if (!ptBotRay.Equals(ptB_1Ray))
			{
				PointF pIntersection = GraphicsUtil.FindIntersection(p2, ptB_1Ray, p1, ptR1Ray);

				PointF pIntersection2 = GraphicsUtil.FindIntersection(pointBB1, pointBotRay12, p4, ptR2Ray);

				if (!pIntersection.Equals(PointF.Empty) && !pIntersection2.Equals(PointF.Empty))
				{

					using (SolidBrush fillBrush = new SolidBrush(transColor))
						g.FillPolygon(fillBrush, new PointF[] { p1, pIntersection, pIntersection2, p1 });

					g.DrawPolygon(p, new PointF[] { p1, pIntersection, pIntersection2, p1 });
					return true;
				}


			}

			return false;

		}

		/// <summary>
		/// Triangle anchored at p1, used when p4 lies between p1 and p2 horizontally. Its corners
		/// are the crossing of the p4-p2 and p1-p3 lines, and the crossing of the vertical at p1.X
		/// with the p2-p4 line.
		/// </summary>
		private bool DrawTriangleCase3(Graphics g, Pen p, Color transColor, PointF p1, PointF p2, PointF p3, PointF p4)
		{
			PointF ptBotRay = System.Drawing.PointF.Empty; PointF ptR1Ray = System.Drawing.PointF.Empty;
			PointF ptB_1Ray = System.Drawing.PointF.Empty; PointF ptR2Ray = System.Drawing.PointF.Empty;
			PointF p_d = PointF.Empty;
			PointF p_dd = PointF.Empty;
			ptB_1Ray = GraphicsUtil.GetRayAcrossPoints(p2, p4, Int32.MaxValue);
			ptR1Ray = GraphicsUtil.GetRayAcrossPoints(p1, p3, Int32.MaxValue);
			ptR2Ray = GraphicsUtil.GetRayAcrossPoints(p4, p2, Int32.MaxValue);
			p_d = new PointF(p1.X, 0);
			p_dd = new PointF(p1.X, Manager.Canvas.Chart.Rect.Height);

			// ptBotRay stays PointF.Empty, so this test only rejects a ptR2Ray at the origin.
			if (!ptBotRay.Equals(ptR2Ray))
			{

				PointF p0 = GraphicsUtil.FindIntersection(p4, ptR2Ray, p1, ptR1Ray);

				PointF p2_ = GraphicsUtil.FindIntersection(p_d, p_dd, p2, ptB_1Ray);

				if (!p0.Equals(PointF.Empty) && !p2_.Equals(PointF.Empty))
				{
					using (SolidBrush fillBrush = new SolidBrush(transColor))
						g.FillPolygon(fillBrush, new PointF[] { p1, p0, p2_, p1 });

					g.DrawPolygon(p, new PointF[] { p1, p0, p2_, p1 });

					return true;


				}

			}

			return false;

		}

		/// <summary>
		/// Triangle anchored at p4, used when p4 is left of both p2 and p1. The vertical edge is at
		/// p4.X, and it meets the line through p3 and p1.
		/// </summary>
		private bool DrawTriangleCase4(Graphics g, Pen p, Color transColor, PointF p1, PointF p2, PointF p3, PointF p4)
		{
			PointF ptR1Ray = System.Drawing.PointF.Empty;
			PointF ptB_1Ray = System.Drawing.PointF.Empty; PointF ptR2Ray = System.Drawing.PointF.Empty;
			PointF p_d = PointF.Empty;
			PointF p_dd = PointF.Empty;
			ptR1Ray = GraphicsUtil.GetRayAcrossPoints(p3, p1, Int32.MaxValue);
			ptR2Ray = GraphicsUtil.GetRayAcrossPoints(p4, p2, Int32.MaxValue);
			ptB_1Ray = GraphicsUtil.GetRayAcrossPoints(p1, p3, Int32.MaxValue);
			p_d = new PointF(p4.X, 0);
			p_dd = new PointF(p4.X, Manager.Canvas.Chart.Rect.Height);

			if (!ptR1Ray.Equals(ptR2Ray))
			{
				PointF p1_ = GraphicsUtil.FindIntersection(p4, ptR2Ray, p1, ptB_1Ray);

				PointF p3_ = GraphicsUtil.FindIntersection(p_d, p_dd, p3, ptR1Ray);

				if (!p1_.Equals(PointF.Empty) && !p3_.Equals(PointF.Empty))
				{
					using (SolidBrush fillBrush = new SolidBrush(transColor))
						g.FillPolygon(fillBrush, new PointF[] { p4, p1_, p3_, p4 });

					g.DrawPolygon(p, new PointF[] { p4, p1_, p3_, p4 });

					return true;
				}
			}

			return false;

		}

		/// <summary>
		/// Triangle anchored at p3, used when p4 is not left of p2. Its corners are the crossing of
		/// the p4-p2 and p3-p1 lines, and the crossing of the vertical at p3.X with the p2-p4 line.
		/// </summary>
		private bool DrawTriangleCase5(Graphics g, Pen p, Color transColor, PointF p1, PointF p2, PointF p3, PointF p4)
		{

			PointF ptR1Ray = System.Drawing.PointF.Empty;
			PointF ptR2Ray = System.Drawing.PointF.Empty; PointF ptB_2Ray = System.Drawing.PointF.Empty;
			PointF pointBB1 = System.Drawing.PointF.Empty; PointF pointBotRay12 = System.Drawing.PointF.Empty;

			ptR1Ray = GraphicsUtil.GetRayAcrossPoints(p3, p1, Int32.MaxValue);
			ptR2Ray = GraphicsUtil.GetRayAcrossPoints(p4, p2, Int32.MaxValue);
			ptB_2Ray = GraphicsUtil.GetRayAcrossPoints(p2, p4, Int32.MaxValue);
			pointBB1 = new PointF(p3.X, 0);
			pointBotRay12 = new PointF(p3.X, Manager.Canvas.Chart.Rect.Height);

			if (!ptR1Ray.Equals(ptR2Ray))
			{
				PointF pIntersection = GraphicsUtil.FindIntersection(p4, ptR2Ray, p3, ptR1Ray);

				PointF pIntersection2 = GraphicsUtil.FindIntersection(pointBB1, pointBotRay12, p2, ptB_2Ray);

				if (!pIntersection.Equals(PointF.Empty) && !pIntersection2.Equals(PointF.Empty))
				{
					using (SolidBrush fillBrush = new SolidBrush(transColor))
						g.FillPolygon(fillBrush, new PointF[] { p3, pIntersection, pIntersection2, p3 });

					g.DrawPolygon(p, new PointF[] { p3, pIntersection, pIntersection2, p3 });

					return true;
				}
			}

			return false;

		}

		/// <summary>
		/// Also anchored at p3 with a vertical at p3.X. It pairs the p2-p4 line with the p3-p1
		/// line, and the vertical with the p4-p2 line, the reverse of case 5.
		/// </summary>
		private bool DrawTriangleCase6(Graphics g, Pen p, Color transColor, PointF p1, PointF p2, PointF p3, PointF p4)
		{

			PointF ptR1Ray = System.Drawing.PointF.Empty;
			PointF ptR2Ray = System.Drawing.PointF.Empty; PointF ptB_2Ray = System.Drawing.PointF.Empty;
			PointF pointBB1 = System.Drawing.PointF.Empty; PointF pointBotRay12 = System.Drawing.PointF.Empty;

			ptR1Ray = GraphicsUtil.GetRayAcrossPoints(p3, p1, Int32.MaxValue);
			ptR2Ray = GraphicsUtil.GetRayAcrossPoints(p4, p2, Int32.MaxValue);
			ptB_2Ray = GraphicsUtil.GetRayAcrossPoints(p2, p4, Int32.MaxValue);

			pointBB1 = new PointF(p3.X, 0);
			pointBotRay12 = new PointF(p3.X, Manager.Canvas.Chart.Rect.Height);


			if (!ptR2Ray.Equals(ptR1Ray))
			{
				PointF pIntersection = GraphicsUtil.FindIntersection(p2, ptB_2Ray, p3, ptR1Ray);

				PointF pIntersection2 = GraphicsUtil.FindIntersection(pointBB1, pointBotRay12, p4, ptR2Ray);

				if (!pIntersection.Equals(PointF.Empty) && !pIntersection2.Equals(PointF.Empty))
				{
					using (SolidBrush fillBrush = new SolidBrush(transColor))
						g.FillPolygon(fillBrush, new PointF[] { p3, pIntersection, pIntersection2, p3 });

					g.DrawPolygon(p, new PointF[] { p3, pIntersection, pIntersection2, p3 });

					return true;
				}

			}

			return false;

		}

		/// <summary>
		/// Last resort, tried only after case 6 has drawn. It places the vertical edge at the
		/// smallest X among the four points and attempts two line pairings in turn.
		/// </summary>
		private bool DrawTriangleCase7(Graphics g, Pen p, Color transColor, PointF p1, PointF p2, PointF p3, PointF p4)
		{
                
			PointF[] NonPoints = new PointF[4] { p1, p2, p3, p4 };

			// Despite its name, this loop keeps the point with the smallest X. For X values 40,
			// 10, 30 and 20 it ends on the second point, so the vertical sits at X = 10.
			PointF _max = NonPoints[0];

			for (int j = 1; j < NonPoints.Length; j++)
			{
				if (_max.X > NonPoints[j].X)
					_max = NonPoints[j];
			}
				    
			PointF ptL1Ray = System.Drawing.PointF.Empty; PointF ptL2Ray = System.Drawing.PointF.Empty;
			PointF ptB2Ray = System.Drawing.PointF.Empty; PointF ptR1Ray = System.Drawing.PointF.Empty;
			PointF pointBotRay12 = System.Drawing.PointF.Empty; PointF pointBB1 = System.Drawing.PointF.Empty;

			ptL1Ray = GraphicsUtil.GetRayAcrossPoints(p1, p3, Int32.MaxValue);
			ptL2Ray = GraphicsUtil.GetRayAcrossPoints(p3, p1, Int32.MaxValue);
			ptB2Ray = GraphicsUtil.GetRayAcrossPoints(p4, p2, Int32.MaxValue);
			ptR1Ray = GraphicsUtil.GetRayAcrossPoints(p2, p4, Int32.MaxValue);
			pointBB1 = new PointF(_max.X, 0);
			pointBotRay12 = new PointF(_max.X, Manager.Canvas.Chart.Rect.Height);


			if (!ptL2Ray.Equals(ptB2Ray))
			{
				PointF pIntersection = GraphicsUtil.FindIntersection(p4, ptB2Ray, p3, ptL2Ray);

				PointF pIntersection2 = GraphicsUtil.FindIntersection(pointBB1, pointBotRay12, p1, ptL1Ray);

				if (!pIntersection.Equals(PointF.Empty) && !pIntersection2.Equals(PointF.Empty))
				{
					using (SolidBrush fillBrush = new SolidBrush(transColor))
						g.FillPolygon(fillBrush, new PointF[] { p3, pIntersection, pIntersection2, p3 });

					g.DrawPolygon(p, new PointF[] { p3, pIntersection, pIntersection2, p3 });

					return true;
				}


				// Second attempt: the p2-p4 line crossed with the p1-p3 line, and the vertical
				// crossed with the p4-p2 line. The polygon is still anchored at p3.
				pIntersection = GraphicsUtil.FindIntersection(p2, ptR1Ray, p1, ptL1Ray);

				pIntersection2 = GraphicsUtil.FindIntersection(pointBB1, pointBotRay12, p4, ptB2Ray);

				if (!pIntersection.Equals(PointF.Empty) && !pIntersection2.Equals(PointF.Empty))
				{
					using (SolidBrush fillBrush = new SolidBrush(transColor))
						g.FillPolygon(fillBrush, new PointF[] { p3, pIntersection, pIntersection2, p3 });

					g.DrawPolygon(p, new PointF[] { p3, pIntersection, pIntersection2, p3 });

					return true;
				}
			}

			return false;

		}



		/// <summary>
		/// Draw this object in the canvas. 
		/// </summary>
		public override void Draw(Graphics g)
		{
			// The base drawing runs first, so the pattern lines and fill are painted on top of it.
			base.Draw(g);
			PointF p1 = ToPointF(this.ControlPoints[0]);
			PointF p2 = ToPointF(this.ControlPoints[1]);
			PointF p3 = ToPointF(this.ControlPoints[2]);
			PointF p4 = ToPointF(this.ControlPoints[3]);

			using (Pen pen = this.LinePen.GetPen())
			using (Pen dashPen = (Pen)pen.Clone())
			{
				// The fill outline pen is 1.5 units thinner than the line pen; for example, a
				// width-3 pen gives 1.5.
				dashPen.Width = pen.Width - 1.5f;
				// Each segment is skipped when its endpoints coincide, which happens while points
				// are still being placed.
				if (!p1.Equals(p2))
				{
					g.DrawLine(pen, p1, p2);
				}

				if (!p2.Equals(p3))
				{
					g.DrawLine(pen, p2, p3);
				}

				// The third segment is guarded by p1 against p4 rather than p3 against p4, so it
				// is drawn whenever the first and last points differ.
				if (!p1.Equals(p4))
				{
					g.DrawLine(pen, p3, p4);
				}

				// A transparent brush ends drawing after the lines, so no fill helper runs.
				if (Brush.BrushStyle == BrushMapperStyle.Transparent)
					return;

				Color fillColor = Color.FromArgb(this.Brush.Alpha, this.Brush.Color.R, this.Brush.Color.G, this.Brush.Color.B);

				bool filled = false;

				// Fill is attempted only once the fourth point has moved away from the first.
				if (!p1.Equals(p4))
				{
					filled = DrawTriangleCase1(g, dashPen, fillColor, p1, p2, p3, p4);

					if (!filled)
						filled = DrawTriangleCase2(g, dashPen, fillColor, p1, p2, p3, p4);

					if (!filled)
					{
						// Cases 3, 4 and 5 are chosen by p4's horizontal position. Left of p2 and
						// right of p1 picks case 3; left of both picks case 4; otherwise case 5.
						// With p1.X = 10, p2.X = 50 and p4.X = 30, case 3 runs.
						if (p4.X < p2.X)
						{
							if (p4.X > p1.X)
								filled = DrawTriangleCase3(g, dashPen, fillColor, p1, p2, p3, p4);
							else
								filled = DrawTriangleCase4(g, dashPen, fillColor, p1, p2, p3, p4);
						}
						else
						{
							filled = DrawTriangleCase5(g, dashPen, fillColor, p1, p2, p3, p4);
						}
					}

					if (!filled)
					{
						// Case 7 runs only when case 6 succeeded, so both can draw a triangle on
						// the same pass.
						if (DrawTriangleCase6(g, dashPen, fillColor, p1, p2, p3, p4))
							DrawTriangleCase7(g, dashPen, fillColor, p1, p2, p3, p4);
					}
				}
			}
		}
	}
}
