using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.LorriLix.Responses
{
    /// <summary>
    /// LorriLixOrderExecutionResponse
    /// </summary>
    public class LorriLixOrderExecutionResponse
    {
        ///<summary>
        ///Gets or sets Recid.
        ///</summary>
        [JsonProperty("recid")]
        public string Recid { get; set; }

        ///<summary>
        ///Gets or sets Account.
        ///</summary>
        [JsonProperty("account")]
        public string Account { get; set; }

        ///<summary>
        ///Gets or sets ClordId.
        ///</summary>
        [JsonProperty("clordid")]
        public string ClordId { get; set; }

        ///<summary>
        ///Gets or sets MulticlordId.
        ///</summary>
        [JsonProperty("multiclordid")]
        public string MulticlordId { get; set; }

        ///<summary>
        ///Gets or sets Orderid.
        ///</summary>
        [JsonProperty("orderid")]
        public string Orderid { get; set; }

        ///<summary>
        ///Gets or sets msG_TIMESTAMP.
        ///</summary>
        [JsonProperty("msG_TIMESTAMP")]
        public string msG_TIMESTAMP { get; set; }

        ///<summary>
        ///Gets or sets OrderStatus.
        ///</summary>
        [JsonProperty("ordstatus")]
        public string OrderStatus { get; set; }

        ///<summary>
        ///Gets or sets Cxlrejresponseto.
        ///</summary>
        [JsonProperty("cxlrejresponseto")]
        public string Cxlrejresponseto { get; set; }

        ///<summary>
        ///Gets or sets Side.
        ///</summary>
        [JsonProperty("side")]
        public string Side { get; set; }

        ///<summary>
        ///Gets or sets Orderqty.
        ///</summary>
        [JsonProperty("orderqty")]
        public string Orderqty { get; set; }

        ///<summary>
        ///Gets or sets Price.
        ///</summary>
        [JsonProperty("price")]
        public string Price { get; set; }

        ///<summary>
        ///Gets or sets Leavesqty.
        ///</summary>
        [JsonProperty("leavesqty")]
        public string Leavesqty { get; set; }

        ///<summary>
        ///Gets or sets Minqty.
        ///</summary>
        [JsonProperty("minqty")]
        public string Minqty { get; set; }

        ///<summary>
        ///Gets or sets Maxfloor.
        ///</summary>
        [JsonProperty("maxfloor")]
        public string Maxfloor { get; set; }

        ///<summary>
        ///Gets or sets Lastshares.
        ///</summary>
        [JsonProperty("lastshares")]
        public string Lastshares { get; set; }

        ///<summary>
        ///Gets or sets Lastpx.
        ///</summary>
        [JsonProperty("lastpx")]
        public string Lastpx { get; set; }

        ///<summary>
        ///Gets or sets Timeinforce.
        ///</summary>
        [JsonProperty("timeinforce")]
        public string Timeinforce { get; set; }

        ///<summary>
        ///Gets or sets Expiretime.
        ///</summary>
        [JsonProperty("expiretime")]
        public string Expiretime { get; set; }

        ///<summary>
        ///Gets or sets Text.
        ///</summary>
        [JsonProperty("text")]
        public string Text { get; set; }
    }
}
