/*
 * Draws the theme's separator image at the left edge of a transparent control, vertically
 * centered; CustomAutoHideToolbar sets its width to the image width during layout.
 */
using System.Drawing;
using System.Windows.Forms;
using Common;
using ObtaRia;

namespace FenvoVo.AutoHideToolbar
{
  public class FlatAutoHideToolbarSeprator : UserControl, IPainter
  {
    private Image _SeperatorImage;

    public FlatAutoHideToolbarSeprator()
    {
		 PaintingPatch.INITIALIZER.init();
		 // Taken from the current theme once, at construction.
		 this._SeperatorImage = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Separator;
        this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        this.SetStyle(ControlStyles.DoubleBuffer, true);
        this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        this.SetStyle(ControlStyles.ResizeRedraw, true);
        this.SetStyle(ControlStyles.UserPaint, true);
        this.BackColor = Color.Transparent;
    }
    
    public Image SeparatorImage
	 {
      get
      {
        return this._SeperatorImage;
      }
      set
      {
        this._SeperatorImage = value;
      }
    }
    
    protected override void OnPaint(PaintEventArgs e)
    {
		 DrawingUtils.paintMe(this, e);
    }
    
    public void DoPaintMe(PaintEventArgs e)
    {
		 base.OnPaint(e);
      this.DrawSeparator(e.Graphics);
    }

    protected void DrawSeparator(Graphics g)
    {
		 // Centering truncates: client height 27 and image height 20 give y 3.5, drawn at 3. The
		 // image keeps its natural size rather than being stretched to the control.
		 float y = (this.ClientRectangle.Height - this._SeperatorImage.Height) / 2f;
      g.DrawImage(this._SeperatorImage, new Rectangle(0, (int) y, this._SeperatorImage.Width,
                                                      this._SeperatorImage.Height));
    }
  }
}
