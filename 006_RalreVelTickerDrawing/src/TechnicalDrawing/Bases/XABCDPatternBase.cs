/*
 * Draws a five-point X-A-B-C-D harmonic pattern from the first five control points. Triangles
 * X-A-B and B-C-D are filled and outlined, dashed guides run A–C and X–D, each vertex gets a
 * label, and ratio percentages are drawn between the legs. Draw(g, Brush) runs the base drawing
 * and then the pattern for this object's own points. The four-argument Draw and InObject take the
 * points as arguments. Vertices that still equal X get no label or percentages.
 */
using System.Drawing;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    /// <summary>
    /// XABCDPatternBase
    /// </summary>
    public class XABCDPatternBase : LabeledHarmonicsBase
    {
        #region Prop
        /// <summary>
        /// Percentages
        /// </summary>
        public bool Percentages
        {
            get { return percentages; }
            set { percentages = value; }
        }
        bool percentages;
        #endregion


        #region Init
        /// <summary>
        /// XABCDPatternBase
        /// </summary>
        public XABCDPatternBase()
        {
            // On by default; this flag is passed to every DrawPercentage call.
            Percentages = true;
        }
        #endregion


        #region Method
        protected bool InObject(float X, float Y, ObjectPoint[] ControlPoints)
        {
            // The hit path needs at least five points. It joins triangles X-A-B, A-B-C and B-C-D
            // with the X–D line, which covers every drawn leg and both dashed guides. Only the
            // outline is tested, at MeasurementPen width, so clicks inside a triangle but away
            // from its edges do not count.
            using (var P = new System.Drawing.Drawing2D.GraphicsPath())
            {
                var pX = ToPointF(ControlPoints[0]);
                var A = ToPointF(ControlPoints[1]);
                var B = ToPointF(ControlPoints[2]);
                var C = ToPointF(ControlPoints[3]);
                var D = ToPointF(ControlPoints[4]);

                P.AddPolygon(new[] { pX, A, B });
                P.AddPolygon(new[] { A, B, C });
                P.AddPolygon(new[] { B, C, D });
                P.AddLine(pX, D);

                return P.IsOutlineVisible(new PointF(X, Y), MeasurementPen)
                    || IsClickOnHighlight(X, Y);
            }
        }


        public void Draw(System.Drawing.Graphics g, ObjectPoint[] ControlPoints, PenMapper LinePen, BrushMapper Brush)
        {
            // convert points
            var X = ToPointF(ControlPoints[0]);
            var A = ToPointF(ControlPoints[1]);
            var B = ToPointF(ControlPoints[2]);
            var C = ToPointF(ControlPoints[3]);
            var D = ToPointF(ControlPoints[4]);

            using (var pen = LinePen.GetPen())
            {
                // draw
                var dashPen = (Pen)pen.Clone();
                // The guide lines use a dashed copy of the outline pen, 0.5 wide, in the same
                // colour.
                dashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                dashPen.Width = 0.5f;

                g.DrawLine(dashPen, A, C);
                // Each triangle is filled before it is outlined so the outline stays on top of the
                // fill.
                g.FillPolygon(Brush.GetBrush(), new[] { B, C, D });
                g.DrawPolygon(pen, new[] { B, C, D });

                g.DrawLine(dashPen, X, D);

                // Triangle X-A-B and the X and A labels are drawn only once A has moved away from
                // X.
                if (!X.Equals(A))
                {
                    g.FillPolygon(Brush.GetBrush(), new[] { X, A, B });
                    g.DrawPolygon(pen, new[] { X, A, B });
                    g.DrawLine(pen, X, A);

                    DrawLable(g, "X", X, A, Brush);
                    DrawLable(g, "A", A, X, Brush);
                }
            }

            // labels
            if (!X.Equals(B))
            {
                // B gets the ratio from points X, A, B; below, C gets it from A, B, C, and D gets
                // it from both B, C, D and X, A, D.
                DrawLable(g, "B", B, Brush);

                DrawPercentage(
                    g,
                    ControlPoints[0],
                    ControlPoints[1],
                    ControlPoints[2],
                    X, B,
                    Brush,
                    Percentages);
            }

            if (!X.Equals(C))
            {
                // The C label is placed relative to D, and the D label relative to C.
                DrawLable(g, "C", C, D, Brush);

                DrawPercentage(
                    g,
                    ControlPoints[1],
                    ControlPoints[2],
                    ControlPoints[3],
                    A, C,
                    Brush,
                    Percentages);
            }

            if (!X.Equals(D))
            {
                DrawLable(g, "D", D, C, Brush);

                DrawPercentage(
                        g,
                        ControlPoints[2],
                        ControlPoints[3],
                        ControlPoints[4],
                        B, D,
                        Brush,
                        Percentages);

                DrawPercentage(
                    g,
                    ControlPoints[0],
                    ControlPoints[1],
                    ControlPoints[4],
                    X, D,
                    Brush,
                    Percentages);
            }
        }


        public void Draw(Graphics g, BrushMapper Brush)
        {
            // The base drawing is done first, so the pattern is painted on top of it.
            base.Draw(g);
            Draw(g, ControlPoints, LinePen, Brush);
        }
        #endregion
    }
}
