/*
 * Defines the shapes that Newtonsoft.Json fills when it reads an order-details reply. They cover
 * estimated commissions with a nested details object, a cash account with its currency, and a
 * security market with its segment list and two str/val pairs. Each class pairs a private backing
 * field with a public property, and the property's JsonProperty attribute names the wire key.
 * Renaming a property therefore leaves the mapping intact, while editing an attribute string
 * breaks it. No class holds logic or shared state, and property types alone link the outer objects
 * to the inner ones.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    /// <summary>
    /// CommissionsDetails stays null when the reply has no "commItem" key, so code that reads Total
    /// or Fees must check it first.
    /// </summary>
    public class CYVIVELOrderDetailsOrderEstimatedCommissionsResponse
    {
        private CYVIVELOrderDetailsOrderEstimatedCommissionsDetailsResponse _CommissionsDetails;
        [JsonProperty("commItem")] public CYVIVELOrderDetailsOrderEstimatedCommissionsDetailsResponse CommissionsDetails { get { return _CommissionsDetails; } set { _CommissionsDetails = value; } }

        private int _EstimatedCommissionsType;
        /// <summary>
        /// Not nullable, so a JSON null here makes deserialization throw, and a missing key yields
        /// 0; nothing in these classes branches on this value.
        /// </summary>
        [JsonProperty("discriminator")] public int EstimatedCommissionsType { get { return _EstimatedCommissionsType; } set { _EstimatedCommissionsType = value; } }

    }

    /// <summary>
    /// The plain doubles read 0 when their key is missing, so an absent Min or Max looks the same
    /// as a real zero; only the two nullable members keep that difference.
    /// </summary>
    public class CYVIVELOrderDetailsOrderEstimatedCommissionsDetailsResponse
    {
        private double _Total;
        [JsonProperty("total")] public double Total { get { return _Total; } set { _Total = value; } }

        private double _Min;
        [JsonProperty("min")] public double Min { get { return _Min; } set { _Min = value; } }

        private double _Comm;
        [JsonProperty("comm")] public double Comm { get { return _Comm; } set { _Comm = value; } }

        private double _Max;
        [JsonProperty("max")] public double Max { get { return _Max; } set { _Max = value; } }

        private double _RiskComm;
        [JsonProperty("riskComm")] public double RiskComm { get { return _RiskComm; } set { _RiskComm = value; } }

        private double? _RiskCommForRenewal;
        /// <summary>
        /// Nullable, so both a JSON null and a missing key give null instead of throwing or
        /// collapsing to 0.
        /// </summary>
        [JsonProperty("riskCommForRenewal")] public double? RiskCommForRenewal { get { return _RiskCommForRenewal; } set { _RiskCommForRenewal = value; } }

        private double _Fees;
        [JsonProperty("fees")] public double Fees { get { return _Fees; } set { _Fees = value; } }

        private double? _FixForTrade;
        /// <summary>
        /// Follows the same nullable rule as RiskCommForRenewal: null means the reply carried no
        /// value.
        /// </summary>
        [JsonProperty("fixForTrade")] public double? FixForTrade { get { return _FixForTrade; } set { _FixForTrade = value; } }
    }

    /// <summary>
    /// Branch and account codes are held as strings, so any leading zeros in them survive, because
    /// nothing here parses them as numbers.
    /// </summary>
    public class CYVIVELOrderDetailsOrderCashAccountResponse
    {
        private string _CashAccountBranchCode;
        [JsonProperty("caBranchCode")] public string CashAccountBranchCode { get { return _CashAccountBranchCode; } set { _CashAccountBranchCode = value; } }

        private string _CashAccountCode;
        [JsonProperty("caCode")] public string CashAccountCode { get { return _CashAccountCode; } set { _CashAccountCode = value; } }

        private string _IBAN;
        /// <summary>
        /// The wire key is the upper-case "IBAN", unlike the camelCase keys around it, so it must
        /// stay spelled exactly this way.
        /// </summary>
        [JsonProperty("IBAN")] public string IBAN { get { return _IBAN; } set { _IBAN = value; } }

        private string _BankAccountNumber;
        [JsonProperty("bankAccountNumber")] public string BankAccountNumber { get { return _BankAccountNumber; } set { _BankAccountNumber = value; } }

        private CYVIVELOrderDetailsOrderCashAccountCurrencyResponse _Currency;
        /// <summary>
        /// Holds the nested currency object, which is null when the reply omits "currency".
        /// </summary>
        [JsonProperty("currency")] public CYVIVELOrderDetailsOrderCashAccountCurrencyResponse Currency { get { return _Currency; } set { _Currency = value; } }

    }

    public class CYVIVELOrderDetailsOrderCashAccountCurrencyResponse
    {
        private string _CurrencyCode;
        [JsonProperty("currencyCode")] public string CurrencyCode { get { return _CurrencyCode; } set { _CurrencyCode = value; } }

        private int _DecimalNumbers;
        /// <summary>
        /// Not nullable, so a JSON null throws during deserialization, and an absent key leaves 0.
        /// </summary>
        [JsonProperty("numdecimali")] public int DecimalNumbers { get { return _DecimalNumbers; } set { _DecimalNumbers = value; } }

        private string _Description;
        [JsonProperty("currencyDesc")] public string Description { get { return _Description; } set { _Description = value; } }
    }

    /// <summary>
    /// Describes the market an order's security trades on, together with its segments and the two
    /// str/val objects.
    /// </summary>
    public class CYVIVELOrderDetailsOrderSecurityMarketResponse
    {
        private string _CodInfoProvider;
        [JsonProperty("codInfoProvider")] public string CodInfoProvider { get { return _CodInfoProvider; } set { _CodInfoProvider = value; } }

        private int _OdMinSearchCharExactMatch;
        /// <summary>
        /// This is one of four OdMinSearchChar integers on this class, and each reads 0 when its
        /// key is absent.
        /// </summary>
        [JsonProperty("odMinSearchCharExactMatch")] public int OdMinSearchCharExactMatch { get { return _OdMinSearchCharExactMatch; } set { _OdMinSearchCharExactMatch = value; } }

        private string _SecurityMarketCode;
        [JsonProperty("code")] public string SecurityMarketCode { get { return _SecurityMarketCode; } set { _SecurityMarketCode = value; } }

        private CYVIVELOrderDetailsOrderSecurityMarketSeqOfSegmentoStructResponse[] _SeqOfSegmentoStruct;
        /// <summary>
        /// The array is null rather than empty when the key is missing, and its entries keep the
        /// order they have in the JSON.
        /// </summary>
        [JsonProperty("SeqOfSegmentoStruct")] public CYVIVELOrderDetailsOrderSecurityMarketSeqOfSegmentoStructResponse[] SeqOfSegmentoStruct { get { return _SeqOfSegmentoStruct; } set { _SeqOfSegmentoStruct = value; } }

        private int _OdMinSearchCharStarts;
        [JsonProperty("odMinSearchCharStarts")] public int OdMinSearchCharStarts { get { return _OdMinSearchCharStarts; } set { _OdMinSearchCharStarts = value; } }

        /// <summary>
        /// Object form of "faseIxnotia" (str/val pair). The segment class below maps the same key as a
        /// plain string, so each shape must stay with its own class.
        /// </summary>
        private CYVIVELOrderDetailsOrderSecurityMarketFaseIxnotiaResponse _FaseIxnotia;
        [JsonProperty("faseIxnotia")] public CYVIVELOrderDetailsOrderSecurityMarketFaseIxnotiaResponse FaseIxnotia { get { return _FaseIxnotia; } set { _FaseIxnotia = value; } }

        private bool _WithOnDemandStock;
        [JsonProperty("withOnDemandStock")] public bool WithOnDemandStock { get { return _WithOnDemandStock; } set { _WithOnDemandStock = value; } }

        private int _OdMinSearchCharEnds;
        [JsonProperty("odMinSearchCharEnds")] public int OdMinSearchCharEnds { get { return _OdMinSearchCharEnds; } set { _OdMinSearchCharEnds = value; } }

        private string _TickerMarket;
        [JsonProperty("tickerMrk")] public string TickerMarket { get { return _TickerMarket; } set { _TickerMarket = value; } }

        private string[] _WeightedCodInfoProvArray;
        /// <summary>
        /// This array is null when absent, and nothing here checks that it matches CodInfoProvArray
        /// in length or order.
        /// </summary>
        [JsonProperty("weightedCodInfoProvArray")] public string[] WeightedCodInfoProvArray { get { return _WeightedCodInfoProvArray; } set { _WeightedCodInfoProvArray = value; } }

        private string[] _CodInfoProvArray;
        [JsonProperty("codInfoProvArray")] public string[] CodInfoProvArray { get { return _CodInfoProvArray; } set { _CodInfoProvArray = value; } }

        private CYVIVELOrderDetailsOrderMarketTypeResponse _MarketType;
        /// <summary>
        /// It has the same str/val layout as the FaseIxnotia class but is a separate type, so each
        /// can change without affecting the other.
        /// </summary>
        [JsonProperty("marketType")] public CYVIVELOrderDetailsOrderMarketTypeResponse MarketType { get { return _MarketType; } set { _MarketType = value; } }

        private int _OdMinSearchCharContains;
        /// <summary>
        /// Reads 0 when missing, like the other OdMinSearchChar counts.
        /// </summary>
        [JsonProperty("odMinSearchCharContains")] public int OdMinSearchCharContains { get { return _OdMinSearchCharContains; } set { _OdMinSearchCharContains = value; } }

        private string _SecurityMarketDescription;
        [JsonProperty("desc")] public string SecurityMarketDescription { get { return _SecurityMarketDescription; } set { _SecurityMarketDescription = value; } }
    }

    /// <summary>
    /// One element of SeqOfSegmentoStruct, which the JSON array fills entry by entry.
    /// </summary>
    public class CYVIVELOrderDetailsOrderSecurityMarketSeqOfSegmentoStructResponse
    {
        private string _SecurityMarketCode;
        [JsonProperty("codiceMrk")] public string SecurityMarketCode { get { return _SecurityMarketCode; } set { _SecurityMarketCode = value; } }

        /// <summary>
        /// A plain string here, while the market-level "faseIxnotia" is an object. Changing this type
        /// to match that class would fail on segment entries.
        /// </summary>
        private string _FaseIxnotia;
        [JsonProperty("faseIxnotia")] public string FaseIxnotia { get { return _FaseIxnotia; } set { _FaseIxnotia = value; } }

        private string _SectorDescription;
        [JsonProperty("descrizioneSegmento")] public string SectorDescription { get { return _SectorDescription; } set { _SectorDescription = value; } }

        private int _Ordine;
        /// <summary>
        /// This integer is only stored, and nothing in this class sorts segments by it, so the
        /// array order still comes from the JSON.
        /// </summary>
        [JsonProperty("ordine")] public int Ordine { get { return _Ordine; } set { _Ordine = value; } }

        private string _PrivateOrders;
        /// <summary>
        /// Held as a string, so whatever the reply sends under "privateOrders" is kept as text and
        /// not converted to bool.
        /// </summary>
        [JsonProperty("privateOrders")] public string PrivateOrders { get { return _PrivateOrders; } set { _PrivateOrders = value; } }

        private string _SectorCode;
        [JsonProperty("codiceSegmento")] public string SectorCode { get { return _SectorCode; } set { _SectorCode = value; } }
    }

    /// <summary>
    /// The object form of the market-level "faseIxnotia" key, with "str" read into Name and "val"
    /// into Value.
    /// </summary>
    public class CYVIVELOrderDetailsOrderSecurityMarketFaseIxnotiaResponse
    {
        private string _Name;
        [JsonProperty("str")] public string Name { get { return _Name; } set { _Name = value; } }

        private double _Value;
        /// <summary>
        /// Value is a double, so an integer val such as 2 is stored as 2.0, and a missing val reads
        /// 0.
        /// </summary>
        [JsonProperty("val")] public double Value { get { return _Value; } set { _Value = value; } }
    }

    public class CYVIVELOrderDetailsOrderMarketTypeResponse
    {
        private string _Name;
        /// <summary>
        /// Name is null when "str" is absent, and Value then still defaults to 0.
        /// </summary>
        [JsonProperty("str")] public string Name { get { return _Name; } set { _Name = value; } }

        private double _Value;
        [JsonProperty("val")] public double Value { get { return _Value; } set { _Value = value; } }
    }
}
