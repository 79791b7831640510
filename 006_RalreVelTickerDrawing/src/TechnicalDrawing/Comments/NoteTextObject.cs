/*
 * Draws an anchored chart note: a themed SVG icon placed just above the first control point, plus
 * a text balloon that is painted only while the note is hovered, moved or selected. Draw rebuilds
 * the icon bitmap and resets notePath. DrawNote then sizes the balloon from the measured text,
 * CalcaulteNoteArea fits it inside the plot area, and CreateNoteBalloon builds its outline with a
 * tail toward the anchor. InObject and GetMaxRect both read notePath, so they reflect only what
 * the latest Draw laid out.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Common;
using Svg;
using RalreVel.TickerDrawing.TechnicalDrawing.SVG;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Comments
{
    #region NoteText

    public class NoteTextObject : TextAreaObject
    {
        #region Class Members

        private SvgDocument onChartIcon;
        /// <summary>
        /// Bitmap re-rendered from onChartIcon on every Draw; InObject and the layout code read its
        /// size, so it stays null until the first Draw.
        /// </summary>
        private Image svgIcon;

        /// <summary>
        /// Union of padded icon and balloon rectangles, reset at the start of each Draw.
        /// </summary>
        private GraphicsPath notePath;
        private bool isInNote;

        #endregion Class Members


        #region Constructor, Init

        public NoteTextObject()
        {
            notePath = new GraphicsPath();

            // The icon is parsed once from the current theme's bytes; later Draw calls only
            // re-render it.
            MemoryStream ms = new MemoryStream(ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Annotations_AnchordNote_OnChartIcon);
            onChartIcon = SvgDocument.Open<SvgDocument>(ms);
            ms.Close();

            LinePen.Width = 1;
            LinePen.Color = ObtaRia.Main.CurrentTheme.MainMenu_ToolTip_BorderColor;
            Brush = new BrushMapper(ObtaRia.Main.CurrentTheme.MainMenu_ToolTip_BackColor);
            // Alpha 255 makes the balloon fill fully opaque.
            Brush.Alpha = 255;

            ObjectFont.TextBrush = new BrushMapper(ObtaRia.Main.CurrentTheme.MainMenu_ToolTip_ForeColor);
        }

        #endregion Constructor, Init

        #region Drawing

        public override bool InObject(float X, float Y)
        {
            isInNote = false;
            // The bounds test covers both icon and balloon, but only a point inside the icon's own
            // rectangle counts as a hit, so the balloon area alone does not report the note as
            // hit.
            if (notePath.GetBounds().Contains(X, Y))
            {
                PointF noteAnchor = ToPointF(ControlPoints[0]);
                RectangleF svgRect = new RectangleF(noteAnchor.X - svgIcon.Width / 2, noteAnchor.Y - svgIcon.Height, svgIcon.Width, svgIcon.Height);

                isInNote = svgRect.Contains(X, Y);
            }

            return isInNote;
        }

        /// <summary>
        /// מחזירה ריבוע מרבי שבו ניתן לצייר את האובייקט
        /// </summary>
        /// <returns></returns>
        public override RectangleF GetMaxRect()
        {
            // Bounds of everything the last Draw added to notePath, including the balloon even
            // when it was not painted, padded by 10 on each side.
            RectangleF r = notePath.GetBounds();
            r.Inflate(10, 10);

            return r;
        }

        private PointF[] CreateNoteBalloon(float px, float py, float x, float y, float h, float w, float tailLength, bool above)
        {
            // Centres a tail of tailLength under px, then clamps it inside the box edges. Example:
            // px=50, x=0, w=40, tailLength=10 gives tail1=45 and tail2=55, which is past 40, so
            // tail1=29, tail2=39 and the tip sits at 34.
            float tail1 = px - tailLength / 2;
            if (tail1 < x)
                tail1 = x + 1;

            float tail2 = tail1 + tailLength;
            if (tail2 > x + w)
            {
                tail1 = x + w - tailLength - 1;
                tail2 = tail1 + tailLength;
            }

            float tail = tail1 + tailLength / 2;

            PointF[] poly = null;
            // Above: the tail leaves the bottom edge and points down toward the anchor; otherwise
            // it leaves the top edge and points up.
            if (above)
                poly = new[] { new PointF(x, y), new PointF(x, y + h), 
                                             new PointF(tail1, y + h), new PointF(tail, y + h + tailLength), new PointF(tail2, y + h), 
                                             new PointF(x + w, y + h), new PointF(x + w, y)};
            else
                poly = new[] { new PointF(x, y), new PointF(x, y + h), 
                                             new PointF(x + w, y + h), new PointF(x + w, y), 
                                             new PointF(tail2, y), new PointF(tail, y - tailLength), new PointF(tail1, y)};

            return poly;
        }

        private DictionaryEntry CalcaulteNoteArea(float px, float py, float w, float h)
        {
            float dist = 10;

            // Starts centred on px, above the icon with a 10-pixel gap plus 5. Example: py=200,
            // icon height 20, h=30 gives a top of 135.
            var baloonRect = new RectangleF(px - w / 2, py - svgIcon.Height - dist - h - 5, w, h);
            float x = baloonRect.X;
            float y = baloonRect.Y;
            w = baloonRect.Width;
            h = baloonRect.Height;
            bool above = true;

            if (x < 0)
                x = 0;

            float axisWidth = 0;
            if (Area.AxisY.Visible)
                axisWidth = Area.AxisY.Width;
            // The right limit is the plot's right edge, minus the Y axis width when that axis is
            // visible.
            float areaWidth = Area.Rect.X + Area.Rect.Width - axisWidth;

            if (x + w >= areaWidth)
                x = areaWidth - w - 5;

            // Too close to the top: the balloon flips below the anchor and its tail points up;
            // otherwise it is only pulled up if it would cross the bottom.
            if (y < Area.Rect.Y + 10)
            {
                y = py + dist + 5;
                above = false;
            }
            else if (y + h + dist + 5 >= Area.Rect.Y + Area.Rect.Height)
                y = Area.Rect.Y + Area.Rect.Height - dist - h - 10;

            baloonRect = new RectangleF(x, y, w, h);
            PointF[] poly = CreateNoteBalloon(px, py, x, y, h, w, dist, above);

            // Key holds the balloon rectangle, Value its outline polygon.
            return new DictionaryEntry(baloonRect, poly);
        }

        private void DrawNote(Graphics g, bool draw)
        {
            string text = GetEvalutedText(ControlPoints[0], DrawTextVerticaly);
            PointF notePoint = ToPointF(ControlPoints[0]);

            SizeF strSize = ObjectFont.Measure(g, text);
            float w = Math.Max(strSize.Width + 20, svgIcon.Width);
            // Both the width and the height are at least the icon's width.
            float h = Math.Max(strSize.Height + 10, svgIcon.Width);

            DictionaryEntry all = CalcaulteNoteArea(notePoint.X, notePoint.Y, w, h);
            RectangleF baloonRect = (RectangleF)all.Key;
            PointF[] poly = (PointF[])all.Value;

            if (draw)
            {
                g.FillPolygon(Brush.GetBrush(), poly);

                g.DrawPolygon(LinePen.GetPen(), poly);

                RectangleF textRect = baloonRect;
                ObjectFont.DrawString(text, g, textRect);
            }

            // Added to notePath even when not painted, so the hit bounds and the max rect always
            // include the balloon's space.
            baloonRect.Inflate(20, 20);
            notePath.AddRectangle(baloonRect);
        }

        public override void Draw(Graphics g)
        {
            InitDraw(g);

            notePath.Reset();
            if (svgIcon != null)
                svgIcon.Dispose();
            // The previous bitmap is disposed and a new one sized from the SVG is made, with three
            // extra rows of height.
            svgIcon = new Bitmap((int)onChartIcon.Width, (int)onChartIcon.Height + 3);

            ISvgRenderer srenderer = SvgRenderer.FromImage(svgIcon);
            // Recolours the SVG elements with the current pen colour and brush before rendering.
            foreach (SvgElement child in onChartIcon.Children)
                SvgObject.CheckElement(child, LinePen.Color, Brush);
            onChartIcon.Draw(srenderer);
            srenderer.Dispose();

            PointF notePoint = ToPointF(ControlPoints[0]);

            // The icon is centred horizontally on the anchor, with its bottom 4 pixels above it.
            RectangleF svgRect = new RectangleF(notePoint.X - svgIcon.Width / 2, notePoint.Y - svgIcon.Height - 4, svgIcon.Width, svgIcon.Height);
            g.DrawImageUnscaledAndClipped(svgIcon, Rectangle.Round(svgRect));
            svgRect.Inflate(10, 10);
            notePath.AddRectangle(svgRect);

            // The balloon is painted only while hovered, being moved or selected; its area is
            // recorded in notePath either way.
            DrawNote(g, (InHover || InMove || Manager.SelectedObject == this));
        }

        #endregion Drawing
    }

    #endregion NoteText
}
