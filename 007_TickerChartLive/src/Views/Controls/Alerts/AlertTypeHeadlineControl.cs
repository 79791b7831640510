/*
 * Draws an alert headline strip: a background, a bottom line, and then an image followed by a
 * caption, centered vertically above the line. Every look setting comes from the public
 * properties, which the Paint handler wired in InitializeComponent reads on each repaint. Type
 * chooses between a filled background with a line of width 1 and no fill with a line of width 6.
 * TextAlignment Center moves the image and the caption together to the middle, and RightToLeft
 * changes their placement and the text direction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.TextTranslation;
using System.ComponentModel;
using Common;

namespace TickerChartLive.Views.Controls.Alerts
{
	public class AlertTypeHeadlineControl: UserControl
	{
		/// <summary>
		/// Selects the paint style. Filled_BackColor is value 0, so it is the default for a new
		/// control.
		/// </summary>
		public enum HeadLineType
		{
			Filled_BackColor      = 0,
		    Bold_BottomLine
		}
		
		private Image _alertImage;
		/// <summary>
		/// Fills the whole client area in the Filled_BackColor style and is not used in
		/// Bold_BottomLine.
		/// </summary>
		private Color _alertAlphaBackColor;
		/// <summary>
		/// Despite its name, this is the pen color of the bottom line and is never used as a fill.
		/// </summary>
		private Color _alertBackColor;
		private Color _alertFontColor;
		private HorizontalAlignment _textAlignment;
		private HeadLineType _type;
		private Font _textFont;
		private string _caption;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// These setters only store the value and do not invalidate the control, so a change shows
		/// on the next repaint. AlertImage and TextFont must be set before the first paint, because
		/// the Paint handler reads them with no null check.
		/// </summary>
		public Image AlertImage
		{
			get
			{
				return this._alertImage;
			}
			set
			{
				this._alertImage = value;
			}
		}

		public Color AlertAlphaBackColor
		{
			get
			{
				return this._alertAlphaBackColor;
			}
			set
			{
				this._alertAlphaBackColor = value;
			}
		}
		
		public Color AlertBackColor
		{
			get
			{
				return this._alertBackColor;
			}
			set
			{
				this._alertBackColor = value;
			}
		}
		
		public Color AlertFontColor
		{
			get
			{
				return this._alertFontColor;
			}
			set
			{
				this._alertFontColor = value;
			}
		}

		public HorizontalAlignment TextAlignment
		{
			get
			{
				return this._textAlignment;
			}
			set
			{
				this._textAlignment = value;
			}
		}
		
		public HeadLineType Type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		public Font TextFont
		{
			get
			{
				return this._textFont;
			}
			set
			{
				this._textFont = value;
			}
		}

		public string Caption
		{
			get
			{
				return this._caption;
			}
			set
			{
				this._caption = value;
			}
		}
		
		public AlertTypeHeadlineControl()
		{
			InitializeComponent();
		}

		private void ctrl_AlertTypeHeadline_Paint(object sender, PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			// Bold_BottomLine fills with Color.Transparent, which leaves the pixels beneath
			// unchanged. The other type fills with AlertAlphaBackColor.
			if (this.Type == AlertTypeHeadlineControl.HeadLineType.Bold_BottomLine)
			{
				using (SolidBrush solidBrush = new SolidBrush(Color.Transparent))
				{
					graphics.FillRectangle(solidBrush, base.ClientRectangle);
								  
				}
			}
			else
			{
				using (SolidBrush solidBrush2 = new SolidBrush(this.AlertAlphaBackColor))
				{
					graphics.FillRectangle(solidBrush2, base.ClientRectangle);
								  
				}
			}
			float lineWidth = 1f;
			if (this.Type == AlertTypeHeadlineControl.HeadLineType.Bold_BottomLine)
			{
				lineWidth = 6f;
			}
			// The line is centered on Bottom - lineWidth/2 so that its full width stays inside the
			// client area. With height 40 and width 6 it is drawn at y 37 and covers 34 to 40.
			using (Pen pen = new Pen(this.AlertBackColor, lineWidth))
			{
				graphics.DrawLine(pen, new PointF(base.ClientRectangle.Left, base.ClientRectangle.Bottom - lineWidth / 2f), new PointF(base.ClientRectangle.Right, base.ClientRectangle.Bottom - lineWidth / 2f));
							  
			}
			// The content area leaves out the line, so the image and the caption are centered
			// vertically above it.
			RectangleF rectangleF = new RectangleF(base.ClientRectangle.X, base.ClientRectangle.Y, base.ClientRectangle.Width, base.ClientRectangle.Height - lineWidth);
			SizeF sizeF = graphics.MeasureString(this.Caption, this.TextFont);
			float margin = 10f;
			float contentWidth = this.AlertImage.Width + margin + sizeF.Width;
			RectangleF rectangleF2;
			rectangleF2 = new RectangleF(margin, rectangleF.Height / 2f - (this.AlertImage.Height / 2), this.AlertImage.Width, this.AlertImage.Height);
			RectangleF rectangleF3 = new RectangleF(rectangleF2.Right + margin, rectangleF.Height / 2f - sizeF.Height / 2f, sizeF.Width, sizeF.Height);
			if (this.TextAlignment == HorizontalAlignment.Center)
			{
				// The content starts at x = margin, so subtracting margin makes the block start at
				// Width/2 - contentWidth/2. With Width 300, an image of 16 and text of 84,
				// contentWidth is 110 and dx is 85, so the image moves to 95 and the text spans
				// 121 to 205. Width / 2 is integer division.
				float dx = base.ClientRectangle.Width / 2 - contentWidth / 2f - margin;
				rectangleF2.Offset(dx, 0f);
				rectangleF3.Offset(dx, 0f);
			}
			rectangleF2 = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, rectangleF2, base.ClientRectangle);
			rectangleF3 = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, rectangleF3, base.ClientRectangle);
			graphics.DrawImageUnscaledAndClipped(this.AlertImage, Rectangle.Round(rectangleF2));
			StringFormat stringFormat = null;
			// In right-to-left mode the caption is laid out with DirectionRightToLeft. Alignment
			// stays Near in both cases.
			if (RightToLeft == RightToLeft.Yes)
			{
				stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Generic, StringAlignment.Near, StringAlignment.Near, StringFormatFlags.DirectionRightToLeft);
			}
			else
			{
				stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Generic, StringAlignment.Near, StringAlignment.Near);
			}
			using (SolidBrush solidBrush3 = new SolidBrush(this.AlertFontColor))
			{
				graphics.DrawString(this.Caption, this.TextFont, solidBrush3, rectangleF3, stringFormat);
						  
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			base.AutoScaleMode = AutoScaleMode.Font;
			this.Paint += new PaintEventHandler(this.ctrl_AlertTypeHeadline_Paint);
		}
	}
}
