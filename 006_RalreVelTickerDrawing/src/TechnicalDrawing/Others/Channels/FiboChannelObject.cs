/*
 * Draws a Fibonacci channel from three control points. A base line through points 0 and 1 is
 * copied at each ratio in split, shifted by that ratio times the screen offset from point 0 to
 * point 2. Consecutive copies are joined by translucent fills in the level's pen color, optional
 * rays continue each copy left or right with matching fills, and each level can be labelled with
 * its ratio, its value, or both. The drawn level segments are kept in lines for InObject, which
 * also accepts clicks on the base class highlight. InitFibo supplies the ratios and pens that Draw
 * indexes together.
 */
namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Channels
{
    using System.Collections.Generic;
    using System.Drawing;
    using Common;
    using FontMapper = RalreVel.TickerDrawing.TechnicalDrawing.FontMapper;
    using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

    public class FiboChannelObject : MultiLevelObjectsBase
    {
        /// <summary>
        /// Alpha for the fills between levels; the constructor sets 30.
        /// </summary>
        private int transparet;

        private FontMapper objectFont;

        private bool extendLeft;

        private bool extendRight;

        /// <summary>
        /// When true, labels show each level's ratio as a percentage.
        /// </summary>
        private bool levels;

        /// <summary>
        /// When true, labels show each level's value, computed from the control point values.
        /// </summary>
        private bool price;

        /// <summary>
        /// Level segments from the last Draw, left end first, used for hit testing. Extension rays
        /// are not included.
        /// </summary>
        private List<KeyValuePair<PointF, PointF>> lines;

        public int Transparet
        {
            get
            {
                return this.transparet;
            }

            set
            {
                this.transparet = value;
            }
        }

        public FontMapper ObjectFont
        {
            get
            {
                return this.objectFont;
            }

            set
            {
                this.objectFont = value;
            }
        }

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

        public bool Levels
        {
            get
            {
                return this.levels;
            }

            set
            {
                this.levels = value;
            }
        }

        public bool Price
        {
            get
            {
                return this.price;
            }

            set
            {
                this.price = value;
            }
        }

        /// <summary>
        /// These three properties are fixed at true and have no setter.
        /// </summary>
        public bool HideHorizontalAlignement
        {
            get
            {
                return true;
            }
        }

        public bool HideVerticalAlignement
        {
            get
            {
                return true;
            }
        }

        public bool HideColorChoser
        {
            get
            {
                return true;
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
        /// Leaves split and pens unset, since InitFibo fills them. By default labels show both
        /// ratio and value, with no extension.
        /// </summary>
        public FiboChannelObject()
        {
            this.lines = new List<KeyValuePair<PointF, PointF>>();
            this.ObjectFont = new FontMapper("Arial", 9);
            this.Transparet = 30;
            this.ExtendRight = this.ExtendLeft = false;
            this.Levels = this.Price = true;
        }

        /// <summary>
        /// Sets eleven ratios and eleven pens. Draw uses pens[i] for split[i], so the two arrays
        /// must stay the same length. Levels 9 and 10 share one color.
        /// </summary>
        public void InitFibo()
        {
            this.split = new float[] { 0f, .236f, .382f, .5f, .618f, .764f, 1, 1.618f, 2.618f, 3.618f, 4.236f };
            this.pens = new PenMapper[11];
            this.pens[0] = new PenMapper(ObtaRia.Main.CurrentTheme.ColorPickerControl_Blue, 1);
            this.pens[1] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color40, 1);
            this.pens[2] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color29, 1);
            this.pens[3] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color30, 1);
            this.pens[4] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color56, 1);
            this.pens[5] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color38, 1);
            this.pens[6] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color28, 1);
            this.pens[7] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color50, 1);
            this.pens[8] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color39, 1);
            this.pens[9] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color44, 1);
            this.pens[10] = new PenMapper(ObtaRia.Main.CurrentTheme.ChartDrawings_Color44, 1);
        }

        /// <summary>
        /// Checks the segments from the last Draw with a tolerance of 7, then falls back to the
        /// highlight test.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            foreach (var p in this.lines)
            {
                if (this.InLineSegment(X, Y, p.Key, p.Value, 7))
                {
                    return true;
                }
            }

            return this.IsClickOnHighlight(X, Y);
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            PointF p0 = this.ToPointF(this.ControlPoints[0]);
            PointF p1 = this.ToPointF(this.ControlPoints[1]);
            PointF p2 = this.ToPointF(this.ControlPoints[2]);
            // Draws the base line from point 0 to point 1; level 0 below redraws it with the same
            // pen.
            using (Pen pen = this.pens[0].GetPen())
            {
                g.DrawLine(pen, p0.X, p0.Y, p1.X, p1.Y);
            }

            // Screen offset from point 0 to point 2; every level is the base line moved by a
            // fraction of it.
            float deltaX = p2.X - p0.X;
            float deltaY = p2.Y - p0.Y;
            // A zero offset from point 0 stops drawing after the base line, and lines keeps
            // the previous set.
            if (deltaX == 0 && deltaY == 0)
            {
                return;
            }

            // Offset and start value taken from the control points' Y values, used for the labels
            // rather than screen positions.
            double currentDeltaY = this.ControlPoints[2].Y - this.ControlPoints[0].Y;
            double currentY = this.ControlPoints[0].Y;
            this.lines.Clear();
            // Ends of the previous level's segment and rays, so each iteration can fill the strip
            // between it and the last level.
            PointF p0LastLinePoint = PointF.Empty;
            PointF p1LastLinePoint = PointF.Empty;
            PointF prevRayPoint = PointF.Empty;
            PointF nextRayPoint = PointF.Empty;
            for (int i = 0; i < this.split.Length; i++)
            {
                // Example: p0 (0,100), p1 (100,80) and p2 (0,50) give an offset of (0,-50). Ratio
                // 0.5 moves the line to (0,75)-(100,55), and ratio 1 puts it through point 2.
                float deltaX2 = deltaX * this.split[i];
                float deltaY2 = deltaY * this.split[i];
                PointF currentP0 = new PointF(p0.X + deltaX2, p0.Y + deltaY2);
                PointF currentP1 = new PointF(p1.X + deltaX2, p1.Y + deltaY2);
                using (Pen pen = this.pens[i].GetPen())
                {
                    // The fill color is the level pen's RGB with Transparet as alpha, so each
                    // strip between two levels is tinted with the later level's color.
                    using (SolidBrush solidBrush = new SolidBrush(Color.FromArgb(this.Transparet, this.pens[i].Color.R, this.pens[i].Color.G, this.pens[i].Color.B)))
                    {
                        // Level 0 has no previous level, so fills start at i=1.
                        if (i > 0)
                        {
                            g.FillPolygon(solidBrush, new PointF[] { p0LastLinePoint, p1LastLinePoint, currentP1, currentP0 });
                        }

                        if (this.ExtendLeft)
                        {
                            // The left ray runs 10000 units from the right end past the left end,
                            // and prevRayPoint keeps its far end for the next level's fill.
                            PointF nextRayPoint2 = GraphicsUtil.GetRayAcrossPoints(currentP1, currentP0, 10000);
                            if (i > 0)
                            {
                                g.FillPolygon(solidBrush, new PointF[] { prevRayPoint, p0LastLinePoint, currentP0, nextRayPoint2 });
                            }

                            g.DrawLine(pen, currentP0, nextRayPoint2);
                            prevRayPoint = nextRayPoint2;
                        }

                        if (this.ExtendRight)
                        {
                            // The right ray mirrors this from the left end past the right end,
                            // with its far end kept in nextRayPoint.
                            PointF nextRayPoint2 = GraphicsUtil.GetRayAcrossPoints(currentP0, currentP1, 10000);
                            if (i > 0)
                            {
                                g.FillPolygon(solidBrush, new PointF[] { p1LastLinePoint, nextRayPoint, nextRayPoint2, currentP1 });
                            }

                            g.DrawLine(pen, currentP1, nextRayPoint2);
                            nextRayPoint = nextRayPoint2;
                        }
                    }

                    p0LastLinePoint = currentP0;
                    p1LastLinePoint = currentP1;
                    this.lines.Add(new KeyValuePair<PointF, PointF>(currentP0, currentP1));
                    g.DrawLine(pen, currentP0, currentP1);
                }

                // priceText holds the ratio as a percent and text holds the level's value. For
                // example, point 0 at 100 and point 2 at 110 give 106.18 at ratio 0.618 before
                // formatting.
                string priceText = this.Manager.FormatDouble("0.0000", this.split[i] * 100) + "%";
                string text = string.Format("{0}", this.Manager.FormatDouble(this.Area, (currentY + (this.split[i] * currentDeltaY))));
                string fullText = text + priceText;
                // Each branch measures only the string it draws, then places it so it ends 2 units
                // left of the level's left end, with its bottom 2 units below the line.
                SizeF textSize = this.ObjectFont.Measure(g, fullText);
                if (this.Levels && this.Price)
                {
                    // The label color is the level pen's RGB with the font brush's alpha.
                    using (Brush textBrush = new SolidBrush(
                                Color.FromArgb(
                                    this.ObjectFont.TextBrush.Alpha
                                    , pens[i].Color.R
                                    , pens[i].Color.G
                                    , pens[i].Color.B)))
                    {
                        TextUtils.DrawString(
                            g,
                            fullText,
                            this.ObjectFont.TextFont,
                            textBrush,
                            new PointF(currentP0.X - textSize.Width - 2, currentP0.Y - textSize.Height + 2),
                            false);
                    }
                }
                else if (this.Levels)
                {
                    textSize = this.ObjectFont.Measure(g, priceText);
                    using (Brush textBrush = new SolidBrush(
                                Color.FromArgb(
                                    this.ObjectFont.TextBrush.Alpha
                                    , pens[i].Color.R
                                    , pens[i].Color.G
                                    , pens[i].Color.B)))
                    {
                        TextUtils.DrawString(
                            g,
                            priceText,
                            this.ObjectFont.TextFont,
                            textBrush,
                            new PointF(currentP0.X - textSize.Width - 2, currentP0.Y - textSize.Height + 2),
                            false);
                    }
                }
                else if (this.Price)
                {
                    textSize = this.ObjectFont.Measure(g, text);
                    using (Brush textBrush = new SolidBrush(
                                Color.FromArgb(
                                    this.ObjectFont.TextBrush.Alpha
                                    , pens[i].Color.R
                                    , pens[i].Color.G
                                    , pens[i].Color.B)))
                    {
                        TextUtils.DrawString(
                            g,
                            text,
                            this.ObjectFont.TextFont,
                            textBrush,
                            new PointF(currentP0.X - textSize.Width - 2, currentP0.Y - textSize.Height + 2),
                            false);
                    }
                }
            }
        }
    }
}
