using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;

namespace FenvoVo.CustomControls
{
	public partial class CustomColorPicker : IPainter
	{
		/// <summary>
		/// Hook into the OnPaint method.
		/// paintMe is defined in DrawingUtils.
		/// The only way to implement it through DrawingUtils is through an interface.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Painting goes through DrawingUtils.paintMe, which is given this control as an
			// IPainter. The drawing itself is in DoPaintMe.
			DrawingUtils.paintMe(this, e);
		}  

		/// <summary>
		/// Do the painting here.  Required by interface.
		/// Any further inherited classes shuould do the painting here.
		/// </summary>
		public void DoPaintMe(PaintEventArgs e)
		{
			base.OnPaint(e);

			// Saves the caller's smoothing mode so the finally block restores it even if a path or
			// pen call throws.
			System.Drawing.Drawing2D.SmoothingMode parentMode = e.Graphics.SmoothingMode;
			try
			{
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

				//fill rect
				using (GraphicsPath outerPath = DrawingUtils.RoundedRectangle(new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1), 3, 0))
				{
					// The path is one pixel narrower and shorter than the client area so the
					// border stroke stays inside it. A 40x20 control gives a 39x19 path.
					using (System.Drawing.SolidBrush myBrush = new System.Drawing.SolidBrush(Color))
					{
						e.Graphics.FillPath(myBrush, outerPath);							
					}
				}

				//border
				using (GraphicsPath outerPath = DrawingUtils.RoundedRectangle(new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1), 3, 0))
				{
					// Both colors are read from the theme once, in the constructor. A disabled
					// picker uses the separate disabled color.
					Color borderColor = this.m_BorderColor;
					if (!Enabled)
					{
						borderColor = this.m_DisabledBorderColor;
					}
					using (Pen p = new Pen(borderColor))
					{
						e.Graphics.DrawPath(p, outerPath);
					}
				}
			}
			finally
			{
				e.Graphics.SmoothingMode = parentMode;
			}
		}
	}
}
