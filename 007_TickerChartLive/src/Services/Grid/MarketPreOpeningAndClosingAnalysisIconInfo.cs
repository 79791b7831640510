/*
 * Grid icon that opens the pre-open opening and closing analysis tooltip for a company. It takes
 * its image from the current theme at construction and keeps the symbol only in a private field.
 * On hover it passes that symbol to the shared MarketPreOpenOpeningAndClosingAnalysisToolTip
 * instance before showing it over the cell.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;

using Common.ServerLogger;

using FenvoVo.ToolTips;
using FenvoVo.CustomControls.CustomGridControl;

using ObtaRia;

using TickerChartLive.Views.ToolTips.PreOpen;

#endregion //Using Directives

namespace TickerChartLive.Services.Grid
{
   public class MarketPreOpeningAndClosingAnalysisIconInfo : GridIconInfo
   {
        #region Fields
        private string _companySymbol;
        #endregion Fields

        #region Props
        public override GridIconType Type
        {
            get
            {
                return GridIconType.MarketPreOpeningAndClosingAnalysis;
            }
        }
        #endregion Props

        #region Constructors
        public MarketPreOpeningAndClosingAnalysisIconInfo(string companySymbol)              
        {
            _companySymbol = companySymbol;
            // The theme image is the same MarketWatch_InstantDetailedQuote image that
            // MarketWatchInstantDetailedQuoteIconInfo uses, with the same FarLeft alignment.
            this.Icon      = Main.CurrentTheme.MarketWatch_InstantDetailedQuote;
            this.Alignment = GridIconAlignment.FarLeft;
        }
        #endregion //Constructors

        #region Methods
      
        public override void ShowToolTip(Control parent, Rectangle cellBounds)
        {
            MarketPreOpenOpeningAndClosingAnalysisToolTip.Instance.CompanySymbol = _companySymbol;
            ToolTipService.Instance.Show(MarketPreOpenOpeningAndClosingAnalysisToolTip.Instance, parent, parent.RectangleToScreen(cellBounds));
        }

        public override void HideToolTip()
        {
            ToolTipService.Instance.Hide(ToolTipType.MarketPreOpenOpeningAndClosingAnalysis);
        }
        #endregion //Methods

    }
}
