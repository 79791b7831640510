/*
 * Builds the tooltip text for a delayed-company annotation, naming the company's symbol and its
 * market. Instance hands out one shared tooltip and creates a new one when none exists or the
 * previous one has been disposed. Callers set CompanySymbol before showing it.
 * HandleToolTipOnShown then looks the company up and fills Message from the
 * DelayedCompanyAnnotation template. When the company belongs to either index market, the
 * translated Index text replaces the market name.
 */
using Common;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.ToolTips.Annotations
{
    public class DelayedCompanyAnnotationToolTip : DelayedAnnotationToolTipBase
    {
        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.DelayedCompanyToolTip; }
        }

        private static DelayedCompanyAnnotationToolTip _instance;

        public static DelayedCompanyAnnotationToolTip Instance
        {
            get
            {
                // A disposed tooltip cannot be shown again, so a fresh one replaces it here.
                if (_instance is null || _instance.IsDisposed)
                {
                    _instance = new DelayedCompanyAnnotationToolTip();
                }

                return _instance;
            }
        }

        private string _companySymbol;

        public string CompanySymbol
        {
            get
            {
                return _companySymbol;
            }
            set
            {
                _companySymbol = value;
            }
        }
        
        public override void HandleToolTipOnShown()
        {
            

            // The symbol is read only at show time, so the last value assigned before showing is
            // the one used.
            var companyRowInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
            // An unknown symbol leaves Message as it was from any earlier showing.
            if (companyRowInfo == null)
            {
                return;
            }

            string market = companyRowInfo.Market.Name;
            //The name of the indicator should be translatable to Arabic
            if (companyRowInfo.Market.Abrv == Settings.Dic["ChartTypeIndex"] || companyRowInfo.Market.Abrv == Settings.Dic["ComparisonIndex"])
            {
                market = TcTextTranslation.ArabizingFormText(Settings.Dic["Index"], 9);
            }
            // Placeholder {0} receives the symbol without its abbreviation, and {1} receives the
            // market name or the Index text.
            Message = string.Format(TcTextTranslation.ArabizingFormText(Settings.Dic["DelayedCompanyAnnotation"], 4), companyRowInfo.SymbolWithoutAbrv, market);
        }

        /// <summary>
        /// All text is built when shown, so nothing is prepared beforehand.
        /// </summary>
        public override void HandleToolTipBeforeShown()
        {
        }
    }
}
