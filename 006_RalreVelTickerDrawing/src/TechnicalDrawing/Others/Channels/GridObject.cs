/*
 * Draws a lattice of two crossing families of parallel lines from two control points, with a
 * translucent diamond fill over it. CalcPoint fills the inherited pfStart/pfEnd arrays with one
 * start and one end point per line. Draw calls the base drawing first and then FillBackground
 * paints the diamond on top. Both methods take the step (w, h) from the pixel offset between the
 * two control points, and GridCount sets how many steps the grid runs each way.
 */
using System;

using System.Drawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels
{
    [Serializable]
    public class GridObject : LineGroupObject
    {
        /// <summary>
        /// Steps drawn on each side of the control segment; the constructor sets 10 to match the
        /// DefaultValue attribute, which XML serialization uses to decide whether to write the
        /// value.
        /// </summary>
        int gridCount;
        [System.Xml.Serialization.XmlAttribute]
        [System.ComponentModel.DefaultValue(10)]
        public int GridCount
        {
            get { return gridCount; }
            set { gridCount = value; }
        }

        BrushMapper brush;
        public BrushMapper Brush
        {
            get { return brush; }
            set { brush = value; }
        }
        public GridObject()
        {
            this.gridCount = 10;
            // The fill takes the line pen's color at construction time and is made mostly
            // transparent with alpha 50.
            this.Brush = new BrushMapper(this.LinePen.Color);
            this.Brush.Alpha = 50;
        }

        public override void CalcPoint()
        {
            PointF[] pts = ToPoints(ControlPoints);
            // w and h are the pixel offset from the first control point to the second, so one grid
            // step is exactly the control segment.
            float w = pts[1].X - pts[0].X;
            float h = pts[1].Y - pts[0].Y;
            // Steps i run from -gridCount to +gridCount, which is 2*gridCount+1 steps with two
            // lines each, so 4*gridCount+2 entries (42 for the default 10), filled at indices
            // (i+gridCount)*2 and +1.
            pfStart = new PointF[gridCount * 4 + 2];
            pfEnd = new PointF[gridCount * 4 + 2];
            for (int i = -this.gridCount; i <= this.gridCount; i++)
            {
                int index =( i + this.gridCount) * 2;
                // First family: the control segment itself moved by (w*i, -h*i), so every line is
                // parallel to it and i = 0 gives the segment unchanged.
                PointF pt = new PointF(pts[0].X + w * i, pts[0].Y - h * i);
                PointF pt1 = new PointF(pts[1].X + w * i, pts[1].Y - h * i);
                // ExpandLine is applied in both orders so that it acts on each end of the line.
                this.ExpandLine(ref pt, ref pt1);
                this.ExpandLine(ref pt1, ref pt);
                pfStart[index] = pt;
                pfEnd[index] = pt1;

                // Second family runs from (x0+w*i, y0+h*i) with direction (w, -h), the control
                // direction mirrored vertically, so it crosses the first family.
                pt = new PointF(pts[0].X + w * i, pts[0].Y + h *i);
                pt1 = new PointF(pts[0].X + w + w * i, pts[0].Y - h +  h*i);
                this.ExpandLine(ref pt, ref pt1);
                this.ExpandLine(ref pt1, ref pt);
                pfStart[index +1] = pt;
                pfEnd[index + 1] = pt1; 
            }
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            FillBackground(g);
        }

        private void FillBackground(Graphics g)
        {
            // Equal control points give w = h = 0 and a diamond with no area, so nothing is
            // filled.
            if (this.ControlPoints[0].Equals(this.ControlPoints[1]))
            {
                return;
            }
            PointF[] pts = ToPoints(ControlPoints);
            float w = pts[1].X - pts[0].X;
            float h = pts[1].Y - pts[0].Y;
            // The diamond's corners lie 2*gridCount steps from the first point; with gridCount 10,
            // w 5 and h 3 they sit 100 px left and right and 60 px up and down.
            float left = pts[0].X - this.gridCount * 2 * w;
            float right = pts[0].X + this.gridCount * 2 * w;
            float top = pts[0].Y - this.gridCount * 2 * h;
            float bottom = pts[0].Y + this.gridCount * 2 * h;
            PointF ptLeft = new PointF(left,pts[0].Y);
            PointF ptTop = new PointF(pts[0].X, top);
            PointF ptRight = new PointF(right, pts[0].Y);
            PointF ptBottom = new PointF(pts[0].X, bottom);
            // The brush is disposed after the fill because GetBrush supplies a new GDI+ object
            // each call.
            using (Brush brush = this.Brush.GetBrush())
            {
                g.FillPolygon(brush, new PointF[] { ptLeft, ptTop, ptRight, ptBottom, ptLeft });
            }
        }
    }
}
