/*
 * Data holder for a named group of company IDs inside a predefined watchlist. Name picks Arabic or
 * English from GlobalFlags.IsArabic on each read and is left out of JSON, and the ID list starts
 * empty.
 */
using System.Collections.Generic;
using Common;
using Newtonsoft.Json;

namespace TickerChartLive.Services.Watchlist
{
    public class WatchlistSectionInfo
    {
        #region Variables
        
        #endregion

        #region Properties
        public string ID { get; set; }
        public string ArabicName { get; set; }
        public string EnglishName { get; set; }
		public List<string> CompaniesIDs { get; set; }

        [JsonIgnore] //Not needed when Serializing it to the server
        public string Name
        {
            get { return GlobalFlags.IsArabic ? ArabicName : EnglishName; }
        }
        #endregion

        #region Constructors
        public WatchlistSectionInfo()
        {
            this.CompaniesIDs = new List<string>();
        }
        #endregion
    }
}
