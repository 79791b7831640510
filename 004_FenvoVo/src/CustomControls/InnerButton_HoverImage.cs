/*
 * An InnerButton variant that draws its images unscaled at the top-left corner instead of
 * centered, gives focus priority over hover, and shows the inactive image at half opacity.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;

namespace FenvoVo.CustomControls
{
	public class InnerButton_HoverImage : InnerButton
	{
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private void InitializeComponent()
		{
			components = new Container();
			AutoScaleMode = AutoScaleMode.Font;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawingUtils.paintMe(this, e);
		}

		/// <summary>
		/// Unlike the base, this does not raise Paint for subscribers, because base.OnPaint is not
		/// called.
		/// </summary>
		public override void DoPaintMe(PaintEventArgs e)
		{
			if (InactiveImage == null)
			{
				return;
			}
            
			if ((!IsFocus) && _isMouseOver)
			{
				e.Graphics.DrawImageUnscaledAndClipped(HighlightedImage, new Rectangle(0, 0, HighlightedImage.Width, HighlightedImage.Height));
			}
			else if (IsFocus)
			{
				e.Graphics.DrawImageUnscaledAndClipped(ActiveImage, new Rectangle(0, 0, ActiveImage.Width, ActiveImage.Height));
			}
			else
			{
				// When neither hovered nor focused, the inactive image is drawn through
				// drawAlphaImage at 0.5.
				DrawingUtils.drawAlphaImage(e.Graphics, InactiveImage, new Rectangle(0, 0, InactiveImage.Width, InactiveImage.Height), 0.5f);
			}
		}

		public InnerButton_HoverImage()
		{
			
		}

		private Container components;

		
	}
}
