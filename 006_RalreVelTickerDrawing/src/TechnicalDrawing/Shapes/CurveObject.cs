/*
 * Draws a filled curved shape from three control points: the first and third are its ends, and the
 * second sets where it bulges. Each Draw rebuilds a cubic Bezier into the shared path, fills it
 * with Brush and outlines it with LinePen. InObject and GetMaxRect then read that path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using Common;
using ObtaRia;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using System.Runtime.CompilerServices;
using TickerChartLib;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Shapes
{
	public class CurveObject : BaseObject
	{
		private GraphicsPath path;

        private BrushMapper fillBrush;

		private PenMapper linePen;

		/// <summary>
		/// A 6-pixel wide pen used only to hit-test the path outline, so clicks near the line
		/// count.
		/// </summary>
		private Pen hitTestPen;
		public override int ControlPointNum
		{
			get
			{
				return 3;
			}
		}

		public override int InitNum
		{
			get
			{
				return 3;
			}
		}

        public BrushMapper Brush
        {
            get { return this.fillBrush; }
            set { this.fillBrush = value; }
        }

		public PenMapper LinePen
		{
			get
			{
				return this.linePen;
			}
			set
			{
				this.linePen = value;
			}
		}

		public CurveObject()
		{
			this.path = new GraphicsPath();
			this.hitTestPen = new Pen(Color.Empty, 6f);
			this.LinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 1);
			this.ControlPoints = new ObjectPoint[this.ControlPointNum];
			this.Brush = new BrushMapper(this.LinePen.Color);
            this.Brush.BrushStyle = BrushMapperStyle.Solid;
			this.Brush.Alpha = 50;
		}

		public override RectangleF GetMaxRect()
		{
			RectangleF bounds = this.path.GetBounds();
			if (bounds.IsEmpty)
			{
				bounds = this.Area.Rect;
			}
			else
			{
				// Adds a 20-pixel margin on each side, widened by another 50 when the base object
				// has an Image.
				bounds = new RectangleF(bounds.X - 20f, bounds.Y - 20f, bounds.Width + 40f, bounds.Height + 40f);
				if (base.Image != null)
				{
					bounds.Inflate(50f, 50f);
				}
			}
			return bounds;
		}

		public override bool InObject(float X, float Y)
		{
			return this.path.IsOutlineVisible(X, Y, this.hitTestPen) || this.IsMouseOverHighlight(X, Y);
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			this.path.ClearMarkers();
			this.path.Reset();
			
			PointF start = this.ToPointF(this.ControlPoints[0]);
			PointF end = this.ToPointF(this.ControlPoints[2]);
			PointF middle = this.ToPointF(this.ControlPoints[1]);
			// With coinciding ends no Bezier is built, so the path stays empty, GetMaxRect falls
			// back to Area.Rect and only the highlight check can hit.
			if (start.Equals(end))
			{
				using (Pen pen = this.LinePen.GetPen())
				{
					g.DrawCurve(pen, new PointF[]
					{
						start,
						middle
					});
				}
				return;
			}
			// Chord length is the sum of the X and Y distances; from (0,0) to (30,40) it is 70,
			// and a quarter of it, 17.5, goes to CalculateLine.
			float chordLength = Math.Abs(end.X - start.X) + Math.Abs(end.Y - start.Y);
			float slope = GraphicsUtil.CalculateSlope(start, end);
			// An undefined or infinite slope is replaced by a fixed -15.
			if (float.IsNaN(slope) || float.IsInfinity(slope))
			{
				slope = -15f;
			}
			GraphicsUtil.Line line = GraphicsUtil.CalculateLine(middle, slope, chordLength * 0.25f);
			GraphicsUtil.Line line2 = new GraphicsUtil.Line(new PointF(start.X + (end.X - start.X) / 2f, start.Y + (end.Y - start.Y) / 2f), middle);
			PointF control1 = line.Point1;
			PointF control2 = line.Point2;
			// line2 runs from the chord's midpoint to the middle point. Swapping the ends when
			// start lies on control2's side keeps each control point on the side of the end it
			// follows.
			if (line2.IsPointOnMyLeft(start) == line2.IsPointOnMyLeft(control2))
			{
				PointF swap = start;
				start = end;
				end = swap;
			}
			this.path.AddBezier(start, control1, control2, end);
            using (Brush brush = this.Brush.GetBrush())
			{
                g.FillPath(brush, this.path);
			}
			using (Pen outlinePen = this.LinePen.GetPen())
			{
				g.DrawPath(outlinePen, this.path);
			}
		}
	}
}
