/*
 * Draws a chain of straight segments through the control points and writes a label from LabelsText
 * at each vertex, with hit-testing and bounds for the same chain. The constructor takes the label
 * brush colour from the line pen and centres label text both ways. InitElliott resets the pattern
 * and seeds one initial point. Draw, InObject and GetMaxRect all work on the screen points from
 * ToPoints(ControlPoints), so they agree with each other as control points move.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    /// <summary>
    /// ElliottWaveBase
    /// </summary>
    public class ElliottWaveBase : LabeledHarmonicsBase
    {
        #region Prop
        /// <summary>
        /// Brush
        /// </summary>
        public BrushMapper Brush
        {
            get { return brush; }
            set { brush = value; }
        }
        BrushMapper brush;


        /// <summary>
        /// LabelsText
        /// </summary>
        public virtual string[] LabelsText
        {
            get { return new[] { "" }; }
        }


        /// <summary>
        /// InitNum
        /// </summary>
        public override int InitNum
        {
            get
            {
                // InitNum follows ControlPointNum rather than a fixed number, so a subclass that
                // changes its control-point count changes this value too.
                return this.ControlPointNum;
            }
        }
        #endregion


        #region Init
        /// <summary>
        /// ElliottWaveBase
        /// </summary>
        public ElliottWaveBase()
        {
            // Color is a value type, so the brush keeps the pen colour as it was at construction
            // and does not follow later pen colour changes.
            Brush = new BrushMapper(LinePen.Color);

            ObjectFont.Alignment = StringAlignment.Center;
            ObjectFont.LineAlignment = StringAlignment.Center;
        }


        /// <summary>
        /// InitElliott
        /// </summary>
        public virtual void InitElliott()
        {

            base.InitPattern();
            InitPoints = new[] { new PointF(1F, 1F) };
        }
        #endregion


        #region Method
        /// <summary>
        /// InObject
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            PointF[] pfs = ToPoints(ControlPoints);

            // A click hits the object when it lies within 7 units of a segment between consecutive
            // points; the i + 1 check leaves out the last point, which has no following point.
            for (int i = 0; i < pfs.Length; i++)
            {
                if (i + 1 < pfs.Length
                    && InLineSegment(X, Y, pfs[i], pfs[i + 1], 7))
                {
                    return true;
                }
            }

            // If no segment is hit, the highlight area is tested last.
            return IsClickOnHighlight(X, Y);
        }


        /// <summary>
        /// GetMaxRect
        /// </summary>
        public override RectangleF GetMaxRect()
        {
            // The edges start at opposite extremes so that the first point sets all four edges.
            float left = float.MaxValue,
                    right = float.MinValue,
                    top = float.MaxValue,
                    bottom = float.MinValue;

            foreach (PointF tp in ToPoints(ControlPoints))
            {
                left = Math.Min(left, tp.X);
                right = Math.Max(right, tp.X);
                top = Math.Min(top, tp.Y);
                bottom = Math.Max(bottom, tp.Y);
            }

            // A 60-unit margin is added on every side to leave room for the vertex labels; for
            // example, points (10,20) and (50,80) give the rectangle (-50,-40,160,180).
            return new RectangleF(left - 60, top - 60, right - left + 120, bottom - top + 120);
        }
        #endregion


        #region Draw
        public override void Draw(Graphics g)
        {
            base.Draw(g);

            PointF[] pfs = ToPoints(ControlPoints);

            for (int i = 0; i < pfs.Length; i++)
            {
                // A point equal to the first point gets no segment and no label, so points still
                // lying on the start draw nothing.
                if (i > 0 && !pfs[i].Equals(pfs[0]))
                {
                    g.DrawLine(LinePen.GetPen(), pfs[i - 1], pfs[i]);

                    // The label at point i is drawn unless the next control point still equals the
                    // first one; the last point always passes this check, and the label is placed
                    // relative to the previous point.
                    if ((i + 1 >= ControlPoints.Length || !ControlPoints[i + 1].Equals(ControlPoints[0]))
                        && LabelsText[i] != string.Empty)
                    {
                        DrawLable(g, LabelsText[i], pfs[i], pfs[i - 1], RetriveBrush());
                    }
                }
                else if (i == 0 && LabelsText[0] != string.Empty)
                {
                    DrawLable(g, LabelsText[0], pfs[i], pfs[i + 1], RetriveBrush());
                }
            }
        }
        #endregion


        public Color RetriveBrush()
        {
            // The Empty style gives Color.Empty; any other style gives the brush colour with the
            // brush's alpha applied.
            return Brush.BrushStyle == BrushMapperStyle.Empty
                ? Color.Empty
                : Color.FromArgb(Brush.Alpha, Brush.Color);
        }
    }
}
