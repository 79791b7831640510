/*
 * Describes a security market bound from JSON, with three nested parts: a list of segments, a
 * market type and a "faseIxnotia" object. Nested objects and arrays stay null when their keys are
 * missing, while the int and bool fields fall back to 0 and false.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELCancelOrderConfirmationOrderSecurityMarketResponse
    {
        [Newtonsoft.Json.JsonPropertyAttribute("codInfoProvider")]
        public string CodInfoProvider { get; set; }

        /// <summary>
        /// The four odMinSearchChar values are ints, so a missing key reads as 0 and cannot be told
        /// apart from a zero that was sent.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("odMinSearchCharExactMatch")]
        public int OdMinSearchCharExactMatch { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("code")]
        public string SecurityMarketCode { get; set; }

        /// <summary>
        /// An absent key leaves this null rather than an empty array, so loops over the segments
        /// need a null check.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("SeqOfSegmentoStruct")]
        public CYVIVELCancelOrderConfirmationOrderSecurityMarketSeqOfSegmentoStructResponse[] SeqOfSegmentoStruct { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("odMinSearchCharStarts")]
        public int OdMinSearchCharStarts { get; set; }

        /// <summary>
        /// An object here, while the segment type binds the same "faseIxnotia" key as a plain string,
        /// so the two cannot share one type.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("faseIxnotia")]
        public CYVIVELCancelOrderConfirmationOrderSecurityMarketFaseIxnotiaResponse FaseIxnotia { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("withOnDemandStock")]
        public bool WithOnDemandStock { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("odMinSearchCharEnds")]
        public int OdMinSearchCharEnds { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("tickerMrk")]
        public string TickerMarket { get; set; }

        /// <summary>
        /// Both provider arrays are separate from the single CodInfoProvider string, and nothing
        /// here links them or keeps them in step.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("weightedCodInfoProvArray")]
        public string[] WeightedCodInfoProvArray { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("codInfoProvArray")]
        public string[] CodInfoProvArray { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("marketType")]
        public CYVIVELCancelOrderConfirmationOrderMarketTypeResponse MarketType { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("odMinSearchCharContains")]
        public int OdMinSearchCharContains { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("desc")]
        public string SecurityMarketDescription { get; set; }
    }
}
