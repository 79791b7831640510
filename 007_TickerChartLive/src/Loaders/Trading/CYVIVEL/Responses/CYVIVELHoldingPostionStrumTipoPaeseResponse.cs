/*
 * Turns a JSON object with "str" and "val" into a Name string and a double Value, both settable.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELHoldingPostionStrumTipoPaeseResponse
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
        /// A numeric "val" of any JSON number form is read into this double; absent means 0.
        /// </summary>
        [JsonProperty(PropertyName = "val")]
        public double Value
        {
            get { return this.val; }
            set { this.val = value; }
        }
    }
}
