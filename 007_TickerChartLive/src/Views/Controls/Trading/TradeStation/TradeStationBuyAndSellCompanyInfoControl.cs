/*
 * Draws one centred line with a symbol's company name and its symbol without abbreviation, taken
 * from the last TradingRealTimeData passed to UpdateData. UpdateData stores the data and
 * invalidates. The paint handler then builds the text rectangle and calls DrawCompanyName, which
 * looks the symbol up in MarketsInfoService and draws nothing when that lookup returns null.
 * Nothing is painted before the first UpdateData call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;
using Common.Market;
using Common.ServerLogger;
using ObtaRia;

using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Markets;


namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
	public class TradeStationBuyAndSellCompanyInfoControl : UserControl
	{
		#region Data Members

		private Color                   _companyNameColor;
		private TradingRealTimeData     _tradingRealTimeData;

		private System.ComponentModel.IContainer components = null;

		#endregion
		
		#region Public Methods 

		public TradeStationBuyAndSellCompanyInfoControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The theme colour is read only here, so a later theme change does not reach this
			// control.
			_companyNameColor = ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_CompanyInfo_FontColor;

			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			Paint+=new PaintEventHandler( ctrl_TradeStationBuyAndSell_CompanyInfo_Paint);
		
		}
		

	
		public void UpdateData(TradingRealTimeData realTimeData)
		{
			_tradingRealTimeData		= realTimeData;		
			// Invalidate only queues a repaint, so several updates between paints draw only the
			// latest data.
			this.Invalidate();
		}
		
			#endregion 

		#region Paint Methods 

		private void ctrl_TradeStationBuyAndSell_CompanyInfo_Paint(object sender, PaintEventArgs e)
		{
			// Until UpdateData has supplied data, the control stays blank apart from its
			// background.
			if (_tradingRealTimeData == null) return;

			// The text area spans the full height and the client width less 50 px; at the designer
			// size of 500 that is 450 px wide. It is then passed through DrawingUtils.rtl with the
			// Arabic flag and the client rectangle.
			Rectangle companyNameRect	= new Rectangle(0, 0, ClientRectangle.Width - 50, this.Height);
			companyNameRect				= global::Common.DrawingUtils.rtl(GlobalFlags.IsArabic, companyNameRect, this.ClientRectangle);

			DrawCompanyName(e.Graphics, companyNameRect); 
		}
		
		#endregion 

		#region Drawing Methods 
	
		private void DrawCompanyName(Graphics g, Rectangle rect)
		{
			CompanyRowInfo companyRow = MarketsInfoService.Instance.GetCompanyInfo(_tradingRealTimeData.Symbol);
			if (companyRow == null) return;
			
			// The text is the company name from the real-time data, a dash, then the symbol from
			// the market lookup, e.g. "Name - SYM".
			string companyNametext = String.Format("{0} - {1}", _tradingRealTimeData.CompanyName, companyRow.SymbolWithoutAbrv);

			StringFormat xSF = null;
			if (GlobalFlags.IsArabic)
			{
				// Arabic adds the right-to-left flag; both branches centre the text both ways
				// without clipping.
				xSF = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoClip, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
			}
			else
				xSF = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoClip, StringAlignment.Center, StringAlignment.Center);
			
			// A brush is created for each paint and disposed in the finally block even if drawing
			// throws.
			Brush brushColor = new SolidBrush(_companyNameColor);
			try
			{
				// write Company Name
				global::Common.TextUtils.DrawString(g, companyNametext, ObtaRia.Main.CurrentTheme.Header2BoldFont.NonResizableFont, brushColor, rect, xSF, false);
			}
			finally
			{
				brushColor.Dispose();
			}
		}
		#endregion 

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Size = new System.Drawing.Size(500, 500);
		}

		#endregion
	}
}
