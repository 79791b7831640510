/*
 * Grid icon for one of a company's simple annotations; the caller supplies the image rather than
 * having it looked up here. Hovering hands the symbol to the shared
 * DelayedCompanyAnnotationToolTip instance and shows it, and hiding closes the tooltip by its
 * ToolTipType.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;

using FenvoVo.ToolTips;
using FenvoVo.CustomControls.CustomGridControl;

using TickerChartLive.Views.ToolTips.Annotations;

#endregion //Using Directives

namespace TickerChartLive.Services.Grid
{
   public class DelayedIconInfo : GridIconInfo
    {
        #region Fields
        private string _companySymbol;
        #endregion Fields

        #region Props
        public override GridIconType Type
        {
            get
            {
                return GridIconType.Annotation;
            }
        }
        public string CompanySymbol
        {
            get
            {
                return this._companySymbol;
            }
            set
            {
                this._companySymbol = value;
            }
        }
        #endregion

        #region Constructors
        public DelayedIconInfo(Image icon, string companySymbol)
        {
            this.Icon        = icon;
            // CompanySymbol has a public setter, so the symbol the tooltip shows can be changed
            // after construction.
            CompanySymbol    = companySymbol;
            this.Alignment   = GridIconAlignment.NearLeft;
        }
        #endregion //Constructors
        
        #region Methods

        public override void ShowToolTip(Control parent, Rectangle cellBounds)
        {
            DelayedCompanyAnnotationToolTip.Instance.CompanySymbol = CompanySymbol;
            // The tooltip is placed at this icon's own Bounds, converted to screen coordinates,
            // not at the cellBounds passed in.
            ToolTipService.Instance.Show(DelayedCompanyAnnotationToolTip.Instance, parent, parent.RectangleToScreen(this.Bounds));
        }

        public override void HideToolTip()
        {
            ToolTipService.Instance.Hide(ToolTipType.DelayedCompanyAnnotation);
        }

        #endregion //Methods
    }
}
