/*
 * Maps the JSON reply to an order-revert call: the base response type gains a data object whose
 * only value is read from the "revokeOrderNumber" key.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.Nordevio.Responses
{
    public class NordevioLoaderOrderRevertResponse : NordevioLoaderBaseResponse
    {
        // Fields
        private NordevioOrderRevertResponseInfo dataField;
        [JsonProperty("data")]
        // Properties
        public NordevioOrderRevertResponseInfo data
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
    public class NordevioOrderRevertResponseInfo
    {
        // Fields
        private int revokeOrderNumberField;
        /// <summary>
        /// The key is "revokeOrderNumber", not "orderNumber" as in the cancel and place replies, so
        /// this class cannot stand in for those.
        /// </summary>
        [JsonProperty("revokeOrderNumber")]
        public int revokeOrderNumber
        {
            get
            {
                return this.revokeOrderNumberField;
            }
            set
            {
                this.revokeOrderNumberField = value;
            }
        }
    }
}
