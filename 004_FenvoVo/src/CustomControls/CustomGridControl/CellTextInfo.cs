/*
 * Holds one piece of cell text with a settable bounding rectangle and draws it with a solid brush
 * in the given color, font and format, skipping the draw while the bounds have no positive width.
 */
using System.Drawing;

namespace FenvoVo.CustomControls.CustomGridControl
{
    public class CellTextInfo
    {
        public string Text { get; private set; }
        public Rectangle Bounds { get; set; }

        public CellTextInfo(string text)
        {
            this.Text = text;
        }

        public void Draw(Graphics g, Color foreColor, Font font, StringFormat curStringFormat)
        {
            if (this.Bounds.Width > 0)
            {
                using (SolidBrush brush = new SolidBrush(foreColor))
                {
                    g.DrawString(this.Text, font,
                        brush, this.Bounds, curStringFormat);
                }
            }
        }
    }
}
