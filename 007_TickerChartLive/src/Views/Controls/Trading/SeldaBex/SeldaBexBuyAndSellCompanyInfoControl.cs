/*
 * Paints one centred line of the form "company name - symbol" for the trading data last passed to
 * UpdateData. UpdateData stores the data and invalidates, and the Paint handler draws on the next
 * repaint. Nothing is drawn while no data has been set, or when MarketsInfoService has no company
 * info for the symbol. The text uses the theme font colour captured at construction and switches
 * to right-to-left, no-wrap layout when the Arabic flag is set.
 */
using System;
using System.Windows.Forms;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading;
using System.Drawing;
using Common;
using Common.ServerLogger;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Trading.SeldaBex
{
    public class SeldaBexBuyAndSellCompanyInfoControl : UserControl
    {
        Color _fontColor;
        TradingRealTimeData _realTimeData;

        public SeldaBexBuyAndSellCompanyInfoControl()
        {
            // Read once here, so a theme change after construction does not recolour this control.
            _fontColor = Main.CurrentTheme.SeldaBex_BuyAndSell_CompanyInfo_FontColor;
            

            // Errors during setup are logged and swallowed, so if setup fails the control can
            // exist without its Paint handler attached.
            try
            {
                InitializeComponent();
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);

                Paint += ctrl_SeldaBexBuyAndSell_CompanyInfo_Paint;

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region Methods
        public void UpdateData(TradingRealTimeData realTimeData)
        {
            _realTimeData = realTimeData;
            // Drawing is deferred to the Paint handler; this only records the data and requests a
            // repaint.
            Invalidate();
        }
        #endregion

        #region EventHandling
        private void ctrl_SeldaBexBuyAndSell_CompanyInfo_Paint(object sender, PaintEventArgs e)
        {
            if (_realTimeData == null)
                return;

            // Covers the whole client area so the centred text sits in the middle of the control.
            var rect = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height);

            DrawCompanyName(e.Graphics, rect);
        }

        private void DrawCompanyName(Graphics g, Rectangle rect)
        {
            // The lookup uses the data's SymbolWithoutAbrv; a null result means nothing is drawn.
            var info = MarketsInfoService.Instance.GetCompanyInfo(_realTimeData.SymbolWithoutAbrv);
            if (info == null)
                return;

            // The company name comes from the real-time data and the symbol from the looked-up
            // info; for example "Alpha" and "ALP" give "Alpha - ALP".
            var str = string.Format("{0} - {1}", _realTimeData.CompanyName, info.SymbolWithoutAbrv);
            var stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.TextColumn, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

            // A new brush is made on each paint and disposed in the finally block, even if drawing
            // throws.
            var nameBrush = new SolidBrush(_fontColor);

            try
            {
                TextUtils.DrawString(g, str, Main.CurrentTheme.Header2BoldFont.NonResizableFont, nameBrush, rect, stringFormat, false);
            }
            finally
            {
                nameBrush?.Dispose();
            }
        }
        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(500, 500);
        }
        #endregion
    }
}
