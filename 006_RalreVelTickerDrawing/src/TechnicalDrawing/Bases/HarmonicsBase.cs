/*
 * Supplies shared helpers for harmonic pattern drawings: a font, a line pen, a thick measurement
 * pen, and a family of DrawText overloads. Every overload positions a rectangle from points and
 * text size, then funnels into the colour-based DrawText, which draws a boxed label.
 * DrawPercentage computes a ratio from three control points' Y values and labels it at the
 * midpoint of two screen points. Draw enforces a minimum font size before a subclass paints its
 * labels.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Common;
using ObtaRia;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    public class HarmonicsBase : BaseObject
    {
        /// <summary>
        /// Pen seven pixels wide in a theme colour, created once in the constructor and kept for
        /// the object's lifetime.
        /// </summary>
        protected Pen MeasurementPen;

        private FontMapper _ObjectFont = null;

        private PenMapper _LinePen = null;

        public FontMapper ObjectFont
        {
            get
            {
                return (_ObjectFont);
            }
            set
            {
                this._ObjectFont = value;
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

        /// <summary>
        /// The label font comes from the theme's small non-resizable font. Its text brush gets two
        /// theme colours, background and label background, for FontMapper to use when rendering.
        /// </summary>
        public HarmonicsBase()
        {
            

            this.MeasurementPen = new Pen(Main.CurrentTheme.ChartDrawings_Color1, 7);
            this.ControlPoints = new ObjectPoint[ControlPointNum];
            ObjectFont = new FontMapper(Main.CurrentTheme.SmallFont.NonResizableFont);
            ObjectFont.TextBrush.Color = Main.CurrentTheme.ChartDrawings_BackgroundColor;
            ObjectFont.TextBrush.Color2 = Main.CurrentTheme.ChartDrawings_Harmonics_LabelBackColor;

            LinePen = new PenMapper(Main.CurrentTheme.ColorPickerControl_Blue, 1);
        }
        /// <summary>
        /// Resets the object to a single initial point and a fresh, empty control-point array sized
        /// by ControlPointNum.
        /// </summary>
        public virtual void InitPattern()
        {
            this.InitPoints = new PointF[] { new PointF(1, 1) };
            this.ControlPoints = new ObjectPoint[ControlPointNum];
        }

        /// <summary>
        /// Returns an empty rectangle while Area is null, so callers get no bounds instead of an
        /// exception.
        /// </summary>
        public override RectangleF GetMaxRect()
        {
            if (this.Area == null)
            {
                return (RectangleF.Empty);
            }
            else
            {
                return ((RectangleF)this.Area.Rect);
            }
        }


        /// <summary>
        /// Shifts the box 5 pixels right and 5 up and enlarges it by 2. It outlines and fills the
        /// box in the same colour, then draws the text inside through ObjectFont.
        /// </summary>
        public virtual void DrawText(Graphics g, string txt, RectangleF rec, Color c, bool drx = false)
        {
            using (Brush brush = new SolidBrush(c))
            {
                Rectangle rect = Rectangle.Round(new RectangleF(rec.X + 5, rec.Y - 5, rec.Width + 2, rec.Height + 2));
                using (Pen p = new Pen(c))
                {
                    g.DrawRectangle(p, rect);
                }
                g.FillRectangle(brush, rect);
                ObjectFont.DrawString(txt, g, rect);
            }
        }
        public virtual void DrawText(Graphics g, string txt, RectangleF rect, BrushMapper brush)
        {
            this.DrawText(g, txt, rect, brush.Color);
        }

        /// <summary>
        /// Centres the label horizontally on p and places its bottom edge on p.Y, so the label sits
        /// just above the point.
        /// </summary>
        public virtual void DrawText(Graphics g, string txt, PointF p, BrushMapper brush)
        {
            SizeF size = ObjectFont.Measure(g, txt);
            RectangleF rec = new RectangleF(p.X - size.Width / 2, p.Y - size.Height, size.Width, size.Height);
            this.DrawText(g, txt, rec, brush.Color);
        }
        /// <summary>
        /// Formats the value with Manager.FormatDouble and centres the label on the midpoint of p1
        /// and p2. For example, p1 (0,0), p2 (100,40) and a 30x10 label give a rectangle at
        /// (35,15).
        /// </summary>
        public void DrawText(Graphics g, double value, PointF p1, PointF p2, BrushMapper brush)
        {
            string txt = Manager.FormatDouble("YX8U5KlH3vYr2GJkDHF9oIl7IeL92XrFK2UZcpyGqUEfyAsXDWVLkNoQ41H6JIPncJrJwBdi2yKzqooJxOtmhZ15bbv7FT9svheObg==eDqq2VbEuBRBh7uUVXCTBQ==", value);
            SizeF size = ObjectFont.Measure(g, txt);
            float w = size.Width;
            float h = size.Height;
            float textX = p1.X + (p2.X - p1.X) / 2 - w / 2;
            float textY = p1.Y + (p2.Y - p1.Y) / 2 - h / 2;
            RectangleF rec = new RectangleF(textX, textY, w, h);
            this.DrawText(g, txt, rec, brush.Color,true);
        }

        public void DrawText(Graphics g, double value, PointF p1, PointF p2, Color c)
        {
            string txt = Manager.FormatDouble("5VMf0yINx2toXUVmct44Ml181wVJSO6TzrBv+GYFLkwJ4/Q6IXSc1goP6OBM3dKVnE6b13Y3M9YzC3Qe2Q/8qbzRq413/YbY/HiOO30mGfc==/xT7jRDgtFxrPafViKHkFXA==", value);
            SizeF size = ObjectFont.Measure(g, txt);
            float w = size.Width;
            float h = size.Height;
            float textX = p1.X + (p2.X - p1.X) / 2 - w / 2;
            float textY = p1.Y + (p2.Y - p1.Y) / 2 - h / 2;
            RectangleF rec = new RectangleF(textX, textY, w, h);
            this.DrawText(g, txt, rec, c,true);
        }

        /// <summary>
        /// When p is above acc on screen (smaller Y), the label goes directly above p. Otherwise
        /// its top sits one text height below p, leaving a gap. The label is centred horizontally
        /// on p.
        /// </summary>
        public void DrawText(Graphics g, string txt, PointF p, PointF acc, BrushMapper brush)
        {
            SizeF size = ObjectFont.Measure(g, txt);
            RectangleF rec;
            if (p.Y < acc.Y)
            {
                rec = new RectangleF(p.X - size.Width / 2, p.Y - size.Height, size.Width, size.Height);
            }
            else
            {
                rec = new RectangleF(p.X - size.Width / 2, p.Y + size.Height, size.Width, size.Height);
            }
            this.DrawText(g, txt, rec, brush.Color);
        }


        /// <summary>
        /// Uses the same above/below choice as the BrushMapper overload, but the label's right edge
        /// is aligned to p.X instead of being centred.
        /// </summary>
        public void DrawText(Graphics g, string txt, PointF p, PointF acc, Color c)
        {
            SizeF size = ObjectFont.Measure(g, txt);
            RectangleF rec;
            if (p.Y < acc.Y)
            {
                rec = new RectangleF(p.X - size.Width, p.Y - size.Height, size.Width, size.Height);
            }
            else
            {
                rec = new RectangleF(p.X - size.Width, p.Y + size.Height, size.Width, size.Height);
            }
            this.DrawText(g, txt, rec, c);
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            // Fonts smaller than the theme's small font are replaced with a copy at that size,
            // keeping the family, style, unit and GDI settings. Larger fonts are left unchanged.
            if (ObjectFont.TextFont.Size < ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont.Size)
            {
                this.ObjectFont.TextFont = new Font(this.ObjectFont.TextFont.FontFamily, ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont.Size, this.ObjectFont.TextFont.Style, this.ObjectFont.TextFont.Unit, this.ObjectFont.TextFont.GdiCharSet, this.ObjectFont.TextFont.GdiVerticalFont);
            }
        }

        /// <summary>
        /// Does nothing when Percentages is false. Otherwise it labels the ratio from
        /// CalculatePercentage at the midpoint of pf1 and pf2.
        /// </summary>
        public void DrawPercentage(Graphics g, ObjectPoint p1, ObjectPoint p2, ObjectPoint p3, PointF pf1, PointF pf2, BrushMapper brush,bool Percentages)
        {
            if (Percentages == false)
            {
                return;
            }
            this.DrawText(g, this.CalculatePercentage(p1, p2, p3), pf1, pf2, brush);
        }

        public void DrawPercentage(Graphics g, ObjectPoint p1, ObjectPoint p2, ObjectPoint p3, PointF pf1, PointF pf2, Color c, bool Percentages)
        {
            if (Percentages == false)
            {
                return;
            }
            this.DrawText(g, this.CalculatePercentage(p1, p2, p3), pf1, pf2, c);
        }

        /// <summary>
        /// Computes |(p2.Y - p3.Y) / (p2.Y - p1.Y)| rounded to 3 places by
        /// Manager.RoundAccordingToMarket. For example, Y values 100, 120 and 110 give 10/20 = 0.5.
        /// Any exception from the rounding call yields 0.
        /// </summary>
        private double CalculatePercentage(ObjectPoint p1, ObjectPoint p2, ObjectPoint p3)
        {
            double d = p2.Y - p1.Y;
            double f = p2.Y - p3.Y;
            try
            {
                return Math.Abs(Manager.RoundAccordingToMarket(f / d, 3));
            }
            catch
            {
               return 0;
            }
        }
    }
}
