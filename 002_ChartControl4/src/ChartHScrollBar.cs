/*
 * Paints a flat, theme-colored horizontal scroll bar for the chart by making the iGrid scroll bar
 * its own IiGControlPaint painter. The constructor copies colors from ObtaRia.Main.CurrentTheme
 * into private fields and registers the instance as CustomControlPaint. DrawScrollBar is called
 * with a part and its rectangle; it fills the background and passes the thumb and the left and
 * right buttons to private helpers. SetScrollValues copies position and range from a UserControl's
 * horizontal scroll settings. The other interface members draw nothing or return fixed values.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.ControlPaint;

namespace ChartControl4
{
    /// <summary>
    /// The scroll bar is also the painter it draws with, so every painting callback reads this
    /// instance's color fields.
    /// </summary>
    public class ChartHScrollBar : iGHScrollBar, IiGControlPaint
    {
        /// <summary>
        /// These colors are read once in the constructor and nothing in this class reassigns them,
        /// so a later theme change does not reach an existing bar.
        /// </summary>
        private Color buttonArrowColor;
        private Color buttonArrowColorMouseOver;
        private Color buttonBackColor;
        private Color thumbBorderColor;
        private Color thumbLineColor1;
        private Color thumbLineColor2;
        private Color thumbMouseOverColor;
        private Color thumbNormalColor;

        public ChartHScrollBar()
        {
            // owner draw appearance
            Appearance = iGControlPaintAppearance.StyleFlat;
            // Registers this instance as the base control's custom painter, after the flat
            // appearance is selected.
            CustomControlPaint = this;
            buttonArrowColor = ObtaRia.Main.CurrentTheme.ScrollBarArrowColorIdle;
            buttonArrowColorMouseOver = ObtaRia.Main.CurrentTheme.ScrollBarArrowColorHover;
            buttonBackColor = ObtaRia.Main.CurrentTheme.ScrollBarBackColor;
            thumbBorderColor = ObtaRia.Main.CurrentTheme.ScrollBarThumbBorderColor;
            thumbLineColor2 = ObtaRia.Main.CurrentTheme.ScrollBarThumbLineColor2;
            thumbLineColor1 = ObtaRia.Main.CurrentTheme.ScrollBarThumbLineColor1;
            thumbMouseOverColor = ObtaRia.Main.CurrentTheme.ScrollBarThumbColorMouseOver;
            thumbNormalColor = ObtaRia.Main.CurrentTheme.ScrollBarThumbColorIdle;
        }

        // Draw the scroll bar owner draw area
        public void DrawScrollBar(Graphics g, int x, int y, int width, int height, 
            iGScrollBarPart scrollPart, iGControlState controlState)
        {
            // Each part's whole rectangle gets the back color first, so any part the switch has no
            // case for ends up as plain background.
            Rectangle r = new Rectangle(x, y, width, height);
            // Fill the background
            using (SolidBrush brush = new SolidBrush(buttonBackColor))
            {
            g.FillRectangle(brush, r);
            }
            switch (scrollPart)
            {
                case iGScrollBarPart.ThumbHorz:
                    DrawThumb(g, r, controlState);
                    break;
                case iGScrollBarPart.ButtonLeft:
                    DrawArrowLeft(g, r, controlState);
                    break;
                case iGScrollBarPart.ButtonRight:
                    DrawArrowRight(g, r, controlState);
                    break;
            }
        }
        
        // Draw the thumb
        private void DrawThumb(Graphics g, Rectangle thumbRect, iGControlState state)
        {
            float thumbMiddle, radius;
            // Get the thumb color depending on the state
            using (SolidBrush brush = new SolidBrush((state == iGControlState.MouseOver) ? thumbMouseOverColor : thumbNormalColor))
            {
            // The thumb body fills the whole rectangle, in the hover color when the state is
            // MouseOver and in the idle color otherwise.
            g.FillRectangle(brush, thumbRect);
            }
            // Draw decroration lines on the thumb
            thumbMiddle = thumbRect.X + (thumbRect.Width / 2f);
            // Grip bars are half the thumb height. For a thumb at X=10, width 40, height 16,
            // thumbMiddle is 30 and radius is 8. The guard returns after the body fill when the
            // height gives no positive radius.
            radius = thumbRect.Height * 0.5f;
            if (radius <= 0) return;
            // The gradient runs vertically from device y=0 to y=radius, so it is anchored at the
            // origin, not at the thumb. LinearGradientBrush tiles by default, which repeats it
            // every radius pixels down the surface.
            using (LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0),
                new Point(0, (int)radius), thumbLineColor1, thumbLineColor2))
            {
                // Centers the bars vertically: with Y=0 and height 16, thumbTopCenter is 0 + 8 - 4
                // = 4, so each bar spans y=4 to 12.
                float thumbTopCenter = thumbRect.Y + (thumbRect.Height / 2f) - (radius / 2);
                // Three 1-pixel-wide vertical bars sit at thumbMiddle-2, thumbMiddle and
                // thumbMiddle+2 (28, 30 and 32 in the example), with 1-pixel gaps between them.
                g.FillRectangle(brush, new RectangleF(thumbMiddle - 2, thumbTopCenter, 1, radius));
                g.FillRectangle(brush, new RectangleF(thumbMiddle, thumbTopCenter, 1, radius));
                g.FillRectangle(brush, new RectangleF(thumbMiddle + 2, thumbTopCenter, 1, radius));
            }
        }
        
        // Draw the left arrow
        private void DrawArrowLeft(Graphics g, RectangleF rect, iGControlState state)
        {
            // The caller's smoothing mode is saved here and restored at the end, so the
            // anti-aliasing used for the triangle does not carry over to later drawing on the same
            // Graphics.
            SmoothingMode oldSmoothMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Color arrowColor = Color.Empty;
            // Get the arrow color depending on the state
            if (state == iGControlState.MouseOver)
            arrowColor = buttonArrowColorMouseOver;
            else
            arrowColor = buttonArrowColor;
            using (SolidBrush brush = new SolidBrush(arrowColor))
            {
            // The triangle points left: its tip is at 30% of the width and mid-height, and its
            // base lies along 70% of the width from 30% to 70% of the height. A 16x16 button at
            // the origin gives (4.8, 8), (11.2, 4.8) and (11.2, 11.2).
            g.FillPolygon(brush,
                new PointF[] {
                    new PointF(rect.X + (rect.Width * 0.3F), rect.Y + (rect.Height * 0.5F)),
                    new PointF(rect.X + (rect.Width * 0.7F), rect.Y + (rect.Height * 0.3F)),
                    new PointF(rect.X + (rect.Width * 0.7F), rect.Y + (rect.Height * 0.7F))});
            }
            g.SmoothingMode = oldSmoothMode;
        }
        
        // Draw the right arrow
        private void DrawArrowRight(Graphics g, RectangleF rect, iGControlState state)
        {
            // Uses the same save, anti-alias and restore pattern as DrawArrowLeft, with the
            // triangle mirrored.
            SmoothingMode oldSmoothMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Color arrowColor = Color.Empty;
            // Get the arrow color depending on the state
            if (state == iGControlState.MouseOver)
            arrowColor = buttonArrowColorMouseOver;
            else
            arrowColor = buttonArrowColor;
            using (SolidBrush brush = new SolidBrush(arrowColor))
            {
            // The base is at 30% of the width between 30% and 70% of the height, and the tip is at
            // 70% of the width and mid-height. A 16x16 button gives (4.8, 4.8), (4.8, 11.2) and
            // (11.2, 8).
            g.FillPolygon(brush,
                new PointF[] {
                    new PointF(rect.X + (rect.Width * 0.3F), rect.Y + (rect.Height * 0.3F)),
                    new PointF(rect.X + (rect.Width * 0.3F), rect.Y + (rect.Height * 0.7F)),
                    new PointF(rect.X + (rect.Width * 0.7F), rect.Y + (rect.Height * 0.5F))});
            }
            g.SmoothingMode = oldSmoothMode;
        }

        /// <summary>
        /// Passes Value, Maximum, Minimum, LargeChange and SmallChange from cnt.HorizontalScroll to
        /// the inherited five-value SetScrollValues. cnt is dereferenced directly, so it must not
        /// be null.
        /// </summary>
        public void SetScrollValues(UserControl cnt)
        {
            base.SetScrollValues(cnt.HorizontalScroll.Value, cnt.HorizontalScroll.Maximum, cnt.HorizontalScroll.Minimum, cnt.HorizontalScroll.LargeChange, cnt.HorizontalScroll.SmallChange);
        }

        #region IiGControlPaint Members

        /// <summary>
        /// Draws nothing, so custom buttons get no painting from this class even though
        /// SupportedFunctions lists them.
        /// </summary>
        public void DrawScrollBarCustomButton(Graphics g, int x, int y, int width,
            int height, iGControlState controlState)
        {
        }

        public bool OffsetScrollBarCustomButtonImageWhenPressed
        {
            get { return true; }
        }

        /// <summary>
        /// Combines the ScrollBar and ScrollBarCustomButton flags with bitwise OR. The members in
        /// the next region are outside that set.
        /// </summary>
        public iGControlPaintFunctions SupportedFunctions
        {
            get
            {
                return iGControlPaintFunctions.ScrollBar |
                    iGControlPaintFunctions.ScrollBarCustomButton;
            }
        }

        #endregion

        #region IiGControlPaint unused members

        /// <summary>
        /// Every member from here on only satisfies IiGControlPaint: draw methods do nothing, and
        /// size and indent getters return Size.Empty or iGIndent.NotSet.
        /// </summary>
        public void DrawCheckBox(Graphics g, int x, int y, int width, int height,
            CheckState checkState, iGControlState controlState)
        {
        }

        public void DrawComboButton(Graphics g, int x, int y, int width, int height,
            iGControlState controlState)
        {
        }

        public void DrawEllipsisButton(Graphics g, int x, int y, int width,
            int height, iGControlState controlState)
        {
        }

        public void DrawGroupBoxBackground(Graphics g, int x, int y, int width,
            int height, bool rightToLeft)
        {
        }

        public void DrawHeader(Graphics g, int x, int y, int width,
            int height, iGHeaderPart headerPart, iGControlState controlState,
            bool rightToLeft)
        {
        }

        public void DrawRowHdr(Graphics g, int x, int y, int width,
            int height, iGControlState controlState, bool rightToLeft)
        {
        }

        public void DrawSizeBox(Graphics g, int x, int y, int width,
            int height, iGSizeBoxAlign align)
        {
        }

        public void DrawTreeButton(Graphics g, int x, int y, int width,
            int height, bool expanded)
        {
        }

        public Size GetCheckBoxSize()
        {
            return Size.Empty;
        }

        public iGIndent GetHeaderIndent(bool rightToLeft)
        {
            return iGIndent.NotSet;
        }

        public Size GetHeaderSortIconSize()
        {
            return Size.Empty;
        }

        public iGIndent GetRowHdrIndent(bool rightToLeft)
        {
            return iGIndent.NotSet;
        }

        public iGIndent GetScrollBarCustomButtonIndent
        {
            get { return iGIndent.NotSet; }
        }

        public Size GetTreeButtonSize()
        {
            return Size.Empty;
        }

        /// <summary>
        /// Does nothing, so the colors captured in the constructor stay as they were.
        /// </summary>
        public void OnSettingChange() { }

        /// <summary>
        /// These three control colors are fixed values (green, black, yellow), not read from
        /// CurrentTheme as the scroll bar colors are.
        /// </summary>
        public Color ControlsBackColor
        {
            get { return Color.Green; }
        }

        public Color ControlsDisabledForeColor
        {
            get { return Color.Black; }
        }

        public Color ControlsForeColor
        {
            get { return Color.Yellow; }
        }

        #endregion

    }
}
