/*
 * Describes the JSON envelope returned for the followed predefined watchlists, which Json.NET
 * fills by the key names in the JsonProperty attributes.
 * WatchlistsLoader.GetFollowedPredefinedWatchlists deserializes the whole server reply into the
 * outer type, whose response object carries a default watchlist and the followed identifiers.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.WatchList.Responses
{
    public class FollowedPredefinedWatchlistsResponse
    {
        private bool m_success;
        private FollowedPredefinedWatchlistsResponseData m_response;

        [JsonProperty("success")]
        public bool Success
        {
            get
            {
                return m_success;
            }
            set
            {
                m_success = value;
            }
        }

        [JsonProperty("response")]
        public FollowedPredefinedWatchlistsResponseData Response
        {
            get
            {
                return m_response;
            }
            set
            {
                m_response = value;
            }
        }
    }


    public class FollowedPredefinedWatchlistsResponseData
    {
        private string m_defaultWatchlist;
        private string[] m_watchlistsIDs;

        [JsonProperty("default_watchlist")]
        public string DefaultWatchlist
        {
            get
            {
                return m_defaultWatchlist;
            }
            set
            {
                m_defaultWatchlist = value;
            }
        }

        /// <summary>
        /// Filled from the "watchlists" key as plain identifier strings; a reply without that key
        /// leaves the array null rather than empty, so callers must check before iterating.
        /// </summary>
        [JsonProperty("watchlists")]
        public string[] WatchlistsIDs
        {
            get
            {
                return m_watchlistsIDs;
            }
            set
            {
                m_watchlistsIDs = value;
            }
        }
    }
}
