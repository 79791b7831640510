/*
 * Maps the JSON reply to an order-cancel call: the base response type gains a data object holding
 * one number, which Newtonsoft.Json reads from the "orderNumber" key.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.Nordevio.Responses
{
    public class NordevioLoaderOrderCancelResponse : NordevioLoaderBaseResponse
    {
        // Fields
        private NordevioOrderCancelResponseInfo dataField;
        [JsonProperty("data")]
        // Properties
        public NordevioOrderCancelResponseInfo data
        {
            get
            {
                return this.dataField;
            }
            set
            {
                this.dataField = value;
            }
        }
    }
    public class NordevioOrderCancelResponseInfo
    {
        // Fields
        private int orderNumberField;
        /// <summary>
        /// Stays 0 if the data object is present but has no "orderNumber" key.
        /// </summary>
        [JsonProperty("orderNumber")]
        public int orderNumber
        {
            get
            {
                return this.orderNumberField;
            }
            set
            {
                this.orderNumberField = value;
            }
        }
    }
}
