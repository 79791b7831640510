/*
 * Grid icon that opens the instant detailed quote tooltip for a company on a market watch screen.
 * It keeps the owning MarketWatchScreen and the symbol, and takes its image from the current
 * theme. It fetches the tooltip through Instance with that screen. Whether it is drawn depends on
 * both the screen's authorization and application-wide tooltip settings.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;

using Common.ServerLogger;

using FenvoVo.ToolTips;
using FenvoVo.CustomControls.CustomGridControl;

using ObtaRia;

using TickerChartLive.Services.ApplicationProperties;

using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive.Views.ToolTips.MarketWatch;

#endregion //Using Directives

namespace TickerChartLive.Services.Grid
{
   public class MarketWatchInstantDetailedQuoteIconInfo : GridIconInfo
   {
        #region Props
        public override GridIconType Type
        {
            get
            {
                return GridIconType.AdvancedQuote;
            }
        }
        #endregion Props

        #region Pvt Props
        private MarketWatchScreen _curScreen;
        private string _companySymbol;
        #endregion Pvt Props

        #region Constructors
        public MarketWatchInstantDetailedQuoteIconInfo(MarketWatchScreen curScreen, string companySymbol)
        {
            this.Icon = Main.CurrentTheme.MarketWatch_InstantDetailedQuote;

            _curScreen = curScreen;
            _companySymbol = companySymbol;

            this.Alignment = GridIconAlignment.FarLeft;
        }
        #endregion //Constructors

        #region Methods
      
        public override void ShowToolTip(Control parent, Rectangle cellBounds)
        {
            // The symbol is assigned before Show so the tooltip reflects this row's company.
            MarketWatchInstantDetailedQuoteToolTip.Instance(this._curScreen).CompanySymbol = this._companySymbol;
            ToolTipService.Instance.Show(MarketWatchInstantDetailedQuoteToolTip.Instance(this._curScreen), parent, parent.RectangleToScreen(cellBounds));
        }

        public override void HideToolTip()
        {
            ToolTipService.Instance.Hide(ToolTipType.MarketWatchInstantDetailedQuote);
        }

        /// <summary>
        /// Drawn only when all three hold: the screen authorizes the tooltip, the application
        /// properties enable it, and at least one column is configured as visible for it. All three
        /// are read on each call, so a settings change counts the next time this is asked.
        /// </summary>
        public override bool IsShouldBeDrawn()
        {
            if (!this._curScreen.IsMarketWatchInstantDetailedQuoteToolTipAuthorized)
            {
                return false;
            }

            if (!ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.IsToolTipEnabled)
            {
                return false;
            }

            if (ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.VisibleColumns.Length == 0)
            {
                return false;
            }

            return true;
        }
        #endregion //Methods
    }
}
