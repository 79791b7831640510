/*
 * Maps the JSON reply to an order-update call with data left as object, so Newtonsoft.Json fills
 * it with a JObject, JArray or plain value, matching whatever the reply holds.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.Nordevio.Responses
{
    public class NordevioLoaderOrderUpdateResponse : NordevioLoaderBaseResponse
    {
        // Fields
        private object dataField;
        [JsonProperty("data")]
        // Properties
        public object data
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
}
