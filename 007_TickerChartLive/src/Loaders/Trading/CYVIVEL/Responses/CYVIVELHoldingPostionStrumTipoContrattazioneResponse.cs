/*
 * Reads a "str"/"val" JSON pair into Name and Value, with Name null and Value 0 when the keys are
 * missing.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELHoldingPostionStrumTipoContrattazioneResponse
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
        /// Held as a double, so a whole-number "val" such as 3 reads back as 3.0.
        /// </summary>
        [JsonProperty(PropertyName = "val")]
        public double Value
        {
            get { return this.val; }
            set { this.val = value; }
        }
    }
}
