/*
 * Data holder for a predefined watchlist with Arabic and English names and descriptions, company
 * IDs, default and followed flags, an order and sections.
 */
using System.Collections.Generic;
using Common;
using Newtonsoft.Json;

namespace TickerChartLive.Services.Watchlist
{
    public class PredefinedWatchlistInfo
    {
        #region Variables
        #endregion

        #region Properties
        public string ID { get; set; }
        public string ArabicName { get; set; }
        public string EnglishName { get; set; }
        public string ArabicDescription { get; set; }
        public string EnglishDescription { get; set; }
		public List<string> CompaniesIDs { get; set; }
        public bool IsDefault { get; set; }
        public bool IsFollowed { get; set; }
        public int Order { get; set; }

        [JsonIgnore] //Not needed when Serializing it to the server
        public string Name
        {
            // Re-evaluated on every read, so a change to GlobalFlags.IsArabic is seen right away.
            get { return GlobalFlags.IsArabic ? ArabicName : EnglishName; }
        }

        [JsonIgnore] //Not needed when Serializing it to the server
        public string Description
        {
            get { return GlobalFlags.IsArabic ? ArabicDescription : EnglishDescription; }
        }

        /// <summary>
        /// Each section holds its own company ID list, separate from CompaniesIDs on the watchlist
        /// itself.
        /// </summary>
        public List<WatchlistSectionInfo> Sections { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Both lists start empty, so a new instance can be filled without null checks.
        /// </summary>
        public PredefinedWatchlistInfo()
        {
            this.CompaniesIDs = new List<string>();
            this.Sections = new List<WatchlistSectionInfo>();
        }
        #endregion
    }
}
