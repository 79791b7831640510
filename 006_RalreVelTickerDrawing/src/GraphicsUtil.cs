/*
 * Static geometry and GDI+ drawing helpers for chart drawing in screen coordinates, where Y grows
 * downward. DrawArc and AddArc take the midpoint of the chord between two points and its direction
 * from GetSlope, then use OffsetPointsByAngle to push that midpoint sideways to the arc centre
 * before turning both endpoints into GDI+ start and sweep angles. GetShadingAroundLine combines
 * GetParallelLine with AddArc to build a capsule-shaped path, which DrawShadingAroundLine fills
 * with a path gradient. The nested types Line and PricedPointF carry small geometric values, and
 * Line adds dot and cross products and point-to-line distance. The only static state is the shared
 * Line.Empty and PricedPointF.Empty instances.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

using TickerChartLib.TickerForm;
using Common;
using TickerChartLib;

namespace RalreVel.TickerDrawing
{
    public static class GraphicsUtil
    {
        #region Class Methods

        #region Calculating

        /// <summary>
        /// Returns the direction from StartPoint to EndPoint in degrees from 0 up to but not
        /// including 360, counterclockwise as seen on screen: 0 is right, 90 up, 180 left and 270
        /// down. Vertical and horizontal cases are handled first so that no zero run reaches the
        /// arctangent. Two equal points fall into the first branch and give 90.
        /// </summary>
        private static float GetSlope(PointF StartPoint, PointF EndPoint)
        {
            float Angle = 0;
            if (StartPoint.X == EndPoint.X)
            {
                if (EndPoint.Y > StartPoint.Y)

                    //below startpoint
                    Angle = 270;
                else
                    //above startpoint
                    Angle = 90;
            }
            else if (StartPoint.Y == EndPoint.Y)
            {
                if (StartPoint.X > EndPoint.X)

                    //left of startpoint
                    Angle = 180;
                else
                    //right of startpoint
                    Angle = 0;
            }
            else
            {
                // The arctangent of the absolute rise over the absolute run gives the acute angle
                // to the horizontal (0 to 90). The branches below move it into the right quadrant.
                Angle = GraphicsUtil.RadiansToDegrees(Math.Atan(Math.Abs(EndPoint.Y - StartPoint.Y) / Math.Abs(EndPoint.X - StartPoint.X)));

                // Example: from (0,0), the point (10,-10) gives 45 and keeps it, (-10,-10) gives
                // 180-45=135, (-10,10) gives 270-(90-45)=225, and (10,10) gives 360-45=315.
                if (EndPoint.Y < StartPoint.Y & EndPoint.X > StartPoint.X)
                {
                    //Do Nothing
                }
                else if (EndPoint.Y < StartPoint.Y & EndPoint.X < StartPoint.X)
                {
                    //above and to the left
                    Angle = 180 - Angle;
                }
                else if (EndPoint.Y > StartPoint.Y & EndPoint.X < StartPoint.X)
                {
                    //below and to the left
                    Angle = 270 - (90 - Angle);
                }
                else if (EndPoint.Y > StartPoint.Y & EndPoint.X > StartPoint.X)
                {
                    //below and to the right
                    Angle = 360 - Angle;
                }
            }

            return Angle;
        }

        private static float RadiansToDegrees(double Radians)
        {
            return (float)(Radians * (180.0 / Math.PI));
        }

        private static float DegreesToRadians(double Degrees)
        {
            return (float)(Degrees * (Math.PI / 180.0));
        }

        /// <summary>
        /// Moves CurrentPoint by an offset given in a frame turned to Angle, using GetSlope's
        /// convention. OffSetAmount.X moves along the Angle direction, and OffSetAmount.Y moves 90
        /// degrees clockwise from it on screen. Example: with Angle 0, X 10 moves the point 10
        /// right and Y 10 moves it 10 down. With Angle 90, X 10 moves it 10 up and Y 10 moves it 10
        /// right.
        /// </summary>
        public static PointF OffsetPointsByAngle(PointF CurrentPoint, PointF OffSetAmount, float Angle)
        {
            float horzAngle;
            float vertAngle;
            float offSetY;
            float offSetX;
            PointF ReturnPoint = CurrentPoint;

            // A zero component skips its step, so a zero offset returns CurrentPoint unchanged.
            if (OffSetAmount.X != 0.0d)
            {
                
                // Adding 3600 keeps the left operand positive, because C# % keeps the sign of the
                // dividend. Any Angle from GetSlope (0 to 360) lands in 0..359 here.
                horzAngle = (360 - Angle + 3600) % 360;
                vertAngle = (90 - horzAngle + 3600) % 360;

                float X = OffSetAmount.X;
                offSetY = (float)(X * Math.Sin(DegreesToRadians(vertAngle)));
                offSetX = (float)(X * Math.Sin(DegreesToRadians(horzAngle)));

                // offSetY is added to X and offSetX to Y. For Angle 0, vertAngle is 90 and
                // horzAngle is 0, so an X offset of 10 gives the shift (+10, 0).
                ReturnPoint = new PointF(ReturnPoint.X + offSetY, ReturnPoint.Y + offSetX);
            }

            if (OffSetAmount.Y != 0.0d)
            {

                // The extra 90 turns the Y component a quarter turn from the X component. For
                // Angle 0, horzAngle becomes 90 and vertAngle 0, so the whole Y offset goes into
                // screen Y.
                horzAngle = (360 - Angle + 90 + 3600) % 360;
                vertAngle = (90 - horzAngle + 3600) % 360;

                float Y = OffSetAmount.Y;
                offSetY = (float)(Y * Math.Sin(DegreesToRadians(vertAngle)));
                offSetX = (float)(Y * Math.Sin(DegreesToRadians(horzAngle)));

                ReturnPoint = new PointF(ReturnPoint.X + offSetY, ReturnPoint.Y + offSetX);
            }

            return ReturnPoint;
        }

        /// <summary>
        /// Plain rise over run with float division. A vertical pair gives positive or negative
        /// infinity, and two equal points give NaN; nothing is thrown.
        /// </summary>
        public static float CalculateSlope(PointF p1, PointF p2)
        {
            return (p2.Y - p1.Y) / (p2.X - p1.X);
        }

        /// <summary>
        /// Treats p1 as a vector from the origin, takes its angle in radians with Math.Atan,
        /// subtracts angle and returns the tangent. angle must therefore be in radians. Example: p1
        /// (1,1) and angle 0 give tan(π/4) = 1.
        /// </summary>
        public static float CalculateSlope(PointF p1, float angle)
        {
            return (float)(Math.Tan(Math.Atan(p1.Y / p1.X) - angle));
        }


        /// <summary>
        /// Atan2 converted to degrees gives a value from -180 to 180. With Y pointing down, a
        /// positive result means pf2 lies below pf1, so (0,0) to (0,10) gives 90. This sign is the
        /// opposite of GetSlope's.
        /// </summary>
        public static double CalcualteAngle(PointF pf1, PointF pf2)
        {
            double xDiff = pf2.X - pf1.X;
            double yDiff = pf2.Y - pf1.Y;
            return Math.Atan2(yDiff, xDiff) * (180 / Math.PI);
        }

		public static ObjectPoint ToObjectPoint(PointF pf, FormulaChart ch)
		{
			// The chart hit test at the pixel gives a cursor position, which is used as the index
			// into the data provider's Date column for the point's X value.
			FormulaHitInfo fhi = ch.GetHitInfo(pf.X, pf.Y);
			double price = 0;
			return new ObjectPoint(ch.DataProvider[ColumnNames.Date][fhi.CursorPos], price);
		}

        /// <summary>
        /// Returns the point at the given distance from a, heading toward b and past it if the
        /// distance is larger. Example: a (0,0), b (3,4) and distance 10 give mag 2 and the point
        /// (6,8). If a equals b, the magnitude is infinite and the result is NaN.
        /// </summary>
        public static PointF GetRayAcrossPoints(PointF a, PointF b, double distance)
        {
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;

            double mag = distance / Math.Sqrt(dx * dx + dy * dy);
            dx *= mag;
            dy *= mag;

            return new PointF((float)(a.X + dx), (float)(a.Y + dy));
        }

        public static double Distance(System.Drawing.PointF p1, System.Drawing.PointF p2)
        {
            double x = (double)(p1.X - p2.X);
            double y = (double)(p1.Y - p2.Y);
            return Math.Sqrt(x * x + y * y);
        }
        #endregion

        #region Rectangles

        /// <summary>
        /// Axis-aligned bounding box of the four points, built from the smallest and largest X and
        /// Y. The order of the points does not matter.
        /// </summary>
        public static RectangleF CalcualteRectangle(PointF p0, PointF p1, PointF p2, PointF p3)
        {
            float xRight = Math.Max(p0.X, Math.Max(p1.X, Math.Max(p2.X, p3.X)));
            float xLeft = Math.Min(p0.X, Math.Min(p1.X, Math.Min(p2.X, p3.X)));

            float yBottom = Math.Max(p0.Y, Math.Max(p1.Y, Math.Max(p2.Y, p3.Y)));
            float yTop = Math.Min(p0.Y, Math.Min(p1.Y, Math.Min(p2.Y, p3.Y)));

            float width = Math.Abs(xRight - xLeft);
            float height = Math.Abs(yBottom - yTop);

            return new RectangleF(xLeft, yTop, width, height);
        }

        /// <summary>
        /// Each corner radius is a fraction of its own side, so corners are elliptical on
        /// rectangles that are not square. Example: a 100x50 rectangle with the default 0.2 gets
        /// radii 20 and 10, and each corner arc sits in a 40x20 box.
        /// </summary>
        public static void DrawRoundedRect(Graphics g, RectangleF rect, Pen pen, Brush fillBrush = null, float cornerRation = 0.2f)
        {
            float radiusX = rect.Width * cornerRation;
            float radiusY = rect.Height * cornerRation;
            using (GraphicsPath path = new GraphicsPath())
            {
                // The four arcs run clockwise from the top-left corner. GraphicsPath joins each
                // arc to the previous one with a straight edge, and CloseFigure adds the left
                // edge.
                path.AddArc(rect.X, rect.Y, radiusX * 2, radiusY * 2, -180, 90);
                path.AddArc(rect.X + rect.Width - radiusX * 2, rect.Y, radiusX * 2, radiusY * 2, 270, 90);
                path.AddArc(rect.X + rect.Width - radiusX * 2, rect.Y + rect.Height - radiusY * 2, radiusX * 2, radiusY * 2, 0, 90);
                path.AddArc(rect.X, rect.Y + rect.Height - radiusY * 2, radiusX * 2, radiusY * 2, 90, 90);
                path.CloseFigure();

                // The fill is drawn before the outline so the pen stroke stays on top. With a null
                // brush only the outline is drawn.
                if (fillBrush != null)
                    g.FillPath(fillBrush, path);
                g.DrawPath(pen, path);
            }
        }
        #endregion

        #region Arcs
        /// <summary>
        /// Holds an arc in GDI+ DrawArc terms: a bounding rectangle, plus a start angle and a sweep
        /// in degrees that run clockwise on screen from the positive X axis.
        /// </summary>
        public class ArcF
        {
            public ArcF(RectangleF rect, float startAngle, float sweepAngle)
            {
                this.Rect = rect;
                this.StartAngle = startAngle;
                this.SweepAngle = sweepAngle;
            }

            public RectangleF Rect { get; set; }
            public float StartAngle { get; set; }
            public float SweepAngle { get; set; }

            public void Draw(Pen p, Graphics g)
            {
                g.DrawArc(p, this.Rect, this.StartAngle, this.SweepAngle);
            }
        }

        /// <summary>
        /// The radius comes only from c to p1, so p2 sets only the end angle, not the distance. The
        /// radius and both angles are truncated to whole numbers. Example: c (0,0), p1 (10,0) and
        /// p2 (0,10) give radius 10, start 0 and sweep 90, drawn from the right through to the
        /// bottom. The sweep is end minus start and can be negative.
        /// </summary>
        public static ArcF CalculateArc(PointF c, PointF p1, PointF p2)
        {
            float centerX = c.X;
            float centerY = c.Y;
            float x1 = p1.X;
            float y1 = p1.Y;
            float x2 = p2.X;
            float y2 = p2.Y;

            float radius = (int)Math.Sqrt((x1 - centerX) * (x1 - centerX) + (y1 - centerY) * (y1 - centerY));
            float left = centerX - radius;
            float top = centerY - radius;
            float width = 2 * radius;
            float height = 2 * radius;

            float startAngle = (int)(180 / Math.PI * Math.Atan2(y1 - centerY, x1 - centerX));
            float endAngle = (int)(180 / Math.PI * Math.Atan2(y2 - centerY, x2 - centerX));

            return new ArcF(new RectangleF(new PointF(left, top), new SizeF(width, height)), startAngle, endAngle - startAngle);
        }

		/// <summary>
		/// Draws an arc of the given radius between two points. MyHeight is the distance from the
		/// chord's midpoint to the centre, sqrt(R² − (chord/2)²); it is NaN when Radius is shorter
		/// than half the chord. The Y offset places the centre clockwise of the chord direction on
		/// screen, and the sign flips for counterclockwise arcs.
		/// </summary>
		public static void DrawArc(Graphics g, Pen pn, PointF StartPoint, PointF EndPoint, float Radius, bool Clockwise)
		{
			PointF MyPointsMiddle = MidPoint(StartPoint, EndPoint);
			float MyHalfDistance = (float)Distance(StartPoint, MyPointsMiddle);
			float MyOriginalSlope = GetSlope(StartPoint, EndPoint);
			float MyHeight = (float)(Math.Sqrt(Math.Pow(Radius, 2.0f) - Math.Pow(MyHalfDistance, 2.0f)));

			PointF YRadiusFromMidPoint = new PointF(0, MyHeight);
			if ((!Clockwise)) YRadiusFromMidPoint.Y *= -1;

			PointF MyArcCenterPoint = OffsetPointsByAngle(MyPointsMiddle, YRadiusFromMidPoint, MyOriginalSlope);

			RectangleF ArcRectangle = new RectangleF(MyArcCenterPoint.X - Radius,
				MyArcCenterPoint.Y - Radius,
				Radius * 2,
				Radius * 2);

			// 360 minus GetSlope turns its counterclockwise screen angle into the clockwise angle
			// that GDI+ expects. Example: Start (0,0), End (20,0), Radius 10 and Clockwise give
			// the centre (10,0), a start of 180 and an end of 360. The result is a 180 degree
			// sweep over the top.
			float StartAngle = (360 - GetSlope(MyArcCenterPoint, StartPoint));
			float EndAngle = (360 - GetSlope(MyArcCenterPoint, EndPoint));

			// An end before the start is moved forward one full turn, so the difference is a
			// clockwise sweep from 0 to 360. Counterclockwise arcs subtract 360 to get the
			// matching negative sweep. Example: start 315 and end 45 become a sweep of 90, or -270
			// for counterclockwise.
			if (EndAngle < StartAngle) EndAngle += 360;
			EndAngle = Math.Abs(StartAngle - EndAngle);
			if (!Clockwise) EndAngle -= 360;

			g.DrawArc(pn, ArcRectangle, StartAngle, EndAngle);
		}

		//Draws Arc From and To Specified Points with a Given Radius
		public static void AddArc(GraphicsPath p, PointF StartPoint, PointF EndPoint, float Radius, bool Clockwise)
		{
			// Same centre and angle computation as DrawArc, but the arc is appended to the path.
			// If the figure is open, GraphicsPath joins it to the figure's last point with a line.
			PointF MyPointsMiddle = MidPoint(StartPoint, EndPoint);
			float MyHalfDistance = (float)Distance(StartPoint, MyPointsMiddle);
			float MyOriginalSlope = GetSlope(StartPoint, EndPoint);
			float MyHeight = (float)(Math.Sqrt(Math.Pow(Radius, 2.0f) - Math.Pow(MyHalfDistance, 2.0f)));

			PointF YRadiusFromMidPoint = new PointF(0, MyHeight);
			if ((!Clockwise)) YRadiusFromMidPoint.Y *= -1;

			PointF MyArcCenterPoint = OffsetPointsByAngle(MyPointsMiddle, YRadiusFromMidPoint, MyOriginalSlope);

			RectangleF ArcRectangle = new RectangleF(MyArcCenterPoint.X - Radius,
				MyArcCenterPoint.Y - Radius,
				Radius * 2,
				Radius * 2);

			float StartAngle = (360 - GetSlope(MyArcCenterPoint, StartPoint));
			float EndAngle = (360 - GetSlope(MyArcCenterPoint, EndPoint));

			if (EndAngle < StartAngle) EndAngle += 360;
			EndAngle = Math.Abs(StartAngle - EndAngle);
			if (!Clockwise) EndAngle -= 360;

			p.AddArc(ArcRectangle, StartAngle, EndAngle);
		}
        #endregion

        #region Vectors
        public class Vector
        {
            public float Magnitude { get; set; }
            public float Direction { get; set; }
            public Vector(float magnitude, float direction)
            {
                this.Magnitude = magnitude;
                this.Direction = direction;
            }
        }

        #endregion

        #region Lines

        /// <summary>
        /// A segment between two mutable endpoints. Empty returns one shared instance, so setting
        /// its points changes it for every holder.
        /// </summary>
        public class Line
        {
            public Line(PointF p1, PointF p2)
            {
                this.Point1 = p1;
                this.Point2 = p2;
            }
            public PointF Point1 { get; set; }
            public PointF Point2 { get; set; }

            private static Line empty = new Line(PointF.Empty, PointF.Empty);
            /// <summary>
            /// True whenever Point1 is (0,0), whatever Point2 is.
            /// </summary>
            public bool IsEmpty
            {
                get { return Point1.IsEmpty; }
            }
            /// <summary>
            /// True if any of the four coordinates is NaN, as happens when a helper is given two
            /// coincident points.
            /// </summary>
            public bool IsNaN
            {
                get { return (float.IsNaN(Point1.X) || float.IsNaN(Point1.Y) || float.IsNaN(Point2.X) || float.IsNaN(Point2.Y)); }
            }
            public static Line Empty { get { return empty; } }

            /// <summary>
            /// Dot product of AB and BC, the vectors that chain through B. It is positive when C
            /// projects beyond B along the direction from A to B.
            /// </summary>
            public static double DotProduct(PointF pointA, PointF pointB, PointF pointC)
            {
                double[] AB = new double[2];
                double[] BC = new double[2];
                AB[0] = pointB.X - pointA.X;
                AB[1] = pointB.Y - pointA.Y;
                BC[0] = pointC.X - pointB.X;
                BC[1] = pointC.Y - pointB.Y;
                double dot = AB[0] * BC[0] + AB[1] * BC[1];

                return dot;
            }

            /// <summary>
            /// Z component of AB × AC, which equals |AB| times C's signed perpendicular distance.
            /// Example: A (0,0), B (1,0) and C (0,1) give 1, so positive means C is on the
            /// clockwise side of AB on a Y-down screen.
            /// </summary>
            public static double CrossProduct(PointF pointA, PointF pointB, PointF pointC)
            {
                double[] AB = new double[2];
                double[] AC = new double[2];
                AB[0] = pointB.X - pointA.X;
                AB[1] = pointB.Y - pointA.Y;
                AC[0] = pointC.X - pointA.X;
                AC[1] = pointC.Y - pointA.Y;
                double cross = AB[0] * AC[1] - AB[1] * AC[0];

                return cross;
            }

            /// <summary>
            /// Same expression as CrossProduct(Point1, Point2, p) &gt; 0, so points exactly on the
            /// line return false.
            /// </summary>
            public bool IsPointOnMyLeft(PointF p)
            {
                // Using the cross product
                return ((Point2.X - Point1.X) * (p.Y - Point1.Y) - (Point2.Y - Point1.Y)*(p.X - Point1.X)) > 0.0f;

            }
            /// <summary>
            /// The perpendicular distance is the cross product divided by |AB|. For a segment, a C
            /// that projects past B returns its distance to B, and one past A returns its distance
            /// to A. Example: A (0,0) and B (10,0) with C (15,3) give dot1 = 50 and return about
            /// 5.83. C (5,3) passes both tests and returns 3.
            /// </summary>
            public static double LineToPointDistance2D(PointF pointA, PointF pointB, PointF pointC, bool isSegment)
            {
                double dist = CrossProduct(pointA, pointB, pointC) / GraphicsUtil.Distance(pointA, pointB);
                if (isSegment)
                {
                    double dot1 = DotProduct(pointA, pointB, pointC);
                    if (dot1 > 0)
                        return GraphicsUtil.Distance(pointB, pointC);

                    double dot2 = DotProduct(pointB, pointA, pointC);
                    if (dot2 > 0)
                        return GraphicsUtil.Distance(pointA, pointC);
                }

                return Math.Abs(dist);
            }
        }
        /// <summary>
        /// Finds intersection using slop and y intercetpt. Faster computaion then the below function
        /// </summary>
        public static PointF FindIntersectionFast(PointF p1, PointF p2, PointF p3, PointF p4)
        {
            // Solves y = m1·x + b1 = m2·x + b2 for the infinite lines, with no segment bounds.
            // Example: (0,0)-(10,10) and (0,10)-(10,0) give slopes 1 and -1 and intercepts 0 and
            // 10, so x = 10/2 = 5 and y = 5.
            float m1 = CalculateSlope(p1, p2);
            float m2 = CalculateSlope(p3, p4);
            float yInt1 = GetLineYIntesept(p1, p2);
            float yInt2 = GetLineYIntesept(p3, p4);
            // Parallel distinct lines return Empty at once. Identical lines fall through, and 0/0
            // makes x1 NaN, which the check below catches.
            if (m1 == m2 && yInt1 != yInt2)
                return PointF.Empty;

            float x1 = (yInt2 - yInt1) / (m1 - m2);
            float y1 = m1 * x1 + yInt1;

            // Vertical lines have infinite slopes and intercepts, which end here as NaN or
            // infinity and return Empty.
            if (float.IsNaN(x1) || float.IsInfinity(x1) || float.IsNaN(y1) || float.IsInfinity(y1))
                return PointF.Empty;

            return new PointF(x1, y1);
        }

        /// <summary>
        /// b = y − m·x. It is infinite or NaN for a vertical pair.
        /// </summary>
        public static float GetLineYIntesept(PointF p1, PointF p2)
        {
            float m = CalculateSlope(p1, p2);
            return p1.Y - (m * p1.X);
        }

        // Find the point of intersection between
        // the lines p1 --> p2 and p3 --> p4.
        public static PointF FindIntersection(PointF p1, PointF p2,
            PointF p3, PointF p4)
        {
            // Get the segments' parameters.
            float dx12 = p2.X - p1.X;
            float dy12 = p2.Y - p1.Y;
            float dx34 = p4.X - p3.X;
            float dy34 = p4.Y - p3.Y;

            // Solve for t1 and t2
            float denominator = (dy12 * dx34 - dx12 * dy34);

            // t1 is the fraction along p1→p2 where the two lines meet, from Cramer's rule.
            // Example: the diagonals (0,0)-(10,10) and (0,10)-(10,0) give denominator 10·10 −
            // 10·(−10) = 200 and t1 = 100/200 = 0.5.
            float t1;
            try
            {
                t1 = ((p1.X - p3.X) * dy34 + (p3.Y - p1.Y) * dx34) / denominator;
            }
            catch
            {
                // The lines are parallel (or close enough to it).
                return PointF.Empty;
            }
            // t2 is the fraction along p3→p4 for the same crossing. It is 0.5 for the diagonals
            // above, so both points come out at (5,5).
            float t2 =((p3.X - p1.X) * dy12 + (p1.Y - p3.Y) * dx12) / -denominator;

            // Clamping to 0..1 keeps both points on their segments. When the lines cross outside
            // either segment, the clamped points are different endpoints, and the comparison below
            // returns Empty.
            if (t1 < 0)
                t1 = 0;
            else if (t1 > 1)
                t1 = 1;
            if (t2 < 0)
                t2 = 0;
            else if (t2 > 1)
                t2 = 1;
            // Find the point of intersection.
            PointF returnPoint1 = new PointF(p1.X + dx12 * t1, p1.Y + dy12 * t1);
            PointF returnPoint2= new PointF(p3.X + dx34 * t2, p3.Y + dy34 * t2);
            // The coordinates are compared after truncation toward zero, so 4.9 and 4.1 both count
            // as 4. Points that share a truncated cell count as the same crossing, and the point
            // on p1→p2 is returned.
            if ((int)returnPoint2.X == (int)returnPoint1.X && (int)returnPoint2.Y == (int)returnPoint1.Y)
                return returnPoint1;
            return PointF.Empty;
        }

        /// <summary>
        /// Returns how many points two circles share and writes them to the out points, which are
        /// NaN when the count is 0. Only an exact float equality dist == radius0 + radius1 reports
        /// 1.
        /// </summary>
        public static int FindCircleCircleIntersections(float cx0, float cy0, float radius0,
            float cx1, float cy1, float radius1,
            out PointF intersection1, out PointF intersection2)
        {
            // Find the distance between the centers.
            float dx = cx0 - cx1;
            float dy = cy0 - cy1;
            double dist = Math.Sqrt(dx * dx + dy * dy);

            // See how many solutions there are.
            if (dist > radius0 + radius1)
            {
                // No solutions, the circles are separate.
                intersection1 = new PointF(float.NaN, float.NaN);
                intersection2 = new PointF(float.NaN, float.NaN);
                return 0;
            }
            else if (dist < Math.Abs(radius0 - radius1))
            {
                // No solutions, one circle contains the other.
                intersection1 = new PointF(float.NaN, float.NaN);
                intersection2 = new PointF(float.NaN, float.NaN);
                return 0;
            }
            else if ((dist == 0) && (radius0 == radius1))
            {
                // No solutions, the circles coincide.
                intersection1 = new PointF(float.NaN, float.NaN);
                intersection2 = new PointF(float.NaN, float.NaN);
                return 0;
            }
            else
            {
                // Find a and h.
                double a = (radius0 * radius0 - radius1 * radius1 + dist * dist) / (2 * dist);
                // a is the distance from centre 0 to the chord's midpoint along the line between
                // the centres, and h is half the chord. Example: circles at (0,0) and (8,0) with
                // radius 5 give a = 64/16 = 4, h = 3, P2 = (4,0), and the points (4,-3) and (4,3).
                double h = Math.Sqrt(radius0 * radius0 - a * a);

                // Find P2.
                double cx2 = cx0 + a * (cx1 - cx0) / dist;
                double cy2 = cy0 + a * (cy1 - cy0) / dist;

                // Get the points P3.
                intersection1 = new PointF(
                    (float)(cx2 + h * (cy1 - cy0) / dist),
                    (float)(cy2 - h * (cx1 - cx0) / dist));
                intersection2 = new PointF(
                    (float)(cx2 - h * (cy1 - cy0) / dist),
                    (float)(cy2 + h * (cx1 - cx0) / dist));

                // See if we have 1 or 2 solutions.
                if (dist == radius0 + radius1) return 1;
                return 2;
            }
        }

        /// <summary>
        /// angle is in degrees and, as in GDI+, turns clockwise on screen from the positive X axis.
        /// It is the parametric angle, so on a non-circle it differs from the angle to the point.
        /// Example: rectangle (0,0,100,50) with angle 90 gives (50,50), the bottom middle.
        /// </summary>
        public static PointF GetPointFromEllipse(float angle, RectangleF rect)
        {
            float radiusA = rect.Width / 2;
            float radiusB = rect.Height / 2;
            PointF C = new PointF(rect.X + radiusA, rect.Y + radiusB);

            return new PointF(C.X + (float)(radiusA * Math.Cos(angle * Math.PI / 180)), C.Y + (float)(radiusB * Math.Sin(angle * Math.PI / 180)));

        }

        /// <summary>
        /// Shifts both endpoints by the unit normal (dy, −dx) times offsetPixels. Example:
        /// (0,0)-(10,0) with offset 7 gives (0,-7)-(10,-7); a positive offset moves a left-to-right
        /// line up. Coincident points give length 0 and NaN coordinates.
        /// </summary>
        public static Line GetParallelLine(PointF p1, PointF p2, float offsetPixels)
        {
            float dx = p2.X - p1.X;
            float normalX = p2.Y - p1.Y;
            float normalY = -dx;
            float length = (float)Math.Sqrt(normalX * normalX + normalY * normalY);

            normalX /= length;
            normalY /= length;
            normalX *= offsetPixels;
            normalY *= offsetPixels;

            PointF start = new PointF(p1.X + normalX, p1.Y + normalY);
            PointF end = new PointF(p2.X + normalX, p2.Y + normalY);
            return new Line(start, end);
        }
        #endregion

        #region Points
        /// <summary>
        /// Mutable point that carries pixel coordinates plus price and date values. The
        /// parameterless constructor leaves every field 0, which does not equal Empty.
        /// </summary>
        public class PricedPointF
        {
            public PricedPointF()
            {

            }
            public PricedPointF(float x, float y, double price, double date)
            {
                this.X = x;
                this.Y = y;
                this.Price = price;
                this.Date = date;
            }
            public PricedPointF(PointF point, double price, double date)
            {
                this.X = point.X;
                this.Y = point.Y;
                this.Price = price;
                this.Date = date;
            }
            public float X { get; set; }
            public float Y { get; set; }
            public double Price { get; set; }
            public double Date { get; set; }
            /// <summary>
            /// True only when all four fields equal Empty's -1 values.
            /// </summary>
            public bool isEmpty
            {
                get { return this.Equals(Empty); }
            }

            /// <summary>
            /// Uses only X and Y; Price and Date are ignored.
            /// </summary>
            public static double Dist(PricedPointF p1, PricedPointF p2)
            {
                double x = (double)(p1.X - p2.X);
                double y = (double)(p1.Y - p2.Y);
                return Math.Sqrt(x * x + y * y);
            }
            public static double Dist(PointF p1, PricedPointF p2)
            {
                double x = (double)(p1.X - p2.X);
                double y = (double)(p1.Y - p2.Y);
                return Math.Sqrt(x * x + y * y);
            }
            /// <summary>
            /// A shared sentinel of -1 in every field. It is a readonly reference, but its
            /// properties still have setters.
            /// </summary>
            public static readonly PricedPointF Empty = new PricedPointF(-1, -1, -1, -1);

            /// <summary>
            /// Exact equality on all four fields. GetHashCode mixes the same four fields, so equal
            /// points hash alike. Changing a point while it is a key in a hashed collection makes
            /// it unreachable there.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is PricedPointF)
                {
                    PricedPointF p = (PricedPointF)obj;
                    return p.X == this.X && p.Y == this.Y && p.Price == this.Price && p.Date == this.Date;
                }
                return false;
            }

            public override int GetHashCode()
            {
                int hash = 17;
                hash = hash * 31 + this.X.GetHashCode();
                hash = hash * 31 + this.Y.GetHashCode();
                hash = hash * 31 + this.Price.GetHashCode();
                hash = hash * 31 + this.Date.GetHashCode();
				return hash;
            }
        }

        /// <summary>
        /// Half the distance times sin(angle) reduces to (p2.Y − p1.Y) / 2, since sin(angle) = dy /
        /// distance. Example: (0,0) to (10,10) gives 7.07 · sin 45 = 5.
        /// </summary>
        public static double CalculateRadius(PointF p1, PointF p2)
        {
            double a = CalcualteAngle(p1, p2);
            double r = Distance(p1, p2) / 2;
            return r * Math.Sin(DegreesToRadians(a));
        }

        public static PointF FindCenterPointOfCircle(PointF p1, PointF p2)
        {

            // The names are crossed on purpose: x1 and y1 come from p2, and x2 and y2 from p1.
            float x1 = p2.X;
            float x2 = p1.X;

            float y1 = p2.Y;
            float y2 = p1.Y;

            float distanceBetween = (float)Distance(p1, p2);

            PointF pm = MidPoint(p1, p2);
            // This variable holds the square of CalculateRadius's result, not the radius.
            float radius = (float)Math.Pow((float)CalculateRadius(p1, p2), 2);

            // Moves from the midpoint along the perpendicular (p2.Y − p1.Y, p1.X − p2.X) /
            // distance by sqrt(r² − (distance/2)²), the distance from a chord's midpoint to the
            // centre.
            float x = pm.X + (float)Math.Sqrt(radius - Math.Pow((distanceBetween / 2), 2)) * (y1 - y2) / distanceBetween;
            float y = pm.Y + (float)Math.Sqrt(radius - Math.Pow((distanceBetween / 2), 2)) * (x2 - x1) / distanceBetween;
            return new PointF(x, y);

        }

        /// <summary>
        /// The boundary counts as inside, since the test uses &lt;=.
        /// </summary>
        public static bool IsPointInCircle(float x, float y, float center_x, float center_y, float radius)
        {
            return Math.Pow(x - center_x, 2) + Math.Pow(y - center_y, 2) <= Math.Pow(radius, 2);
        }

        /// <summary>
        /// True only when the squared distance equals the squared radius exactly. Example: (3,4) is
        /// on the radius-5 circle about the origin.
        /// </summary>
        public static bool IsPointOnCircle(float x, float y, float center_x, float center_y, float radius)
        {
            return Math.Pow(x - center_x, 2) + Math.Pow(y - center_y, 2) == Math.Pow(radius, 2);
        }

        /// <summary>
        /// Steps in whole units from the top-left corner of the bounding square. The loop named y
        /// walks X and the one named x walks Y, and the point is built as (y, x), so it stays (X,
        /// Y). The right and bottom edges are excluded. Example: radius 1 about (0,0) yields
        /// (-1,0), (0,-1) and (0,0).
        /// </summary>
        public static PointF[] GetAllPointsInCircle(float radius, PointF center)
        {
            List<PointF> pointsInCircle = new List<PointF>();
            RectangleF drawRectangle = new RectangleF(center.X - radius, center.Y - radius, radius * 2, radius * 2);

            for (float y = drawRectangle.X; y < drawRectangle.X + drawRectangle.Width; y++)
            {
                for (float x = drawRectangle.Y; x < drawRectangle.Y + drawRectangle.Height; x++)
                {
                    if (IsPointInCircle(y, x, center.X, center.Y, radius))
                    {
                        pointsInCircle.Add(new PointF(y, x));
                    }
                }
            }

            return pointsInCircle.ToArray();
        }

        /// <summary>
        /// Same scan with the exact test. Example: radius 5 about (0,0) keeps grid points such as
        /// (-5,0), (0,-5) and (-3,-4), but not (5,0), because the scan stops before the right edge.
        /// </summary>
        public static PointF[] GetAllPointsOnCircle(float radius, PointF center)
        {
            List<PointF> pointsOnCircle = new List<PointF>();
            RectangleF drawRectangle = new RectangleF(center.X - radius, center.Y - radius, radius * 2, radius * 2);

            for (float y = drawRectangle.X; y < drawRectangle.X + drawRectangle.Width; y++)
            {
                for (float x = drawRectangle.Y; x < drawRectangle.Y + drawRectangle.Height; x++)
                {
                    if (IsPointOnCircle(y, x, center.X, center.Y, radius))
                    {
                        pointsOnCircle.Add(new PointF(y, x));
                    }
                }
            }

            return pointsOnCircle.ToArray();
        }

        // Calculate a line through a point with the given slope
        public static Line CalculateLine(PointF p, float slope, float d)
        {
            // Y intercept of the line through the point with the given slope
            float slopeF1 = p.Y - slope * p.X;
            //Calculating the two x-axis of the line
            float x1 = p.X - d;
            float x2 = p.X + d;

            // Calculating the two y-axis of the line
            float y1 = slope * x1 + slopeF1;
            float y2 = slope * x2 + slopeF1;

            //Calculating the two y-axis of the line
            float y3 = p.Y + d;
            // The second candidate spans ±d in Y and solves for X on the same line.
            float y4 = p.Y - d;

            // Calculating the two x-axis of the line
            float x3 = (y3 - slopeF1) / slope;
            // A slope of 0 makes these infinite, so disTem2 becomes infinite and the horizontal
            // candidate is chosen.
            float x4 = (y4 - slopeF1) / slope;

            //Finding distance between x1,y1 and x2,y2
            double disTem1 = GraphicsUtil.Distance(new PointF(x1, y1), new PointF(x2, y2));
            //Finding distance between y3,x3 and y4,x4
            double disTem2 = GraphicsUtil.Distance(new PointF(x3, y3), new PointF(x4, y4));

            // Keeps the shorter candidate, so the segment reaches d from p along its main axis;
            // |slope| < 1 picks the horizontal span. Example: p (0,0), slope 2 and d 10 give 44.7
            // against 22.4, so the result is (5,10)-(-5,-10).
            Line returnLine = null;
            //Return boundaries for the line of d length
            if (disTem1 < disTem2)
                returnLine = new Line(new PointF(x1, y1), new PointF(x2, y2));
            else
                returnLine = new Line(new PointF(x3, y3), new PointF(x4, y4));
            return returnLine;
        }

        public static Line CalculateLineUsingAngle(PointF p, float angle, float d)
        {
            // Degrees become radians. With Y down, positive angles turn clockwise on screen, so 90
            // with d 10 from (0,0) ends at (0,10).
            angle = (float)(angle * (Math.PI / 180.0));
            float x = (float)Math.Cos(angle) * d;
            float y = (float)Math.Sin(angle) * d;
            return new Line(p, new PointF(p.X + x, p.Y + y));
        }

        public static RectangleF MeasureExactTextRectangle(Graphics g, string txt, Font f, PointF location)
        {
            RectangleF returnRectangle;
            using (GraphicsPath path = new GraphicsPath())
            {
                // The StringFormat comes from StringFormatUtil, with near alignment on both axes
                // and the typographic flags.
                StringFormat stringFormat = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Near, StringAlignment.Near, StringFormat.GenericTypographic.FormatFlags);

                // The path's bounds wrap the glyph outlines themselves rather than the layout box
                // with its padding. The em size passed is the font's Size times 1.2.
                path.AddString(txt, f.FontFamily, (int)f.Style, f.Size*1.2f, location, stringFormat);
                returnRectangle = path.GetBounds();
            }
            return returnRectangle;
        }

        /// <summary>
        /// Draws text centred in bounds as a filled path. yFactor divides the spare height in
        /// integer arithmetic, so 2 centres the text vertically and 0 throws DivideByZeroException.
        /// yShift then moves it by whole pixels.
        /// </summary>
        public static void DrawCenteredText(Graphics canvas, Font font, Rectangle bounds, string text, Brush brush, int yFactor, int yShift)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddString(text, font.FontFamily, (int)font.Style, font.Size, new Point(0, 0), StringFormat.GenericTypographic);
                Rectangle textBounds = Rectangle.Round(path.GetBounds());

                // Subtracting textBounds.Left and Top removes the glyphs' own offset from the
                // origin. Example: bounds (0,0,100,40), glyph bounds (2,5,50,20) and yFactor 2
                // give the offset (23,5), so the text covers X 25..75 and Y 10..30.
                Point offset = new Point(bounds.Left + (bounds.Width / 2 - textBounds.Width / 2) - textBounds.Left,
                    bounds.Top + (bounds.Height / yFactor - textBounds.Height / yFactor) - textBounds.Top + yShift);

                Matrix translation = new Matrix();
                translation.Translate(offset.X, offset.Y);
                path.Transform(translation);

                canvas.FillPath(brush, path);
            }
        }

        /// <summary>
        /// Standard rotation about centerPoint. With Y down, positive angles turn clockwise on
        /// screen: (10,0) turned 90 about the origin lands at about (0,10), with tiny float noise
        /// from cos 90.
        /// </summary>
        public static PointF RotatePoint(PointF pointToRotate, PointF centerPoint, double angleInDegrees)
        {

            double angleInRadians = angleInDegrees * (Math.PI / 180);
            double cosTheta = Math.Cos(angleInRadians);
            double sinTheta = Math.Sin(angleInRadians);
            return new PointF
            {
                X =
                    (float)
                    (cosTheta * (pointToRotate.X - centerPoint.X) -
                    sinTheta * (pointToRotate.Y - centerPoint.Y) + centerPoint.X),
                Y =
                    (float)
                    (sinTheta * (pointToRotate.X - centerPoint.X) +
                    cosTheta * (pointToRotate.Y - centerPoint.Y) + centerPoint.Y)
            };

        }

        public static ObjectPoint MidPoint(ObjectPoint StartPoint, ObjectPoint EndPoint)
		{
			// Both X values are turned into DateTime by ParseOADate. The start plus half the gap,
			// converted back with ToOADate, gives the midpoint in time, while Y is a plain
			// average.
			DateTime x2 = Common.ConversionUtils.ParseOADate(StartPoint.X);
			DateTime x1 = Common.ConversionUtils.ParseOADate(EndPoint.X);
			return new ObjectPoint(x2.AddMilliseconds(x1.Subtract(x2).TotalMilliseconds / 2).ToOADate(), (StartPoint.Y + EndPoint.Y)/2);
		}

		public static PointF MidPoint(PointF StartPoint, PointF EndPoint)
		{
			return new PointF((StartPoint.X + EndPoint.X) / 2, (StartPoint.Y + EndPoint.Y) / 2);
		}
        #endregion

        #region Shading

        /// <summary>
        /// Builds a capsule 14 px wide around the segment: two edges 7 px off it, joined by
        /// half-circle caps whose radius is half the gap. For p1 (0,0) and p2 (100,0), the edges
        /// lie at y -7 and y 7, and the caps bulge left of x 0 and right of x 100. The caller owns
        /// the returned path.
        /// </summary>
        public static GraphicsPath GetShadingAroundLine(PointF p1, PointF p2)
        {
            GraphicsPath returnPath = new GraphicsPath();
            Line topLine, bottomLine;

            topLine = GetParallelLine(p1, p2, 7);
            bottomLine = GetParallelLine(p1, p2, -7);

            // The start cap is drawn counterclockwise and the end cap clockwise, so both bulge
            // outward, away from the segment.
            AddArc(returnPath, topLine.Point1, bottomLine.Point1, (float)Distance(topLine.Point1, bottomLine.Point1) / 2, false);
            returnPath.AddLine(bottomLine.Point1, bottomLine.Point2);
            AddArc(returnPath, topLine.Point2, bottomLine.Point2, (float)Distance(topLine.Point2, bottomLine.Point2) / 2, true);
            returnPath.AddLine(topLine.Point2, topLine.Point1);
            return returnPath;
        }

        /// <summary>
        /// The gradient runs from alpha 50 at the path's centre to alpha 60 at its edge, in the RGB
        /// of shadingColor. The caller keeps ownership of path.
        /// </summary>
        public static void DrawShadingAroundLine(Graphics g, GraphicsPath path, Color shadingColor)
        {

            //Create a path gradient out of the GraphicsPath variable
            using (PathGradientBrush transBrush = new PathGradientBrush(path))
            {
                //Set the center of the brush
                transBrush.CenterColor = Color.FromArgb(50, shadingColor.R, shadingColor.G,
                   shadingColor.B);

                //Set the surrounding color of the brush
                transBrush.SurroundColors = new Color[] { Color.FromArgb(60, shadingColor.R,
                   shadingColor.G, shadingColor.B) };

                //Fill the GraphicsPath
                g.FillPath(transBrush, path);
            }
        }

        public static void DrawShadingAroundLine(Graphics g, PointF p1, PointF p2, Color shadingColor)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                // First stretches the segment 5 px past each end: newPointA lies beyond p2 and
                // newPointB beyond p1. Coincident p1 and p2 give NaN here.
                PointF newPointA = GetRayAcrossPoints(p1, p2, Distance(p1, p2) + 5);
                PointF newPointB = GetRayAcrossPoints(p2, p1, Distance(p1, p2) + 5);
                p1 = newPointB;
                p2 = newPointA;
                // a and b lie 3 px further out and form the pointed tips of the polygon.
                PointF a = GetRayAcrossPoints(p1, p2, Distance(p1, p2) + 3);
                PointF b = GetRayAcrossPoints(p2, p1, Distance(p1, p2) + 3);

                Line line1, line2;

                line1 = GetParallelLine(p1, p2, 5);
                line2 = GetParallelLine(p1, p2, -5);

                // A hexagon: tip, upper edge, tip, lower edge. Example: p1 (0,0) and p2 (100,0)
                // give (-8,0), (-5,-5), (105,-5), (108,0), (105,5) and (-5,5).
                path.AddPolygon(new PointF[] { b, line1.Point1, line1.Point2, a, line2.Point2, line2.Point1 });

                //Create a path gradient out of the GraphicsPath variable
                using (PathGradientBrush transBrush = new PathGradientBrush(path))
                {
                    //Set the center of the brush
                    transBrush.CenterColor = Color.FromArgb(50, shadingColor.R, shadingColor.G,
                       shadingColor.B);

                    //Set the surrounding color of the brush
                    transBrush.SurroundColors = new Color[] { Color.FromArgb(60, shadingColor.R,
                       shadingColor.G, shadingColor.B) };

                    //Fill the GraphicsPath
                    g.FillPath(transBrush, path);
                }
            }
        }

        #endregion
    }
    #endregion
}
