/*
 * Maps the JSON reply of an order-calculation call. The wrapper derives from
 * NordevioLoaderBaseResponse and adds a data object whose three estimates Newtonsoft.Json fills by
 * their JsonProperty keys; a key the reply leaves out keeps its C# default, so data is null and
 * the numbers read as 0.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.Nordevio.Responses
{
    public class NordevioLoaderOrderCalculateResponse : NordevioLoaderBaseResponse
    {
        // Fields
        private NordevioOrderCalculateResponseInfo dataField;
        /// <summary>
        /// The key is pinned to "data", so renaming the C# property leaves the JSON it reads and
        /// writes unchanged.
        /// </summary>
        [JsonProperty("data")]
        // Properties
        public NordevioOrderCalculateResponseInfo data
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
    public class NordevioOrderCalculateResponseInfo
    {
        // Fields
        private double estimatedAmtinInstrumentCcyField;
        /// <summary>
        /// Both estimates are double, so they carry binary rounding: a reply value of 0.1 is stored
        /// as the nearest double, not exactly 0.1.
        /// </summary>
        private double estimatedFeeInInstrumentCcyField;
        private int estimatedOrderQtyField;
        /// <summary>
        /// The key spells "Amtin" with a lowercase i, unlike "FeeIn" below; the attribute keeps
        /// that exact spelling.
        /// </summary>
        [JsonProperty("estimatedAmtinInstrumentCcy")]
        // Properties
        public double estimatedAmtinInstrumentCcy
        {
            get
            {
                return this.estimatedAmtinInstrumentCcyField;
            }
            set
            {
                this.estimatedAmtinInstrumentCcyField = value;
            }
        }

        [JsonProperty("estimatedFeeInInstrumentCcy")]
        public double estimatedFeeInInstrumentCcy
        {
            get
            {
                return this.estimatedFeeInInstrumentCcyField;
            }
            set
            {
                this.estimatedFeeInInstrumentCcyField = value;
            }
        }
        [JsonProperty("estimatedOrderQty")]
        public int estimatedOrderQty
        {
            get
            {
                return this.estimatedOrderQtyField;
            }
            set
            {
                this.estimatedOrderQtyField = value;
            }
        }
    }
}
