/*
 * Draws a shape from four chart points as two segments, 0→1 and 2→3, plus a translucent fill of
 * the outline they form. Draw finds which point, if any, of this object is being dragged and hands
 * that index to the setup or normal routine. Those routines write into ControlPoints before
 * painting, so points 2 and 3 stay tied to points 1 and 0. ToObjectPoint turns a pixel into the
 * chart value for a derived point. GetMaxRect and InObject read the same four points.
 */
using System.Drawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;
using System.Drawing.Drawing2D;
using TickerChartLib;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Lines
{
	#region Class DisjointLineObject
	public class DisjointLineObject : BaseObject
	{
		#region Member Variables
		private int Num;
		private BrushMapper brushMapper;
		private PenMapper linePen;
		#endregion

		#region Properties
		public override int ControlPointNum
		{
			get { return Num; }
		}

		public override int InitNum
		{
			get { return Num - 1; }
		}

        public BrushMapper Brush
        {
            get { return brushMapper; }
            set { brushMapper = value; }
        }

        public virtual PenMapper LinePen
        {
            get { return linePen; }
            set { linePen = value; }
        }
        #endregion

        public DisjointLineObject()
		{
			Num = 4;
            LinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 2);
		    ControlPoints = new ObjectPoint[ControlPointNum];
			Brush = new BrushMapper(LinePen.Color);
			Brush.Alpha = 50;
		}

		public override bool InObject(float X, float Y)
		{
			// A hit is within 6 pixels of either segment; the joining sides of the fill do not
			// count.
			return InLineSegment(X, Y, ControlPoints[0], ControlPoints[1], 6) || InLineSegment(X, Y, ControlPoints[3], ControlPoints[2], 6) || IsMouseOverHighlight(X, Y);
		}

		public override RectangleF GetMaxRect()
		{
			RectangleF rect = (RectangleF) Area.Rect;
			// While the shape is being placed the whole area rectangle is returned; otherwise both
			// segments' bounds, padded 40 pixels per side.
			if(!InSetup)
			{
				using(GraphicsPath graphicsPath = new GraphicsPath())
				{
					graphicsPath.AddLine(ToPointF(ControlPoints[0]), ToPointF(ControlPoints[1]));
					graphicsPath.AddLine(ToPointF(ControlPoints[2]), ToPointF(ControlPoints[3]));
					rect = graphicsPath.GetBounds();
					rect = new RectangleF(rect.X - 40f, rect.Y - 40f, rect.Width + 80f, rect.Height + 80f);
				}
			}
			return rect;
		}
         

		public ObjectPoint ToObjectPoint(PointF pf)
		{
			// X comes from the "DT" series at the bar under the pixel, clamped to the last bar
			// past the data end; Y comes from the axis.
			FormulaHitInfo hi = Manager.Canvas.Chart.GetHitInfo(pf.X, pf.Y);
			double[] data = Manager.Canvas.Chart.DataProvider["DT"];
			int index = hi.CursorPos;
			if(index >= data.Length)
			{
				index = data.Length - 1;
			}
			return new ObjectPoint(data[index], Area.AxisY.GetValueFromY(pf.Y));
		}

		public bool isLeft(PointF a, PointF b, PointF c)
		{
			// True when the cross product of a→b and a→c is positive: a=(0,0), b=(1,0), c=(0,1)
			// gives 1·1 − 0·0 = 1.
			return (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X) > 0f;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			int setupPoint = -1;
			if(Manager.DragInfo != null && Manager.DragInfo.Object == this)
			{
				setupPoint = Manager.DragInfo.ControlPointIndex;
			}
			if(InSetup)
			{
				DrawSetupMode(g, setupPoint);
			}
			else
			{
				DrawNormalMode(g, setupPoint);
			}
		}

		private void DrawSetupMode(Graphics g, int setupPoint)
		{
			// Point 3 is derived in pixels at point 0's X with Y3 = Y2 + (Y1 − Y0): Y0=100, Y1=80,
			// Y2=200 gives Y3=180, so 3→2 rises 20 in Y where 0→1 falls 20, a mirrored slope.
			if(setupPoint == 2)
			{
				PointF pfTemp = ToPointF(base.ControlPoints[0]);
				PointF pfTemp2 = ToPointF(base.ControlPoints[1]);
				PointF pfTemp3 = ToPointF(base.ControlPoints[2]);
				pfTemp = new PointF(pfTemp.X, pfTemp2.Y + (pfTemp2.Y - pfTemp.Y));
				pfTemp = new PointF(pfTemp.X, pfTemp.Y + (pfTemp3.Y - pfTemp2.Y));
				base.ControlPoints[3] = ToObjectPoint(pfTemp);
				base.ControlPoints[2].X = base.ControlPoints[1].X;
			}
			PointF pfTemp4 = ToPointF(base.ControlPoints[0]);
			PointF pfTemp5 = ToPointF(base.ControlPoints[1]);
			PointF pfTemp6 = ToPointF(base.ControlPoints[2]);
			g.DrawLine(LinePen.GetPen(), pfTemp4, pfTemp5);
			// Until point 2 is being placed, only the first segment shows.
			if(setupPoint == 2)
			{
				PointF pfTemp7 = ToPointF(base.ControlPoints[3]);
				g.DrawLine(LinePen.GetPen(), pfTemp6, pfTemp7);
				// AddLine calls on one open figure are joined end to start, so the fill is
				// 0→1→2→3, closed back to 0.
				using(GraphicsPath graphicsPath = new GraphicsPath())
				{
					graphicsPath.AddLine(pfTemp4, pfTemp5);
					graphicsPath.AddLine(pfTemp6, pfTemp7);
					using(System.Drawing.Brush brush = Brush.GetBrush())
					{
						g.FillPath(brush, graphicsPath);
					}
				}
			}
		}

		private void DrawNormalMode(Graphics g, int dragIndex)
		{
			// The shift is the dragged point's change from its copy in DragInfo, and the partner
			// becomes its own copy minus that shift: point 1 up 5 sets point 2 to its copy minus
			// 5.
			if(dragIndex == 1)
			{
				ObjectPoint draggedFrom = Manager.DragInfo.ControlPoints[1];
				ObjectPoint pairedFrom = Manager.DragInfo.ControlPoints[2];
				ObjectPoint dragged = ControlPoints[1];
				double shift = dragged.Y - draggedFrom.Y;
				ControlPoints[2].Y = pairedFrom.Y - shift;
			}
			else if(dragIndex == 0)
			{
				// Points 0 and 3 pair the same way and also share X.
				ObjectPoint draggedFrom = Manager.DragInfo.ControlPoints[0];
				ObjectPoint pairedFrom = Manager.DragInfo.ControlPoints[3];
				ObjectPoint dragged = ControlPoints[0];
				double shift = dragged.Y - draggedFrom.Y;
				ControlPoints[3].Y = pairedFrom.Y - shift;
				ControlPoints[3].X = ControlPoints[0].X;
			}
			else if(dragIndex == 2)
			{
				// Point 3 is rebuilt with the setup-mode pixel rule.
				PointF pfTemp = ToPointF(ControlPoints[0]);
				PointF pfTemp2 = ToPointF(ControlPoints[1]);
				PointF pfTemp3 = ToPointF(ControlPoints[2]);
				pfTemp = new PointF(pfTemp.X, pfTemp2.Y + (pfTemp2.Y - pfTemp.Y));
				pfTemp = new PointF(pfTemp.X, pfTemp.Y + (pfTemp3.Y - pfTemp2.Y));
				ControlPoints[3] = ToObjectPoint(pfTemp);
			}
			else if(dragIndex == 3)
			{
				ObjectPoint draggedFrom = Manager.DragInfo.ControlPoints[3];
				ObjectPoint pairedFrom = Manager.DragInfo.ControlPoints[0];
				ObjectPoint dragged = ControlPoints[3];
				double shift = dragged.Y - draggedFrom.Y;
				ControlPoints[0].Y = pairedFrom.Y - shift;
				ControlPoints[0].X = ControlPoints[3].X;
			}
			PointF pfTemp4 = ToPointF(ControlPoints[0]);
			PointF pfTemp5 = ToPointF(ControlPoints[1]);
			// Done on every draw, whichever point moved.
			ControlPoints[2].X = ControlPoints[1].X;
			PointF pfTemp6 = ToPointF(ControlPoints[2]);
			PointF pfTemp7 = ToPointF(ControlPoints[3]);
			g.DrawLine(LinePen.GetPen(), pfTemp4, pfTemp5);
			g.DrawLine(LinePen.GetPen(), pfTemp6, pfTemp7);
			using(GraphicsPath graphicsPath = new GraphicsPath())
			{
				graphicsPath.AddLine(pfTemp4, pfTemp5);
				graphicsPath.AddLine(pfTemp6, pfTemp7);
				using(System.Drawing.Brush brush = Brush.GetBrush())
				{
					g.FillPath(brush, graphicsPath);
				}
			}
		}
	}
	#endregion
}
