/*
 * Draws a one-pixel-high strip in the theme's separator colour. OnPaint passes this control, as an
 * IPainter, to DrawingUtils.paintMe. DoPaintMe runs the base paint and fills the client area.
 */
using System.Drawing;
using System.Windows.Forms;
using Common;
using ObtaRia;

namespace FenvoVo.CustomControls
{
	public class CustomHorizentalSeparator : UserControl , IPainter
	{
		public CustomHorizentalSeparator()
		{
            TickerChart_SecurityModule.VMProtected.Begin();

			BackColor = Main.CurrentTheme.VerticalSeparator_BackColor;
            
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            Size = new Size(100, 1);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
		}

        public void DoPaintMe(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The same colour is passed twice, so the whole strip becomes one solid fill of
            // BackColor.
            DrawingUtils.DrawSolidColoredHover(e.Graphics, ClientRectangle, BackColor, BackColor);
        }
	}
}
