/*
 * Maps a JSON pair of a "str" label and a numeric "val" into Name and Value; either key may be
 * absent.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELHoldingPostionStrumSottoTipoResponse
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
        /// A JSON integer or fraction both read into this double; a missing "val" leaves 0.
        /// </summary>
        [JsonProperty(PropertyName = "val")]
        public double Value
        {
            get { return this.val; }
            set { this.val = value; }
        }
    }
}
