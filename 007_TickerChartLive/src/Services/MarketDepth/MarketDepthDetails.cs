/*
 * Immutable pair of a company symbol and the kind of market depth wanted for it; both values are
 * set only in the constructor.
 */
using Common.MarketDepth;
using System;

namespace TickerChartLive.Services.MarketDepth
{
    public class MarketDepthDetails
    {
        public string Symbol { get; private set; }
        public MarketDepthType MarketDepthType { get; private set; }

        public MarketDepthDetails(String companySymbol, MarketDepthType marketDepthType)
        {
            this.Symbol = companySymbol;
            this.MarketDepthType = marketDepthType;
        }
    }
}
