/*
 * Maps the predefined-watchlists reply that WatchlistsLoader.GetPredefinedWatchlists deserializes
 * with Json.NET: an envelope with a success flag and a response object holding two parallel
 * arrays, the watchlists themselves and templates that split a watchlist into named sections of
 * companies. A template points back to its watchlist only through an identifier string, so
 * matching the two arrays is left to callers. Keys absent from the JSON leave properties at their
 * defaults: null for strings and arrays, false for the flag and 0 for the order.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.WatchList.Responses
{
    public class PredefinedWatchlistsResponse
    {
        private bool m_success;
        private PredefinedWatchlistsResponseData m_response;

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
        public PredefinedWatchlistsResponseData Response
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


    /// <summary>
    /// The two arrays are independent; nothing here requires a watchlist to have a template, and
    /// each template names its watchlist only by identifier.
    /// </summary>
    public class PredefinedWatchlistsResponseData
    {
        private PredefinedWatchlistResponseInfo[] m_watchlists;
        private PredefinedWatchlistTemplateResponseInfo[] m_templates;

        [JsonProperty("watchlists")]
        public PredefinedWatchlistResponseInfo[] Watchlists
        {
            get
            {
                return m_watchlists;
            }
            set
            {
                m_watchlists = value;
            }
        }

        /// <summary>
        /// Read from "watchlists_templates", with an underscore, unlike the hyphenated key used
        /// inside each template.
        /// </summary>
        [JsonProperty("watchlists_templates")]
        public PredefinedWatchlistTemplateResponseInfo[] Templates
        {
            get
            {
                return m_templates;
            }
            set
            {
                m_templates = value;
            }
        }
    }


    public class PredefinedWatchlistResponseInfo
    {
        private string m_ID;
        /// <summary>
        /// Integer from "order"; a missing key deserializes to 0, so several entries can end up
        /// sharing that value.
        /// </summary>
        private int m_order;
        private string m_name;
        private string m_aname;
        private string m_description;
        private string m_adescription;
        private string[] m_companies;

        [JsonProperty("identifier")]
        public string ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        [JsonProperty("order")]
        public int Order
        {
            get
            {
                return m_order;
            }
            set
            {
                m_order = value;
            }
        }

        [JsonProperty("name")]
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// Bound to "a_name" here, while the section type binds its AName to "aname" without the
        /// underscore; renaming either key affects only that type's mapping.
        /// </summary>
        [JsonProperty("a_name")]
        public string AName
        {
            get
            {
                return m_aname;
            }
            set
            {
                m_aname = value;
            }
        }

        [JsonProperty("description")]
        public string Description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }

        [JsonProperty("a_description")]
        public string ADescription
        {
            get
            {
                return m_adescription;
            }
            set
            {
                m_adescription = value;
            }
        }

        /// <summary>
        /// Company identifiers as strings; no parsing or validation of their format happens here.
        /// </summary>
        [JsonProperty("companies")]
        public string[] Companies
        {
            get
            {
                return m_companies;
            }
            set
            {
                m_companies = value;
            }
        }
    }


    public class PredefinedWatchlistTemplateResponseInfo
    {
        private string m_watchlistID;
        private PredefinedWatchlistSectionResponseInfo[] m_sections;

        /// <summary>
        /// The key contains a hyphen, so it cannot be matched from the property name and depends on
        /// this attribute; its value is the only link to a PredefinedWatchlistResponseInfo.ID.
        /// </summary>
        [JsonProperty("watchlist-identifier")]
        public string WatchlistID
        {
            get
            {
                return m_watchlistID;
            }
            set
            {
                m_watchlistID = value;
            }
        }

        [JsonProperty("sections")]
        public PredefinedWatchlistSectionResponseInfo[] Sections
        {
            get
            {
                return m_sections;
            }
            set
            {
                m_sections = value;
            }
        }
    }


    /// <summary>
    /// One named group of companies within a template; its identifier comes from the "id" key, not
    /// the "identifier" key used by watchlists.
    /// </summary>
    public class PredefinedWatchlistSectionResponseInfo
    {
        private string m_ID;
        private string m_name;
        private string m_aname;
        private string[] m_companies;


        [JsonProperty("id")]
        public string ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        [JsonProperty("name")]
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        [JsonProperty("aname")]
        public string AName
        {
            get
            {
                return m_aname;
            }
            set
            {
                m_aname = value;
            }
        }

        [JsonProperty("companies")]
        public string[] Companies
        {
            get
            {
                return m_companies;
            }
            set
            {
                m_companies = value;
            }
        }
    }
}
