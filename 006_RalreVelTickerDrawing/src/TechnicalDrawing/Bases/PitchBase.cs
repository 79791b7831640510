/*
 * Provides the skeleton for pitch-style drawings built around a ray through three control points.
 * Draw clears the recorded segments, lets a subclass compute the ray's start, cross and end
 * points, lets it draw the fork lines, and finally draws the ray itself. Every segment drawn is
 * recorded in drawnPoints, and hit testing checks the mouse against those recorded segments. Both
 * hooks are empty here, so without overrides the ray stays at PointF.Empty.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ObtaRia;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    public class PitchBase : MultiLevelObjectsBase
    {
        /// <summary>
        /// Alpha value, 30 by default, used by subclasses to fill the bands between fork lines.
        /// </summary>
        private int _Transparet;

        private PenMapper _LinePen;

        /// <summary>
        /// Segments drawn in the latest Draw. InObject hit-tests against these, so they only
        /// reflect what was last painted.
        /// </summary>
        protected List<KeyValuePair<PointF, PointF>> drawnPoints;

        protected PointF RayEndPoint;

        protected PointF RayStartPoint;

        /// <summary>
        /// Point on the ray from which subclasses offset the fork lines.
        /// </summary>
        protected PointF RayCrossPoint;

        public int Transparet
        {
            get
            {
                return this._Transparet;
            }
            set
            {
                this._Transparet = value;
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

        public PenMapper LinePen
        {
            get
            {
                return (_LinePen);
            }
            set
            {
                this._LinePen = value;
            }
        }

        public PitchBase()
        {
            drawnPoints = new List<KeyValuePair<PointF, PointF>>();
            RayEndPoint = PointF.Empty;
            RayStartPoint = PointF.Empty;
            RayCrossPoint = PointF.Empty;
            ControlPoints = new ObjectPoint[ControlPointNum];
            LinePen = new PenMapper(Main.CurrentTheme.ColorPickerControl_Blue, 2);
            Transparet = 30;
        }
        /// <summary>
        /// Sets up two levels: half and full offset. The half level uses a green pen and the full
        /// level a blue pen, both one pixel wide.
        /// </summary>
        public virtual void InitFork()
        {
            ControlPoints = new ObjectPoint[ControlPointNum];
            InitPoints = new PointF[] { new PointF(1, 3) };
            split = new float[] { 0.5f, 1 };
            pens = new PenMapper[2];
            pens[0] = new PenMapper(Main.CurrentTheme.ColorPickerControl_Green1, 1);
            pens[1] = new PenMapper(Main.CurrentTheme.ColorPickerControl_Blue, 1);
        }
        /// <summary>
        /// Returns true within 7 pixels of any recorded segment. Otherwise it falls back to the
        /// highlight check along the ray.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            foreach (KeyValuePair<PointF, PointF> pair in drawnPoints)
            {
                if (InLineSegment(X, Y, pair.Key, pair.Value, 7))
                {
                    return true;
                }
            }
            return this.IsClickOnHighlight(X, Y);
        }
        protected override bool IsMouseOverHighlight(float x, float y)
        {
            return base.IsMouseOverHighlight(x, y, RayStartPoint, RayEndPoint);
        }
        protected override PointF GetHighLightStartPoint()
        {
            return RayStartPoint;
        }
        protected override PointF GetHighLightEndPoint()
        {
            return RayEndPoint;
        }
        public override RectangleF GetMaxRect()
        {
            return ((RectangleF)Area.Rect);
        }

        protected virtual void CalculateRay()
        {
        }

        protected virtual void DrawForks(Graphics g)
        {
        }
        /// <summary>
        /// The order matters: the list is cleared before the hooks add to it, and CalculateRay must
        /// run before DrawForks because the forks are built from the ray points. The ray is
        /// recorded last.
        /// </summary>
        public override void Draw(Graphics g)
        {
            base.Draw(g);
            drawnPoints.Clear();
            CalculateRay();
            DrawForks(g);
            drawnPoints.Add(new KeyValuePair<PointF, PointF>(RayStartPoint, RayEndPoint));
            g.DrawLine(LinePen.GetPen(), RayStartPoint, RayEndPoint);
        }
    }
}
