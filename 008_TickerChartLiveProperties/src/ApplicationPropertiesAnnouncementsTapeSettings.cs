/*
 * Holds serializable settings for an announcements tape: the watchlist it follows, the
 * announcements category it shows and the speed it scrolls at.
 */
using System;

namespace TickerChartLive_Properties
{
        [Serializable]
        public class ApplicationPropertiesAnnouncementsTapeSettings
    {
        public string WatchlistID { get; set; }
        public AnnouncementsCategory AnnouncementsCategory { get; set; }
        public NewsTapeSpeed Speed { get; set; }
        /// <summary>
        /// Defaults are the Normal speed and the Market category.
        /// </summary>
        public ApplicationPropertiesAnnouncementsTapeSettings()
        {
            this.WatchlistID = string.Empty ;
            this.Speed = NewsTapeSpeed.Normal;
            this.AnnouncementsCategory = AnnouncementsCategory.Market;
        }
    }
}
