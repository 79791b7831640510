/*
 * Builds the grid icon that marks a company's accumulated loss and shows its tooltip. The image
 * comes from ApplicationStateService for the given symbol at construction. When that lookup yields
 * null, the icon is not drawn and both tooltip methods do nothing. Showing the tooltip hands the
 * symbol to the shared CompanyAccumulatedLossToolTip instance and opens it over the cell's screen
 * rectangle.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;

using Common.ServerLogger;

using FenvoVo.ToolTips;
using FenvoVo.CustomControls.CustomGridControl;

using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Views.ToolTips.MarketWatch;

#endregion //Using Directives

namespace TickerChartLive.Services.Grid
{
   public class AccumulatedLossIconInfo : GridIconInfo
   {
        #region Fields
        private string _companySymbol;
        #endregion Fields

        #region Props
        public override GridIconType Type
        {
            get
            {
                return GridIconType.AccumulatedLoss;
            }
        }
        public string    CompanySymbol
        {
            get
            {
                return this._companySymbol;
            }

            private set
            { 
                this._companySymbol = value; 
            }   
        }
        #endregion
   
        #region Constructors
        public AccumulatedLossIconInfo(string companySymbol)
        {
            CompanySymbol = companySymbol;
            
            // Looked up once here, so this instance keeps the image it got unless Icon is
            // reassigned later.
            this.Icon = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.GetLoserCompanyFlagIcon(companySymbol);
            this.Alignment = GridIconAlignment.NearCentered;
        }
        #endregion //Constructors
        
        #region Methods
        
        public override bool IsShouldBeDrawn()
        {
            return Icon != null;
        }

        public override void ShowToolTip(Control parent, Rectangle cellBounds)
        {
            if (this.Icon != null)
            {
                // The tooltip is one shared instance, so the symbol must be set before Show or it
                // would display the previously hovered company.
                CompanyAccumulatedLossToolTip.Instance.CompanySymbol = CompanySymbol;
                ToolTipService.Instance.Show(CompanyAccumulatedLossToolTip.Instance, parent, parent.RectangleToScreen(cellBounds));
            }
        }

      public override void HideToolTip()
      {
          if (this.Icon != null)
          {

              ToolTipService.Instance.Hide(ToolTipType.CompanyAccumulatedLoss);
          }
      }
   
      #endregion //Methods
   }
}
