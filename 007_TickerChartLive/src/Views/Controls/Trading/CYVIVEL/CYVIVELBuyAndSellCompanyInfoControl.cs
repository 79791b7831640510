/*
 * Draws one centred line holding the company name and the symbol, separated by a comma, from the
 * trading data last passed to UpdateData. UpdateData stores the object and invalidates the
 * control, and the Paint handler then draws from the stored field. Nothing is drawn until data has
 * arrived. The text colour is read from the current theme once, at construction.
 */
using System.Drawing;
using System.Windows.Forms;
using Common;
using ObtaRia;
using TickerChartLive.Services.Trading;

namespace TickerChartLive.Views.Controls.Trading.CYVIVEL
{
    public partial class CYVIVELBuyAndSellCompanyInfoControl : UserControl
    {
        #region Members

        Color _fontColor;

        Services.Trading.TradingRealTimeData _realTimeData;

        #endregion

        #region Constructor

        public CYVIVELBuyAndSellCompanyInfoControl()
        {
            // The colour is captured only here, so a theme change after construction does not
            // recolour an existing control.
            _fontColor = ObtaRia.Main.CurrentTheme.PaperTrading_BuyAndSell_CompanyInfo_FontColor;

            InitializeComponent();

            // These styles let the Paint handler draw the whole surface itself, buffered, without
            // a separate background erase.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            Paint += CYVIVELBuyAndSellCompanyInfoControl_Paint;
        }

        #endregion

        #region Update data

        public void UpdateData(TradingRealTimeData realTimeData)
        {
            _realTimeData = realTimeData;

            Invalidate();
        }

        #endregion

        #region Draw

        void CYVIVELBuyAndSellCompanyInfoControl_Paint(object sender, PaintEventArgs e)
        {
            // Before the first UpdateData call there is nothing to show, so the control stays
            // blank.
            if (_realTimeData == null)
                return;
            
            Rectangle rect = new Rectangle(0, 0, ClientRectangle.Width, ClientRectangle.Height);
            DrawCompanyName(e.Graphics, rect);
        }

        void DrawCompanyName(Graphics g, Rectangle rect)
        {
            // For example, a company name "Alpha" and a symbol "ALP" give "Alpha, ALP".
            string companyName = string.Format("{0}, {1}", _realTimeData.CompanyName, _realTimeData.SymbolWithoutAbrv);
            
            // Wrapping is always off, so the text stays on one line and is centred both ways.
            // Arabic mode adds the right-to-left direction flag.
            StringFormat stringFormat =  StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.RightToLeftForceLTRText, StringAlignment.Center, StringAlignment.Center, !global::Common.GlobalFlags.IsArabic ? StringFormatFlags.NoWrap : StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft);
            using (SolidBrush drawBrush = new SolidBrush(_fontColor))
                TextUtils.DrawString(g, companyName, ObtaRia.Main.CurrentTheme.Header2BoldFont.NonResizableFont, drawBrush, rect, stringFormat);
        }

        #endregion
    }
}
