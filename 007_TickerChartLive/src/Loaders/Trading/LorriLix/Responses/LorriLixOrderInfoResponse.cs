/*
 * Maps one order record from the LorriLix JSON onto a plain property bag through Newtonsoft's
 * JsonProperty key names, with no logic of its own. Every value is kept as the raw string the
 * service sent, including quantities, prices, amounts, timestamps and the modify/cancel flags, so
 * callers must parse and validate values themselves. A key that is absent from the payload leaves
 * its property null.
 */
using Newtonsoft.Json;

#region

#endregion

namespace TickerChartLive.Loaders.Trading.LorriLix.Responses
{
    public class LorriLixOrderInfoResponse
    {
        [JsonProperty("orderid")]
        public string OrderId { get; set; }

        [JsonProperty("account")]
        public string Account { get; set; }

        [JsonProperty("portno")]
        public string PortfolioNumber { get; set; }

        [JsonProperty("multiclordid")]
        public string MulticlordId { get; set; }

        [JsonProperty("clordid")]
        public string ClordId { get; set; }

        [JsonProperty("symbol")]
        public string Symbol { get; set; }

        [JsonProperty("side")]
        public string Side { get; set; }

        /// <summary>
        /// Orderqty, Leavesqty and Cumqty are independent strings, and nothing here checks that
        /// they are numeric or consistent with one another.
        /// </summary>
        [JsonProperty("orderqty")]
        public string Orderqty { get; set; }

        [JsonProperty("price")]
        public string Price { get; set; }

        [JsonProperty("leavesqty")]
        public string Leavesqty { get; set; }

        [JsonProperty("transacttime")]
        public string Transacttime { get; set; }

        [JsonProperty("expiretime")]
        public string Expiretime { get; set; }

        [JsonProperty("ordstatus")]
        public string OrderStatus { get; set; }

        /// <summary>
        /// Keys with mixed casing such as orD_REC_STATUS still bind when the JSON uses another
        /// casing, because Newtonsoft falls back to a case-insensitive name match when no exact
        /// match is found.
        /// </summary>
        [JsonProperty("orD_REC_STATUS")]
        public string OrderResStatus { get; set; }

        [JsonProperty("ordtype")]
        public string Ordertype { get; set; }

        [JsonProperty("execinst")]
        public string Execinst { get; set; }

        [JsonProperty("minqty")]
        public string Minqty { get; set; }

        [JsonProperty("maxfloor")]
        public string Maxfloor { get; set; }

        [JsonProperty("timeinforce")]
        public string Timeinforce { get; set; }

        [JsonProperty("cumqty")]
        public string Cumqty { get; set; }

        [JsonProperty("ordrejreason")]
        public string OrderRejReason { get; set; }

        [JsonProperty("cxlrejresponseto")]
        public string cxlrejresponseto { get; set; }

        [JsonProperty("cxlrejreason")]
        public string cxlrejreason { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("reC_TIMESTAMP")]
        public string reC_TIMESTAMP { get; set; }

        [JsonProperty("msG_TIMESTAMP")]
        public string msG_TIMESTAMP { get; set; }

        [JsonProperty("cusT_COMM")]
        public string cusT_COMM { get; set; }

        [JsonProperty("neT_ORDER_AMOUNT")]
        public string OrderNetAmount { get; set; }

        [JsonProperty("ordeR_AMOUNT")]
        public string OrderAmount { get; set; }

        /// <summary>
        /// CanModify and CanCancel are strings rather than booleans, so checking them means
        /// comparing text, and a missing key gives null rather than false.
        /// </summary>
        [JsonProperty("caN_MODIFY")]
        public string CanModify { get; set; }

        [JsonProperty("caN_CANCEL")]
        public string CanCancel { get; set; }

        /// <summary>
        ///     Do not construct using new keyword, only via serialization!
        /// </summary>
        public LorriLixOrderInfoResponse() { }
    }
}
