/*
 * Paints a single centred line, "CompanyName - SymbolWithoutAbrv", taken from the most recent
 * TradingRealTimeData. UpdateData stores the data and invalidates the control, and the Paint
 * handler redraws the line. Until data has been supplied, the paint handler draws nothing. Text
 * runs right to left when the Arabic flag is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Common;
using TickerChartLive.Services.Trading;
using static ObtaRia.Main;


namespace TickerChartLive.Views.Controls.Trading.Nordevio
{
    public partial class NordevioBuyAndSellCompanyInfoControl : UserControl
    {
        private Color _textColor;
        private TradingRealTimeData _realTimeData;

        public NordevioBuyAndSellCompanyInfoControl()
        {
            // The theme colour is read once here, so a later theme change does not update this
            // field.
            _textColor = CurrentTheme.PaperTrading_BuyAndSell_CompanyInfo_FontColor;


            InitializeComponent();
            // Double buffering, with all painting done in the paint message and user painting,
            // lets the control draw its own text with little flicker.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            this.Paint += new PaintEventHandler(ctrl_NordevioBuyAndSell_CompanyInfo_Paint);
        }

        public void UpdateData(TradingRealTimeData realTimeData)
        {
            _realTimeData = realTimeData;

            this.Invalidate();
        }



        void ctrl_NordevioBuyAndSell_CompanyInfo_Paint(object sender, PaintEventArgs e)
        {
            // With no data yet, the control paints nothing beyond its background.
            if (_realTimeData == null)
                return;

                


            Rectangle nameRect = new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);

            DrawCompanyName(e.Graphics, nameRect);
        }

        private void DrawCompanyName(Graphics g, Rectangle rect)
        {
            String companyStr = String.Format( "{0} - {1}", _realTimeData.CompanyName, _realTimeData.SymbolWithoutAbrv);

            // The format is single-line, centred in both directions, and never wraps.
            // Right-to-left direction is added when the Arabic flag is set.
            var style = global::Common.StringFormatUtil.GetStringFormat(global::Common.StringFormatUtil.StringFormatType.SingleLine,
                                                                StringAlignment.Center, StringAlignment.Center,
                                                                GlobalFlags.IsArabic
                                                                        ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft
                                                                        : StringFormatFlags.NoWrap);

            // The brush is disposed right after the draw. The theme's non-resizable header font is
            // used.
            using (var textBrush = new SolidBrush(_textColor))
                TextUtils.DrawString(g, companyStr, CurrentTheme.Header2BoldFont.NonResizableFont, textBrush,
                            rect, style, false);
        }
    }
}
