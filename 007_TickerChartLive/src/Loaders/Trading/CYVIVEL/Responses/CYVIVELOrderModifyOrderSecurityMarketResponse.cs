/*
 * Describes one security market as returned in JSON, combining flat strings, integers and a flag
 * with three nested parts: an array of segment entries, a str/val object under "faseIxnotia" and
 * another under "marketType". Newtonsoft.Json fills every field through its JsonProperty key, so
 * several C# names differ from the wire names, such as SecurityMarketCode from "code" and
 * TickerMarket from "tickerMrk". Nothing in this class validates values or ties fields together;
 * absent keys simply leave defaults.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderSecurityMarketResponse
    {
        string _CodInfoProvider;
        /// <summary>
        /// The four OdMinSearchChar integers are independent values read as-is; any one that is
        /// missing reads as 0, indistinguishable from an explicit 0.
        /// </summary>
        int _OdMinSearchCharExactMatch;
        string _SecurityMarketCode;
        /// <summary>
        /// Bound from "SeqOfSegmentoStruct", the only key in this class starting with a capital
        /// letter; the array is null, not empty, when the key is missing.
        /// </summary>
        CYVIVELOrderModifyOrderSecurityMarketSeqOfSegmentoStructResponse[] _SeqOfSegmentoStruct;
        int _OdMinSearchCharStarts;
        /// <summary>
        /// Here "faseIxnotia" is an object with str and val, whereas each segment entry binds the
        /// same key as a plain string.
        /// </summary>
        CYVIVELOrderModifyOrderSecurityMarketFaseIxnotiaResponse _FaseIxnotia;
        /// <summary>
        /// False when the key is absent.
        /// </summary>
        bool _WithOnDemandStock;
        int _OdMinSearchCharEnds;
        string _TickerMarket;
        /// <summary>
        /// Both provider arrays are separate from the single CodInfoProvider string and are null
        /// when missing; this class does not keep them consistent.
        /// </summary>
        string[] _WeightedCodInfoProvArray;
        string[] _CodInfoProvArray;
        /// <summary>
        /// Null if "marketType" is missing, so Name or Value should be read only after a check.
        /// </summary>
        CYVIVELOrderModifyOrderMarketTypeResponse _MarketType;
        int _OdMinSearchCharContains;
        string _SecurityMarketDescription;

        [JsonProperty("codInfoProvider")]
        public string CodInfoProvider
        {
            get { return this._CodInfoProvider; }
            set { this._CodInfoProvider = value; }
        }

        [JsonProperty("odMinSearchCharExactMatch")]
        public int OdMinSearchCharExactMatch
        {
            get { return this._OdMinSearchCharExactMatch; }
            set { this._OdMinSearchCharExactMatch = value; }
        }

        [JsonProperty("code")]
        public string SecurityMarketCode
        {
            get { return this._SecurityMarketCode; }
            set { this._SecurityMarketCode = value; }
        }

        [JsonProperty("SeqOfSegmentoStruct")]
        public CYVIVELOrderModifyOrderSecurityMarketSeqOfSegmentoStructResponse[] SeqOfSegmentoStruct
        {
            get { return this._SeqOfSegmentoStruct; }
            set { this._SeqOfSegmentoStruct = value; }
        }

        [JsonProperty("odMinSearchCharStarts")]
        public int OdMinSearchCharStarts
        {
            get { return this._OdMinSearchCharStarts; }
            set { this._OdMinSearchCharStarts = value; }
        }

        [JsonProperty("faseIxnotia")]
        public CYVIVELOrderModifyOrderSecurityMarketFaseIxnotiaResponse FaseIxnotia
        {
            get { return this._FaseIxnotia; }
            set { this._FaseIxnotia = value; }
        }

        [JsonProperty("withOnDemandStock")]
        public bool WithOnDemandStock
        {
            get { return this._WithOnDemandStock; }
            set { this._WithOnDemandStock = value; }
        }

        [JsonProperty("odMinSearchCharEnds")]
        public int OdMinSearchCharEnds
        {
            get { return this._OdMinSearchCharEnds; }
            set { this._OdMinSearchCharEnds = value; }
        }

        [JsonProperty("tickerMrk")]
        public string TickerMarket
        {
            get { return this._TickerMarket; }
            set { this._TickerMarket = value; }
        }

        [JsonProperty("weightedCodInfoProvArray")]
        public string[] WeightedCodInfoProvArray
        {
            get { return this._WeightedCodInfoProvArray; }
            set { this._WeightedCodInfoProvArray = value; }
        }

        [JsonProperty("codInfoProvArray")]
        public string[] CodInfoProvArray
        {
            get { return this._CodInfoProvArray; }
            set { this._CodInfoProvArray = value; }
        }

        [JsonProperty("marketType")]
        public CYVIVELOrderModifyOrderMarketTypeResponse MarketType
        {
            get { return this._MarketType; }
            set { this._MarketType = value; }
        }

        [JsonProperty("odMinSearchCharContains")]
        public int OdMinSearchCharContains
        {
            get { return this._OdMinSearchCharContains; }
            set { this._OdMinSearchCharContains = value; }
        }

        [JsonProperty("desc")]
        public string SecurityMarketDescription
        {
            get { return this._SecurityMarketDescription; }
            set { this._SecurityMarketDescription = value; }
        }
    }
}
