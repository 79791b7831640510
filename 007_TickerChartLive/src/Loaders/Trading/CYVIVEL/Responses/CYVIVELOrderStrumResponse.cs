/*
 * Defines data-only classes that Newtonsoft.Json fills from a JSON object describing a security,
 * with nested objects for label and number pairs, two currency blocks and a comparto entry. Each
 * private field backs exactly one public property, and each property's JsonProperty attribute
 * names its JSON key, so the C# names can differ from the wire names. The classes hold no logic
 * and do no checking: whatever the JSON holds, or leaves out, is what a caller reads back. The
 * root class reaches every nested type through its properties, so deserializing it builds the
 * whole tree in one pass.
 */
using System;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses {
    /// <summary>
    /// Root of the tree. MinimumLot, LastPrice and MarginTradingStockDiscount are strings, so no
    /// number parsing happens here, and turning them into numbers, including handling empty text,
    /// is up to the reader.
    /// </summary>
    public class CYVIVELOrderStrumResponse {

        private string minimumLot;
        private string pMrk;

        private string securityMarketCode;

        private CYVIVELOrderStrumTipoPaeseResponse tipoPaese;

        /// <summary>
        /// A double, so a missing key leaves 0 rather than null, and a reader cannot tell an absent
        /// counter from a real zero.
        /// </summary>
        private double bullishCounter;

        private CYVIVELOrderSecurityTypeResponse type;

        private string securityDescription;

        private string securityTicker;

        /// <summary>
        /// Mapped apart from the single codInfoProv keys below. Nothing here fills one from the
        /// other, so the array may be null while the numbered values are set, or the reverse.
        /// </summary>
        private string[] codInfoProvArray;

        /// <summary>
        /// Eleven separate keys, codInfoProv and then codInfoProv1 through codInfoProv10, are each
        /// mapped on their own. The declaration order, with 10 placed after 1, has no effect
        /// because deserialization matches by key name.
        /// </summary>
        private string codInfoProv;

        private string codInfoProv1;

        private string codInfoProv10;

        private string codInfoProv2;

        private string codInfoProv3;

        private string codInfoProv4;

        private string codInfoProv5;

        private string codInfoProv6;

        private string codInfoProv7;

        private string codInfoProv8;

        private string codInfoProv9;

        private CYVIVELOrderStrumDvsEmiResponse dvsEmi;

        private CYVIVELOrderStrumTipoIntestatarioResponse tipoIntestatario;

        /// <summary>
        /// Has the same absent-versus-zero ambiguity as bullishCounter.
        /// </summary>
        private double bearishCounter;

        private CYVIVELOrderStrumCompartoResponse comparto;

        private CYVIVELOrderStrumTipoStrumentoResponse tipoStrumento;

        private string securityCode;

        private CYVIVELOrderStrumTipoContrattazioneResponse tipoContrattazione;
        private string lastPrice;

        /// <summary>
        /// Also a double that stays 0 when its key is missing.
        /// </summary>
        private double valueIndicator;

        private string codiceIsin;

        private CYVIVELOrderStrumSottoTipoResponse sottoTipo;

        private string banca;

        private CYVIVELOrderStrumDvsTratResponse dvsTrat;

        private string marginTradingStockDiscount;

        /// <summary>
        /// The JSON key lottoMinimo differs from the property name. Renaming the property is
        /// harmless, but editing the attribute string breaks the mapping and leaves the value null.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("lottoMinimo")]
        public string MinimumLot { get => minimumLot; set => minimumLot = value; }

        /// <summary>
        /// The key keeps its leading underscore, and the property is a plain pass-through to pMrk.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("_p_mrk")]
        public string P_MRK { get => pMrk; set => pMrk = value; }

        /// <summary>
        /// Reads codiceMrk, a key distinct from _p_mrk, so the two values are filled independently.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("codiceMrk")]
        public string SecurityMarketCode { get => securityMarketCode; set => securityMarketCode = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("tipoPaese")]
        public CYVIVELOrderStrumTipoPaeseResponse TipoPaese { get => tipoPaese; set => tipoPaese = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("bullishCounter")]
        public double BullishCounter { get => bullishCounter; set => bullishCounter = value; }

        /// <summary>
        /// The key type maps to a nested str and val object, not a plain string. A JSON string here
        /// would not fit this class.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("type")]
        public CYVIVELOrderSecurityTypeResponse Type { get => type; set => type = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("secDesc")]
        public string SecurityDescription { get => securityDescription; set => securityDescription = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("ticker")]
        public string SecurityTicker { get => securityTicker; set => securityTicker = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("codInfoProvArray")]
        public string[] CodInfoProvArray { get => codInfoProvArray; set => codInfoProvArray = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("codInfoProv")]
        public string CodInfoProv { get => codInfoProv; set => codInfoProv = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("codInfoProv1")]
        public string CodInfoProv1 { get => codInfoProv1; set => codInfoProv1 = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("codInfoProv10")]
        public string CodInfoProv10 { get => codInfoProv10; set => codInfoProv10 = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("codInfoProv2")]
        public string CodInfoProv2 { get => codInfoProv2; set => codInfoProv2 = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("codInfoProv3")]
        public string CodInfoProv3 { get => codInfoProv3; set => codInfoProv3 = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("codInfoProv4")]
        public string CodInfoProv4 { get => codInfoProv4; set => codInfoProv4 = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("codInfoProv5")]
        public string CodInfoProv5 { get => codInfoProv5; set => codInfoProv5 = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("codInfoProv6")]
        public string CodInfoProv6 { get => codInfoProv6; set => codInfoProv6 = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("codInfoProv7")]
        public string CodInfoProv7 { get => codInfoProv7; set => codInfoProv7 = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("codInfoProv8")]
        public string CodInfoProv8 { get => codInfoProv8; set => codInfoProv8 = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("codInfoProv9")]
        public string CodInfoProv9 { get => codInfoProv9; set => codInfoProv9 = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("dvsEmi")]
        public CYVIVELOrderStrumDvsEmiResponse DvsEmi { get => dvsEmi; set => dvsEmi = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("tipoIntestatario")]
        public CYVIVELOrderStrumTipoIntestatarioResponse TipoIntestatario { get => tipoIntestatario; set => tipoIntestatario = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("bearishCounter")]
        public double BearishCounter { get => bearishCounter; set => bearishCounter = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("comparto")]
        public CYVIVELOrderStrumCompartoResponse Comparto { get => comparto; set => comparto = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("tipoStrumento")]
        public CYVIVELOrderStrumTipoStrumentoResponse TipoStrumento { get => tipoStrumento; set => tipoStrumento = value; }

        /// <summary>
        /// secCode, ticker and codiceIsin are three separate keys, and none is derived from
        /// another.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("secCode")]
        public string SecurityCode { get => securityCode; set => securityCode = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("tipoContrattazione")]
        public CYVIVELOrderStrumTipoContrattazioneResponse TipoContrattazione { get => tipoContrattazione; set => tipoContrattazione = value; }

        /// <summary>
        /// ultimoPrezzo is kept as text, so a value like "12,5" or an empty string passes through
        /// unchanged.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("ultimoPrezzo")]
        public string LastPrice { get => lastPrice; set => lastPrice = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("valueIndicator")]
        public double ValueIndicator { get => valueIndicator; set => valueIndicator = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("codiceIsin")]
        public string CodiceIsin { get => codiceIsin; set => codiceIsin = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("sottoTipo")]
        public CYVIVELOrderStrumSottoTipoResponse SottoTipo { get => sottoTipo; set => sottoTipo = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("banca")]
        public string Banca { get => banca; set => banca = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("dvsTrat")]
        public CYVIVELOrderStrumDvsTratResponse DvsTrat { get => dvsTrat; set => dvsTrat = value; }

        /// <summary>
        /// The key MTStockDiscount is matched to the property only through this attribute.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("MTStockDiscount")]
        public string MarginTradingStockDiscount { get => marginTradingStockDiscount; set => marginTradingStockDiscount = value; }
    }

    /// <summary>
    /// Pairs a display string under the key str with a number under the key val. Six classes in
    /// this file share this exact shape but are separate types, so one cannot be assigned to
    /// another's property.
    /// </summary>
    public class CYVIVELOrderStrumTipoPaeseResponse {
        private string name;

        private double value;

        [Newtonsoft.Json.JsonPropertyAttribute("str")]
        public string Name { get => name; set => name = value; }

        /// <summary>
        /// this. is required in the setter, because there the bare name value means the incoming
        /// argument. Without it, value = value would assign the argument to itself and the field
        /// would stay 0.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("val")]
        public double Value { get => this.value; set => this.value = value; }
    }

    /// <summary>
    /// Same str and val layout, used only for the root's Type property.
    /// </summary>
    public class CYVIVELOrderSecurityTypeResponse {
        private string name;

        private double value;

        [Newtonsoft.Json.JsonPropertyAttribute("str")]
        public string Name { get => name; set => name = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("val")]
        public double Value { get => this.value; set => this.value = value; }
    }

    /// <summary>
    /// Holds a code, a nested description object and a decimal count.
    /// </summary>
    public class CYVIVELOrderStrumDvsEmiResponse {
        private string code;

        private CYVIVELOrderStrumDvsEmiDescrizioneResponse description;

        /// <summary>
        /// An int, left at 0 when numDec is missing.
        /// </summary>
        private int decimalNumbers;

        [Newtonsoft.Json.JsonPropertyAttribute("codDvs")]
        public string Code { get => code; set => code = value; }

        /// <summary>
        /// The nested description uses the key "descrizione", as the trading currency class does.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("descrizione")]
        public CYVIVELOrderStrumDvsEmiDescrizioneResponse Description { get => description; set => description = value; }

        /// <summary>
        /// Only whole numbers fit this property.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("numDec")]
        public int DecimalNumbers { get => decimalNumbers; set => decimalNumbers = value; }
    }

    /// <summary>
    /// Holds the text and unicode strings of the nested descrizione object. It has the same fields
    /// as the trading-currency description class but is a distinct type.
    /// </summary>
    public class CYVIVELOrderStrumDvsEmiDescrizioneResponse {
        private string text;

        private string unicode;

        [Newtonsoft.Json.JsonPropertyAttribute("text")]
        public string Text { get => text; set => text = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("unicode")]
        public string Unicode { get => unicode; set => unicode = value; }
    }

    /// <summary>
    /// Same str and val layout, used for TipoIntestatario.
    /// </summary>
    public class CYVIVELOrderStrumTipoIntestatarioResponse {
        private string name;

        private double value;

        [Newtonsoft.Json.JsonPropertyAttribute("str")]
        public string Name { get => name; set => name = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("val")]
        public double Value { get => this.value; set => this.value = value; }
    }

    /// <summary>
    /// Unlike the currency classes, this class maps descrizione to a plain string. The same key
    /// name therefore carries text here and a nested object there.
    /// </summary>
    public class CYVIVELOrderStrumCompartoResponse {
        private string code;

        private string description;

        [Newtonsoft.Json.JsonPropertyAttribute("codice")]
        public string Code { get => code; set => code = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("descrizione")]
        public string Description { get => description; set => description = value; }
    }

    /// <summary>
    /// Same str and val layout, used for TipoStrumento.
    /// </summary>
    public class CYVIVELOrderStrumTipoStrumentoResponse {
        private string name;

        private double value;

        [Newtonsoft.Json.JsonPropertyAttribute("str")]
        public string Name { get => name; set => name = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("val")]
        public double Value { get => this.value; set => this.value = value; }
    }

    /// <summary>
    /// Same str and val layout, used for TipoContrattazione.
    /// </summary>
    public class CYVIVELOrderStrumTipoContrattazioneResponse {
        private string name;

        private double value;

        [Newtonsoft.Json.JsonPropertyAttribute("str")]
        public string Name { get => name; set => name = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("val")]
        public double Value { get => this.value; set => this.value = value; }
    }

    /// <summary>
    /// Same str and val layout, used for SottoTipo.
    /// </summary>
    public class CYVIVELOrderStrumSottoTipoResponse {
        private string name;

        private double value;

        [Newtonsoft.Json.JsonPropertyAttribute("str")]
        public string Name { get => name; set => name = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("val")]
        public double Value { get => this.value; set => this.value = value; }
    }

    /// <summary>
    /// Trading currency, same layout as the issue currency.
    /// </summary>
    public class CYVIVELOrderStrumDvsTratResponse {
        private string code;

        /// <summary>
        /// Points at the trading-currency description type, not the issue-currency one, even though
        /// both have the same fields.
        /// </summary>
        private CYVIVELOrderStrumDvsTratDescrizioneResponse description;

        /// <summary>
        /// An int that defaults to 0 when the key is absent.
        /// </summary>
        private int decimalNumbers;

        [Newtonsoft.Json.JsonPropertyAttribute("codDvs")]
        public string Code { get => code; set => code = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("descrizione")]
        public CYVIVELOrderStrumDvsTratDescrizioneResponse Description { get => description; set => description = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("numDec")]
        public int DecimalNumbers { get => decimalNumbers; set => decimalNumbers = value; }
    }

    /// <summary>
    /// Text and unicode strings for the trading currency's nested descrizione, each null when its
    /// key is missing.
    /// </summary>
    public class CYVIVELOrderStrumDvsTratDescrizioneResponse {
        private string text;

        private string unicode;

        [Newtonsoft.Json.JsonPropertyAttribute("text")]
        public string Text { get => text; set => text = value; }

        [Newtonsoft.Json.JsonPropertyAttribute("unicode")]
        public string Unicode { get => unicode; set => unicode = value; }
    }
}
