using System;
using System.Collections.Generic;
using System.Drawing;

namespace FenvoVo.TickerChartTextBox
{
    /// <summary>
    /// Draws a span of styled text; the text box calls Draw for each run of characters carrying the style.
    /// </summary>
    public abstract class Style : IDisposable
    {
        /// <summary>
        /// position is the top-left point of the range's first character on the control.
        /// </summary>
        public abstract void Draw(Graphics gr, Point position, Range range);

        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// Colours and fonts the text of a range.
    /// </summary>
    public class TextStyle : Style
    {
        public Brush ForeBrush { get; set; }
        public Brush BackgroundBrush { get; set; }
        public FontStyle FontStyle { get; set; }
        protected StringFormat stringFormat;

        public TextStyle(Brush foreBrush, Brush backgroundBrush, FontStyle fontStyle)
        {
            ForeBrush = foreBrush;
            BackgroundBrush = backgroundBrush;
            FontStyle = fontStyle;
            stringFormat = new StringFormat(StringFormatFlags.MeasureTrailingSpaces);
        }

        public override void Draw(Graphics gr, Point position, Range range)
        {
            string text = range.Text;
            if (BackgroundBrush != null)
            {
                gr.FillRectangle(BackgroundBrush, position.X, position.Y, text.Length * range.tb.CharWidth, range.tb.CharHeight);
            }
            // Each character is drawn in its own cell, so the text keeps to the box's char grid
            // whatever the font's own widths are.
            using (Font f = new Font(range.tb.Font, FontStyle))
            {
                for (int i = 0; i < text.Length; i++)
                {
                    string character = text[i].ToString();
                    SizeF size = gr.MeasureString(character, f, int.MaxValue, stringFormat);
                    PointF xy = CalculateXY(new Point(position.X + i * range.tb.CharWidth, position.Y), range);
                    RectangleF rect = CalculateTextRectangle(range, xy.X, xy.Y, size);
                    DrawClassicMode(gr, character, f, rect);
                }
            }
        }

        /// <summary>
        /// Where the text starts; the drawn glyphs begin a third of a char to the left of the cell.
        /// </summary>
        protected virtual PointF CalculateXY(Point position, Range range)
        {
            return new PointF(position.X - range.tb.CharWidth / 3, position.Y + range.tb.LineInterval / 2);
        }

        protected virtual RectangleF CalculateTextRectangle(Range range, float x, float y, SizeF strSize)
        {
            return new RectangleF(x, y, strSize.Width, strSize.Height);
        }

        protected virtual void DrawClassicMode(Graphics gr, string tmpText, Font f, RectangleF rect)
        {
            gr.DrawString(tmpText, f, ForeBrush ?? Brushes.Black, rect, stringFormat);
        }

        public override void Dispose()
        {
            stringFormat.Dispose();
        }
    }

    /// <summary>
    /// Underlines a range with a wavy line, as for errors.
    /// </summary>
    public class WavyLineStyle : Style
    {
        private Pen Pen { get; set; }

        public WavyLineStyle(int alpha, Color color)
        {
            Pen = new Pen(Color.FromArgb(alpha, color));
        }

        public override void Draw(Graphics gr, Point position, Range range)
        {
            int width = range.Text.Length * range.tb.CharWidth;
            int y = position.Y + range.tb.CharHeight - 2;
            if (width < 4)
            {
                return;
            }
            List<Point> points = new List<Point>();
            bool up = false;
            for (int x = position.X; x <= position.X + width; x += 2)
            {
                points.Add(new Point(x, up ? y - 2 : y));
                up = !up;
            }
            gr.DrawLines(Pen, points.ToArray());
        }

        public override void Dispose()
        {
            Pen.Dispose();
        }
    }
}
