/*
 * Paints a headline strip: a 6-pixel line in LineColor along the bottom edge, with Caption centred
 * above it in a buy or sell colour chosen by OrderSide. The constructor takes the three colours
 * from the current theme, and InitializeComponent attaches the paint handler. The constructor
 * assigns no font, so TextFont must be set before the control paints.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading
{
	public class PaperTradingRealTimeNotificationHeadlineControl : UserControl
	{
		/// <summary>
		/// Like the other properties, this only stores the value; nothing calls Invalidate, so a
		/// change shows on the next repaint.
		/// </summary>
		private PaperTradingOrderSide orderSide;

		private Color lineColor;

		private Color textBuyColor;

		private Color textSellColor;

		private Font textFont;

		private string caption;

		private System.ComponentModel.IContainer components;

		public PaperTradingOrderSide OrderSide
		{
			get
			{
				return this.orderSide;
			}
			set
			{
				this.orderSide = value;
			}
		}

		public Color LineColor
		{
			get
			{
				return this.lineColor;
			}
			set
			{
				this.lineColor = value;
			}
		}

		public Color TextBuyColor
		{
			get
			{
				return this.textBuyColor;
			}
			set
			{
				this.textBuyColor = value;
			}
		}

		public Color TextSellColor
		{
			get
			{
				return this.textSellColor;
			}
			set
			{
				this.textSellColor = value;
			}
		}

		public Font TextFont
		{
			get
			{
				return this.textFont;
			}
			set
			{
				this.textFont = value;
			}
		}

		public string Caption
		{
			get
			{
				return this.caption;
			}
			set
			{
				this.caption = value;
			}
		}

		public PaperTradingRealTimeNotificationHeadlineControl()
		{
			this.InitializeComponent();
			// The theme colours are read once here, so a later theme change does not reach this
			// control unless the properties are set again.
			this.LineColor = ObtaRia.Main.CurrentTheme.PaperTrading_RealTimeNotificationHeadline_LineColor;
			this.TextBuyColor = ObtaRia.Main.CurrentTheme.PaperTrading_RealTimeNotificationHeadline_UpColor;
			this.TextSellColor = ObtaRia.Main.CurrentTheme.PaperTrading_RealTimeNotificationHeadline_DownColor;
		}

		private void ctrl_PaperTrading_RealTimeNotificationHeadline_Paint(object sender, PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			using (SolidBrush solidBrush = new SolidBrush(Color.Transparent))
			{
				graphics.FillRectangle(solidBrush, base.ClientRectangle);
			}
			using (Pen pen = new Pen(this.LineColor, 6f))
			{
				// A 6-pixel pen drawn along Bottom - 3 covers the bottom six pixels; for a height
				// of 30 it spans y 27 ± 3.
				graphics.DrawLine(pen, new PointF(base.ClientRectangle.Left, base.ClientRectangle.Bottom - 3), new PointF(base.ClientRectangle.Right, base.ClientRectangle.Bottom - 3));
			}
			// Removing those six pixels from the height centres the caption over the line rather
			// than on top of it.
			RectangleF layoutRectangle = new RectangleF(base.ClientRectangle.X, base.ClientRectangle.Y, base.ClientRectangle.Width, base.ClientRectangle.Height - 6);
			graphics.MeasureString(this.Caption, this.TextFont);
			Color color;
			// Any side other than BUY falls through to the sell colour.
			if (this.OrderSide != PaperTradingOrderSide.BUY)
			{
				color = this.TextSellColor;
			}
			else
			{
				color = this.TextBuyColor;
			}
			StringFormat stringFormat = null;
			// Both formats centre the text both ways; the Arabic one also lays it out right to
			// left.
			if (GlobalFlags.IsArabic)
			{
				stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Generic, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
			}
			else
			{
				stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Generic, StringAlignment.Center, StringAlignment.Center);
			}
			using (SolidBrush solidBrush2 = new SolidBrush(color))
			{
				graphics.DrawString(this.Caption, this.TextFont, solidBrush2, layoutRectangle, stringFormat);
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

		/// <summary>
		/// Routes the control's Paint event to the drawing handler above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Paint += new PaintEventHandler(this.ctrl_PaperTrading_RealTimeNotificationHeadline_Paint);
		}
	}
}
