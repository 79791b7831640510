using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using ObtaRia;


namespace FenvoVo.CustomControls
{
	public partial class ColorMenuStripItem : IPainter
	{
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
		public void DoPaintMe(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Clearing first erases the old hover and selection rings.
			e.Graphics.Clear(this.m_BackColor);

			foreach (ColorBox cb in m_ColorBoxes)
			{
				// Flags are recomputed on every paint using ColorBox.Equals, which compares the
				// rectangle and the color.
				cb.IsSelected = cb.Equals(this.m_CurrentColorBox);
				cb.IsOver = cb.Equals(this.m_OverColorBox);
				cb.Draw(e.Graphics);
			}

			if (m_DoneLoading)
			{
				return;
			}

			//More Button
            DrawingUtils.DrawGradientColoredHover(e.Graphics, this.m_MoreRect, this.m_MoreFill1, this.m_MoreFill2, this.m_MoreBorderColor, 5, 0, 0, 0, 0);

			// The base gradient is always drawn. Over draws it again unchanged, and Down swaps the
			// two fills to look pressed.
			switch (m_MoreColorsBoxState)
			{
				case (int)BoxState.Over:
                    DrawingUtils.DrawGradientColoredHover(e.Graphics, this.m_MoreRect, this.m_MoreFill1, this.m_MoreFill2, this.m_MoreBorderColor, 5, 0, 0, 0, 0);
					break;
				case (int)BoxState.Down:
                    DrawingUtils.DrawGradientColoredHover(e.Graphics, this.m_MoreRect, this.m_MoreFill2, this.m_MoreFill1, this.m_MoreBorderColor, 5, 0, 0, 0, 0);
					break;
			}

            string text = "More Colors...";
			// A separate caption string is used in right-to-left mode.
			if (IsRightToLeft)
			{
                text = "...ers colroM erom";
			}

			using (SolidBrush br = new SolidBrush(m_MoreColor))
			{
				TextUtils.DrawString(e.Graphics, 
					text,
					Font, 
					br, 
					this.m_MoreRect, 
					this.StringFormat, 
					false);
			}	

		}

		/// <summary>
		/// Stringformat Property
		/// </summary>
		private StringFormat StringFormat
		{
			get
			{
				// Built once on first use. A later RightToLeft change does not rebuild it.
				if (m_StringFormat == null)
				{
					if (IsRightToLeft)
					{
						m_StringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Simple, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
					}
					else
					{
						m_StringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Simple, StringAlignment.Center, StringAlignment.Center);
					}
				}
				return m_StringFormat;
			}
		}
	}
}
