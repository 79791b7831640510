/*
 * Draws a head-and-shoulders pattern from seven control points joined as one polyline, with labels
 * at the shoulders and head, translucent fills for the head and shoulder triangles, and a
 * neckline. GetIntersectLine builds the neckline from the third and fifth points. Draw uses that
 * line both to stroke the neckline and to find the corners of the shoulder fills. The three label
 * texts are static, so every instance shares them. InObject hit-tests the same six segments that
 * Draw strokes, without the neckline.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;

using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing;

namespace RalreVel.TickerDrawing
{
    /// <summary>
    /// Defines a head and shoulders price pattern on the chart.  
    /// See HeadShouldersForm for information on drawing the pattern.
    /// </summary>
    [Serializable]
    public class HeadShoulderObject : LabeledHarmonicsBase
	{
		
	    /// <summary>
        /// If this is a filled object, what is the fill brush.
        /// See BrushMapper for details on how to use brushes.
        /// </summary>
        private BrushMapper brush;
        public BrushMapper Brush
        {
            get { return brush; }
            set { brush = value; }
        }

		/// <summary>
		/// Static and shared by every instance; the constructor sets "S" only while it is null or
		/// empty, so a text assigned earlier stays in effect for objects created later.
		/// </summary>
		static string rightShoulderText;
		/// <summary>
		/// label for right shoulder
		/// </summary>
		public static string RightShoulderText
        {
            get { return rightShoulderText; }
            set { rightShoulderText = value; }
        }
		static string leftShoulderText;
		/// <summary>
		/// label for left shoulder
		/// </summary>
		public static string LeftShoulderText
        {
            get { return leftShoulderText; }
            set { leftShoulderText = value; }
        }

		public override bool IsAllowedToHaveAlert
		{
			get
			{
				// Alerts need provider authorization and a main area; a null Area returns false
				// instead of being dereferenced.
				if (!this.Manager.Canvas.Chart.DataProvider.IsAuthorizedAlert())
					return false;
				if ((this.Area == null) || (!this.Area.IsMain))
					return false;
				return true;
			}
		}

		static string headText;
		/// <summary>
		/// label for head
		/// </summary>
		public static string HeadText
        {
            get { return headText; }
            set { headText = value; }
        }



		/// <summary>
		/// How many points does this have?
		/// </summary>
		public override int ControlPointNum
		{
			get{ return 7; }
		}

		/// <summary>
		/// How many points do we need to initialize it?
		/// </summary>
		public override int InitNum
		{
			get{ return 7;}
		}

		/// <summary>
		/// CTOR to construct this object.
		/// </summary>
		public HeadShoulderObject()
		{
			// Sized from ControlPointNum, so the seven slots match the indices 0 to 6 read by
			// InObject, Draw and GetIntersectLine.
			this.ControlPoints = new ObjectPoint[this.ControlPointNum];
            Brush = new BrushMapper(LinePen.Color);
			Brush.Alpha = 50;
			LeftShoulderText = string.IsNullOrEmpty(LeftShoulderText) ? "S" : LeftShoulderText;
			RightShoulderText = string.IsNullOrEmpty(RightShoulderText) ? "S" : RightShoulderText;
			HeadText = string.IsNullOrEmpty(HeadText) ? "H" : HeadText;
			// Label text colors are taken from the current theme when the object is constructed.
			this.ObjectFont.TextBrush.Color = ObtaRia.Main.CurrentTheme.ChartDrawings_BackgroundColor;
			this.ObjectFont.TextBrush.Color2 = ObtaRia.Main.CurrentTheme.ChartDrawings_Color11;
		}

		/// <summary>
		/// Is my object at coordinate X,Y in the canvas.
		/// </summary>
		public override bool InObject(float X, float Y)
		{
			// Builds an open polyline of six segments through the seven points; the neckline is
			// not part of the hit area.
			using (GraphicsPath path = new GraphicsPath())
			{
				PointF pointA = ToPointF(this.ControlPoints[0]);
				PointF pointB = ToPointF(this.ControlPoints[1]);
				PointF pointC = ToPointF(this.ControlPoints[2]);
				PointF pointD = ToPointF(this.ControlPoints[3]);
				PointF pointE = ToPointF(this.ControlPoints[4]);
				PointF pointF = ToPointF(this.ControlPoints[5]);
				PointF pointG = ToPointF(this.ControlPoints[6]);
				path.AddLine(pointA, pointB);
				path.AddLine(pointB, pointC);
				path.AddLine(pointC, pointD);
				path.AddLine(pointD, pointE);
				path.AddLine(pointE, pointF);
				path.AddLine(pointF, pointG);

				bool inObject;

				// The pen width of 7 gives about 3.5 pixels of click tolerance on each side of a
				// segment; the pen's color has no effect on the test.
				using (Pen pen = new Pen(ObtaRia.Main.CurrentTheme.ChartDrawings_RedBrush, 7))
				{
					inObject = path.IsOutlineVisible(new PointF(X, Y), pen);
				}

				return inObject || this.IsClickOnHighlight(X, Y);
			}
		}
		
		public override void InitPattern()
		{
			// Resets to a single init point and an empty seven-slot array, discarding any points
			// already placed.
			InitPoints = new PointF[] {new PointF(1.0f, 1.0f)};
			ControlPoints = new ObjectPoint[ControlPointNum];
		}


        public override RectangleF GetMaxRect()
        {
            return (RectangleF)Manager.Canvas.Chart.Rect;
        }

        public override void DrawText(Graphics g, string txt, PointF p, BrushMapper brush)
        {
            SizeF size = ObjectFont.Measure(g, txt);
            // Centers the label horizontally on p and puts its bottom edge 10 pixels above p; for
            // example, a 20 by 12 label at (100, 200) gets the rectangle (90, 178, 20, 12).
            RectangleF r = new RectangleF(p.X - size.Width / 2, p.Y - size.Height - 10, size.Width, size.Height);
            using (Brush b = new SolidBrush(Brush.Color))
            {
                g.FillRectangle(b, r);
            }
            this.ObjectFont.DrawString(txt, g, r);
        }

		/// <summary>
		/// Draw the head and shoulders pattern.
		/// </summary>
		public override void Draw(Graphics g)
		{
			base.Draw(g);
			PointF p1 = ToPointF(this.ControlPoints[0]);
			PointF p2 = ToPointF(this.ControlPoints[1]);
			PointF p3 = ToPointF(this.ControlPoints[2]);
			PointF p4 = ToPointF(this.ControlPoints[3]);
			PointF p5 = ToPointF(this.ControlPoints[4]);
			PointF p6 = ToPointF(this.ControlPoints[5]);
			PointF p7 = ToPointF(this.ControlPoints[6]);

			// A transparent brush style forces alpha 0, so the fills are still issued but are
			// invisible; otherwise the brush alpha is used, which the constructor sets to 50 out
			// of 255.
			int _alpha = this.Brush.BrushStyle == BrushMapperStyle.Transparent ? 0 : this.Brush.Alpha;
			Color fillColor = Color.FromArgb(_alpha, Brush.Color.R, Brush.Color.G, Brush.Color.B);

			using (Pen pen = this.LinePen.GetPen())
			{
				// Each pattern segment is drawn only when its end point differs from p1.
				if (!p1.Equals(p2))
				{
					DrawLable(g, LeftShoulderText, p2, p1, Brush);
					g.DrawLine(pen, p1, p2);
				}

				if (!p3.Equals(p1))
					g.DrawLine(pen, p2, p3);

				if (!p1.Equals(p4))
				{
					DrawLable(g, HeadText, p4, p3, Brush);
					g.DrawLine(pen, p3, p4);
				}

				using (SolidBrush _Brush = new SolidBrush(fillColor))
				{
					if (!p5.Equals(p1))
					{
						// The head triangle spans p3, p4 and p5, with the two troughs p3 and p5 as
						// its base.
						g.FillPolygon(_Brush, new PointF[] { p3, p4, p5 });
						g.DrawLine(pen, p4, p5);
					}
				}

				if (!p1.Equals(p6))
				{
					DrawLable(g, RightShoulderText, p6, p7, Brush);
					g.DrawLine(pen, p5, p6);
				}

				if (!p7.Equals(p1))
					g.DrawLine(pen, p6, p7);

				// When the neckline is degenerate (both ends equal, as when p1 equals p5), the
				// shoulder fills and the neckline itself are all skipped.
				GraphicsUtil.Line neckLine = GetIntersectLine();
				if (!neckLine.Point1.Equals(neckLine.Point2))
				{
					// The left shoulder fill's corner is where the line from p3 toward the
					// neckline's first end meets p1-p2; an Empty result means the lines do not
					// cross, and that fill is skipped.
					PointF p0 = GraphicsUtil.FindIntersection(p3, neckLine.Point1, p1, p2);

					if (!p0.Equals(PointF.Empty))
					{
						using (SolidBrush _Brush = new SolidBrush(fillColor))
						{
							g.FillPolygon(_Brush, new PointF[] { p0, p2, p3 });
						}
					}

					PointF p0_5 = GraphicsUtil.FindIntersection(p3, neckLine.Point2, p6, p7);

					if(!p0_5.Equals(PointF.Empty))
					{
						using (SolidBrush _Brush = new SolidBrush(fillColor))
						{
							g.FillPolygon(_Brush, new PointF[] { p5, p6, p0_5 });
						}
					}

					g.DrawLine(pen, neckLine.Point1, neckLine.Point2);
				}
			}
			
			// The image is centered horizontally over p1 and is skipped while either coordinate of
			// p1 is NaN.
			if(Image != null)
			{
				PointF p = p1;
				if (!float.IsNaN(p.X) && !float.IsNaN(p.Y))
				{
					this.ImageRect = new Rectangle((int)(p.X - Image.Width/2), (int)(p.Y - Image.Width - 15), this.Image.Width, this.Image.Height);
					g.DrawImageUnscaledAndClipped(this.Image, this.ImageRect);

				}
			}
		}


		/// <summary>
		/// Starts with ray points built from the troughs p3 and p5 in both directions, using the
		/// chart width as the length. Each end is then replaced by the point where the line from p3
		/// meets p1-p2 or p6-p7; an Empty intersection leaves that end at its ray point. If p1
		/// equals p5, both ends stay PointF.Empty, and the returned line has equal endpoints, which
		/// Draw treats as no neckline.
		/// </summary>
		public GraphicsUtil.Line GetIntersectLine()
		{
			PointF p1 = ToPointF(this.ControlPoints[0]);
			PointF p2 = ToPointF(this.ControlPoints[1]);
			PointF p3 = ToPointF(this.ControlPoints[2]);
			PointF p5 = ToPointF(this.ControlPoints[4]);
			PointF p6 = ToPointF(this.ControlPoints[5]);
			PointF p7 = ToPointF(this.ControlPoints[6]);

			PointF p7_ = PointF.Empty;
			PointF p6_ = PointF.Empty;

			if (!p1.Equals(p5))
			{
				p7_ = GraphicsUtil.GetRayAcrossPoints(p5, p3, this.Manager.Canvas.Chart.Rect.Width);
				p6_ = GraphicsUtil.GetRayAcrossPoints(p3, p5, this.Manager.Canvas.Chart.Rect.Width);
			}

			if (!p7_.Equals(p6_))
			{
				PointF p1_5 = GraphicsUtil.FindIntersection(p3, p7_, p1, p2);

				PointF p2_5 = GraphicsUtil.FindIntersection(p3, p6_, p6, p7);

				if (!p1_5.Equals(PointF.Empty))
				{
					p7_ = p1_5;
				}

				if(!p2_5.Equals(PointF.Empty))
				{
					p6_ = p2_5;
				}
			}

			return new GraphicsUtil.Line(p7_, p6_);
		}
	}




}
