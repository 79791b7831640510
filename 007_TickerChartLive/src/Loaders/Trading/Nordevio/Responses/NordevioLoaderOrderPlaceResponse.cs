/*
 * Maps the JSON reply to an order-placement call: the base response type gains a data object whose
 * single value Newtonsoft.Json reads from the "orderNumber" key.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.Nordevio.Responses
{
    public class NordevioLoaderOrderPlaceResponse : NordevioLoaderBaseResponse
    {
        // Fields
        private NordevioOrderPlaceResponseInfo dataField;
        [JsonProperty("data")]
        // Properties
        public NordevioOrderPlaceResponseInfo data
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
    public class NordevioOrderPlaceResponseInfo
    {
        // Fields
        private int orderNumberField;
        /// <summary>
        /// An int, so it reads 0 both when the key is missing and when the reply sends 0; this
        /// property alone cannot tell those apart.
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
