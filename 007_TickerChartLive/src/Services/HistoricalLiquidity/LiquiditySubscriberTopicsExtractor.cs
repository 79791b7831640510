/*
 * Turns a subscriber's liquidity details into the set of streaming topics to subscribe, one
 * cll_<interval>_<market> topic per interval and market pair. A detail adds nothing when its
 * symbol has no company info, belongs to either of the two market abbreviations excluded via
 * MarketConstants, or lies in a market without HistoricalLiquidity authorization.
 */
using System.Collections.Generic;

using Common;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Services.HistoricalLiquidity
{
    public class LiquiditySubscriberTopicsExtractor
    {
        public HashSet<string> ExtractAllTopics(List<LiquidityForSpecificInterval> liquidityDetails)
        {
            HashSet<string> topics = new HashSet<string>();
            foreach (var liquidityDetail in liquidityDetails)
            {
                var company = MarketsInfoService.Instance.GetCompanyInfo(liquidityDetail.Symbol);
                if (company == null || company.Market.Abrv == MarketConstants.TWSE_EFT_Market_Abrv || company.Market.Abrv == MarketConstants.TWSE_Index_Market_Abrv)
                {
                    continue;
                }

                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.HistoricalLiquidity, company.Market.Abrv))
                {
                    continue;
                }

                var timeIntervalStr = HistoricalLiquidityIndicatorService.EnumIntervalToString(liquidityDetail.Interval);
                // The HashSet drops duplicates, so several symbols in one market on the same
                // interval yield a single topic. An empty detail list gives an empty set.
                topics.Add($"cll_{timeIntervalStr}_{company.Market.Abrv}");
            }
            return topics;
        }
    }
}
