/*
 * Declares plain data classes that Newtonsoft.Json fills from one JSON object describing a
 * security and from the smaller objects nested inside it. Each property is bound to a JSON key by
 * its JsonProperty attribute, so C# property names can differ from the keys and can be renamed
 * freely as long as the attribute string stays the same. Nested JSON objects are read into the
 * companion classes below, and the whole tree is built in one deserialization call. Keys absent
 * from the JSON leave strings and objects null and numbers zero, so readers should check for null
 * before walking into a nested object.
 */
using System;
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// Root object of the tree; every nested class in this namespace hangs off one of its
    /// properties.
    /// </summary>
    public class CYVIVELOrderToModifyInfoOrderStrumResponse
    {
        /// <summary>
        /// The key is what is matched against the JSON; Newtonsoft first tries an exact match and
        /// then falls back to a case-insensitive one, so renaming the C# property alone never
        /// changes what gets read.
        /// </summary>
        [JsonProperty("lottoMinimo")]
        public string MinimumLot
        {
            get;
            set;
        }

        [JsonProperty("_p_mrk")]
        public string P_MRK
        {
            get;
            set;
        }

        [JsonProperty("codiceMrk")]
        public string SecurityMarketCode
        {
            get;
            set;
        }

        /// <summary>
        /// Holds a str/val pair; a missing "tipoPaese" key leaves this null rather than an empty
        /// object.
        /// </summary>
        [JsonProperty("tipoPaese")]
        public CYVIVELOrderToModifyInfoOrderStrumTipoPaeseResponse TipoPaese
        {
            get;
            set;
        }

        /// <summary>
        /// Non-nullable double, so an absent key gives 0, while an explicit JSON null makes
        /// Newtonsoft throw instead of assigning a value; BearishCounter and ValueIndicator behave
        /// the same way.
        /// </summary>
        [JsonProperty("bullishCounter")]
        public double BullishCounter
        {
            get;
            set;
        }

        [JsonProperty("type")]
        public CYVIVELOrderToModifyInfoOrderSecurityTypeResponse Type
        {
            get;
            set;
        }

        [JsonProperty("secDesc")]
        public string SecurityDescription
        {
            get;
            set;
        }

        [JsonProperty("ticker")]
        public string SecurityTicker
        {
            get;
            set;
        }

        /// <summary>
        /// Kept apart from the numbered CodInfoProv properties below; each one is filled only from
        /// its own key, so the array and the single fields are never derived from one another.
        /// </summary>
        [JsonProperty("codInfoProvArray")]
        public string[] CodInfoProvArray
        {
            get;
            set;
        }

        [JsonProperty("codInfoProv")]
        public string CodInfoProv
        {
            get;
            set;
        }

        /// <summary>
        /// Declared in text order (1, 10, 2, ...), which has no effect because binding goes by key
        /// name, not by position.
        /// </summary>
        [JsonProperty("codInfoProv1")]
        public string CodInfoProv1
        {
            get;
            set;
        }

        [JsonProperty("codInfoProv10")]
        public string CodInfoProv10
        {
            get;
            set;
        }

        [JsonProperty("codInfoProv2")]
        public string CodInfoProv2
        {
            get;
            set;
        }

        [JsonProperty("codInfoProv3")]
        public string CodInfoProv3
        {
            get;
            set;
        }

        [JsonProperty("codInfoProv4")]
        public string CodInfoProv4
        {
            get;
            set;
        }

        [JsonProperty("codInfoProv5")]
        public string CodInfoProv5
        {
            get;
            set;
        }

        [JsonProperty("codInfoProv6")]
        public string CodInfoProv6
        {
            get;
            set;
        }

        [JsonProperty("codInfoProv7")]
        public string CodInfoProv7
        {
            get;
            set;
        }

        [JsonProperty("codInfoProv8")]
        public string CodInfoProv8
        {
            get;
            set;
        }

        [JsonProperty("codInfoProv9")]
        public string CodInfoProv9
        {
            get;
            set;
        }

        /// <summary>
        /// Bound to the DvsEmi class, which has the same shape as DvsTrat but is a separate type,
        /// so code written for one cannot take the other.
        /// </summary>
        [JsonProperty("dvsEmi")]
        public CYVIVELOrderToModifyInfoOrderStrumDvsEmiResponse DvsEmi
        {
            get;
            set;
        }

        [JsonProperty("tipoIntestatario")]
        public CYVIVELOrderToModifyInfoOrderStrumTipoIntestatarioResponse TipoIntestatario
        {
            get;
            set;
        }

        [JsonProperty("bearishCounter")]
        public double BearishCounter
        {
            get;
            set;
        }

        [JsonProperty("comparto")]
        public CYVIVELOrderToModifyInfoOrderStrumCompartoResponse Comparto
        {
            get;
            set;
        }

        [JsonProperty("tipoStrumento")]
        public CYVIVELOrderToModifyInfoOrderStrumTipoStrumentoResponse TipoStrumento
        {
            get;
            set;
        }

        [JsonProperty("secCode")]
        public string SecurityCode
        {
            get;
            set;
        }

        [JsonProperty("tipoContrattazione")]
        public CYVIVELOrderToModifyInfoOrderStrumTipoContrattazioneResponse TipoContrattazione
        {
            get;
            set;
        }

        /// <summary>
        /// Read as a string, so callers must parse it themselves; choose the culture carefully,
        /// since a decimal comma or point in the text changes the parsed number.
        /// </summary>
        [JsonProperty("ultimoPrezzo")]
        public string LastPrice
        {
            get;
            set;
        }

        [JsonProperty("valueIndicator")]
        public double ValueIndicator
        {
            get;
            set;
        }

        /// <summary>
        /// Taken as the raw string from "codiceIsin"; nothing here checks its length or format.
        /// </summary>
        [JsonProperty("codiceIsin")]
        public string CodiceIsin
        {
            get;
            set;
        }

        [JsonProperty("sottoTipo")]
        public CYVIVELOrderToModifyInfoOrderStrumSottoTipoResponse SottoTipo
        {
            get;
            set;
        }

        [JsonProperty("banca")]
        public string Banca
        {
            get;
            set;
        }

        [JsonProperty("dvsTrat")]
        public CYVIVELOrderToModifyInfoOrderStrumDvsTratResponse DvsTrat
        {
            get;
            set;
        }

        /// <summary>
        /// This key starts with capital letters, unlike most keys in this class; the exact string
        /// in the attribute is what is matched first.
        /// </summary>
        [JsonProperty("MTStockDiscount")]
        public string MarginTradingStockDiscount
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Holds a JSON object with "str" and "val" keys; a whole number such as "val": 3 is read as
    /// 3.0 because Value is a double.
    /// </summary>
    public class CYVIVELOrderToModifyInfoOrderStrumTipoPaeseResponse
    {
        [JsonProperty("str")]
        public string Name
        {
            get;
            set;
        }

        [JsonProperty("val")]
        public double Value
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Has the same str/val shape as the other pair classes but is a separate type, so values
    /// cannot be assigned across them without copying.
    /// </summary>
    public class CYVIVELOrderToModifyInfoOrderSecurityTypeResponse
    {
        [JsonProperty("str")]
        public string Name
        {
            get;
            set;
        }

        [JsonProperty("val")]
        public double Value
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Groups a code, a nested description object and a decimal count, each read from its own key.
    /// </summary>
    public class CYVIVELOrderToModifyInfoOrderStrumDvsEmiResponse
    {
        [JsonProperty("codDvs")]
        public string Code
        {
            get;
            set;
        }

        [JsonProperty("descrizione")]
        public CYVIVELOrderToModifyInfoOrderStrumDvsEmiDescrizioneResponse Description
        {
            get;
            set;
        }

        /// <summary>
        /// An int, so a missing "numDec" key gives 0 rather than null, and 0 cannot be told apart
        /// from an explicit zero in the JSON.
        /// </summary>
        [JsonProperty("numDec")]
        public int DecimalNumbers
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The description is an object with separate "text" and "unicode" strings, not a single
    /// string; either can be null on its own.
    /// </summary>
    public class CYVIVELOrderToModifyInfoOrderStrumDvsEmiDescrizioneResponse
    {
        [JsonProperty("text")]
        public string Text
        {
            get;
            set;
        }

        [JsonProperty("unicode")]
        public string Unicode
        {
            get;
            set;
        }
    }

    public class CYVIVELOrderToModifyInfoOrderStrumTipoIntestatarioResponse
    {
        [JsonProperty("str")]
        public string Name
        {
            get;
            set;
        }

        [JsonProperty("val")]
        public double Value
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Unlike the str/val pairs, "descrizione" here is a plain string, not an object, so a JSON
    /// object under that key would not fit this property.
    /// </summary>
    public class CYVIVELOrderToModifyInfoOrderStrumCompartoResponse
    {
        [JsonProperty("codice")]
        public string Code
        {
            get;
            set;
        }

        [JsonProperty("descrizione")]
        public string Description
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A str/val pair whose Value is a double, so integer and fractional JSON numbers both fit.
    /// </summary>
    public class CYVIVELOrderToModifyInfoOrderStrumTipoStrumentoResponse
    {
        [JsonProperty("str")]
        public string Name
        {
            get;
            set;
        }

        [JsonProperty("val")]
        public double Value
        {
            get;
            set;
        }
    }

    public class CYVIVELOrderToModifyInfoOrderStrumTipoContrattazioneResponse
    {
        [JsonProperty("str")]
        public string Name
        {
            get;
            set;
        }

        [JsonProperty("val")]
        public double Value
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Another str/val pair, filled only from the "sottoTipo" key of the root object.
    /// </summary>
    public class CYVIVELOrderToModifyInfoOrderStrumSottoTipoResponse
    {
        [JsonProperty("str")]
        public string Name
        {
            get;
            set;
        }

        [JsonProperty("val")]
        public double Value
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Same layout as the DvsEmi class, the description field also read from "descrizione".
    /// </summary>
    public class CYVIVELOrderToModifyInfoOrderStrumDvsTratResponse
    {
        /// <summary>
        /// Uses the same three keys as the DvsEmi class; the two types can be filled from the same
        /// JSON object shape.
        /// </summary>
        [JsonProperty("codDvs")]
        public string Code
        {
            get;
            set;
        }

        [JsonProperty("descrizione")]
        public CYVIVELOrderToModifyInfoOrderStrumDvsTratDescrizioneResponse Description
        {
            get;
            set;
        }

        /// <summary>
        /// As with DvsEmi, an absent "numDec" key leaves this at 0.
        /// </summary>
        [JsonProperty("numDec")]
        public int DecimalNumbers
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A separate type from the DvsEmi description even though both read "text" and "unicode", so
    /// each can change without touching the other.
    /// </summary>
    public class CYVIVELOrderToModifyInfoOrderStrumDvsTratDescrizioneResponse
    {
        [JsonProperty("text")]
        public string Text
        {
            get;
            set;
        }

        [JsonProperty("unicode")]
        public string Unicode
        {
            get;
            set;
        }
    }
}
