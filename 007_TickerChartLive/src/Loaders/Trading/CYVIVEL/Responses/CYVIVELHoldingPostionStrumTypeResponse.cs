/*
 * Reads the "str" and "val" keys of a JSON object into a string Name and a double Value.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELHoldingPostionStrumTypeResponse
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
        /// Whole or fractional numbers both fit this double; a missing key leaves it at 0.
        /// </summary>
        [JsonProperty(PropertyName = "val")]
        public double Value
        {
            get { return this.val; }
            set { this.val = value; }
        }
    }
}
