/*
 * Builds the tooltip text for a delayed-market annotation from a market abbreviation. Instance
 * shares one tooltip and recreates it after disposal. MarketAbrv must be set before showing,
 * because HandleToolTipOnShown reads it to look up the market name and fill Message from the
 * DelayedMarketAnnotation template. The two index abbreviations use the translated Index text
 * instead of a market name.
 */
using Common;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
namespace TickerChartLive.Views.ToolTips.Annotations
{
    public class DelayedMarketAnnotationToolTip : DelayedAnnotationToolTipBase
    {
        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.DelayedMarketToolTip; }
        }

        private static DelayedMarketAnnotationToolTip _instance;

        public static DelayedMarketAnnotationToolTip Instance
        {
            get
            {
                if (_instance is null || _instance.IsDisposed)
                {
                    _instance = new DelayedMarketAnnotationToolTip();
                }

                return _instance;
            }
        }

        private string _marketAbrv;

        public string MarketAbrv
        {
            get
            {
                return _marketAbrv;
            }
            set
            {
                _marketAbrv = value;
            }
        }
        
        public override void HandleToolTipOnShown()
        {
            // The market name comes straight from the markets service, keyed by the abbreviation
            // set by the caller.
            string market = MarketsInfoService.Instance.GetMarketName(MarketAbrv);
            //The name of the indicator should be translatable to Arabic
            if (MarketAbrv == Settings.Dic["ChartTypeIndex"] || MarketAbrv == Settings.Dic["ComparisonIndex"])
            {
                market = TcTextTranslation.ArabizingFormText(Settings.Dic["Index"], 9);
            }
            // The template takes a single placeholder, {0}, which receives the market name or the
            // Index text.
            Message = string.Format(TcTextTranslation.ArabizingFormText(Settings.Dic["DelayedMarketAnnotation"], 5), market);
        }

        public override void HandleToolTipBeforeShown()
        {
        }
    }
}
