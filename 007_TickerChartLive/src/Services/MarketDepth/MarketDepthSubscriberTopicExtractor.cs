/*
 * Turns a symbol and a depth type into the streamer topic to subscribe to, or an empty string when
 * no topic applies. An empty string comes back for an unknown company, a company on the default or
 * global market, an index, or a market where market depth is not authorized.
 */
using Common;
using Common.MarketDepth;
using System;

namespace TickerChartLive.Services.MarketDepth
{
    public class MarketDepthSubscriberTopicExtractor
    {
        public MarketDepthSubscriberTopicExtractor()
        {

        }

        public string ExtractTopic(string symbol, MarketDepthType type)
        {
            var company = Markets.MarketsInfoService.Instance.GetCompanyInfo(symbol);

            if (company == null)
            {
                return "";
            }

            if (company.Market.Abrv == LiveMessages.DefaultMarketName || company.Market.Abrv == LiveMessages.GlobalMarketName)
            {
                return "";
            }

            // These checks run in order, and the first one that fails returns the empty string.
            if (Markets.MarketsInfoService.Instance.IsIndex(symbol))
            {
                return "";
            }

            if (!AuthorizationService.Instance.IsAuthorized(
                    FeatureType.MarketDepth, company.Market.Abrv)
                )
            {
                return "";
            }

            // The prefix depends on the depth type and on whether the company's market feeds
            // premium depth; a type with no case leaves the prefix empty.
            string prefix = string.Empty;
            switch (type)
            {
                case MarketDepthType.MarketDepth:
                    if (MarketDepthTopicService.IsPremiumSubscription(symbol))
                        prefix = TickerChartLive_MetaStreamer.CustomCodes.MarketDepthPremium_PrefixSymbol;
                    else
                        prefix = TickerChartLive_MetaStreamer.CustomCodes.MarketDepth_PrefixSymbol;
                    break;
                case MarketDepthType.UnderlyingMarketDepth:
                    if (MarketDepthTopicService.IsPremiumSubscription(symbol))
                        prefix = TickerChartLive_MetaStreamer.CustomCodes.MarketDepthUnderlyingPremium_PrefixSymbol;
                    else
                        prefix = TickerChartLive_MetaStreamer.CustomCodes.MarketDepthUnderlying_PrefixSymbol;
                    break;
            }

            // The topic is the prefix, a dot, and then the symbol exactly as given.
            return String.Format("{0}.{1}", prefix, symbol);
        }
    }
}
