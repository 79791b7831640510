/*
 * Holds the reply for a request for all strategies. It has two string lists of strategies to
 * follow and to unfollow, and a dictionary from string keys to cls_BackTesting_Info entries.
 */
using System.Collections.Generic;

namespace TickerChartLive.Loaders.BackTesting
{
    /// <summary>
    /// Represents the response of getting all strategies
    /// </summary>
    public class GetAllStrategiesResponseInfo
    {
        public List<string> LstStrategiesToFollow
        {
            get;
            set;
        }

        public List<string> LstStrategiesToUnFollow
        {
            get;
            set;
        }

        public Dictionary<string,TickerChartLive.Services.BackTesting.cls_BackTesting_Info> DicStrategies
        {
            get;
            set;
        }



        /// <summary>
        /// All three collections start empty rather than null, so callers can add to them or loop
        /// over them without null checks.
        /// </summary>
        public GetAllStrategiesResponseInfo()
        {
            LstStrategiesToFollow = new List<string>();
            LstStrategiesToUnFollow = new List<string>();
            DicStrategies = new Dictionary<string, TickerChartLive.Services.BackTesting.cls_BackTesting_Info>();
        }
    }
}
