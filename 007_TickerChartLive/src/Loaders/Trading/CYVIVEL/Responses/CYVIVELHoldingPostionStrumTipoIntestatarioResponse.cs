/*
 * Maps the "str" and "val" keys of one JSON object to a string Name and a double Value.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELHoldingPostionStrumTipoIntestatarioResponse
    {
        private string str;
        private double val;

        [JsonProperty(PropertyName = "str")]
        public string Name
        {
            get { return this.str; }
            set { this.str = value; }
        }

        /// <summary>
        /// Defaults to 0 if the key is missing, which looks the same as a real zero.
        /// </summary>
        [JsonProperty(PropertyName = "val")]
        public double Value
        {
            get { return this.val; }
            set { this.val = value; }
        }
    }
}
