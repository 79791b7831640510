/*
 * Draws a translucent rounded pill that shows a price and a volume for either the bid or the ask
 * side. The control resizes itself on each paint to fit its text. The constructor picks the
 * tooltip text and the up or down theme colours from OvalType, then hooks the paint and mouse
 * handlers. PushRealTime and Reset only set Text and invalidate, so all drawing happens in the
 * paint handler, which sets the width, fills the oval through DrawOval and then centres the text
 * through DrawText.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;
using Market = Common.Market;
namespace TickerChartLive.Views.Controls.BidAskOval
{
	public class BidAskOvalControl : UserControl
	{
		private readonly Color ovalBackColor;
		private readonly Color textColor;
		private readonly string toolTipText;
		/// <summary>
		/// Read once from the current theme at construction and never refreshed afterwards.
		/// </summary>
		private Font textFont;
		private IContainer components;
		public BidAskOvalControl(OvalType ovalType)
		{
			ModuleBootstrap.AppBootstrap.adtl();
			this.textFont = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
			this.InitializeComponent();
			// Double buffering together with AllPaintingInWmPaint and UserPaint lets the handler
			// redraw everything itself without flicker, and ResizeRedraw repaints on every size
			// change.
			base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			base.SetStyle(ControlStyles.DoubleBuffer, true);
			base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			base.SetStyle(ControlStyles.ResizeRedraw, true);
			base.SetStyle(ControlStyles.UserPaint, true);
			// An OvalType other than Bid or Ask leaves the tooltip text null and both colours as
			// Color.Empty, which is fully transparent.
			if (ovalType == OvalType.Bid)
			{
				this.toolTipText = TcTextTranslation.ArabizingFormText(ResponseText.StringDecoder.tE1kD1vbB(-1639008251 << 6 ^ -1817305134), 11);
				// An alpha of 100 out of 255 lets the parent show through the highlight colour.
				this.ovalBackColor = Color.FromArgb(100, ObtaRia.Main.CurrentTheme.Grid_Highlight_Up_BackColor);
				this.textColor = ObtaRia.Main.CurrentTheme.Grid_Price_Up_FontColor;
			}
			else if (ovalType == OvalType.Ask)
			{
				this.toolTipText = TcTextTranslation.ArabizingFormText(ResponseText.StringDecoder.tE1kD1vbB(-480441820 ^ -480439114), 12);
				this.ovalBackColor = Color.FromArgb(100, ObtaRia.Main.CurrentTheme.Grid_Highlight_Down_BackColor);
				this.textColor = ObtaRia.Main.CurrentTheme.Grid_Price_Down_FontColor;
			}
			base.Paint += this.ctrl_BidAskOval_Paint;
			base.MouseMove += this.ctrl_BidAskOval_MouseMove;
			base.MouseLeave += this.ctrl_BidAskOval_MouseLeave;
		}
		private void ctrl_BidAskOval_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				int padding = 2;
				// The width is the measured text width, floored, plus 2 pixels, while the height
				// is unchanged. For example, text measuring 57.8 pixels gives a 59-pixel client
				// width. When the width changes, ResizeRedraw queues another paint.
				SizeF sizeF = e.Graphics.MeasureString(this.Text, this.textFont);
				Size clientSize = new Size((int)Math.Floor((double)sizeF.Width) + padding, base.Height);
				base.ClientSize = clientSize;
				// Saved so that the finally block hands the Graphics back with its original
				// smoothing mode, even if drawing throws.
				SmoothingMode smoothingMode = e.Graphics.SmoothingMode;
				try
				{
					e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
					// Two pixels shorter than the control, which leaves a margin under the oval.
					Rectangle rectangle = new Rectangle(base.ClientRectangle.X, base.ClientRectangle.Y, base.ClientRectangle.Width, base.Height - 2);
					this.DrawOval(e.Graphics, rectangle);
					this.DrawText(e.Graphics, rectangle);
				}
				finally
				{
					e.Graphics.SmoothingMode = smoothingMode;
				}
			}
			catch (Exception ex)
			{
				// Any drawing error is logged and swallowed, so painting never throws.
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}
		private void DrawOval(Graphics g, Rectangle mainRect)
		{
			// The path and the brush are both disposed right after the fill.
			using (GraphicsPath graphicsPath = DrawingUtils.RoundedRectangle(mainRect, 5, 0))
			{
				using (SolidBrush solidBrush = new SolidBrush(this.ovalBackColor))
				{
					g.FillPath(solidBrush, graphicsPath);
				}
			}
		}
		private void DrawText(Graphics g, Rectangle mainRect)
		{
			// Same size as the oval but shifted down one pixel, which lowers the centred text
			// slightly.
			Rectangle layoutRectangle = new Rectangle(mainRect.X, mainRect.Y + 1, mainRect.Width, mainRect.Height);
			// Centred on both axes, and NoWrap keeps the price and volume on one line.
			StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.NoWrap);
			using (SolidBrush solidBrush = new SolidBrush(this.textColor))
			{
				g.DrawString(this.Text, this.textFont, solidBrush, layoutRectangle, stringFormat);
			}
		}
		/// <summary>
		/// Symbols with no company info leave the current text untouched. Text becomes empty unless
		/// both price and volume are non-empty and numeric. For one market abbreviation the volume
		/// is first replaced by a fixed string.
		/// </summary>
		public void PushRealTime(string companySymbol, string formattedPrice, string formmatedVolume)
		{
			Market.CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(companySymbol);
			if (companyInfo == null)
			{
				return;
			}
			if (companyInfo.Market.Abrv == ResponseText.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485175752))
			{
				formmatedVolume = ResponseText.StringDecoder.tE1kD1vbB(-1485152368 ^ -1485158600);
			}
			if (string.IsNullOrEmpty(formattedPrice) || !ConversionUtils.IsNumeric(formattedPrice))
			{
				this.Text = string.Empty;
			}
			else if (string.IsNullOrEmpty(formmatedVolume) || !ConversionUtils.IsNumeric(formmatedVolume))
			{
				this.Text = string.Empty;
			}
			else
			{
				this.Text = string.Format(ResponseText.StringDecoder.tE1kD1vbB(-384280483 ^ -384225363), formattedPrice, formmatedVolume);
			}
			this.Invalidate();
		}
		public void Reset()
		{
			this.Text = string.Empty;
			this.Invalidate();
		}
		private void ctrl_BidAskOval_MouseMove(object sender, MouseEventArgs e)
		{
			// The cursor is set, and the control invalidated, only when it differs, so not every
			// mouse move forces a repaint.
			if (this.Cursor != Cursors.Hand)
			{
				this.Cursor = Cursors.Hand;
				this.Invalidate();
			}
			CustomTextToolTip.Instance.ToolTipText = this.toolTipText;
			ToolTipService instance = ToolTipService.Instance;
			CustomTextToolTip instance2 = CustomTextToolTip.Instance;
			BidAskOvalControl bidAskOvalControl = this;
			BidAskOvalControl bidAskOvalControl2 = this;
			int left = base.ClientRectangle.X;
			Rectangle clientRectangle = base.ClientRectangle;
			// Centres the shared tooltip under the control. With a width of 80 and a tooltip width
			// of 120, x = 0 + 40 - 60 = -20. The y position is 5 pixels below the bottom,
			// converted to screen coordinates.
			int x = left + (clientRectangle.Width / 2 - CustomTextToolTip.Instance.Width / 2);
			clientRectangle = base.ClientRectangle;
			instance.Show(instance2, bidAskOvalControl, bidAskOvalControl2.PointToScreen(new Point(x, clientRectangle.Bottom + 5)));
		}
		private void ctrl_BidAskOval_MouseLeave(object sender, EventArgs e)
		{
			if (this.Cursor != Cursors.Default)
			{
				this.Cursor = Cursors.Default;
				this.Invalidate();
			}
			ToolTipService.Instance.Hide(ToolTipType.RiskListName_Field);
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
		/// The 100-pixel default width lasts only until the first paint sets the width from the
		/// text.
		/// </summary>
		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.BackColor = Color.Transparent;
			base.Name = ResponseText.StringDecoder.tE1kD1vbB(unchecked(-1978999510 + 1210888160) ^ -768150260);
			base.Size = new Size(100, 20);
			base.ResumeLayout(false);
		}
	}
}
