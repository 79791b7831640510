/*
 * Draws a round button as a radial gradient from the background colour at the centre to the border
 * colour at the rim, then outline, image and text, all rotated and scaled about the circle's
 * centre. The subclass also holds a click flag, which `Draw` reads to keep the text fully opaque,
 * plus strategy action info and a rectangle set by whoever creates the button. Opacity comes from
 * `Alpha`, or `HoverAlpha` while hovered or focused, scaled into 0–255: an alpha of 0.5 gives
 * `(int)(255 * 0.5)` = 127.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ChartControl4.GaldaTix;
using TickerChartLib.TickerForm;
using TickerChartLive.Services.BackTesting;

namespace TickerChartLive.Views.Controls.BackTesting.ChartAnnotations
{

    public class ExCircularButton : CircularButton
    {

        /// <summary>
        /// Only read in `Draw`: when true the text is painted at full opacity (255) whatever the
        /// hover or idle alpha is.
        /// </summary>
        private bool _isClicked;
        private cls_StrategyAction_Info _info;
        private Rectangle _actionRectangle;

        public ExCircularButton(ChartWinControl owner)
            : base(owner)
        {
        }


        public ExCircularButton(ChartWinControl owner, CircularButton parent)
            : base(owner, parent)
        {
        }


        public bool IsClicked
        {
            get
            {
                return _isClicked;
            }
            set
            {
                _isClicked = value;
            }
        }

        public cls_StrategyAction_Info ActionInfo
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
            }
        }

        public Rectangle ActionRect
        {
            get
            {
                return _actionRectangle;
            }
            set
            {
                _actionRectangle = value;
            }
        }


        public override void Draw(Graphics g)
        {
            if (!Visible) return;

            double alpha = Alpha;
            if (_focused || _hoverd)
                alpha = HoverAlpha;
            DrawOptions(g);
            GraphicsPath path = new GraphicsPath();
            try
            {
                path.AddArc(ClientRect.X, ClientRect.Y, ClientRect.Width, ClientRect.Height, 0, 360);
                PathGradientBrush brush = new PathGradientBrush(path);
                try
                {
                    brush.CenterColor = Color.FromArgb((int)(255 * alpha), BackColor);

                    // With a border width below 1 the rim colour is transparent, so the fill fades
                    // out towards the edge instead of blending into a border colour.
                    Color c = (BorderWidth >= 1) ? Color.FromArgb((int)(255 * alpha), BorderColor) : Color.Transparent;
                    brush.SurroundColors = new[] { c };

                    var centerX = ClientRect.X + ClientRect.Width /2;
                    var centerY = ClientRect.Y + ClientRect.Height / 2;

                    // With `Prepend`, the later calls act on points first: a point is moved by
                    // minus the centre, scaled, rotated, then moved back. The rotation and scale
                    // therefore pivot on the circle's centre, not on the graphics origin.
                    g.TranslateTransform(centerX, centerY);
                    g.RotateTransform(Rotation, MatrixOrder.Prepend);
                    g.ScaleTransform(Scale, Scale, MatrixOrder.Prepend);
                    g.TranslateTransform(-centerX, -centerY);


                    g.FillPath(brush, path);

                    // The pen is created even for a zero width, but the outline is stroked only
                    // when the width is positive.
                    Pen p = new Pen(Color.FromArgb((int)(255 * alpha), BorderColor), BorderWidth);
                    try
                    {
                        if (BorderWidth > 0) g.DrawPath(p, path);
                    }
                    finally
                    {
                        if (p != null) p.Dispose();
                    }
                    if (!string.IsNullOrEmpty(Text))
                    {
                        // When there is text, the image is drawn first so the text lands on top of
                        // it; without text the `else` branch draws the image alone.
                        if (Image != null)
                            g.DrawImageUnscaledAndClipped(Image, Rectangle.Round(imgRect));

                        RectangleF textRect = new RectangleF(ClientRect.X, ClientRect.Y, ClientRect.Width, ClientRect.Height);
                        SolidBrush textBrush = new SolidBrush(Color.FromArgb((int)(255 * ((IsClicked) ? 1 : alpha)), ForeColor));
                        try
                        {
                            g.DrawString(Text, Font, textBrush, textRect, Format());
                        }
                        finally
                        {
                            if (textBrush != null) textBrush.Dispose();
                        }
                    }
                    else if (Image != null)
                        g.DrawImageUnscaledAndClipped(Image, Rectangle.Round(imgRect));

                    // Puts the world transform back to identity so the rotation and scale do not
                    // carry over to whatever is drawn on `g` next.
                    g.ResetTransform();
                }
                finally
                {
                    if (brush != null) brush.Dispose();
                }
            }
            finally
            {
                if (path != null) path.Dispose();
            }
        }
    }
}
