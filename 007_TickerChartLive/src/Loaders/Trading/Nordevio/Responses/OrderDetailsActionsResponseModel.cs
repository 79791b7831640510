/*
 * Holds one action entry from a Nordevio order-details reply, filled by Newtonsoft.Json from
 * lowercase JSON keys. Dates, the sequence number and the rejection code stay as raw strings with
 * no parsing, while quantity, price, fees, amounts and VAT are numeric.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using TickerChartLive.Loaders.Base;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.Trading.Nordevio.Responses
{
    public class OrderDetailsActionsResponseModel
    {
        [JsonProperty("sequencenumber")]
        public string Sequencenumber { get; set; }

        [JsonProperty("actiondate")]
        public string Actiondate { get; set; }

        /// <summary>
        /// StringEnumConverter reads the enum from its member name, and a string matching no member
        /// makes deserialization throw.
        /// </summary>
        [JsonProperty("actiontype")]
        [JsonConverter(typeof(StringEnumConverter))]
        public NordevioOrderDetailsActionTypeType Actiontype { get; set; }

        [JsonProperty("validtill")]
        public string Validtill { get; set; }

        /// <summary>
        /// This and the other value-type fields stay 0 when the key is absent, but a JSON null
        /// throws because they are not nullable.
        /// </summary>
        [JsonProperty("dealquantity")]
        public int Dealquantity { get; set; }

        [JsonProperty("price")]
        public double Price { get; set; }

        [JsonProperty("fees")]
        public double Fees { get; set; }

        [JsonProperty("netdealamount")]
        public double Netdealamount { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("actionstatus")]
        public NordevioOrderLastActionStatusType Actionstatus { get; set; }

        [JsonProperty("lastupdated")]
        public string Lastupdated { get; set; }

        /// <summary>
        /// Uses the side enum that the order list uses for "side".
        /// </summary>
        [JsonProperty("orderside")]
        [JsonConverter(typeof(StringEnumConverter))]
        public NordevioOrderType Orderside { get; set; }

        [JsonProperty("rejectioncode")]
        public string Rejectioncode { get; set; }

        [JsonProperty("vat")]
        public double Vat { get; set; }

        [JsonProperty("vatequ")]
        public double Vatequ { get; set; }
    }
}
