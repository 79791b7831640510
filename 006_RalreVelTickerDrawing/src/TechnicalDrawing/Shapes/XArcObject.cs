/*
 * Draws a chart shape that is half an ellipse set by two control points, filled with a see-through
 * brush, and hit-tests it. Its center height is the first point's Y, its vertical radius is the
 * vertical gap between the points, and it spans their horizontal gap. InObject and Draw build the
 * same rectangle and start angle, so a change to one must be made in both. InitArc2 turns the
 * opening from up or down to left or right.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using TickerMaster;
using ObtaRia;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Shapes
{
    public class XArcObject : Bases.BaseObject
    {
        /// <summary>
        /// Start angles in degrees, measured clockwise as GDI+ does. arc1 is used when the second
        /// point is below the first, and arc2 when it is above. delta is the sweep, so 0 and 180
        /// give the lower half and 180 and 180 the upper half.
        /// </summary>
        private float arc1;
        private float arc2;
        private float delta;

        private PointF ooa;
        public override int ControlPointNum { get { return 2; } }

        private PenMapper pen;
        public PenMapper LinePen
        {
            get { return pen; }
            set { pen = value; }
        }

        private BrushMapper brush;
        public BrushMapper Brush
        {
            get { return brush; }
            set { brush = value; }
        }

        public XArcObject()
        {
            MM.Default();

            arc2 = 180f;
            delta = 180f;
            ooa = PointF.Empty;

            // The array is sized from ControlPointNum.
            ControlPoints = new ObjectPoint[ControlPointNum];

            LinePen = new PenMapper(Main.CurrentTheme.ColorPickerControl_Blue, 1);
            // The fill uses the line color, with its alpha set to 50 so the chart still shows
            // through.
            Brush = new BrushMapper(LinePen.Color);
            Brush.Alpha = 50;
        }

        public override bool InObject(float X, float Y)
        {
            PointF start = ToPointF(ControlPoints[0]);
            PointF end = ToPointF(ControlPoints[1]);

            float h = Math.Abs(start.Y - end.Y);
            float w = Math.Abs(start.X - end.X);
            float h1 = h;

            // Hit testing uses a copy of the pen widened to 3 pixels, so thin arcs are easier to
            // click and the shared pen keeps its width.
            using (Pen pen = (Pen)LinePen.GetPen().Clone())
            {
                pen.Width = 3f;

                float arc1Near = this.arc1;
                if (end.Y < start.Y)
                    arc1Near = this.arc2;

                // Swapping keeps the rectangle's left edge at the smaller X. h1 keeps the center
                // at the first point's Y: with start (100,50) and end (40,80), h is 30, h1 is 60,
                // and the top is 80-60=20, so the center is 20+30=50.
                if (start.X > end.X)
                {
                    h1 = end.Y > start.Y ? h * 2 : 0;

                    PointF old = start;
                    start = end;
                    end = old;
                }

                // A gap of zero is raised to 1 so the arc never gets a rectangle with no size.
                if (h == 0)
                    h = 1;

                if (w == 0)
                    w = 1;

                using (GraphicsPath gp = new GraphicsPath())
                {
                    var rect = new RectangleF(start.X, start.Y - h1, w, h * 2);
                    gp.AddArc(rect, arc1Near, this.delta);

                    return gp.IsOutlineVisible(new PointF(X, Y), pen) || IsClickOnHighlight(X, Y);
                }
            }
        }

        public void InitArc()
        {
            InitPoints = new PointF[] { new PointF(2, 2), new PointF(2, 3) };
            ControlPoints = new ObjectPoint[ControlPointNum];
        }

        public void InitArc2()
        {
            // Sweeping 180 from 270 draws the right half of the ellipse, and sweeping from 90
            // draws the left half.
            arc1 = 270;
            arc2 = 90;

            InitPoints = new PointF[] { new PointF(2, 2), new PointF(2, 3) };
            ControlPoints = new ObjectPoint[ControlPointNum];
        }

        public override RectangleF GetMaxRect()
        {
            PointF start = ToPointF(ControlPoints[0]);
            PointF end = ToPointF(ControlPoints[1]);

            float h = (float)Dist(start, end);
            float w = Math.Abs(start.X - end.X);

            int pen = this.LinePen.Width + 6;

            RectangleF rect = RectangleF.Empty;
            rect = new RectangleF(end.X - w - pen, end.Y - h - pen, start.X + h * 3 + pen, start.Y + h * 3 + pen);

            if (rect.X < 0)
                rect.X = 0;

            if (rect.Y < 0)
                rect.Y = 0;

            // The bounds reported are the chart area's rectangle.
            return Manager.Canvas.Chart.Rect;
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);

            PointF start = ToPointF(ControlPoints[0]);
            PointF end = ToPointF(ControlPoints[1]);

            float h = Math.Abs(start.Y - end.Y);
            float w = Math.Abs(start.X - end.X);
            float h1 = h;

            using (Pen pen = LinePen.GetPen())
            {
                // While the shape is being moved, the line between the two points is drawn as
                // well.
                if (InMove)
                    g.DrawLine(pen, start, end);

                float arc1Near = arc1;

                if (end.Y < start.Y)
                    arc1Near = arc2;

                if (start.X > end.X)
                {
                    h1 = end.Y > start.Y ? h * 2 : 0;

                    PointF old = start;
                    start = end;
                    end = old;
                }

                if (h == 0)
                    h = 1;

                if (w == 0)
                    w = 1;

                var rect = new RectangleF(start.X, start.Y - h1, w, h * 2);
                g.DrawArc(pen, rect, arc1Near, delta);

                using (GraphicsPath gp = new GraphicsPath())
                {
                    gp.AddArc(rect, arc1Near, delta);
                    // Closing the figure joins the arc's ends with a straight chord, so the fill
                    // covers the half-ellipse region.
                    gp.CloseFigure();

                    using (Brush br = Brush.GetBrush())
                        g.FillPath(br, gp);

                }
            }
        }
    }
}
