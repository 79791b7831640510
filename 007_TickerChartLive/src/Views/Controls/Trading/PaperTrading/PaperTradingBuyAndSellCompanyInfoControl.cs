/*
 * Draws one centered line that names the company in the current real-time trading data, followed
 * by its symbol in parentheses. Callers push data through UpdateData, which stores it and
 * invalidates the control, and the Paint handler then draws the text. Nothing is drawn until data
 * has arrived, or when the markets service has no company row for the symbol. The text runs
 * right-to-left when the Arabic flag is set.
 */
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading;
using ObtaRia;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading
{
    public partial class PaperTradingBuyAndSellCompanyInfoControl : UserControl
    {
        #region Variables
        /// <summary>
        /// The theme's label color is copied once, in the constructor, and every paint uses that
        /// copy.
        /// </summary>
        private Color ForeColor;

        private TradingRealTimeData realTimeData;
        #endregion

        #region Constructor
        public PaperTradingBuyAndSellCompanyInfoControl()
            : base()
        {
            InitializeComponent();

            ForeColor = CurrentTheme.TradingLabelForeColor;
            
            // Double-buffered user painting keeps the frequent repaints caused by data updates
            // from flickering.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            Paint += PaperTradingBuyAndSellCompanyInfoControl_Paint;
        }
        #endregion

        #region Methods
        public void UpdateData(TradingRealTimeData realTimeData)
        {
            this.realTimeData = realTimeData;
            // Invalidate only queues a repaint, so several quick updates end in one paint that
            // uses the latest data.
            Invalidate();
        }
        #endregion

        #region Events
        private void PaperTradingBuyAndSellCompanyInfoControl_Paint(object sender, PaintEventArgs e)
        {
            if (realTimeData == null)
                return;

            // The text area starts 5 pixels below the top and keeps the full control height.
            var container = new Rectangle(0, 5, ClientRectangle.Width, Height);

            DrawCompanyName(e.Graphics, container);
        }
        #endregion

        private void DrawCompanyName(Graphics g, Rectangle rect)
        {
            var row = MarketsInfoService.Instance.GetCompanyInfo(realTimeData.Symbol);
            if (row == null)
                return;
            
            // The result has the form "CompanyName (SYMBOL)", where the symbol comes from the
            // markets row without its market abbreviation.
            var text = string.Format("{0} ({1})", realTimeData.CompanyName, row.SymbolWithoutAbrv);
            var sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoWrap
                                                      , StringAlignment.Center
                                                      , StringAlignment.Center 
                                                      , (GlobalFlags.IsArabic ? (StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap) : StringFormatFlags.NoWrap));
            using (var br = new SolidBrush(ForeColor))
            {
                TextUtils.DrawString(g
                                     , text
                                     , CurrentTheme.Header2BoldFont.NonResizableFont
                                     , br
                                     , rect
                                     , sf
                                     , false);
            }
        }
    }
}
