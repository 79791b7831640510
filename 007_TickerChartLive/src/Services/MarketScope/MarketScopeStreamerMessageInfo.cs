/*
 * Holds one parsed market scope entry: the resolved company plus the Type, Time and AchievedValue
 * text copied unchanged from the message.
 */
using Common.Market;
using System;

namespace TickerChartLive.Services.MarketScope
{
    #region MarketScopeStreamerMessageInfo (Entity)

    public class MarketScopeStreamerMessageInfo
    {
        #region Properties

        public CompanyRowInfo Company { get; set; }

        /// <summary>
        /// Upper, Lower, High, Low
        /// </summary>
        public String Type { get; set; }

        public String Time { get; set; }

        public String AchievedValue { get; set; }

        #endregion
    }

    #endregion


}
