/*
 * Draws a filled, outlined circle anchored at one control point, with the drawing's evaluated text
 * centred inside it line by line. Draw evaluates the text, measures it into the inherited textSize
 * field, and only then computes the circle size. InObject and GetMaxRect reuse whatever size the
 * last Draw measured. Before any Draw, textSize is empty, so the circle falls back to the
 * Width-based size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using ObtaRia;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
    public class CircleTextBase : TickerTextBase
    {
        /// <summary>
        /// Minimum circle size in pixels. GetRadiusValue uses half of it once the text-based size
        /// is too small.
        /// </summary>
        int _Width = 0;

        public int Width
        {
            get
            {
                return this._Width;
            }
            set
            {
                this._Width = value;
            }
        }
        public override int ControlPointNum
        {
            get
            {
                return 1;
            }
        }
        public override int InitNum
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// Overrides the base defaults with a 14-point Arial font and a theme-coloured fill at
        /// alpha 100, and starts the minimum Width at 60.
        /// </summary>
        public CircleTextBase()
        {
            this.ControlPoints = new ObjectPoint[ControlPointNum];
            this.ObjectFont = new FontMapper("Arial", 14);
            this.ObjectFont.TextBrush = new BrushMapper(Main.CurrentTheme.ChartDrawings_DefaultColor);
            base.Brush = new BrushMapper(Main.CurrentTheme.ChartDrawings_DefaultColor);
            base.Brush.Alpha = 100;
            this.Width = 60;

        }
        /// <summary>
        /// Hit-tests against the same rectangle Draw fills: its top-left corner is the control
        /// point and both sides equal GetRadiusValue.
        /// </summary>
        public override bool InObject(float X, float Y)
        {
            PointF p = ToPointF(ControlPoints[0]);
            float radius = this.GetRadiusValue();
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(new RectangleF(p, new SizeF(radius, radius)));
                return path.IsVisible(new PointF(X, Y));
            }
        }
        /// <summary>
        /// Covers the circle's rectangle with a 15-pixel margin left and above and a 5-pixel margin
        /// right and below. It grows by 50 on every side when an image is set.
        /// </summary>
        public override RectangleF GetMaxRect()
        {
            PointF p = ToPointF(ControlPoints[0]);
            float radius = this.GetRadiusValue();
            RectangleF maxrect = new RectangleF(new PointF(p.X - 15, p.Y - 15), new SizeF(radius+20, radius + 20));
            if (Image != null)
                maxrect.Inflate(50, 50);
            return maxrect;
        }

        public override void Draw(Graphics g)
        {
            base.Draw(g);
            PointF p = ToPointF(ControlPoints[0]);
            // A brush style of None forces alpha 0, so the fill becomes invisible while the
            // outline is still drawn.
            Color c = Color.FromArgb(Brush.BrushStyle == BrushMapperStyle.None ? 0 : Brush.Alpha, Brush.Color.R, Brush.Color.G, Brush.Color.B);
            string text = this.GetEvalutedText(ControlPoints[0], false);
            // Must run before GetRadiusValue, because the radius is derived from the size measured
            // here.
            this.UpdateTextSize(text);
            float radius = this.GetRadiusValue();
            RectangleF ellipse = new RectangleF(p.X, p.Y, radius, radius);
            using (SolidBrush b = new SolidBrush(c))
            {
                g.FillEllipse(b, ellipse);
            }
            using (Pen pen = LinePen.GetPen())
            {
                g.DrawEllipse(pen, ellipse);
            }
            // Splits lines on "@@@" as well as on CRLF and LF. n is one more than the line count,
            // and each line's offset is (int)radius / n * i using integer division. For example,
            // radius 40 with two lines gives n=3, 40/3=13, and offsets 0 and 13.
            string[] textsplit = text.Split(new string[] { "@@@", "\r\n", "\n" }, StringSplitOptions.None);
            int n = textsplit.Length + 1;
            for (int i = 0; i < textsplit.Length; i++)
            {
                GraphicsUtil.DrawCenteredText(g, this.ObjectFont.TextFont, Rectangle.Round(ellipse), textsplit[i], this.ObjectFont.TextBrush.GetBrush(), n, (int)radius / n * i);
            }
        }

        /// <summary>
        /// Measures the text as a GraphicsPath at the origin with typographic formatting and stores
        /// the rounded bounds size in textSize.
        /// </summary>
        protected void UpdateTextSize(string text)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddString(text, this.ObjectFont.TextFont.FontFamily, (int)this.ObjectFont.TextFont.Style, (float)this.ObjectFont.TextFont.Size, new Point(0, 0), StringFormat.GenericTypographic);
                this.textSize = Rectangle.Round(path.GetBounds()).Size;
            }
        }

        /// <summary>
        /// The result is twice the larger text dimension, unless doubling it stays below Width, in
        /// which case it becomes Width / 2 (integer division). For example, text 20x10 gives 40 and
        /// keeps it because 80 is not below 60. Text 10x8 gives 20, and since 40 is below 60 it
        /// becomes 30; empty text also yields 30.
        /// </summary>
        protected float GetRadiusValue()
        {
            float radius = Math.Max(this.textSize.Width, this.textSize.Height) * 2;
            if (radius * 2 < this.Width)
            {
                radius = this.Width / 2;
            }
            return radius;
        }
    }
}
