/*
 * Maps a Nordevio order list reply, where data wraps an orders array. Each order carries an id, a
 * date, exchange code, symbol, quantities, price and several enum-typed states. The enum fields
 * use StringEnumConverter, so the JSON gives them as text matched to enum member names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.Trading.Nordevio.Responses
{
    public class NordevioLoaderOrderListResponse : NordevioLoaderBaseResponse
    {
        [JsonProperty("data")]
        public NordevioOrderListResponseInfo data { get; set; }
    }

    public class NordevioOrderListResponseInfo
    {
        [JsonProperty("orders")]
        public NordevioOrderResponseInfo[] orders { get; set; }
    }

    public class NordevioOrderResponseInfo
    {
        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        /// <summary>
        /// Json.NET parses the JSON date text into a DateTime, and text it cannot read as a date
        /// fails the whole deserialization.
        /// </summary>
        [JsonProperty("orderDate")]
        public DateTime OrderDate { get; set; }

        [JsonProperty("exchangeCode")]
        public string ExchangeCode { get; set; }

        [JsonProperty("symbol")]
        public string Symbol { get; set; }

        /// <summary>
        /// A side string that matches no NordevioOrderType member makes deserialization throw, so
        /// one such value stops the whole list from parsing.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("side")]
        public NordevioOrderType Side { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("executionType")]
        public NordevioOrderExecutionType ExecutionType { get; set; }

        /// <summary>
        /// Quantity and ExecutedQuantity are separate ints read straight from the reply.
        /// </summary>
        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        [JsonProperty("executedQuantity")]
        public int ExecutedQuantity { get; set; }

        [JsonProperty("price")]
        public double Price { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("status")]
        public NordevioOrderStatusType Status { get; set; }

        /// <summary>
        /// Attribute order has no effect here; the converter works the same as on the properties
        /// above.
        /// </summary>
        [JsonProperty("lastActionStatus")]
        [JsonConverter(typeof(StringEnumConverter))]
        public NordevioOrderLastActionStatusType LastActionStatus { get; set; }
    }
}
