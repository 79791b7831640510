/*
 * Draws a parallel channel from three control points. Points 0 and 1 set the base line, and point
 * 2 sets how far above or below it the second line runs, measured as a vertical screen offset.
 * Each Draw rebuilds the two boundary segments and a dashed middle line, extends them left or
 * right if asked, and fills the band with a translucent brush. It stores the segments in lines so
 * InObject can hit-test the last drawn shape. Draw also rewrites control point 2 so it sits at the
 * midpoint of the offset line.
 */
using TickerChartLib;
namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

    public class EquidistantChannelObject : BaseObject
    {
        /// <summary>
        /// Segments from the last full Draw, in the order base line, offset line, middle line. It
        /// is empty until the first full Draw, so InObject returns false before then.
        /// </summary>
        private List<GraphicsUtil.Line> lines;

        /// <summary>
        /// Multiples of channelWidth subtracted from the base line's Y. Draw reads indexes 0 and 1
        /// of lines afterwards, so this needs at least two entries.
        /// </summary>
        private float[] levels;

        /// <summary>
        /// Vertical screen distance from the base line's midpoint to control point 2, positive when
        /// point 2 is higher on screen. It is kept across Draw calls, so dragging point 0 or 1
        /// moves the channel without changing its width.
        /// </summary>
        private float channelWidth;

        private bool extendLeft;

        private bool extendRight;

        private PenMapper linePen;

        private PenMapper middleLinePen;

        private BrushMapper brush;

        public bool ExtendLeft
        {
            get
            {
                return this.extendLeft;
            }

            set
            {
                this.extendLeft = value;
            }
        }

        public bool ExtendRight
        {
            get
            {
                return this.extendRight;
            }

            set
            {
                this.extendRight = value;
            }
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

        public PenMapper MiddleLinePen
        {
            get
            {
                return this.middleLinePen;
            }

            set
            {
                this.middleLinePen = value;
            }
        }

        public BrushMapper Brush
        {
            get
            {
                return this.brush;
            }

            set
            {
                this.brush = value;
            }
        }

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

        /// <summary>
        /// The line and middle pens share the theme blue, and the fill takes the line pen's color
        /// at alpha 50. The three control point slots are allocated here but not filled.
        /// </summary>
        public EquidistantChannelObject()
        {
            this.lines = new List<GraphicsUtil.Line>();
            this.LinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 2);
            this.MiddleLinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue);
            this.MiddleLinePen.DashStyle = DashStyle.Dash;
            this.Brush = new BrushMapper(this.LinePen.Color);
            this.Brush.BrushStyle = BrushMapperStyle.Color;
            this.Brush.Alpha = 50;
            this.levels = new float[] { 0f, 1f };
            this.ControlPoints = new ObjectPoint[this.ControlPointNum];
        }

        /// <summary>
        /// True when the point is within 7 units of the base, offset or middle segment from the
        /// last Draw.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            return this.lines.Any(line => this.InLineSegment(X, Y, line.Point1, line.Point2, 7));
        }

        /// <summary>
        /// Returns the whole chart area, since extended lines can reach well outside the control
        /// points.
        /// </summary>
        public override RectangleF GetMaxRect()
        {
            return this.Area.Rect;
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            PointF point1 = ToPointF(this.ControlPoints[0]);
            PointF point2 = ToPointF(this.ControlPoints[1]);
            PointF point3 = ToPointF(this.ControlPoints[2]);
            // With point 2 on point 0 there is no offset yet, so only the base line is drawn and
            // lines keeps its previous contents.
            if (point1.Equals(point3))
            {
                g.DrawLine(this.LinePen.GetPen(), point1, point2);
                return;
            }

            // Width is taken from point 2 only while point 2 itself is dragged or while nothing is
            // dragged. While point 0 or 1 is dragged, the stored width is reused.
            if (this.Manager.DragInfo != null
                && this.Manager.DragInfo.ControlPointIndex == 2)
            {
                this.channelWidth = this.Distance(point1, point2, point3);
            }

            if (this.Manager.DragInfo == null)
            {
                this.channelWidth = this.Distance(point1, point2, point3);
            }

            this.lines.Clear();
            for (int i = 0; i < this.levels.Length; i++)
            {
                PointF start = point1;
                PointF end = point2;
                // Orders the ends left to right, so start is always the left end and the
                // ExpandLine argument order below picks the side.
                if (start.X > end.X)
                {
                    start = point2;
                    end = point1;
                }

                // Example: a base from (0,100) to (100,100) with point 2 at (50,60) gives width
                // (100+100)/2-60=40, and level 1 moves both ends to Y 60.
                start.Y -= this.levels[i] * this.channelWidth;
                end.Y -= this.levels[i] * this.channelWidth;
                // For the offset line, point 2 is reset through GetValueFromPosition to the line's
                // midpoint. The X difference between the stored point and the wanted center then
                // shifts the line so it passes through point 2 as stored.
                if (i == 1)
                {
                    PointF center = new PointF((point1.X + point2.X) / 2, ((point1.Y + point2.Y) / 2) - this.channelWidth);
                    this.ControlPoints[2] = this.GetValueFromPosition(center.X, center.Y);
                    float offset = this.ToPointF(this.ControlPoints[2]).X - center.X;
                    start.X += offset;
                    end.X += offset;
                }

                if (this.ExtendLeft)
                {
                    // The arguments are swapped relative to the right-side call, so each call acts
                    // on a different end.
                    this.ExpandLine(ref end, ref start);
                }

                if (this.ExtendRight)
                {
                    this.ExpandLine(ref start, ref end);
                }

                g.DrawLine(this.LinePen.GetPen(), start, end);
                this.lines.Add(new GraphicsUtil.Line(start, end));
            }

            // The middle line joins the midpoints of the matching ends of the two boundary
            // segments, taken after those were extended.
            PointF middleStart = new PointF((this.lines[0].Point1.X + this.lines[1].Point1.X) / 2, (this.lines[0].Point1.Y + this.lines[1].Point1.Y) / 2);
            PointF middleEnd = new PointF((this.lines[0].Point2.X + this.lines[1].Point2.X) / 2, (this.lines[0].Point2.Y + this.lines[1].Point2.Y) / 2);
            if (this.ExtendLeft)
            {
                this.ExpandLine(ref middleEnd, ref middleStart);
            }

            if (this.ExtendRight)
            {
                this.ExpandLine(ref middleStart, ref middleEnd);
            }

            g.DrawLine(this.MiddleLinePen.GetPen(), middleStart, middleEnd);
            this.lines.Add(new GraphicsUtil.Line(middleStart, middleEnd));
            // No fill is drawn when the brush is off or set to an empty color.
            if (this.Brush.BrushStyle == BrushMapperStyle.NoColor
                || (this.Brush.BrushStyle == BrushMapperStyle.Color
                && this.Brush.Color == Color.Empty))
            {
                return;
            }

            if (this.ExtendLeft)
            {
                // Left fill: rays run 10000 units from each boundary's right end past its left
                // end, closing a quad beyond the left ends.
                PointF leftRay1 = GraphicsUtil.GetRayAcrossPoints(this.lines[1].Point2, this.lines[1].Point1, 10000);
                PointF leftRay2 = GraphicsUtil.GetRayAcrossPoints(this.lines[0].Point2, this.lines[0].Point1, 10000);
                g.FillPolygon(this.Brush.GetBrush(), new PointF[] { leftRay2, this.lines[0].Point1, this.lines[1].Point1, leftRay1 });
            }

            if (this.ExtendRight)
            {
                PointF rightRay1 = GraphicsUtil.GetRayAcrossPoints(this.lines[0].Point1, this.lines[0].Point2, 10000);
                PointF rightRay2 = GraphicsUtil.GetRayAcrossPoints(this.lines[1].Point1, this.lines[1].Point2, 10000);
                g.FillPolygon(this.Brush.GetBrush(), new PointF[] { this.lines[0].Point2, rightRay1, rightRay2, this.lines[1].Point2 });
            }

            // Fills the band between the two boundary segments as drawn, painted after the lines
            // so the translucent fill lies over them.
            g.FillPolygon(this.Brush.GetBrush(), new PointF[] { this.lines[0].Point1, this.lines[0].Point2, this.lines[1].Point2, this.lines[1].Point1 });
        }

        /// <summary>
        /// Vertical distance only: the Y of the midpoint of A and B minus C's Y. X values are
        /// ignored, so the width is not perpendicular to a sloped base line.
        /// </summary>
        private float Distance(PointF pointA, PointF pointB, PointF pointC)
        {
            return ((pointA.Y + pointB.Y) / 2) - pointC.Y;
        }
    }
}
