/*
 * A toolbar separator drawn from the theme's separator image after turning it 90 degrees, for use
 * where the separator has to lie across the other axis.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using FenvoVo.Menu.FlatMenu;
using ObtaRia;



namespace FenvoVo.MovableToolbar
{
    public class FlatToolbarHSeparator : FlatMenuStripSeparator
    {
        Image img = null;
        public FlatToolbarHSeparator()
        {
            // The theme image is copied into a new bitmap, so rotating it here leaves the shared
            // theme image unchanged.
            img = new Bitmap(Main.CurrentTheme.MainMenu_Toolbar_Separator);
            img.RotateFlip(RotateFlipType.Rotate90FlipNone);
        }

        /// <summary>
        /// The image is centred in a 30-pixel span: a width of 10 gives an offset of 10. Each call
        /// first rotates the stored copy by another 180 degrees.
        /// </summary>
        public override void DrawSeparator(Graphics g, Rectangle ClientRect)
        {
            int left = (30 - img.Width) / 2;
            img.RotateFlip(RotateFlipType.Rotate180FlipNone);    
            g.DrawImageUnscaledAndClipped(img, new Rectangle(ClientRect.X + left, ClientRect.Y, img.Width, img.Height));
        }

    }
}
