/*
 * A toolbar separator that draws the theme's separator image at its natural size, vertically
 * centred in a 30-pixel span and raised one more pixel. The theme image is drawn directly, not
 * copied.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using FenvoVo.Menu.FlatMenu;
using ObtaRia;



namespace FenvoVo.MovableToolbar
{
    public class FlatToolbarSeparator : FlatMenuStripSeparator
    {
        Image img = null;
        public FlatToolbarSeparator()
        {
            img = Main.CurrentTheme.MainMenu_Toolbar_Separator;
        }

        public override void  DrawSeparator(Graphics g, Rectangle ClientRect)
        {
            int top = (30 - img.Height) / 2;
            g.DrawImageUnscaledAndClipped(img, new Rectangle(ClientRect.X, ClientRect.Y + (top - 1), img.Width, img.Height));          
        }

    }
}
