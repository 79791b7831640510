/*
 * Paints the company name and symbol of the latest TradingRealTimeData, centred in the control's
 * client area with a theme font and colour. UpdateData stores the data and invalidates the
 * control. The Paint handler draws only after data has been set, so before that the control shows
 * nothing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services.Trading;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Trading.TalsaTro
{
    public class TalsaTroBuyAndSellCompanyInfoControl : UserControl
	{
		// Fields
		private Color fontColor;
		private IContainer components;
		private TradingRealTimeData realTimeData;

		// Methods
		public TalsaTroBuyAndSellCompanyInfoControl()
		{
			// The font colour is read once from the current theme, so a later theme change does
			// not reach an existing control.
			this.fontColor = ObtaRia.Main.CurrentTheme.TalsaTro_BuyAndSell_CompanyInfo_FontColor;
			this.InitializeComponent();
			// Double buffering with user painting in WM_PAINT avoids flicker when UpdateData
			// repaints often.
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.Paint += new PaintEventHandler(this.TalsaTroBuyAndSellCompanyInfoControl_Paint);
		}

		private void TalsaTroBuyAndSellCompanyInfoControl_Paint(object sender, PaintEventArgs e)
		{
			if (this.realTimeData != null)
			{
				Rectangle zero = new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
				this.DrawCompanyName(e.Graphics, zero);
			}
		}

		private void DrawCompanyName(Graphics g, Rectangle rect)
		{
			// Both the name and the symbol are passed to a format string from
			// StringDecryptor.Decrypt.
			string s = string.Format(StringDecryptor.Decrypt(-1603629743 >> 3 ^ -200488160), this.realTimeData.CompanyName, this.realTimeData.SymbolWithoutAbrv);
			// Arabic mode adds right-to-left direction so the text reads correctly.
			StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.TextNoWrapping, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? (StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft) : StringFormatFlags.NoWrap);
			using (SolidBrush brush = new SolidBrush(this.fontColor))
			{
				TextUtils.DrawString(g, s, ObtaRia.Main.CurrentTheme.Header2BoldFont.NonResizableFont, brush, rect, format, false);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		public void UpdateData(TradingRealTimeData realTimeData)
		{
			this.realTimeData = realTimeData;
			this.Invalidate();
		}
	}
}
