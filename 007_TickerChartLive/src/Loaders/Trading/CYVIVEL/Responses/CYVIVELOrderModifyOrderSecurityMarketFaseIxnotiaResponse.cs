/*
 * Same str/val shape as the market-type class but a separate type, bound under "faseIxnotia" on a
 * security market; missing keys leave Name null and Value 0.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderSecurityMarketFaseIxnotiaResponse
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
