/*
 * Groups the portfolios and positions returned together in one result.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.Trading.TalsaTro
{
    public class TalsaTroPortfoliosResult
    {
        public List<TalsaTroPortfolioInfo> Portfolios { get; set; }
        public List<TalsaTroPositionInfo> Positions { get; set; }

        /// <summary>
        /// Both lists start empty, so callers can add items at once, though the public setters
        /// still allow them to be replaced with null.
        /// </summary>
        public TalsaTroPortfoliosResult()
        {
            Portfolios = new List<TalsaTroPortfolioInfo>();
            Positions = new List<TalsaTroPositionInfo>();
        }
    }
}
