using System.Windows.Forms;
using System.Drawing;
using Common;

namespace FenvoVo.CustomControls
{
	public partial class CustomDialogBox
	{
		/// <summary>
		/// Lets the dialog mirror its whole layout once it is set right-to-left for an Arabic
		/// interface.
		/// </summary>
		protected void AllowLayoutMirroringForRTLLanguage()
		{
			RightToLeftLayout = true;
		}

		/// <summary>
		/// Hook into the OnPaint method.
		/// paintMe is defined in DrawingUtils.
		/// The only way to implement it through DrawingUtils is through an interface.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			DrawingUtils.paintMe(this, e);
		}

		/// <summary>
		/// Do the painting here.  Required by interface.
		/// Any further inherited classes shuould do the painting here.
		/// </summary>
		public override void DoPaintMe(PaintEventArgs e)
		{
			// The base paint runs first; the body fill then covers the client area.
			base.DoPaintMe(e);

			Graphics g = e.Graphics;

			//Paint body
			using (SolidBrush br = new SolidBrush(this.m_CustomDialogBox_BodyBackColor))
			{
				g.FillRectangle(br, this.ClientRect);
			}

			//Paint footer lines
			using (Pen p = new Pen(this.m_CustomDialogBox_FooterLineBackColor))
			{
				// The footer is the bottom 40 pixels of ClientRect, and this line sits just above
				// it at Bottom-41.
				g.DrawLine(p, new Point(this.ClientRect.X, this.ClientRect.Bottom - 41),
					new Point(this.ClientRect.X + this.ClientRect.Width - 1, this.ClientRect.Bottom - 41));
			}

			//Paint footer
			using (SolidBrush br = new SolidBrush(this.m_CustomDialogBox_FooterBackColor))
			{
				g.FillRectangle(br, new Rectangle(this.ClientRect.X, this.ClientRect.Bottom - 40, this.ClientRect.Width, 40));
			}
		}
	}
}
