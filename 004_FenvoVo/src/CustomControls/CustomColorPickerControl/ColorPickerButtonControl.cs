/*
 * Models one color swatch that its owner hit-tests and paints itself; it is not a window control.
 * The owner places it with PrepareRect, forwards mouse positions to HandleMouseMove,
 * HandleMouseClick and HandleMouseLeave, repaints when they report needInvalidate, and calls Draw
 * while painting. The hover and clicked flags are its only input state, and they pick the outer
 * border color; the swatch fill and its inner outline are drawn inset inside that border.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FenvoVo.CustomControls.CustomColorPickerControl
{
    public  class ColorPickerButtonControl
    {
        private Color buttonColor;

        public Color ButtonColor
        {
            get { return buttonColor; }
            set { buttonColor = value; }
        }

        /// <summary>
        /// Inner outline color: the hovered border color only when the swatch color equals the
        /// theme's StyleSettingsToolTip_BackColor, otherwise transparent so that no outline shows.
        /// </summary>
        public Color ColorBorderColor
        {
            get
            {
                if (ButtonColor == ObtaRia.Main.CurrentTheme.StyleSettingsToolTip_BackColor)
                {
                    return HoveredBorderColor;
                }
                return Color.Transparent;
            }
        }
        private Color hoveredBorderColor;

        public Color HoveredBorderColor
        {
            get { return hoveredBorderColor; }
            set { hoveredBorderColor = value; }
        }

        private Color selectedBorderColor;

        public Color SelectedBorderColor
        {
            get { return selectedBorderColor; }
            set { selectedBorderColor = value; }
        }

        /// <summary>
        /// Clicked wins over hover, so a selected swatch keeps its selected border while the mouse
        /// is over it; with neither flag set the outer border is transparent.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                if (IsClicked)
                {
                    return SelectedBorderColor;
                }
                if (IsHover)
                {
                    return HoveredBorderColor;
                }
                return Color.Transparent;
            }
        }

        private bool isClicked;

        public bool IsClicked
        {
            get { return isClicked; }
            set { isClicked = value; }
        }

        private bool isHover;

        public bool IsHover
        {
            get { return isHover; }
            set { isHover = value; }
        }

        private Rectangle rect;

        public Rectangle Rect
        {
            get { return rect; }
            set { rect = value; }
        }

        private int borderWidth;

        public ColorPickerButtonControl()
        {
            borderWidth = 5;
            HoveredBorderColor = ObtaRia.Main.CurrentTheme.ColorPickerButtonControl_Border_Color1;
            SelectedBorderColor = ObtaRia.Main.CurrentTheme.ColorPickerButtonControl_Border_Color2;
            Rect = Rectangle.Empty;
        }

        /// <summary>
        /// Builds the rectangle from location and size, then lets Common.DrawingUtils.rtl adjust it
        /// using the IsArabic flag and parentRect; the stored Rect is what hit testing and drawing
        /// use.
        /// </summary>
        public void PrepareRect(Point location, Size size, Rectangle parentRect)
        {
            Rect = new Rectangle(location, size);
            Rect = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, Rect, parentRect);
        }

        public void HandleMouseLeave()
        {
            IsHover = false;
        }

        /// <summary>
        /// needInvalidate is true only when the hover flag flips, so motion inside the swatch, or
        /// anywhere away from it, asks for no repaint.
        /// </summary>
        public bool HandleMouseMove(Point mouseLocation, out bool needInvalidate)
        {
            bool hovering = Rect.Contains(mouseLocation);
            needInvalidate = (hovering != IsHover);
            IsHover = hovering;

            return IsHover;
        }

        /// <summary>
        /// Both flags become whether the point is inside Rect, so a click elsewhere clears this
        /// swatch's clicked state; needInvalidate reports a change in either flag.
        /// </summary>
        public bool HandleMouseClick(Point mouseLocation, out bool needInvalidate)
        {
            bool hovering = Rect.Contains(mouseLocation);
            needInvalidate = (hovering != IsClicked) || (hovering != IsHover);
            IsClicked = hovering;
            IsHover = hovering;

            return IsClicked;
        }

        public void Draw(Graphics g)
        {
            // The caller's smoothing mode is restored in finally, including on the early return
            // for an empty Rect.
            SmoothingMode saveMode = g.SmoothingMode;

            try
            {
                if (Rect.IsEmpty) return;

                using (GraphicsPath borderPath = Common.DrawingUtils.RoundSpecificRectCorners(Rect, 3, true, true, true, true))
                {
                    using (SolidBrush transparentBrush = new SolidBrush(Color.Transparent))
                    {
                        g.FillPath(transparentBrush, borderPath);
                    }
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    using (Pen p = new Pen(BorderColor, 1.0f))
                    {
                        g.DrawPath(p, borderPath);
                    }
                }
                // The swatch is inset by borderWidth on each side and made square from the width:
                // for a 23-pixel Rect, buttonSize is 23 - 6 = 17, spanning X+3 to X+20 and Y+3 to
                // Y+20.
                borderWidth = 3;
                int buttonSize = Rect.Width - (2 * borderWidth);
                using (GraphicsPath path = Common.DrawingUtils.RoundSpecificRectCorners(new Rectangle(Rect.X + borderWidth, Rect.Y + borderWidth, buttonSize, buttonSize), 3, true, true, true, true))
                {
                    using (Pen p = new Pen(ColorBorderColor))
                    {
                        g.DrawPath(p, path);
                    }
                    using (SolidBrush b = new SolidBrush(ButtonColor))
                    {
                        g.FillPath(b, path);
                    }
                }
            }
            finally
            {
                g.SmoothingMode = saveMode;
            }
        }

        /// <summary>
        /// Clears both flags without asking for a repaint; the owner must invalidate.
        /// </summary>
        public void ResetState()
        {
            IsClicked = false;
            IsHover = false;
        }
    }
}
