/*
 * Binds a two-key JSON object, "str" to Name and "val" to Value, used for a security market's
 * "marketType"; missing keys give null and 0.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderMarketTypeResponse
    {
        string _Name;
        double _Value;

        [JsonProperty("str")]
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        [JsonProperty("val")]
        public double Value
        {
            get { return this._Value; }
            set { this._Value = value; }
        }
    }
}
