/*
 * Holds the instrument part of an order-validation reply as Newtonsoft.Json fills it. Each public
 * property carries a JsonProperty key and only reads or writes its private field, with no checks
 * or conversions of its own. Text values, doubles, a string array and nested reply objects bind
 * side by side, and nothing ties one member to another, so keeping them consistent is up to the
 * code that reads them. Because each key is fixed by its attribute, a C# property can be renamed
 * without changing the wire format, while editing a key string changes what binds.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;
    using System;

    public class CYVIVELNewOrderValidationOrderStrumResponse
    {
        private string minimumLot;
        private string pMrk;
        private string securityMarketCode;
        private CYVIVELNewOrderValidationOrderStrumTipoPaeseResponse tipoPaese;
        private double bullishCounter;
        private CYVIVELNewOrderValidationOrderSecurityTypeResponse type;
        private string securityDescription;
        private string securityTicker;
        private string[] codInfoProvArray;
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
        /// <summary>
        /// Issue currency block; its description binds from the key "descrizione", as the trading
        /// currency block's does.
        /// </summary>
        private CYVIVELNewOrderValidationOrderStrumDvsEmiResponse dvsEmi;
        private CYVIVELNewOrderValidationOrderStrumTipoIntestatarioResponse tipoIntestatario;
        private double bearishCounter;
        private CYVIVELNewOrderValidationOrderStrumCompartoResponse comparto;
        private CYVIVELNewOrderValidationOrderStrumTipoStrumentoResponse tipoStrumento;
        private string securityCode;
        private CYVIVELNewOrderValidationOrderStrumTipoContrattazioneResponse tipoContrattazione;
        private string lastPrice;
        private double valueIndicator;
        private string codiceIsin;
        private CYVIVELNewOrderValidationOrderStrumSottoTipoResponse sottoTipo;
        private string banca;
        private CYVIVELNewOrderValidationOrderStrumDvsTratResponse dvsTrat;
        private string marginTradingStockDiscount;

        /// <summary>
        /// Kept as a string, so a JSON number arrives converted to text and any arithmetic on the
        /// lot must parse it first, choosing a culture for the decimal separator; an absent key
        /// leaves null.
        /// </summary>
        [JsonProperty("lottoMinimo")]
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

        /// <summary>
        /// The key begins with an underscore and is matched as written; the property name only
        /// mirrors it.
        /// </summary>
        [JsonProperty("_p_mrk")]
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

        [JsonProperty("codiceMrk")]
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
        /// Nested objects like this one are created only when the key holds a JSON object. An
        /// absent key or a JSON null leaves the property null, so code that reads deeper into it
        /// needs a null check first. The same holds for every other reply-typed property in this
        /// class.
        /// </summary>
        [JsonProperty("tipoPaese")]
        public CYVIVELNewOrderValidationOrderStrumTipoPaeseResponse TipoPaese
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
        /// As a double, this rejects a JSON null with an exception instead of storing a value, and
        /// an absent key leaves 0.0, which cannot be told apart from a real zero.
        /// </summary>
        [JsonProperty("bullishCounter")]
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

        [JsonProperty("type")]
        public CYVIVELNewOrderValidationOrderSecurityTypeResponse Type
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

        [JsonProperty("secDesc")]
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

        [JsonProperty("ticker")]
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
        /// Binds on its own, apart from the eleven single codInfoProv keys that follow. Nothing
        /// here copies between them, so a reply may fill the array, the singles, both or neither,
        /// and the array may be null or empty.
        /// </summary>
        [JsonProperty("codInfoProvArray")]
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

        [JsonProperty("codInfoProv")]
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

        [JsonProperty("codInfoProv1")]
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
        /// Declared between 1 and 2, in text order. When serializing, Newtonsoft.Json writes
        /// properties in declaration order, so output follows this sequence, while reading matches
        /// by key and ignores the order.
        /// </summary>
        [JsonProperty("codInfoProv10")]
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

        [JsonProperty("codInfoProv2")]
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

        [JsonProperty("codInfoProv3")]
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

        [JsonProperty("codInfoProv4")]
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

        [JsonProperty("codInfoProv5")]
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

        [JsonProperty("codInfoProv6")]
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

        [JsonProperty("codInfoProv7")]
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

        [JsonProperty("codInfoProv8")]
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

        [JsonProperty("codInfoProv9")]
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
        /// Has the same three keys as DvsTrat but its own class, so the two blocks cannot be
        /// swapped by type, and a change to one class leaves the other as it is.
        /// </summary>
        [JsonProperty("dvsEmi")]
        public CYVIVELNewOrderValidationOrderStrumDvsEmiResponse DvsEmi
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

        [JsonProperty("tipoIntestatario")]
        public CYVIVELNewOrderValidationOrderStrumTipoIntestatarioResponse TipoIntestatario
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
        /// Bound separately from BullishCounter, and no rule links the two. As with any double
        /// here, a JSON null throws and an absent key leaves zero.
        /// </summary>
        [JsonProperty("bearishCounter")]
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

        [JsonProperty("comparto")]
        public CYVIVELNewOrderValidationOrderStrumCompartoResponse Comparto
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

        [JsonProperty("tipoStrumento")]
        public CYVIVELNewOrderValidationOrderStrumTipoStrumentoResponse TipoStrumento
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

        /// <summary>
        /// SecurityCode, SecurityMarketCode, SecurityTicker and CodiceIsin each bind their own key;
        /// nothing checks that they describe the same instrument.
        /// </summary>
        [JsonProperty("secCode")]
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

        [JsonProperty("tipoContrattazione")]
        public CYVIVELNewOrderValidationOrderStrumTipoContrattazioneResponse TipoContrattazione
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
        /// Text like MinimumLot; a null or empty value must be caught before parsing, since parsing
        /// either one fails.
        /// </summary>
        [JsonProperty("ultimoPrezzo")]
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
        /// Another double: zero when the key is missing, and an exception on a JSON null.
        /// </summary>
        [JsonProperty("valueIndicator")]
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

        /// <summary>
        /// Stored as given, with no length or format check.
        /// </summary>
        [JsonProperty("codiceIsin")]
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

        [JsonProperty("sottoTipo")]
        public CYVIVELNewOrderValidationOrderStrumSottoTipoResponse SottoTipo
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

        [JsonProperty("banca")]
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
        /// Same key set as DvsEmi. The two currency blocks bind independently, so one may be
        /// present while the other is null.
        /// </summary>
        [JsonProperty("dvsTrat")]
        public CYVIVELNewOrderValidationOrderStrumDvsTratResponse DvsTrat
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

        /// <summary>
        /// Unlike the other keys, this one starts in upper case. The amount is again text, so
        /// parsing and the handling of null fall to the caller.
        /// </summary>
        [JsonProperty("MTStockDiscount")]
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
}
