/*
 * Maps one JSON object onto plain classes that Newtonsoft.Json fills by the key named in each
 * JsonProperty attribute. The root class holds strings, doubles, a string array and nested
 * objects, and deserializing it builds the whole tree in one pass. Six nested classes share one
 * shape: a "str" text with a "val" number. Two share a currency shape of "codDvs", a "descrizione"
 * object holding "text" and "unicode", and "numDec". One holds "codice" and "descrizione" as
 * strings, and members absent from the JSON keep their defaults: null for references and 0 for
 * numbers.
 */
using System;
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// Every property is a plain wrapper over its backing field, so a value read back is exactly
    /// what the serializer or a caller last stored. No trimming, parsing, validation or null
    /// substitution happens anywhere in the tree.
    /// </summary>
    public class CYVIVELOrderDetailsOrderStrumResponse
    {
        private string minimumLot;
        
        /// <summary>
        /// Kept as a string, so the text in the JSON passes through unchanged even where a number
        /// parser would reject it. A JSON number token under this key is turned into its text form
        /// by the serializer instead of failing.
        /// </summary>
        [JsonProperty(PropertyName = "lottoMinimo")]
        public string MinimumLot
        {
            get
            {
                return this.minimumLot;
            }

            set
            {
                this.minimumLot = value;
            }
        }

        private string pMrk;
        
        /// <summary>
        /// The key begins with an underscore and is matched through the attribute alone. The C#
        /// name P_MRK plays no part in binding, so renaming the property is harmless but editing
        /// the attribute string changes which key fills it.
        /// </summary>
        [JsonProperty(PropertyName = "_p_mrk")]
        public string P_MRK
        {
            get
            {
                return this.pMrk;
            }

            set
            {
                this.pMrk = value;
            }
        }

        private string securityMarketCode;
        
        /// <summary>
        /// Filled from a different key than P_MRK. Each of the two can be set or left null
        /// independently of the other, and nothing here keeps them consistent.
        /// </summary>
        [JsonProperty(PropertyName = "codiceMrk")]
        public string SecurityMarketCode
        {
            get
            {
                return this.securityMarketCode;
            }

            set
            {
                this.securityMarketCode = value;
            }
        }

        /// <summary>
        /// A nested object that stays null when the key is missing or null in the JSON. Callers
        /// must check it before reading Name or Value.
        /// </summary>
        private CYVIVELOrderDetailsOrderStrumTipoPaeseResponse tipoPaese;
        
        [JsonProperty(PropertyName = "tipoPaese")]
        public CYVIVELOrderDetailsOrderStrumTipoPaeseResponse TipoPaese
        {
            get
            {
                return this.tipoPaese;
            }

            set
            {
                this.tipoPaese = value;
            }
        }

        /// <summary>
        /// A non-nullable double, so a missing key leaves 0 and 0 cannot be told apart from
        /// absence. A JSON null under this key makes Newtonsoft throw a serialization error rather
        /// than store 0, and a quoted number such as "12.5" is converted to 12.5.
        /// </summary>
        private double bullishCounter;
        
        [JsonProperty(PropertyName = "bullishCounter")]
        public double BullishCounter
        {
            get
            {
                return this.bullishCounter;
            }

            set
            {
                this.bullishCounter = value;
            }
        }

        /// <summary>
        /// Its class name differs from the other str/val classes, but the shape and binding are the
        /// same: {"str":"A","val":2} gives Name "A" and Value 2.0.
        /// </summary>
        private CYVIVELOrderDetailsOrderSecurityTypeResponse type;
        
        [JsonProperty(PropertyName = "type")]
        public CYVIVELOrderDetailsOrderSecurityTypeResponse Type
        {
            get
            {
                return this.type;
            }

            set
            {
                this.type = value;
            }
        }

        private string securityDescription;
        
        /// <summary>
        /// This key, "ticker", "secCode" and "codiceIsin" are separate strings filled
        /// independently. None of them is derived from or checked against another.
        /// </summary>
        [JsonProperty(PropertyName = "secDesc")]
        public string SecurityDescription
        {
            get
            {
                return this.securityDescription;
            }

            set
            {
                this.securityDescription = value;
            }
        }

        private string securityTicker;

        [JsonProperty(PropertyName = "ticker")]
        public string SecurityTicker
        {
            get
            {
                return this.securityTicker;
            }

            set
            {
                this.securityTicker = value;
            }
        }

        /// <summary>
        /// Bound as an array of strings. ["a","b"] yields a two-element array, [] yields a
        /// zero-length array, and a missing key leaves null, so callers need both a null check and
        /// a length check. It is filled separately from the numbered CodInfoProv properties, and
        /// nothing here links the array to them.
        /// </summary>
        private string[] codInfoProvArray;
        
        [JsonProperty(PropertyName = "codInfoProvArray")]
        public string[] CodInfoProvArray
        {
            get
            {
                return this.codInfoProvArray;
            }

            set
            {
                this.codInfoProvArray = value;
            }
        }

        /// <summary>
        /// The unnumbered key and the ten numbered keys are eleven independent strings. Each one
        /// not present in the JSON stays null on its own.
        /// </summary>
        private string codInfoProv;
        
        [JsonProperty(PropertyName = "codInfoProv")]
        public string CodInfoProv
        {
            get
            {
                return this.codInfoProv;
            }

            set
            {
                this.codInfoProv = value;
            }
        }

        private string codInfoProv1;
        
        [JsonProperty(PropertyName = "codInfoProv1")]
        public string CodInfoProv1
        {
            get
            {
                return this.codInfoProv1;
            }

            set
            {
                this.codInfoProv1 = value;
            }
        }

        /// <summary>
        /// Declared between 1 and 2, following text order of the names rather than numeric order.
        /// Binding goes by key name, so this order has no effect on reading.
        /// </summary>
        private string codInfoProv10;
        
        [JsonProperty(PropertyName = "codInfoProv10")]
        public string CodInfoProv10
        {
            get
            {
                return this.codInfoProv10;
            }

            set
            {
                this.codInfoProv10 = value;
            }
        }

        private string codInfoProv2;
        
        [JsonProperty(PropertyName = "codInfoProv2")]
        public string CodInfoProv2
        {
            get
            {
                return this.codInfoProv2;
            }

            set
            {
                this.codInfoProv2 = value;
            }
        }

        private string codInfoProv3;
        
        [JsonProperty(PropertyName = "codInfoProv3")]
        public string CodInfoProv3
        {
            get
            {
                return this.codInfoProv3;
            }

            set
            {
                this.codInfoProv3 = value;
            }
        }

        private string codInfoProv4;
        
        [JsonProperty(PropertyName = "codInfoProv4")]
        public string CodInfoProv4
        {
            get
            {
                return this.codInfoProv4;
            }

            set
            {
                this.codInfoProv4 = value;
            }
        }

        private string codInfoProv5;
        
        [JsonProperty(PropertyName = "codInfoProv5")]
        public string CodInfoProv5
        {
            get
            {
                return this.codInfoProv5;
            }

            set
            {
                this.codInfoProv5 = value;
            }
        }

        private string codInfoProv6;
        
        [JsonProperty(PropertyName = "codInfoProv6")]
        public string CodInfoProv6
        {
            get
            {
                return this.codInfoProv6;
            }

            set
            {
                this.codInfoProv6 = value;
            }
        }

        private string codInfoProv7;
        
        [JsonProperty(PropertyName = "codInfoProv7")]
        public string CodInfoProv7
        {
            get
            {
                return this.codInfoProv7;
            }

            set
            {
                this.codInfoProv7 = value;
            }
        }

        private string codInfoProv8;
        
        [JsonProperty(PropertyName = "codInfoProv8")]
        public string CodInfoProv8
        {
            get
            {
                return this.codInfoProv8;
            }

            set
            {
                this.codInfoProv8 = value;
            }
        }

        private string codInfoProv9;
        
        [JsonProperty(PropertyName = "codInfoProv9")]
        public string CodInfoProv9
        {
            get
            {
                return this.codInfoProv9;
            }

            set
            {
                this.codInfoProv9 = value;
            }
        }

        /// <summary>
        /// Same currency shape as DvsTrat but a different class. A mapping edit to one of the two
        /// classes must be made by hand in the other to keep them reading the same JSON.
        /// </summary>
        private CYVIVELOrderDetailsOrderStrumDvsEmiResponse dvsEmi;
        
        [JsonProperty(PropertyName = "dvsEmi")]
        public CYVIVELOrderDetailsOrderStrumDvsEmiResponse DvsEmi
        {
            get
            {
                return this.dvsEmi;
            }

            set
            {
                this.dvsEmi = value;
            }
        }

        private CYVIVELOrderDetailsOrderStrumTipoIntestatarioResponse tipoIntestatario;
        
        [JsonProperty(PropertyName = "tipoIntestatario")]
        public CYVIVELOrderDetailsOrderStrumTipoIntestatarioResponse TipoIntestatario
        {
            get
            {
                return this.tipoIntestatario;
            }

            set
            {
                this.tipoIntestatario = value;
            }
        }

        /// <summary>
        /// Paired by name with BullishCounter but filled independently. Both default to 0 when
        /// absent and both throw on a JSON null.
        /// </summary>
        private double bearishCounter;
        
        [JsonProperty(PropertyName = "bearishCounter")]
        public double BearishCounter
        {
            get
            {
                return this.bearishCounter;
            }

            set
            {
                this.bearishCounter = value;
            }
        }

        /// <summary>
        /// Unlike the str/val objects, this nested object carries two strings, "codice" and
        /// "descrizione", and no number.
        /// </summary>
        private CYVIVELOrderDetailsOrderStrumCompartoResponse comparto;
        
        [JsonProperty(PropertyName = "comparto")]
        public CYVIVELOrderDetailsOrderStrumCompartoResponse Comparto
        {
            get
            {
                return this.comparto;
            }

            set
            {
                this.comparto = value;
            }
        }

        /// <summary>
        /// Another str/val pair. A missing key leaves the whole object null rather than an object
        /// with empty members.
        /// </summary>
        private CYVIVELOrderDetailsOrderStrumTipoStrumentoResponse tipoStrumento;
        
        [JsonProperty(PropertyName = "tipoStrumento")]
        public CYVIVELOrderDetailsOrderStrumTipoStrumentoResponse TipoStrumento
        {
            get
            {
                return this.tipoStrumento;
            }

            set
            {
                this.tipoStrumento = value;
            }
        }

        private string securityCode;
        
        [JsonProperty(PropertyName = "secCode")]
        public string SecurityCode
        {
            get
            {
                return this.securityCode;
            }

            set
            {
                this.securityCode = value;
            }
        }

        /// <summary>
        /// Bound like the other str/val objects. A key present with an empty object {} yields an
        /// instance whose Name is null and whose Value is 0.
        /// </summary>
        private CYVIVELOrderDetailsOrderStrumTipoContrattazioneResponse tipoContrattazione;
        
        [JsonProperty(PropertyName = "tipoContrattazione")]
        public CYVIVELOrderDetailsOrderStrumTipoContrattazioneResponse TipoContrattazione
        {
            get
            {
                return this.tipoContrattazione;
            }

            set
            {
                this.tipoContrattazione = value;
            }
        }

        /// <summary>
        /// Held as text rather than a number. Any arithmetic on it needs an explicit parse, and the
        /// class applies none.
        /// </summary>
        private string lastPrice;
        
        [JsonProperty(PropertyName = "ultimoPrezzo")]
        public string LastPrice
        {
            get
            {
                return this.lastPrice;
            }

            set
            {
                this.lastPrice = value;
            }
        }

        /// <summary>
        /// Same numeric rules as the two counters: absent means 0 and JSON null throws.
        /// </summary>
        private double valueIndicator;
        
        [JsonProperty(PropertyName = "valueIndicator")]
        public double ValueIndicator
        {
            get
            {
                return this.valueIndicator;
            }

            set
            {
                this.valueIndicator = value;
            }
        }

        private string codiceIsin;
        
        [JsonProperty(PropertyName = "codiceIsin")]
        public string CodiceIsin
        {
            get
            {
                return this.codiceIsin;
            }

            set
            {
                this.codiceIsin = value;
            }
        }

        /// <summary>
        /// Read from "sottoTipo" into a separate str/val class. Its Value is a double, so {"val":3}
        /// arrives as 3.0.
        /// </summary>
        private CYVIVELOrderDetailsOrderStrumSottoTipoResponse sottoTipo;
        
        [JsonProperty(PropertyName = "sottoTipo")]
        public CYVIVELOrderDetailsOrderStrumSottoTipoResponse SottoTipo
        {
            get
            {
                return this.sottoTipo;
            }

            set
            {
                this.sottoTipo = value;
            }
        }

        /// <summary>
        /// A plain string stored exactly as received.
        /// </summary>
        private string banca;
        
        [JsonProperty(PropertyName = "banca")]
        public string Banca
        {
            get
            {
                return this.banca;
            }

            set
            {
                this.banca = value;
            }
        }

        /// <summary>
        /// The second currency object. It binds through its own class, so its "descrizione" fills a
        /// description type distinct from the one under DvsEmi.
        /// </summary>
        private CYVIVELOrderDetailsOrderStrumDvsTratResponse dvsTrat;
        
        [JsonProperty(PropertyName = "dvsTrat")]
        public CYVIVELOrderDetailsOrderStrumDvsTratResponse DvsTrat
        {
            get
            {
                return this.dvsTrat;
            }

            set
            {
                this.dvsTrat = value;
            }
        }

        private string marginTradingStockDiscount;
        
        /// <summary>
        /// The key starts with capitals unlike most others. Newtonsoft tries an exact match first
        /// and then falls back to a case-insensitive one, so "mtStockDiscount" would also fill this
        /// property. The value is kept as a string and not parsed.
        /// </summary>
        [JsonProperty(PropertyName = "MTStockDiscount")]
        public string MarginTradingStockDiscount
        {
            get
            {
                return this.marginTradingStockDiscount;
            }

            set
            {
                this.marginTradingStockDiscount = value;
            }
        }

    }

    /// <summary>
    /// Pairs a text under "str" with a number under "val". For example, {"str":"X","val":1} sets
    /// Name "X" and Value 1.0.
    /// </summary>
    public class CYVIVELOrderDetailsOrderStrumTipoPaeseResponse
    {
        private string name;
        
        [JsonProperty(PropertyName = "str")]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        private double value;
        
        [JsonProperty(PropertyName = "val")]
        public double Value
        {
            get
            {
                return this.value;
            }

            set
            {
                // The this. prefix is required: the field shares the name value with the setter's
                // implicit parameter. Without it, the parameter would be assigned to itself and
                // the field would never change.
                this.value = value;
            }
        }

    }

    /// <summary>
    /// Same str/val shape as the other five pair classes, bound independently of them.
    /// </summary>
    public class CYVIVELOrderDetailsOrderSecurityTypeResponse
    {
        private string name;
        
        [JsonProperty(PropertyName = "str")]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        private double value;
        
        [JsonProperty(PropertyName = "val")]
        public double Value
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = value;
            }
        }

    }

    public class CYVIVELOrderDetailsOrderStrumDvsEmiResponse
    {
        /// <summary>
        /// The currency code is a string, so a numeric code in the JSON is stored as its text form.
        /// </summary>
        private string code;
        
        [JsonProperty(PropertyName = "codDvs")]
        public string Code
        {
            get
            {
                return this.code;
            }

            set
            {
                this.code = value;
            }
        }

        private CYVIVELOrderDetailsOrderStrumDvsEmiDescrizioneResponse description;
        
        /// <summary>
        /// The description object is read from "descrizione", as the matching currency class below
        /// reads it. Renaming either attribute changes which JSON member fills the property.
        /// </summary>
        [JsonProperty(PropertyName = "descrizione")]
        public CYVIVELOrderDetailsOrderStrumDvsEmiDescrizioneResponse Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        private int decimalNumbers;
        
        /// <summary>
        /// An int, so a missing key leaves 0 and a JSON null throws during deserialization. Nothing
        /// in this class uses the count to round or format amounts.
        /// </summary>
        [JsonProperty(PropertyName = "numDec")]
        public int DecimalNumbers
        {
            get
            {
                return this.decimalNumbers;
            }

            set
            {
                this.decimalNumbers = value;
            }
        }

    }

    /// <summary>
    /// Both strings are stored as received. The class does not compare Text with Unicode or derive
    /// one from the other, and either may be null independently.
    /// </summary>
    public class CYVIVELOrderDetailsOrderStrumDvsEmiDescrizioneResponse
    {
        private string text;
        
        [JsonProperty(PropertyName = "text")]
        public string Text
        {
            get
            {
                return this.text;
            }

            set
            {
                this.text = value;
            }
        }

        private string unicode;
        
        [JsonProperty(PropertyName = "unicode")]
        public string Unicode
        {
            get
            {
                return this.unicode;
            }

            set
            {
                this.unicode = value;
            }
        }

    }

    /// <summary>
    /// Another str/val pair; both members come only from the JSON, with no lookup or mapping
    /// applied to the number.
    /// </summary>
    public class CYVIVELOrderDetailsOrderStrumTipoIntestatarioResponse
    {
        private string name;
        
        [JsonProperty(PropertyName = "str")]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        private double value;
        
        [JsonProperty(PropertyName = "val")]
        public double Value
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = value;
            }
        }

    }

    /// <summary>
    /// Holds two strings with no number. A missing "descrizione" leaves Description null even when
    /// Code is set.
    /// </summary>
    public class CYVIVELOrderDetailsOrderStrumCompartoResponse
    {
        private string code;
        
        [JsonProperty(PropertyName = "codice")]
        public string Code
        {
            get
            {
                return this.code;
            }

            set
            {
                this.code = value;
            }
        }

        private string description;
        
        [JsonProperty(PropertyName = "descrizione")]
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

    }

    /// <summary>
    /// A str/val pair whose Value follows the double rules of the root class: absent gives 0, and
    /// null throws.
    /// </summary>
    public class CYVIVELOrderDetailsOrderStrumTipoStrumentoResponse
    {
        private string name;
        
        [JsonProperty(PropertyName = "str")]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        private double value;
        
        [JsonProperty(PropertyName = "val")]
        public double Value
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = value;
            }
        }

    }

    /// <summary>
    /// Same two-member str/val binding. Extra keys inside this JSON object are ignored by default
    /// because no property maps them.
    /// </summary>
    public class CYVIVELOrderDetailsOrderStrumTipoContrattazioneResponse
    {
        private string name;
        
        [JsonProperty(PropertyName = "str")]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        private double value;
        
        [JsonProperty(PropertyName = "val")]
        public double Value
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = value;
            }
        }

    }

    /// <summary>
    /// Same str/val binding. {"str":"B"} with no "val" gives Name "B" and Value 0.
    /// </summary>
    public class CYVIVELOrderDetailsOrderStrumSottoTipoResponse
    {
        private string name;
        
        [JsonProperty(PropertyName = "str")]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        private double value;
        
        [JsonProperty(PropertyName = "val")]
        public double Value
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = value;
            }
        }

    }

    /// <summary>
    /// This is the currency object under "dvsTrat". It has the same shape as the "dvsEmi" currency.
    /// </summary>
    public class CYVIVELOrderDetailsOrderStrumDvsTratResponse
    {
        private string code;
        
        /// <summary>
        /// Read from the same "codDvs" key name as the other currency class. Each class reads only
        /// the object it is nested under, so the two codes never overwrite each other.
        /// </summary>
        [JsonProperty(PropertyName = "codDvs")]
        public string Code
        {
            get
            {
                return this.code;
            }

            set
            {
                this.code = value;
            }
        }

        private CYVIVELOrderDetailsOrderStrumDvsTratDescrizioneResponse description;
        
        /// <summary>
        /// This currency class reads its description from "descrizione", as the other currency
        /// class does.
        /// </summary>
        [JsonProperty(PropertyName = "descrizione")]
        public CYVIVELOrderDetailsOrderStrumDvsTratDescrizioneResponse Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        private int decimalNumbers;
        
        /// <summary>
        /// Same int rules as the other currency's decimal count: 0 when absent, and an exception on
        /// JSON null.
        /// </summary>
        [JsonProperty(PropertyName = "numDec")]
        public int DecimalNumbers
        {
            get
            {
                return this.decimalNumbers;
            }

            set
            {
                this.decimalNumbers = value;
            }
        }

    }

    /// <summary>
    /// Has the same two members as the other description class but is kept as a separate type.
    /// Changes to one must be copied to the other for both currencies to bind alike.
    /// </summary>
    public class CYVIVELOrderDetailsOrderStrumDvsTratDescrizioneResponse
    {
        private string text;
        
        [JsonProperty(PropertyName = "text")]
        public string Text
        {
            get
            {
                return this.text;
            }

            set
            {
                this.text = value;
            }
        }

        private string unicode;
        
        /// <summary>
        /// Stored as a plain string with no normalization, exactly as the serializer produced it
        /// from the JSON text.
        /// </summary>
        [JsonProperty(PropertyName = "unicode")]
        public string Unicode
        {
            get
            {
                return this.unicode;
            }

            set
            {
                this.unicode = value;
            }
        }

    }
}
