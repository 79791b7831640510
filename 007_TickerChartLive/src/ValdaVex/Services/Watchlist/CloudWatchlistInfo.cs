/*
 * Data holder for a watchlist with an ID, a name, a deleted flag and a list of company strings,
 * whose list starts empty.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.Watchlist
{
    public class CloudWatchlistInfo
    {
        #region Variables
        
        #endregion

        #region Properties
        public string ID { get; set; }
        public string Name { get; set; }
        public bool IsDeleted { get; set; }
        public List<string> Companies { get; set; }
        #endregion

        #region Constructors
        public CloudWatchlistInfo()
        {
            this.Companies = new List<string>();
        }
        #endregion
    }
}
