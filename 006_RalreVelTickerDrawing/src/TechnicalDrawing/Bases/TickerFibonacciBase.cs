/*
 * Shared base for Fibonacci-style chart drawings. It holds the line and label styling, the
 * alignment options for the percentage and price labels, and the list of level segments that
 * subclasses fill while drawing. The constructor sets defaults from the current theme, and
 * InitFibo resets the initial point, the control-point array and the level and pen arrays before
 * placement. During a drag, Draw first clamps the control point under the mouse to the canvas time
 * range and then hands off to the base drawing. InObject tests a click against the control-point
 * segments first, then the recorded level segments, then the highlight.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    [Serializable]
    public class TickerFibonacciBase : MultiLevelObjectsBase
    {
        #region Attributes
        /// <summary>
        /// Alpha (0–255) that subclasses use for the bands between adjacent levels; the constructor
        /// sets 30.
        /// </summary>
        private int _transparet;

        public int Transparet
        {
            get { return _transparet; } set { _transparet = value; }
        }

        /// <summary>
        /// Always true, like the two flags below; nothing here changes them.
        /// </summary>
        public bool HideVerticalAlignement
        {
            get { return true; }
        }

        public bool HideHorizontalAlignement
        {
            get { return true; }
        }

        public bool HideColorChoser
        {
            get { return true; }
        }
        /// <summary>
        /// Start and end of each drawn level line in screen space. Subclasses clear and refill it
        /// on every draw, and InObject reads it for hit testing.
        /// </summary>
        protected List<KeyValuePair<PointF, PointF>> drawnPoints;

        public int currentCase;

        #region Point Image Class Attributes

        private StringAlignment priceAlignement;
        private StringAlignment levelsAlignement;

        [ManagedProperty("Price Alignment", "Price Alignment", "Price", 1.2, 4, "")]
        public StringAlignment PriceAlignement
        {
            get
            {
                return priceAlignement;
            }
            set
            {
                priceAlignement = value;
            }
        }

        [ManagedProperty("Levels Alignment", "Levels Alignment", "Level", 1.2, 4, "Centre the drawing over the X axis", "Centre the drawing over the X axis")]
        public StringAlignment LevelsAlignement
        {
            get
            {
                return levelsAlignement;
            }
            set
            {
                levelsAlignement = value;
            }
        }

        [ManagedProperty("Levels", "Levels", "Level", 1.2, 1, "Show percentage labels at levels", "Show percentage labels at levels", 1)]
        public bool Levels
        {
            get
            {
                return levels;
            }
            set
            {
                levels = value;
            }
        }

        [ManagedProperty("Prices", "Prices", "Price", 1.2, 1, "Show price labels at levels", "Show price labels at levels")]
        public bool Price
        {
            get
            {
                return price;
            }
            set
            {
                price = value;
            }
        }
        #endregion

        #region Labels Styling
        private FontMapper objectFont;
        private bool levels;
        private bool price;

        [ManagedProperty("Font Family", "Label Appearance", "Label Appearance", 1.2, 11, "")]
        public FontMapper ObjectFont
        {
            get
            {
                return objectFont;
            }
            set
            {
                objectFont = value;
            }
        }

        private PenMapper linePen;

        [ManagedProperty("Line Style", "Line Appearance", "Line Appearance", 1.2, 11, "")]
        public PenMapper LinePen
        {
            get
            {
                return linePen;
            }
            set
            {
                linePen = value;
            }
        }
        #endregion
        #endregion

        #region Constructors
        /// <summary>
        /// drawnPoints is created here so InObject works before the first draw. By default
        /// percentages go at the left (Near) and prices at the right (Far).
        /// </summary>
        public TickerFibonacciBase()
        {
            drawnPoints = new List<KeyValuePair<PointF, PointF>>();

            LinePen = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue);
            LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            ObjectFont = new FontMapper(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            Transparet = 30;
            Levels = true;
            Price = true;
            LevelsAlignement = StringAlignment.Near;
            PriceAlignement = StringAlignment.Far;
        }
        #endregion

        #region Overriden Functions
        /// <summary>
        /// Hit test in screen space. Consecutive control points are tested as segments with a
        /// tolerance argument of 7, the recorded level lines with 2, and the highlight only if
        /// neither matches.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            PointF[] points = ToPoints(ControlPoints);
            for (int i = 0; i < points.Length - 1; i++)
            {
                if (InLineSegment(X, Y, points[i], points[i + 1], 7))
                    return true;
            }
            foreach (KeyValuePair<PointF, PointF> keyValuesPair in drawnPoints)
            {
                if (InLineSegment(X, Y, keyValuesPair.Key, keyValuesPair.Value, 2))
                    return true;
            }
            return IsClickOnHighlight(X, Y);
        }

        public override RectangleF GetMaxRect()
        {
            return Area.Rect;
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Resets the shape before placement: one initial point, an ObjectPoint array sized by
        /// ControlPointNum (2 here, 3 in the projection subclass), and empty split and pen arrays
        /// until a subclass fills them.
        /// </summary>
        public virtual void InitFibo()
        {
            InitPoints = new PointF[] { new PointF(1, 1) };
            ControlPoints = new ObjectPoint[ControlPointNum];

            split = new float[] { };
            pens = new PenMapper[] { };
        }

        /// <summary>
        /// Classifies where p2 lies relative to p1 in screen coordinates, where a smaller Y is
        /// higher: 1 up-right, 2 up-left, 3 down-right, 4 down-left. Equal X counts as left and
        /// equal Y as down, so p1 (0,10) with p2 (5,10) gives 3.
        /// </summary>
        public int GetCurrentCase(PointF p1, PointF p2)
        {
            if (p2.Y < p1.Y)
            {
                if (p2.X > p1.X)
                    return 1;
                return 2;
            }

            if (p2.X > p1.X)
                return 3;
            return 4;
        }

        /// <summary>
        /// Mirrors an alignment: Near and Far swap, and Center maps to Center.
        /// </summary>
        public StringAlignment GetAlignementOpz(StringAlignment ali)
        {
            if (ali == StringAlignment.Far)
                return StringAlignment.Near;

            if (ali == StringAlignment.Near)
                return StringAlignment.Far;

            return StringAlignment.Center;
        }

        /// <summary>
        /// Clamps the X of the control point under the mouse to the canvas StartTime..EndTime
        /// range, so a dragged point stays in the visible time window. X is an OLE Automation date.
        /// Nothing happens when no control point is under the cursor, and Y is never changed.
        /// </summary>
        public void FixControlPoints()
        {
            Point mousePoint = Manager.Canvas.PointToClient(Control.MousePosition);
            int controlPoint = GetControlPoint(mousePoint);
            if (controlPoint < 0)
                return;

            if (ControlPoints[controlPoint].X > Manager.Canvas.EndTime.ToOADate())
            {
                ControlPoints[controlPoint] = new ObjectPoint(Manager.Canvas.EndTime.ToOADate(), ControlPoints[controlPoint].Y);
                return;
            }

            if (ControlPoints[controlPoint].X < Manager.Canvas.StartTime.ToOADate())
            {
                ControlPoints[controlPoint] = new ObjectPoint(Manager.Canvas.StartTime.ToOADate(), ControlPoints[controlPoint].Y);
                return;
            }
        }

        public override int ControlPointNum
        {
            get { return 2; }
        }

        /// <summary>
        /// Clamping runs before base.Draw so the frame is painted with the corrected point.
        /// </summary>
        public override void Draw(Graphics g)
        {
            if (InMove)
                FixControlPoints();

            base.Draw(g);
        }
        #endregion
    }
}
