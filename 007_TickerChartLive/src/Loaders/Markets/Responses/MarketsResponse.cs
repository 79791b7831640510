/*
 * Data shapes for deserializing a markets list with Newtonsoft.Json: a success flag wrapping an
 * array of markets, each with names, data-feed settings and a trading time sheet. JsonProperty
 * attributes bind the JSON keys, so a C# property can be renamed freely, but each key string must
 * match the payload exactly.
 */
using Newtonsoft.Json;
using System;

namespace TickerChartLive.Loaders.Markets.Responses
{
    public class MarketsResponse
    {
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("response")]
        public MarketsDataResponse Data { get; set; }
    }

    /// <summary>
    /// Markets stays null when the JSON has no markets key, so readers must check it before
    /// iterating.
    /// </summary>
    public class MarketsDataResponse
    {
        [JsonProperty("markets")]
        public MarketInfoResponse[] Markets { get; set; }
    }

    public class MarketInfoResponse
    {
        [JsonProperty("market_id")]
        public string MarketId { get; set; }

        [JsonProperty("abb")]
        public string MarketAbrv { get; set; }

        [JsonProperty("name")]
        public string MarketName { get; set; }

        [JsonProperty("short_name")]
        public string MarketShortName { get; set; }

        [JsonProperty("a_name")]
        public string MarketArabicName { get; set; }

        [JsonProperty("short_a_name")]
        public string MarketShortArabicName { get; set; }

        [JsonProperty("data_feed")]
        public MarketDataFeedResponseInfo MarketDataFeed { get; set; }

        [JsonProperty("time_sheet")]
        public MarketTimeResponseInfo MarketTime { get; set; }
    }

    public class MarketDataFeedResponseInfo
    {
        /// <summary>
        /// StringEnumConverter reads the streamer value as an enum member name; a string that
        /// matches no member of MarketStreamerType makes deserialization throw.
        /// </summary>
        [JsonProperty("streamer")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public Common.Market.MarketStreamerType StreamerType { get; set; }

        [JsonProperty("market_depth_price_topic")]
        public string MarketDepthByPriceTopic { get; set; }

        [JsonProperty("market_depth_order_topic")]
        public string MarketDepthByOrderTopic { get; set; }
    }

    public class MarketTimeResponseInfo
    {
        /// <summary>
        /// The setters are private, but Newtonsoft.Json still fills them because the properties
        /// carry JsonProperty, while other code cannot change them after deserialization.
        /// </summary>
        [JsonProperty("start")]
        public DateTime StartTime { get; private set; }
        [JsonProperty("end")]
        public DateTime EndTime { get; private set; }
    }
}
