/*
 * Draws a Gann square anchored at the first control point. Each Draw works out which quadrant the
 * second point lies in, rebuilds the grid, arc and fan geometry for that quadrant, then strokes
 * and fills it with the pens that InitGann sets up. The side of one grid cell is the straight-line
 * distance between the two control points, so a diagonal drag gives a larger square than a drag
 * along one axis. The four Calculate methods fill the shared lists and controlPoint1, and
 * CalculateFanLines turns controlPoint1 into the fan rays. InObject hit-tests against whatever the
 * last Draw left in those lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;
using ArcF = RalreVel.TickerDrawing.GraphicsUtil.ArcF;
using Line = RalreVel.TickerDrawing.GraphicsUtil.Line;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Fans
{
    /// <summary>
    /// InitGann must run before Draw, because GridSplit and the three pen arrays start null. Draw
    /// indexes GridPens, FanPens and ArcPens by the position of each grid line, fan line and arc,
    /// so each pen array must be at least as long as its list.
    /// </summary>
    public class GannSquareObject : BaseObject
    {
        private int transparet;

        /// <summary>
        /// Alpha of the arc band fills, which the constructor sets to 30; Color.FromArgb throws if
        /// it leaves the 0–255 range.
        /// </summary>
        public virtual int Transparet
        {
            get { return transparet; }
            set { transparet = value; }
        }

        private float[] _GridSplit;

        /// <summary>
        /// Multiples of the cell side at which grid lines are placed. The last entry also sets how
        /// far the grid and controlPoint1 extend. InitGann sets 0 through 5, which gives six lines
        /// each way.
        /// </summary>
        public float[] GridSplit
        {
            get { return _GridSplit; }
            set { _GridSplit = value; }
        }

        public PenMapper[] gridPens;

        /// <summary>
        /// One pen per GridSplit entry; pen i draws both lines built for GridSplit[i].
        /// </summary>
        public PenMapper[] GridPens
        {
            get { return gridPens; }
            set { gridPens = value; }
        }

        private String[] _GridStrings = new String[] {
            "TopRight","Right","BottomRight","TopLeft","Left","BottomLeft"
        };

        /// <summary>
        /// Six labels, matching the six grid multiples that InitGann sets up.
        /// </summary>
        public String[] GridStrings
        {
            get { return _GridStrings; }
            set { _GridStrings = value; }
        }

        private float[] _FanSplit = new float[] { 1 / 8f, 2 / 8f, 1 / 3f, 4 / 8f, 8 / 8f, 2 / 1f, 3 / 1f, 4 / 1f, 8 / 1f };

        /// <summary>
        /// Slope ratios of the fan rays, nine entries parallel to FanStrings and FanPens.
        /// CalculateFanLines treats ratios below 1, equal to 1 and above 1 differently, so 8/8f
        /// must stay exactly 1.
        /// </summary>
        public float[] FanSplit
        {
            get { return _FanSplit; }
            set { _FanSplit = value; }
        }

        private String[] _FanStrings = new String[]{
            "1/8","1/4","1/3","1/2","1/1","2/1","3/1","4/1","8/1"
        };

        public String[] FanStrings
        {
            get { return _FanStrings; }
            set { _FanStrings = value; }
        }

        private PenMapper[] _FanPens;

        public PenMapper[] FanPens
        {
            get { return _FanPens; }
            set { _FanPens = value; }
        }

        public float[] ArcSplit
        {
            get { return new float[11]; }
            set
            {
            }
        }

        private String[] _ArcStrings = new String[] {
          "TopLeft1","TopLeft2","TopLeft2b","TopLeft3","TopLeft3b","TopLeft4","TopLeft4b",
          "TopLeft5","TopLeft5b","TopLeft13","TopLeft13b"
        };

        /// <summary>
        /// Eleven labels, one per arc that a full Calculate pass produces with InitGann's
        /// multiples: three for multiple 1 and two for each of the other four.
        /// </summary>
        public String[] ArcStrings
        {
            get { return _ArcStrings; }
            set { _ArcStrings = value; }
        }

        private PenMapper[] _ArcPens;

        public PenMapper[] ArcPens
        {
            get { return _ArcPens; }
            set { _ArcPens = value; }
        }

        /// <summary>
        /// Far corner of the whole square: the start plus the last GridSplit multiple of the cell
        /// side on both axes, with signs set by the quadrant. Each Calculate method writes it just
        /// before passing it to CalculateFanLines.
        /// </summary>
        PointF controlPoint1 = PointF.Empty;

        /// <summary>
        /// Used in InObject, where its width of 6 sets how close a point must be to an arc outline
        /// to count as a hit, matching the 6-unit tolerance used for lines.
        /// </summary>
        Pen debugPen = new Pen(Color.Red, 6);
        public GannSquareObject()
        {
            Transparet = 30;
        }

        /// <summary>
        /// ControlPoints[0] anchors the square, and ControlPoints[1] sets both the cell size and
        /// the quadrant.
        /// </summary>
        public override int ControlPointNum
        {
            get
            {
                return 2;
            }
        }

        public override int InitNum
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Geometry rebuilt from scratch on every Draw and read by InObject. Entry i of each list
        /// is drawn with pen i of the matching pen array.
        /// </summary>
        List<GraphicsUtil.ArcF> arcs = new List<ArcF>();
        List<GraphicsUtil.Line> vGridLines = new List<Line>();
        List<GraphicsUtil.Line> hGridLines = new List<Line>();
        List<GraphicsUtil.Line> fanLines = new List<Line>();

        /// <summary>
        /// Loads the default grid multiples and builds every pen from the current theme's colors,
        /// one pen per grid line, fan ray and arc. Theme colors are read only here, so the pens
        /// keep their colors until this runs again. After the first arc pen, the arc pens come in
        /// same-colored pairs.
        /// </summary>
        public void InitGann()
        {
            GridSplit = new float[] { 0f, 1f, 2f, 3f, 4f, 5f };
            gridPens = new PenMapper[6];

            gridPens[0] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color40, 1);
            gridPens[1] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color29, 1);
            gridPens[2] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color30, 1);
            gridPens[3] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color56, 1);
            gridPens[4] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color28, 1);
            gridPens[5] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color48, 1);

            FanPens = new PenMapper[9];
            FanPens[0] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color48, 1);
            FanPens[1] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color40, 1);
            FanPens[2] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color29, 1);
            FanPens[3] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color30, 1);
            FanPens[4] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color56, 1);
            FanPens[5] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color38, 1);
            FanPens[6] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color28, 1);
            FanPens[7] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color50, 1);
            FanPens[8] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color39, 1);

            ArcPens = new PenMapper[11];
            ArcPens[0] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color40, 1);
            ArcPens[1] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color29, 1);
            ArcPens[2] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color29, 1);
            ArcPens[3] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color30, 1);
            ArcPens[4] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color30, 1);
            ArcPens[5] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color56, 1);
            ArcPens[6] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color56, 1);
            ArcPens[7] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color28, 1);
            ArcPens[8] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color28, 1);
            ArcPens[9] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color48, 1);
            ArcPens[10] = new PenMapper(Main.CurrentTheme.ChartDrawings_Color48, 1);
        }

        /// <summary>
        /// Tests the vertical lists, then the horizontal lists, then the fan lines, each with a
        /// 6-unit tolerance. It then tests each arc by building its outline path and checking
        /// whether the point lies on it when stroked with debugPen. The first hit wins. Because the
        /// lists are filled only by Draw, this returns false until Draw has run once.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            foreach (Line gridLine in vGridLines)
            {
                if (InLineSegment(X, Y, gridLine.Point1, gridLine.Point2, 6))
                {
                    return true;
                }
            }
            foreach (Line gridLine in hGridLines)
            {
                if (InLineSegment(X, Y, gridLine.Point1, gridLine.Point2, 6))
                {
                    return true;
                }
            }
            foreach (Line fanLine in fanLines)
            {
                if (InLineSegment(X, Y, fanLine.Point1, fanLine.Point2, 6))
                {
                    return true;
                }
            }

            foreach (ArcF arc in arcs)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddArc(arc.Rect, arc.StartAngle, arc.SweepAngle);
                    if (path.IsOutlineVisible(X,Y,debugPen))
                        return true;
                }
            }
            return false;
        }

        public override RectangleF GetMaxRect()
        {
            return (RectangleF)Area.Rect;
        }

        /// <summary>
        /// After base.Draw, clears and refills the four lists for the current quadrant. It then
        /// draws the grid pairs, the fan rays and the arcs in that order, so the arcs and their
        /// fills end up on top.
        /// </summary>
        public override void Draw(Graphics g)
        {
            base.Draw(g);
            PointF startPoint = ToPointF(ControlPoints[0]);
            PointF endPoint = ToPointF(ControlPoints[1]);

            // Clearing first keeps geometry from an earlier position out of both the drawing and
            // InObject.
            arcs.Clear();
            vGridLines.Clear();
            hGridLines.Clear();
            fanLines.Clear();

            // The quadrant comes from the signs of end minus start in screen coordinates, where Y
            // grows downward. Ties on X or Y go to the earliest matching branch, so a point
            // straight below the start uses the first branch. For start (0,0) and end (30,-40),
            // the second branch runs with a cell side of 50.
            if (startPoint.X <= endPoint.X && startPoint.Y <= endPoint.Y)
            {
                CalcualteRightTopBottomState(arcs, vGridLines, hGridLines, fanLines);
            }
            else if (startPoint.X <= endPoint.X && startPoint.Y >= endPoint.Y)
            {
                CalcualteRightBottomTopState(arcs, vGridLines, hGridLines, fanLines);
            }
            else if (startPoint.X >= endPoint.X && startPoint.Y <= endPoint.Y)
            {
                CalculateLeftTopBottomState(arcs, vGridLines, hGridLines, fanLines);
            }
            else if (startPoint.X >= endPoint.X && startPoint.Y >= endPoint.Y)
            {
                CalculateLeftBottomTopState(arcs, vGridLines, hGridLines, fanLines);
            }

            // Every Calculate method adds one entry to each of the two grid lists per multiple, so
            // index i pairs the two lines built for GridSplit[i]. Both are drawn with one pen, and
            // a hidden pen hides both.
            for (int i = 0; i < vGridLines.Count; i++)
            {
                if (GridPens[i].HidePen) continue;
                Line vLine = vGridLines[i];
                Line hLine = hGridLines[i];

                g.DrawLine(GridPens[i].GetPen(), vLine.Point1, vLine.Point2);
                g.DrawLine(GridPens[i].GetPen(), hLine.Point1, hLine.Point2);
            }

            // fanLines can be shorter than FanPens when CalculateFanLines stops early; the loop
            // follows the list, so the trailing pens are not reached.
            for (int i = 0; i < fanLines.Count; i++)
            {
                if (FanPens[i].HidePen) continue;
                Line line = fanLines[i];
                g.DrawLine(FanPens[i].GetPen(), line.Point1, line.Point2);
            }

            // previousArc only moves to arcs that were actually drawn. A hidden or zero-width arc
            // is skipped, and the next visible band stretches back to the last visible arc.
            ArcF previousArc = null;
            for (int i = 0; i < arcs.Count; i++)
            {
                if (ArcPens[i].Width == 0 || ArcPens[i].HidePen) continue;
                ArcF currentArc = arcs[i];

                // The fill uses the arc pen's RGB with alpha Transparet, so the bands stay
                // see-through.
                SolidBrush brush = new SolidBrush(Color.FromArgb(Transparet, ArcPens[i].Color.R, ArcPens[i].Color.G, ArcPens[i].Color.B));
                using (brush)
                {
                    if (previousArc != null)
                    {
                        // The path runs along the current arc reversed, then along the previous
                        // arc; GraphicsPath joins the two with a straight segment and FillPath
                        // closes the figure. The filled area is therefore the band between
                        // consecutive arcs in list order, whatever their radii.
                        using (GraphicsPath path = new GraphicsPath())
                        {
                            path.AddArc(currentArc.Rect, currentArc.StartAngle, currentArc.SweepAngle);
                            path.Reverse();
                            path.AddArc(previousArc.Rect, previousArc.StartAngle, previousArc.SweepAngle);
                            g.FillPath(brush, path);
                        }
                    }
                    else
                    {
                        using (GraphicsPath path = new GraphicsPath())
                        {
                            // The zero-length line puts the start point into the figure, so the
                            // first arc fills as a pie slice from the center rather than as a
                            // chord segment.
                            path.AddLine(startPoint, startPoint);
                            path.AddArc(currentArc.Rect, currentArc.StartAngle, currentArc.SweepAngle);
                            g.FillPath(brush, path);
                        }
                    }
                }
                previousArc = currentArc;

                // The outline is stroked after the fill, so it lies over the band.
                using (Pen currentPen = ArcPens[i].GetPen())
                {
                    currentArc.Draw(currentPen, g);
                }
            }

        }
        /// <summary>
        /// Builds the square toward +X and +Y from the start. For each multiple m it adds a
        /// horizontal line at start.Y + side*m and a vertical line at start.X + side*m, each
        /// running the full side*max length. For side 10 and m = 2, relative to the start, that is
        /// y = 20 from x 0 to 50, and x = 20 from y 0 to 50.
        /// </summary>
        private void CalcualteRightTopBottomState(List<ArcF> arcs, List<Line> vGridLines, List<Line> hGridLines, List<Line> fanLines)
        {
            PointF startPoint = ToPointF(ControlPoints[0]);
            PointF endPoint = ToPointF(ControlPoints[1]);
            float squareWidth = (float)GraphicsUtil.Distance(startPoint, endPoint);
            float distMax = squareWidth * GridSplit[GridSplit.Length - 1];

            for (int i = 0; i < GridSplit.Length; i++)
            {
                PointF topLeft = new PointF(startPoint.X, startPoint.Y + squareWidth * GridSplit[i]);
                PointF bottomLeft = new PointF(startPoint.X + distMax, startPoint.Y + squareWidth * GridSplit[i]);
                PointF topRight = new PointF(startPoint.X + squareWidth * GridSplit[i], startPoint.Y);
                PointF bottomRight = new PointF(startPoint.X + squareWidth * GridSplit[i], startPoint.Y + distMax);

                hGridLines.Add(new Line(topLeft, bottomLeft));
                vGridLines.Add(new Line(topRight, bottomRight));

                // Multiple index 0 yields no arcs. Each later index adds a quarter circle of
                // radius side*m centered on the start, plus the arc that GraphicsUtil.CalculateArc
                // returns for the start and two grid-derived points. Index 1 also adds a quarter
                // circle of radius 1.5*side.
                if (i > 0)
                {
                    float x = topLeft.X - (topRight.X - topLeft.X);
                    float y = topRight.Y - (topLeft.Y - topRight.Y);
                    float width = (topRight.X - topLeft.X) * 2;
                    float height = (topLeft.Y - topRight.Y) * 2;
                    // A rectangle under one unit, as when the start and end nearly coincide, skips
                    // this step's remaining arcs, so later arcs take lower ArcPens indices.
                    if (width < 1 || height < 1) continue;

                    arcs.Add(new ArcF(new RectangleF(x, y, width, height), 0, 90));

                    var p2x = topRight.X;
                    var p2y = startPoint.Y + squareWidth;
                    var p3x = startPoint.X + squareWidth;
                    var p3y = bottomLeft.Y;
                    ArcF a = GraphicsUtil.CalculateArc(startPoint, new PointF(p2x, p2y), new PointF(p3x, p3y));
                    // The angles that CalculateArc returns are replaced with 0 and 90, so this arc
                    // spans the same quarter as the circles, which GDI+ measures clockwise from
                    // +X, down and right on screen.
                    a.StartAngle = 0;
                    a.SweepAngle = 90;
                    arcs.Add(a);

                    if (i == 1)
                    {
                        width = (squareWidth * 1.5f) * 2;
                        height = width;
                        x = startPoint.X - width / 2;
                        y = startPoint.Y - width / 2;
                        if (width < 1 || height < 1) continue;

                        arcs.Add(new ArcF(new RectangleF(x, y, width, height), 0, 90));
                    }
                }
            }

            // The far corner sits at side*max on both axes, and the fan rays run from the start to
            // this square's far edges.
            controlPoint1 = new PointF(startPoint.X + squareWidth * GridSplit[GridSplit.Length - 1], startPoint.Y + squareWidth * GridSplit[GridSplit.Length - 1]);
            CalculateFanLines(fanLines, startPoint, endPoint, controlPoint1);
        }

        /// <summary>
        /// Same layout for +X and -Y, with the end above the start on screen. Grid offsets are
        /// subtracted from Y, and the arcs use the 270–360 quarter, which points up and right.
        /// </summary>
        private void CalcualteRightBottomTopState(List<ArcF> arcs, List<Line> vGridLines, List<Line> hGridLines, List<Line> fanLines)
        {
            PointF startPoint = ToPointF(ControlPoints[0]);
            PointF endPoint = ToPointF(ControlPoints[1]);

            float squareWidth = (float)GraphicsUtil.Distance(startPoint, endPoint);
            float distMax = squareWidth * GridSplit[GridSplit.Length - 1];
            for (int i = 0; i < GridSplit.Length; i++)
            {
                PointF topLeft = new PointF(startPoint.X, startPoint.Y - squareWidth * GridSplit[i]);
                PointF bottomLeft = new PointF(startPoint.X + distMax, startPoint.Y - squareWidth * GridSplit[i]);
                PointF topRight = new PointF(startPoint.X + squareWidth * GridSplit[i], startPoint.Y);
                PointF bottomRight = new PointF(startPoint.X + squareWidth * GridSplit[i], startPoint.Y - distMax);

                hGridLines.Add(new Line(topLeft, bottomLeft));
                vGridLines.Add(new Line(topRight, bottomRight));

                if (i > 0)
                {
                    float x = topLeft.X - (topRight.X - topLeft.X);
                    // topLeft.Y is start.Y - r, so the rectangle stays centered on the start with
                    // side 2r.
                    float y = topLeft.Y;
                    float width = (topRight.X - topLeft.X) * 2;
                    float height = (topRight.Y - topLeft.Y) * 2;
                    if (width < 1 || height < 1) continue;

                    arcs.Add(new ArcF(new RectangleF(x, y, width, height), 270, 90));

                    var p2x = topRight.X;
                    var p2y = startPoint.Y + squareWidth;
                    var p3x = startPoint.X + squareWidth;
                    var p3y = bottomLeft.Y;
                    ArcF a = GraphicsUtil.CalculateArc(startPoint, new PointF(p2x, p2y), new PointF(p3x, p3y));
                    a.StartAngle = 270;
                    a.SweepAngle = 90;
                    arcs.Add(a);
                    if (i == 1)
                    {
                        width = (squareWidth * 1.5f) * 2;
                        height = width;
                        x = startPoint.X - width / 2;
                        y = startPoint.Y - height / 2;
                        if (width < 1 || height < 1) continue;

                        arcs.Add(new ArcF(new RectangleF(x, y, width, height), 270, 90));
                    }
                }
            }
            controlPoint1 = new PointF(startPoint.X + squareWidth * GridSplit[GridSplit.Length - 1], startPoint.Y - squareWidth * GridSplit[GridSplit.Length - 1]);
            CalculateFanLines(fanLines, startPoint, endPoint, controlPoint1);
        }

        /// <summary>
        /// Case for -X and -Y. The cell side is negated so every side*m offset points left and up,
        /// and distMax is negative as well. Here hGridLines receives the vertical lines and
        /// vGridLines the horizontal ones. Draw pairs the two lists by index, so this only swaps
        /// which list holds which.
        /// </summary>
        private void CalculateLeftBottomTopState(List<ArcF> arcs, List<Line> vGridLines, List<Line> hGridLines, List<Line> fanLines)
        {
            PointF startPoint = ToPointF(ControlPoints[0]);
            PointF endPoint = ToPointF(ControlPoints[1]);

            float squareWidth = -1 * (float)GraphicsUtil.Distance(startPoint, endPoint);
            float distMax = squareWidth * GridSplit[GridSplit.Length - 1];
            for (int i = 0; i < GridSplit.Length; i++)
            {
                PointF topRight = new PointF(startPoint.X + squareWidth * GridSplit[i], startPoint.Y);
                PointF bottomRight = new PointF(startPoint.X + squareWidth * GridSplit[i], startPoint.Y + distMax);
                PointF topLeft = new PointF(startPoint.X, startPoint.Y + squareWidth * GridSplit[i]);
                PointF bottomLeft = new PointF(startPoint.X + distMax, startPoint.Y + squareWidth * GridSplit[i]);

                hGridLines.Add(new Line(topRight, bottomRight));
                vGridLines.Add(new Line(topLeft, bottomLeft));

                if (i > 0)
                {
                    float x = topRight.X;
                    float y = topLeft.Y;
                    // With a negative side, both differences equal the positive magnitude of
                    // side*m, so width and height come out positive. The arcs use the 180–270
                    // quarter, up and left on screen.
                    float width = (topLeft.X - topRight.X) * 2;
                    float height = (topRight.Y - topLeft.Y) * 2;
                    if (width < 1 || height < 1) continue;

                    arcs.Add(new ArcF(new RectangleF(x, y, width, height), 180, 90));


                    var p2x = topRight.X;
                    var p2y = startPoint.Y + squareWidth;
                    var p3x = startPoint.X + squareWidth;
                    var p3y = bottomRight.Y;
                    ArcF a = GraphicsUtil.CalculateArc(startPoint, new PointF(p2x, p2y), new PointF(p3x, p3y));
                    a.StartAngle = 180;
                    a.SweepAngle = 90;
                    arcs.Add(a);

                    if (i == 1)
                    {
                        // The extra minus cancels the negative side. Without it the width would be
                        // negative, and the check below would always drop this arc.
                        width = -(squareWidth * 1.5f) * 2;
                        height = width;
                        x = startPoint.X - width / 2;
                        y = startPoint.Y - width / 2;
                        if (width < 1 || height < 1) continue;

                        arcs.Add(new ArcF(new RectangleF(x, y, width, height), 180, 90));
                    }
                }
            }
            // Adding the negative side*max to both coordinates puts the far corner up and to the
            // left.
            controlPoint1 = new PointF(startPoint.X + squareWidth * GridSplit[GridSplit.Length - 1], startPoint.Y + squareWidth * GridSplit[GridSplit.Length - 1]);
            CalculateFanLines(fanLines, startPoint, endPoint, controlPoint1);
        }

        /// <summary>
        /// Case for -X and +Y. The side stays positive, and X offsets are subtracted explicitly. As
        /// in the other leftward case, hGridLines gets the vertical lines. The arcs use the 90–180
        /// quarter, down and left on screen.
        /// </summary>
        private void CalculateLeftTopBottomState(List<ArcF> arcs, List<Line> vGridLines, List<Line> hGridLines, List<Line> fanLines)
        {
            PointF startPoint = ToPointF(ControlPoints[0]);
            PointF endPoint = ToPointF(ControlPoints[1]);

            float squareWidth = (float)GraphicsUtil.Distance(startPoint, endPoint);
            float distMax = squareWidth * GridSplit[GridSplit.Length - 1];
            for (int i = 0; i < GridSplit.Length; i++)
            {
                PointF topRight = new PointF(startPoint.X - squareWidth * GridSplit[i], startPoint.Y);
                PointF bottomRight = new PointF(startPoint.X - squareWidth * GridSplit[i], startPoint.Y  + distMax);
                PointF topLeft = new PointF(startPoint.X, startPoint.Y + squareWidth * GridSplit[i]);
                PointF bottomLeft = new PointF(startPoint.X - distMax, startPoint.Y + squareWidth * GridSplit[i]);

                hGridLines.Add(new Line(topRight, bottomRight));
                vGridLines.Add(new Line(topLeft, bottomLeft));

                if (i > 0)
                {
                    float width = (topLeft.X - topRight.X) * 2;
                    float height = (topLeft.Y - topRight.Y) * 2;
                    float x = topRight.X;
                    float y = topRight.Y - height / 2;
                    if (width < 1 || height < 1) continue;

                    arcs.Add(new ArcF(new RectangleF(x, y, width, height), 90, 90));

                    var p2x = topRight.X;
                    var p2y = startPoint.Y + squareWidth;
                    var p3x = startPoint.X + squareWidth;
                    var p3y = bottomRight.Y;
                    ArcF a = GraphicsUtil.CalculateArc(startPoint, new PointF(p2x, p2y), new PointF(p3x, p3y));
                    a.StartAngle = 90;
                    a.SweepAngle = 90;
                    arcs.Add(a);

                    if (i == 1)
                    {
                        width = (squareWidth * 1.5f) * 2;
                        height = width;
                        x = startPoint.X - width / 2;
                        y = startPoint.Y - width / 2;
                        if (width < 1 || height < 1) continue;

                        arcs.Add(new ArcF(new RectangleF(x, y, width, height), 90, 90));
                    }
                }
            }
            controlPoint1 = new PointF(startPoint.X - squareWidth * GridSplit[GridSplit.Length - 1], startPoint.Y + squareWidth * GridSplit[GridSplit.Length - 1]);
            CalculateFanLines(fanLines, startPoint, endPoint, controlPoint1);
        }

        /// <summary>
        /// For each ratio f, takes the point on the far vertical edge x = basePoint.X at fraction f
        /// of the square's height, then ends the ray from p1 on the square's border. Ratios below 1
        /// stop on that vertical edge, ratios above 1 stop on the far horizontal edge y =
        /// basePoint.Y, and exactly 1 ends at the corner. Example with p1 (0,0) and basePoint
        /// (50,50): f = 1/4 ends at (50,12.5), and f = 2 aims at (50,100) and ends at (25,50).
        /// </summary>
        public void CalculateFanLines(List<Line> fanLines, PointF p1, PointF p2, PointF basePoint)
        {
            for (int i = 0; i < FanSplit.Length; i++)
            {
                PointF intersect = new PointF(basePoint.X, p1.Y + (basePoint.Y - p1.Y) * FanSplit[i]);
                // A fan point within one unit of p1 ends the whole method, not just this ratio, so
                // a tiny square leaves fewer lines than FanSplit entries. A zero side gives no
                // lines at all.
                if (Dist(p1, intersect) < 1)
                {
                    return;
                }
                // The point that GetRayAcrossPoints returns for length 100000 gives
                // FindIntersection a second point on the ray's line.
                PointF CPoint = GraphicsUtil.GetRayAcrossPoints(p1, intersect, 100000);
                if (FanSplit[i] < 1)
                {
                    CPoint = GraphicsUtil.FindIntersection(p1, CPoint, new PointF(basePoint.X, p1.Y), basePoint);
                }
                else if (FanSplit[i] > 1)
                {
                    CPoint = GraphicsUtil.FindIntersection(p1, CPoint, new PointF(p1.X, basePoint.Y), basePoint);
                }
                else
                {
                    CPoint = basePoint;
                }
                fanLines.Add(new Line(p1, CPoint));
            }

        }

        /// <summary>
        /// Strokes 0–90 quarter circles centered on p1 at radius dist times each fixed multiple,
        /// all with one arc pen, and skips any circle under one unit across.
        /// </summary>
        private void DrawArcAtSplit(Graphics g, PointF p1, float dist, int currentPenIndex)
        {
            float[] split = { 1f, 1.41f, 1.5f, 2f, 2.1f, 3f, 3.1f, 4f, 4.1f, 5f, 5.1f };

            for (int s = 0; s < split.Length; s++)
            {
                float width = dist * split[s] * 2;
                float height = width;
                float x = p1.X - width / 2;
                float y = p1.Y - height / 2;
                if (width < 1 || height < 1) continue;

                g.DrawArc(ArcPens[currentPenIndex].GetPen(), x, y, width, height, 0, 90);
            }
        }
    }
}
