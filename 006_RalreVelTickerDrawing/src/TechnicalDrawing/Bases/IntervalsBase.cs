/*
 * Draws horizontal levels between two control points, each placed at a fraction from split of
 * their price range, and shades the band between each pair of neighbouring levels. CalcPoint turns
 * the two points and the fractions into matching pfStart/pfEnd arrays. Draw rebuilds these on
 * every paint and strokes level i with Pens[i]. While the object is moving or selected, vertical
 * guides mark both control points' X positions across the whole canvas. GetMaxRect covers the full
 * canvas height, and also reaches the canvas's left or right edge when OpenStart or OpenEnd is
 * set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using RalreVel.TickerDrawing.TechnicalDrawing.Shapes;
using TickerChartLib.TickerForm;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    /// <summary>
    /// IntervalsBase
    /// </summary>
    public class IntervalsBase : LineGroupObject
    {
        #region Prop
        bool isAutoSetAngle;


        FormulaData fd;


        /// <summary>
        /// Transparet
        /// </summary>
        public int Transparet
        {
            get { return transparet; }
            set { transparet = value; }
        }
        /// <summary>
        /// Alpha, 0 to 255, used for the band fills; it defaults to 30.
        /// </summary>
        int transparet;


        /// <summary>
        /// OpenStart
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        [DefaultValue(false)]
        public bool OpenStart
        {
            get { return openStart; }
            set { openStart = value; }
        }
        bool openStart;


        /// <summary>
        /// OpenEnd
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        [DefaultValue(false)]
        public bool OpenEnd
        {
            get { return openEnd; }
            set { openEnd = value; }
        }
        bool openEnd;


        /// <summary>
        /// Fractions from the second control point's price (0) to the first's (1). The length of
        /// this array sets how many levels there are, and Pens must have at least that many
        /// entries.
        /// </summary>
        protected float[] split;


        /// <summary>
        /// Pens
        /// </summary>
        public PenMapper[] Pens
        {
            get { return pens; }
            set { pens = value; }
        }
        PenMapper[] pens;
        #endregion


        #region Init
        public IntervalsBase()
        {
            Transparet = 30;
        }
        #endregion


        #region Method
        /// <summary>
        /// InitInterval
        /// </summary>
        public virtual void InitInterval()
        {

        }


        /// <summary>
        /// GetPrice
        /// </summary>
        private double GetPrice(int LineIndex)
        {
            // Interpolates a price between the two control points; for example, Y values 120 and
            // 100 with fraction 0.382 give 20 * 0.382 + 100 = 107.64.
            return (ControlPoints[0].Y - ControlPoints[1].Y) * split[LineIndex] + ControlPoints[1].Y;
        }


        /// <summary>
        /// CalcPoint
        /// </summary>
        public override void CalcPoint()
        {
            // With no formula data, nothing is recomputed and the earlier level arrays stay as
            // they were.
            if (Area.FormulaDataArray.Count == 0)
            {
                return;
            }

            fd = Area.FormulaDataArray[0];

            SetSnapPrice(SnapType.Price);

            PointF s = ToPointF(ControlPoints[0]), e = ToPointF(ControlPoints[1]);
            pfStart = new PointF[split.Length];
            pfEnd = new PointF[split.Length];
            // Only the price changes from level to level; the X is fixed and is used only to turn
            // each price into a screen Y.
            var p = new ObjectPoint(ControlPoints[0].X, 0);

            for (int i = 0; i < split.Length; i++)
            {
                p.Y = GetPrice(i);
                PointF pf = ToPointF(p);

                // Each level runs horizontally from the first control point's X to the second's.
                pfStart[i] = new PointF(s.X, pf.Y);
                pfEnd[i] = new PointF(e.X, pf.Y);
            }

            // The OpenStart/OpenEnd flags are applied only after every level has been built.
            OpenStartEnd(OpenStart, OpenEnd);
        }


        /// <summary>
        /// GetMaxRect
        /// </summary>
        public override RectangleF GetMaxRect()
        {
            PointF s = ToPointF(ControlPoints[0]), e = ToPointF(ControlPoints[1]);
            Rectangle rectc = Area.Canvas.Rect;
            // The vertical extent is replaced by the canvas top and bottom, so the bounds include
            // the full-height guide lines.
            s.Y = rectc.Y;
            e.Y = rectc.Bottom;

            if (OpenStart)
            {
                s.X = rectc.Left;
            }

            if (OpenEnd)
            {
                e.X = rectc.Right;
            }

            RectangleF rect = base.GetMaxRect(new[] { s, e });

            // A 50-unit margin is added on every side when an Image is set.
            if (Image != null)
            {
                rect.Inflate(50, 50);
            }

            return rect;
        }
        #endregion


        #region Draw
        public override void Draw(Graphics g)
        {
            // Recomputed on each paint, so the levels follow the current control points and axis
            // scaling.
            CalcPoint();

            PointF s = ToPointF(ControlPoints[0]), e = ToPointF(ControlPoints[1]);
            Rectangle rectc = Area.Canvas.Rect;

            if (InMove || isAutoSetAngle || Manager.SelectedObject == this)
            {
                if (s != PointF.Empty && e != PointF.Empty)
                {
                    using (var SelectedPen = LinePen.GetPen())
                    {
                        g.DrawLine(SelectedPen, s.X, rectc.Y, s.X, rectc.Bottom);
                        g.DrawLine(SelectedPen, e.X, rectc.Y, e.X, rectc.Bottom);
                    }
                }
            }

            // The order is reversed when the first level lies lower on screen (larger Y) than the
            // last. In both orders each band takes the colour of the higher-index level: with Y
            // values 100, 150, 200 the band 100–150 uses Pens[1]; with Y values 200, 150, 100 the
            // band 150–200 uses Pens[1].
            bool IsFillReverse = pfStart.Length > 1 && pfStart[0].Y > pfStart[pfStart.Length - 1].Y;

            for (int i = 0; i < pfStart.Length; i++)
            {
                using (Pen p = pens[i].GetPen())
                {
                    g.DrawLine(p, pfStart[i], pfEnd[i]);

                    if (IsFillReverse)
                    {
                        if (i == pfStart.Length - 1)
                        {
                            // The last level has no next level, so no band starts from it.
                            continue;
                        }

                        var FillRect = new RectangleF();
                        FillRect.X = Math.Min(pfStart[i].X, pfEnd[i].X);
                        // In the reversed order the next level is the upper one, so its Y is the
                        // top of the band.
                        FillRect.Y = pfStart[i + 1].Y;
                        FillRect.Width = Math.Abs(pfStart[i + 1].X - pfEnd[i + 1].X);
                        FillRect.Height = Math.Abs(pfStart[i].Y - pfStart[i + 1].Y);

                        Pen p2 = pens[i + 1].GetPen();

                        using (var pb = new SolidBrush(Color.FromArgb(Transparet, p2.Color.R, p2.Color.G, p2.Color.B)))
                        {
                            g.FillRectangle(pb, FillRect);
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            // In this order a band runs from the previous level down to this one,
                            // so the first level starts none.
                            continue;
                        }

                        var FillRect = new RectangleF();
                        FillRect.X = Math.Min(pfStart[i].X, pfEnd[i].X);
                        FillRect.Y = pfStart[i - 1].Y;
                        FillRect.Width = Math.Abs(pfStart[i].X - pfEnd[i].X);
                        FillRect.Height = Math.Abs(pfStart[i - 1].Y - pfStart[i].Y);

                        // The band uses this level's pen colour at the Transparet alpha.
                        using (var pb = new SolidBrush(Color.FromArgb(Transparet, p.Color.R, p.Color.G, p.Color.B)))
                        {
                            g.FillRectangle(pb, FillRect);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
