/*
 * Lays out and paints a company name followed by a row of annotation icons onto a caller's
 * Graphics, without being a WinForms control. The constructor wraps each of the company's
 * annotations in an AnnotationDrawableItem. Prepare then measures the text and fixes Bound, and
 * Draw places the text and icons inside Bound and stores each icon's rectangle.
 * GetCompanyHoveredAnnotation hit-tests those stored rectangles, so it reflects the most recent
 * Draw.
 */
using Common;
using Common.Market;
using System.Collections.Generic;
using System.Drawing;
namespace FenvoVo.CustomControls.DrawnControls
{
    public class DrawnComapnyWithAnnotationsLableControl
    {
        private Color foreColor;

        private Font font;

        private string text;

        private Rectangle bound;

        private CompanyRowInfo curCompany;

        private List<AnnotationDrawableItem> annotationsDrawableItemList;

        /// <summary>
        /// The measured text width and the total icon width from the last Prepare; Draw uses
        /// annotationsWidth to split Bound.
        /// </summary>
        private int annotationTextWidth;

        private int annotationsWidth;

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public Rectangle Bound
        {
            get { return bound; }
            private set { bound = value; }
        }

        public DrawnComapnyWithAnnotationsLableControl(CompanyRowInfo curCompany)
        {
            this.curCompany = curCompany;
            this.annotationsDrawableItemList = new List<AnnotationDrawableItem>();
            foreach (var annotation in this.curCompany.CompanyAnnotations)
            {
                this.annotationsDrawableItemList.Add(new AnnotationDrawableItem(annotation));
            }
        }

        /// <summary>
        /// Text and Font must be set first. The width becomes the measured text width plus the icon
        /// widths plus 10, capped at maxWidth, and the height is the measured text height. For
        /// example, text 50 wide with two 16-pixel icons gives 50+32+10=92, so the width is 92 for
        /// maxWidth 200 and 80 for maxWidth 80.
        /// </summary>
        public void Prepare(Graphics g, Rectangle parentRect, Point location, int maxWidth)
        {
            this.annotationTextWidth = 0;
            this.annotationsWidth = 0;
            StringFormat format = null;
            if (GlobalFlags.IsArabic)
            {
                format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DEFAULT, StringAlignment.Near, StringAlignment.Center,
                    StringFormatFlags.DirectionRightToLeft);
            }
            else
            {
                format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DEFAULT, StringAlignment.Near, StringAlignment.Center);
            }

            var size = g.MeasureString(this.Text, this.Font, maxWidth, format);
            int textWidth = (int)System.Math.Ceiling(size.Width);
            int textHeight = (int)System.Math.Ceiling(size.Height);

            this.annotationTextWidth = textWidth;

            foreach (var annotation in this.annotationsDrawableItemList)
            {
                this.annotationsWidth += annotation.AnnotationInfo.Icon.Width;
            }

            this.annotationsWidth += 10;

            var newWidth = this.annotationTextWidth + this.annotationsWidth;

            maxWidth = System.Math.Min(maxWidth, newWidth);

            this.Bound = new Rectangle(location.X, location.Y, maxWidth, textHeight);
            // For right-to-left the rectangle is mirrored inside parentRect, so location is given
            // in left-to-right terms.
            this.Bound = DrawingUtils.rtl(GlobalFlags.IsArabic, this.Bound, parentRect);
        }

        public void Draw(Graphics g)
        {
            StringFormat format = null;
            if (GlobalFlags.IsArabic)
            {
                format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DEFAULT, StringAlignment.Near, StringAlignment.Center,
                    StringFormatFlags.DirectionRightToLeft | StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit);
            }
            else
            {
                format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DEFAULT, StringAlignment.Near,
                    StringAlignment.Center, StringFormatFlags.FitBlackBox | StringFormatFlags.LineLimit);
            }
            // The text gets Bound's width minus annotationsWidth, and the icons start after it, 5
            // pixels further in left-to-right. In the 92-wide example at X=0 the text spans 0 to
            // 50 and the icons sit at 55 and 71. When capped to 80, the text box shrinks to 38 and
            // the icons move to 43 and 59.
            int w = this.Bound.X;
            Rectangle textRect = new Rectangle(w, this.Bound.Y, this.Bound.Width - this.annotationsWidth, this.Bound.Height);
            w += textRect.Width;
            w += GlobalFlags.IsArabic ? 0 : 5;
            // Empty text is skipped, but the icons are still positioned and drawn.
            if (!string.IsNullOrEmpty(this.Text))
            {
                textRect = DrawingUtils.rtl(GlobalFlags.IsArabic, textRect, this.Bound);

                using (var foreBrush = new SolidBrush(this.ForeColor))
                {
                    TextUtils.DrawString(g, this.Text, this.Font, foreBrush, textRect, format, false);
                }
            }

            for (int i = 0; i <= this.annotationsDrawableItemList.Count - 1; i++)
            {
                this.annotationsDrawableItemList[i].Bounds = new Rectangle(w, this.Bound.Y, this.annotationsDrawableItemList[i].AnnotationInfo.Icon.Width,
                    this.annotationsDrawableItemList[i].AnnotationInfo.Icon.Height);
                w += this.annotationsDrawableItemList[i].Bounds.Width;
                // Each icon rectangle is laid out left to right and then mirrored within Bound for
                // right-to-left, and the hover test uses the mirrored rectangle.
                this.annotationsDrawableItemList[i].Bounds = DrawingUtils.rtl(GlobalFlags.IsArabic, this.annotationsDrawableItemList[i].Bounds, this.Bound);

                g.DrawImageUnscaledAndClipped(this.annotationsDrawableItemList[i].AnnotationInfo.Icon, this.annotationsDrawableItemList[i].Bounds);
            }
        }

        /// <summary>
        /// Returns the first icon whose last drawn rectangle contains the point, or null if none
        /// does. The point must use the same coordinates as Bound.
        /// </summary>
        public AnnotationDrawableItem GetCompanyHoveredAnnotation(Point mouseLocation)
        {
            for (int i = 0; i <= this.annotationsDrawableItemList.Count - 1; i++)
            {
                if (this.annotationsDrawableItemList[i].Bounds.Contains(mouseLocation))
                {
                    return this.annotationsDrawableItemList[i];
                }
            }

            return null;
        }
    }
}
