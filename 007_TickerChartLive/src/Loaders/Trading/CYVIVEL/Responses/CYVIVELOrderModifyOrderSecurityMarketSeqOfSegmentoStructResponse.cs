/*
 * Binds one element of a security market's segment array: market and segment codes, descriptions,
 * a private-orders string and an integer, each from its JSON key, with C# names that often differ
 * from the keys, for example SectorCode from "codiceSegmento" and SectorDescription from
 * "descrizioneSegmento".
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderSecurityMarketSeqOfSegmentoStructResponse
    {
        string _SecurityMarketCode;
        /// <summary>
        /// A string here, unlike the object under the same key on the parent market, so a JSON
        /// object in this slot would make deserialization fail.
        /// </summary>
        string _FaseIxnotia;
        string _SectorDescription;
        int _Ordine;
        string _PrivateOrders;
        string _SectorCode;

        [JsonProperty("codiceMrk")]
        public string SecurityMarketCode
        {
            get { return this._SecurityMarketCode; }
            set { this._SecurityMarketCode = value; }
        }

        [JsonProperty("faseIxnotia")]
        public string FaseIxnotia
        {
            get { return this._FaseIxnotia; }
            set { this._FaseIxnotia = value; }
        }

        [JsonProperty("descrizioneSegmento")]
        public string SectorDescription
        {
            get { return this._SectorDescription; }
            set { this._SectorDescription = value; }
        }

        /// <summary>
        /// Bound as-is; nothing in this class sorts entries by it, so array order follows the JSON.
        /// </summary>
        [JsonProperty("ordine")]
        public int Ordine
        {
            get { return this._Ordine; }
            set { this._Ordine = value; }
        }

        /// <summary>
        /// Kept as a string rather than a bool, so any text the payload sends is stored unchanged.
        /// </summary>
        [JsonProperty("privateOrders")]
        public string PrivateOrders
        {
            get { return this._PrivateOrders; }
            set { this._PrivateOrders = value; }
        }

        [JsonProperty("codiceSegmento")]
        public string SectorCode
        {
            get { return this._SectorCode; }
            set { this._SectorCode = value; }
        }
    }
}
