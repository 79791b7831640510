/*
 * Draws one centered line giving the selected company's name and symbol. UpdateData only stores
 * the data and invalidates, and the Paint handler draws from that stored reference later, so
 * nothing appears until non-null data has been supplied.
 */
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.Trading;
using Common;
using Common.ServerLogger;
using ObtaRia;
using LanguageManager = TickerChartLive.Services.Localization.Localization;

namespace TickerChartLive.Views.Controls.Trading.LorriLix
{
	public partial class LorriLixBuyAndSellCompanyInfoControl : UserControl
	{
		/// <summary>
		/// Read once in the constructor from the current theme; the paint code never rereads it.
		/// </summary>
		private Color _fontColor;
		private TradingRealTimeData _selectedRealTimeData;

		public LorriLixBuyAndSellCompanyInfoControl()
		{
			_fontColor = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_CompanyInfo_FontColor;
			InitializeComponent();
			// Double buffering, with all painting done in WM_PAINT under user paint, lets the
			// Paint handler draw the whole surface without flicker; transparent back colors are
			// also allowed.
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			Paint += LorriLixBuyAndSellCompanyInfoControl_Paint;
		}

		/// <summary>
		/// Updates data.
		/// </summary>
		/// <param name="realTimeData">Real-time data.</param>
		public void UpdateData(TradingRealTimeData realTimeData)
		{
			_selectedRealTimeData = realTimeData;
			Invalidate();
		}

		/// <summary>
		/// Paints control content.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">PaintEventArgs</param>
		private void LorriLixBuyAndSellCompanyInfoControl_Paint(object sender, PaintEventArgs e)
		{
			if (_selectedRealTimeData == null)
			{
				return;
			}

			Rectangle rect = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height);
			DrawCompanyName(e.Graphics, rect);
		}

		private void DrawCompanyName(Graphics g, Rectangle rect)
		{
			// The localized format text receives the company name as {0} and SymbolWithoutAbrv as
			// {1}.
			string text = string.Format(LanguageManager.GetLocalizedWord("CompanyInfoFormatText"), _selectedRealTimeData.CompanyName, _selectedRealTimeData.SymbolWithoutAbrv);

			// The text stays on one line, centered both ways and cut with an ellipsis when too
			// wide; Arabic adds right-to-left direction.
			StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.ListEllipsis, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);
			using (SolidBrush textBrush = new SolidBrush(_fontColor))
			{
				TextUtils.DrawString(g, text, ObtaRia.Main.CurrentTheme.Header2BoldFont.NonResizableFont, textBrush, rect, stringFormat, false);
			}
		}
	}
}
