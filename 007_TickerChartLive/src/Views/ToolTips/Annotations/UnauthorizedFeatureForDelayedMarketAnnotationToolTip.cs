/*
 * Builds the tooltip message shown when a feature is unauthorized for a company in a delayed
 * market. Instance(type, symbol) reuses one shared tooltip, records the feature type and symbol
 * through private setters, and rebuilds the message at once if the tooltip is already visible.
 * Otherwise the message is built when the tooltip is shown. PrepareMessage resolves the company
 * and its market name, substituting the translated Index text for index markets. It then picks a
 * template by feature type: one for tick-as-bar and another for EPS.
 */
using Common;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.ToolTips.Annotations
{
    public class UnauthorizedFeatureForDelayedMarketAnnotationToolTip : DelayedAnnotationToolTipBase
    {
        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.UnauthorizedFeatureForDelayedCompanyToolTip; }
        }

        private static UnauthorizedFeatureForDelayedMarketAnnotationToolTip _instance;

        public static UnauthorizedFeatureForDelayedMarketAnnotationToolTip Instance(FeatureType type, string symbol)
        {
            if (_instance is null || _instance.IsDisposed)
            {
                _instance = new UnauthorizedFeatureForDelayedMarketAnnotationToolTip();
            }
            // Both values must be stored before PrepareMessage runs, because it reads Type and
            // CompanySymbol.
            _instance.Type = type;
            _instance.CompanySymbol = symbol;
            // An already visible tooltip gets its text rebuilt here, so switching to another
            // symbol or feature updates it without waiting for the next showing.
            if (_instance.Visible)
            {
                _instance.PrepareMessage();
            }
            return _instance;
        }

        public UnauthorizedFeatureForDelayedMarketAnnotationToolTip()
        {
            // The alignment is set only in the constructor, so it holds for every reuse of the
            // shared instance.
            Alignment = ToolTipAlignment.BottomRight;
        }

        private FeatureType _type;
        public FeatureType Type
        {
            get
            {
                return _type;
            }
            // The setter is private, so only Instance(type, symbol) can change the feature type.
            private set
            {
                _type = value;
            }
        }

        #region Company

        private string _companySymbol;

        public string CompanySymbol
        {
            get
            {
                return _companySymbol;
            }
            private set
            {
                _companySymbol = value;
            }
        }

        #endregion

        public override void HandleToolTipBeforeShown()
        {
        }

        public override void HandleToolTipOnShown()
        {
            PrepareMessage();
        }

        private void PrepareMessage()
        {
            var companyRowInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
            // An unknown symbol returns early and keeps the previous Message.
            if (companyRowInfo == null)
            {
                return;
            }

            string market = companyRowInfo.Market.Name;
            //The name of the indicator should be translatable to Arabic
            if (companyRowInfo.Market.Abrv == Settings.Dic["ChartTypeIndex"] ||
                companyRowInfo.Market.Abrv == Settings.Dic["ComparisonIndex"])
            {
                market = TcTextTranslation.ArabizingFormText(Settings.Dic["Index"], 9);
            }
            // Only TickAsBarType and EPS produce text; any other feature type leaves Message
            // unchanged. Both templates take {0} for the symbol without its abbreviation and {1}
            // for the market.
            switch (Type)
            {
                case FeatureType.TickAsBarType:
                    Message = string.Format(
                        TcTextTranslation.ArabizingFormText(Settings.Dic["UnauthorizedFeatureTickAnnotation"], 8),
                        companyRowInfo.SymbolWithoutAbrv, market);
                    break;
                case FeatureType.EPS:
                    Message = string.Format(
                        TcTextTranslation.ArabizingFormText(Settings.Dic["UnauthorizedFeatureForAnnotation"], 7),
                        companyRowInfo.SymbolWithoutAbrv, market);
                    break;
            }
        }
    }
}
