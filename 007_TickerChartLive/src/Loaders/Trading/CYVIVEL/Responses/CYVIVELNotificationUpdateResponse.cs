/*
 * Holds one order notification message as a flat set of string properties that Newtonsoft.Json
 * fills from a JSON object. Each public property wraps one private backing field, and its
 * JsonProperty attribute names the exact key it binds to, so the C# names and the wire names can
 * differ. No value is parsed, validated or converted here: quantities, prices, dates, codes and
 * yes/no flags are all kept as text. Any key missing from the payload leaves its property null, so
 * callers must check for null and do their own numeric or date parsing after deserialization.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses {
	/// <summary>
	/// The class declares no constructor, so Newtonsoft.Json creates it through the implicit
	/// parameterless constructor and then calls the setter of each property whose key appears in
	/// the payload. Under default serializer settings, unknown keys are ignored. When an instance
	/// is serialized, the quoted attribute names become the output keys, and null properties are
	/// written as null.
	/// </summary>
	public class CYVIVELNotificationUpdateResponse {
		/// <summary>
		/// The backing fields are private and have no attributes, so the serializer never binds
		/// them directly. All reads and writes go through the public properties below, and each
		/// field stays null until its setter runs.
		/// </summary>
		string eventType;
		string orderLastMessageFromMarketTimeStamp;
		string orderQuantity;
		string cashAccountBranchCode;
		string currentCancellationModificationType;
		string executedCommissions;
		string revocabile;
		string ticker;
		string ticker0;
		string ticker1;
		string newLimitPrice;
		string cumulativeExecutedQuantity;
		string qtaEseguita;
		string executedAmountWithFees;
		string validityDays;
		string isOpen;
		string sgmCode;
		string executedAmount;
		string tickerMrk;
		string orderStatus;
		string iban;
		string canBeRevoked;
		string priceType;
		string cancellationModificationStatus;
		string numberOfExecutions;
		string openQuantity;
		string quantityCanBeChanged;
		string fees;
		string orderTimeInForce;
		string canBeAnnulled;
		string internetID;
		string averagePrice;
		string expiryDate;
		string cashAccountCode;
		string sts;
		string friendlyName;
		string revokedQuantity;
		string quantityParameter;
		string orderInsertionDate;
		string gbsCustomerCode;
		string securityMarketCode;
		string securityCurrencyCode;
		string limitPriceCanBeChanged;
		string internetId;
		string ccFiliale;
		string securitySubAccountCode;
		string securityCode;
		string lastMarketMessageDate;
		string ctvBlocco;
		string securityDescription;
		string securityDescriptionEnglish;
		string securityDescriptionArabic;
		string revLastMarketMessageDate;
		string ccNumero;
		string valueDate;
		string newExpiryDateRequested;
		string originalOrderQuantity;
		string descBreveStrBanca;
		string descBreveStrBanca0;
		string descBreveStrBanca1;
		string originalLimitPrice;
		string limitPrice;
		string disclosedQuantity;
		string orderType;
		string lastExecutedDate;
		string orderSign;
		string operaz;
		string ctvEseguiti;
		string dataRifOrd;
		string quantitaOrdineReal;
		string stato;
		string revLinked;
		string estimatedCommissions;
		string validFrom;
		string enPrmTmp;
		string ccDivisa;
		string csdCode;
		string securityAccountCode;
		string fixedFees;
		string newQuantityRequested;
		string ctvBloccoCC;
		string expiryDateCanBeChanged;
		string averagePriceOfExecutions;
		string securityAccountBranchCode;
		string gbsOrderNumber;
		string vatAmount;
		string chargedVatAmount;
		/// <summary>
		/// Every property follows this pattern: the getter returns the stored field and the setter
		/// assigns the incoming value unchanged, with no trimming, null check or change
		/// notification. Because every property is a string, a JSON number or true/false token in
		/// the payload is stored in its text form rather than rejected.
		/// </summary>
		[JsonProperty("eventType")]
		public string EventType {
			get { return eventType; }
			set { eventType = value; }
		}

		/// <summary>
		/// The wire key is the short form ordLastMrkMsgDate. Binding uses the attribute string, not
		/// the property name, so renaming the property is harmless, but editing the quoted key
		/// stops the property from being filled.
		/// </summary>
		[JsonProperty("ordLastMrkMsgDate")]
		public string OrderLastMessageFromMarketTimeStamp {
			get { return orderLastMessageFromMarketTimeStamp; }
			set { orderLastMessageFromMarketTimeStamp = value; }
		}

		[JsonProperty("orderQty")]
		public string OrderQuantity {
			get { return orderQuantity; }
			set { orderQuantity = value; }
		}

		[JsonProperty("caBranchCode")]
		public string CashAccountBranchCode {
			get { return cashAccountBranchCode; }
			set { cashAccountBranchCode = value; }
		}

		[JsonProperty("cancModType")]
		public string CurrentCancellationModificationType {
			get { return currentCancellationModificationType; }
			set { currentCancellationModificationType = value; }
		}

		[JsonProperty("execComm")]
		public string ExecutedCommissions {
			get { return executedCommissions; }
			set { executedCommissions = value; }
		}

		[JsonProperty("revocabile")]
		public string Revocabile {
			get { return revocabile; }
			set { revocabile = value; }
		}

		/// <summary>
		/// Ticker, Ticker0 and Ticker1 bind to three separate keys. Nothing in this class links
		/// them, so each is set only when its own key is present.
		/// </summary>
		[JsonProperty("ticker")]
		public string Ticker {
			get { return ticker; }
			set { ticker = value; }
		}

		[JsonProperty("ticker0")]
		public string Ticker0 {
			get { return ticker0; }
			set { ticker0 = value; }
		}

		[JsonProperty("ticker1")]
		public string Ticker1 {
			get { return ticker1; }
			set { ticker1 = value; }
		}

		[JsonProperty("newPriceReq")]
		public string NewLimitPrice {
			get { return newLimitPrice; }
			set { newLimitPrice = value; }
		}

		[JsonProperty("cumExecQty")]
		public string CumulativeExecutedQuantity {
			get { return cumulativeExecutedQuantity; }
			set { cumulativeExecutedQuantity = value; }
		}

		[JsonProperty("qtaEseguita")]
		public string QtaEseguita {
			get { return qtaEseguita; }
			set { qtaEseguita = value; }
		}

		/// <summary>
		/// Amounts such as this one keep whatever decimal format the payload uses. Because the
		/// string is not normalised here, code that turns it into a number has to choose the
		/// culture and number style itself.
		/// </summary>
		[JsonProperty("execAmtTot")]
		public string ExecutedAmountWithFees {
			get { return executedAmountWithFees; }
			set { executedAmountWithFees = value; }
		}

		[JsonProperty("ddValidity")]
		public string ValidityDays {
			get { return validityDays; }
			set { validityDays = value; }
		}

		/// <summary>
		/// This flag is held as text, so a caller testing it must compare against the exact string
		/// the payload sends. An absent key yields null, not false.
		/// </summary>
		[JsonProperty("isOpen")]
		public string IsOpen {
			get { return isOpen; }
			set { isOpen = value; }
		}

		[JsonProperty("sgmCode")]
		public string SgmCode {
			get { return sgmCode; }
			set { sgmCode = value; }
		}

		[JsonProperty("execAmt")]
		public string ExecutedAmount {
			get { return executedAmount; }
			set { executedAmount = value; }
		}

		[JsonProperty("tickerMrk")]
		public string TickerMrk {
			get { return tickerMrk; }
			set { tickerMrk = value; }
		}

		[JsonProperty("status")]
		public string OrderStatus {
			get { return orderStatus; }
			set { orderStatus = value; }
		}

		/// <summary>
		/// The key IBAN is upper case. Newtonsoft.Json tries an exact, case-sensitive match first
		/// and only then a case-insensitive one, so a lower-case iban key would also land in this
		/// property.
		/// </summary>
		[JsonProperty("IBAN")]
		public string IBAN {
			get { return iban; }
			set { iban = value; }
		}

		/// <summary>
		/// CanBeRevoked, CanBeAnnulled and the other can-be-changed flags are plain strings as
		/// well, with no default. A missing key leaves null, which a caller must treat separately
		/// from any yes or no value.
		/// </summary>
		[JsonProperty("canBeRevoked")]
		public string CanBeRevoked {
			get { return canBeRevoked; }
			set { canBeRevoked = value; }
		}

		[JsonProperty("priceType")]
		public string PriceType {
			get { return priceType; }
			set { priceType = value; }
		}

		[JsonProperty("cancModStatus")]
		public string CancellationModificationStatus {
			get { return cancellationModificationStatus; }
			set { cancellationModificationStatus = value; }
		}

		[JsonProperty("numExec")]
		public string NumberOfExecutions {
			get { return numberOfExecutions; }
			set { numberOfExecutions = value; }
		}

		[JsonProperty("openQty")]
		public string OpenQuantity {
			get { return openQuantity; }
			set { openQuantity = value; }
		}

		[JsonProperty("qtyCanBeChanged")]
		public string QuantityCanBeChanged {
			get { return quantityCanBeChanged; }
			set { quantityCanBeChanged = value; }
		}

		[JsonProperty("fees")]
		public string Fees {
			get { return fees; }
			set { fees = value; }
		}

		/// <summary>
		/// The value here is whatever the canTimeInForceBeChanged key carries; this class applies
		/// no interpretation to it.
		/// </summary>
		[JsonProperty("canTimeInForceBeChanged")]
		public string OrderTimeInForce {
			get { return orderTimeInForce; }
			set { orderTimeInForce = value; }
		}

		[JsonProperty("canBeAnnulled")]
		public string CanBeAnnulled {
			get { return canBeAnnulled; }
			set { canBeAnnulled = value; }
		}

		/// <summary>
		/// InternetID here and InternetId further down bind to keys that differ only in case.
		/// Because the exact match wins before the case-insensitive fallback, a payload carrying
		/// internetID fills only this property and one carrying internetId fills only the other.
		/// </summary>
		[JsonProperty("internetID")]
		public string InternetID {
			get { return internetID; }
			set { internetID = value; }
		}

		[JsonProperty("avgPrc")]
		public string AveragePrice {
			get { return averagePrice; }
			set { averagePrice = value; }
		}

		[JsonProperty("expiryDate")]
		public string ExpiryDate {
			get { return expiryDate; }
			set { expiryDate = value; }
		}

		[JsonProperty("caCode")]
		public string CashAccountCode {
			get { return cashAccountCode; }
			set { cashAccountCode = value; }
		}

		/// <summary>
		/// The key is literally _sts_, underscores included, and the property name mirrors it.
		/// </summary>
		[JsonProperty("_sts_")]
		public string _STS_ {
			get { return sts; }
			set { sts = value; }
		}

		[JsonProperty("friendlyName")]
		public string FriendlyName {
			get { return friendlyName; }
			set { friendlyName = value; }
		}

		[JsonProperty("revQty")]
		public string RevokedQuantity {
			get { return revokedQuantity; }
			set { revokedQuantity = value; }
		}

		[JsonProperty("qtyParam")]
		public string QuantityParameter {
			get { return quantityParameter; }
			set { quantityParameter = value; }
		}

		[JsonProperty("insDate")]
		public string OrderInsertionDate {
			get { return orderInsertionDate; }
			set { orderInsertionDate = value; }
		}

		[JsonProperty("customerCode")]
		public string GBSCustomerCode {
			get { return gbsCustomerCode; }
			set { gbsCustomerCode = value; }
		}

		[JsonProperty("mrkCode")]
		public string SecurityMarketCode {
			get { return securityMarketCode; }
			set { securityMarketCode = value; }
		}

		[JsonProperty("currCode")]
		public string SecurityCurrencyCode {
			get { return securityCurrencyCode; }
			set { securityCurrencyCode = value; }
		}

		[JsonProperty("priceCanBeChanged")]
		public string LimitPriceCanBeChanged {
			get { return limitPriceCanBeChanged; }
			set { limitPriceCanBeChanged = value; }
		}

		[JsonProperty("internetId")]
		public string InternetId {
			get { return internetId; }
			set { internetId = value; }
		}

		/// <summary>
		/// The dot is part of the key name. Newtonsoft.Json reads cc.filiale as a single top-level
		/// key, not as a filiale member nested inside a cc object. The same holds for cc.numero,
		/// cc.divisa and rev.lastMrkMsgDate below.
		/// </summary>
		[JsonProperty("cc.filiale")]
		public string CCFiliale {
			get { return ccFiliale; }
			set { ccFiliale = value; }
		}

		[JsonProperty("ssaCode")]
		public string SecuritySubAccountCode {
			get { return securitySubAccountCode; }
			set { securitySubAccountCode = value; }
		}

		[JsonProperty("secCode")]
		public string SecurityCode {
			get { return securityCode; }
			set { securityCode = value; }
		}

		[JsonProperty("lastMrkMsgDate")]
		public string LastMarketMessageDate {
			get { return lastMarketMessageDate; }
			set { lastMarketMessageDate = value; }
		}

		[JsonProperty("ctvBlocco")]
		public string CTVBlocco {
			get { return ctvBlocco; }
			set { ctvBlocco = value; }
		}

		[JsonProperty("secDesc")]
		public string SecurityDescription {
			get { return securityDescription; }
			set { securityDescription = value; }
		}

		/// <summary>
		/// secDesc, secDesc0 and secDesc1 are three independent keys mapped to three properties.
		/// Which text each one holds depends only on the payload; nothing here falls back from one
		/// to another when a key is missing.
		/// </summary>
		[JsonProperty("secDesc0")]
		public string SecurityDescriptionEnglish {
			get { return securityDescriptionEnglish; }
			set { securityDescriptionEnglish = value; }
		}

		[JsonProperty("secDesc1")]
		public string SecurityDescriptionArabic {
			get { return securityDescriptionArabic; }
			set { securityDescriptionArabic = value; }
		}

		/// <summary>
		/// Because this key carries the rev. prefix, it is filled separately from
		/// LastMarketMessageDate above, which reads lastMrkMsgDate. A message may set either one,
		/// both or neither.
		/// </summary>
		[JsonProperty("rev.lastMrkMsgDate")]
		public string REVLastMarketMessageDate {
			get { return revLastMarketMessageDate; }
			set { revLastMarketMessageDate = value; }
		}

		[JsonProperty("cc.numero")]
		public string CCNumero {
			get { return ccNumero; }
			set { ccNumero = value; }
		}

		[JsonProperty("valueDate")]
		public string ValueDate {
			get { return valueDate; }
			set { valueDate = value; }
		}

		[JsonProperty("newExpDateReq")]
		public string NewExpiryDateRequested {
			get { return newExpiryDateRequested; }
			set { newExpiryDateRequested = value; }
		}

		/// <summary>
		/// OriginalOrderQuantity, OrderQuantity and NewQuantityRequested read origOrdQty, orderQty
		/// and newQtyReq. This class never derives one from another, so any comparison between them
		/// is left to the caller.
		/// </summary>
		[JsonProperty("origOrdQty")]
		public string OriginalOrderQuantity {
			get { return originalOrderQuantity; }
			set { originalOrderQuantity = value; }
		}

		/// <summary>
		/// DescBreveStrBanca and its 0 and 1 variants follow the same pattern as the ticker keys:
		/// three separate keys, each filled only by its own entry.
		/// </summary>
		[JsonProperty("descBreveStrBanca")]
		public string DescBreveStrBanca {
			get { return descBreveStrBanca; }
			set { descBreveStrBanca = value; }
		}

		[JsonProperty("descBreveStrBanca0")]
		public string DescBreveStrBanca0 {
			get { return descBreveStrBanca0; }
			set { descBreveStrBanca0 = value; }
		}

		[JsonProperty("descBreveStrBanca1")]
		public string DescBreveStrBanca1 {
			get { return descBreveStrBanca1; }
			set { descBreveStrBanca1 = value; }
		}

		/// <summary>
		/// OriginalLimitPrice, LimitPrice and NewLimitPrice read three distinct keys: origLimPrice,
		/// limPrice and newPriceReq. None is copied into another here, so each reflects only what
		/// the message carried.
		/// </summary>
		[JsonProperty("origLimPrice")]
		public string OriginalLimitPrice {
			get { return originalLimitPrice; }
			set { originalLimitPrice = value; }
		}

		[JsonProperty("limPrice")]
		public string LimitPrice {
			get { return limitPrice; }
			set { limitPrice = value; }
		}

		[JsonProperty("disclosedQty")]
		public string DisclosedQuantity {
			get { return disclosedQuantity; }
			set { disclosedQuantity = value; }
		}

		[JsonProperty("orderType")]
		public string OrderType {
			get { return orderType; }
			set { orderType = value; }
		}

		[JsonProperty("execDate")]
		public string LastExecutedDate {
			get { return lastExecutedDate; }
			set { lastExecutedDate = value; }
		}

		[JsonProperty("sign")]
		public string OrderSign {
			get { return orderSign; }
			set { orderSign = value; }
		}

		[JsonProperty("operaz")]
		public string Operaz {
			get { return operaz; }
			set { operaz = value; }
		}

		[JsonProperty("ctvEseguiti")]
		public string CtvEseguiti {
			get { return ctvEseguiti; }
			set { ctvEseguiti = value; }
		}

		[JsonProperty("dataRifOrd")]
		public string DataRifOrd {
			get { return dataRifOrd; }
			set { dataRifOrd = value; }
		}

		[JsonProperty("quantitaOrdineReal")]
		public string QuantitaOrdineReal {
			get { return quantitaOrdineReal; }
			set { quantitaOrdineReal = value; }
		}

		[JsonProperty("stato")]
		public string Stato {
			get { return stato; }
			set { stato = value; }
		}

		[JsonProperty("revLinked")]
		public string RevLinked {
			get { return revLinked; }
			set { revLinked = value; }
		}

		[JsonProperty("estimatedComm")]
		public string EstimatedCommissions {
			get { return estimatedCommissions; }
			set { estimatedCommissions = value; }
		}

		[JsonProperty("validFrom")]
		public string ValidFrom {
			get { return validFrom; }
			set { validFrom = value; }
		}

		[JsonProperty("enPrmTmp")]
		public string EnPrmTmp {
			get { return enPrmTmp; }
			set { enPrmTmp = value; }
		}

		[JsonProperty("cc.divisa")]
		public string CcDivisa {
			get { return ccDivisa; }
			set { ccDivisa = value; }
		}

		[JsonProperty("csdCode")]
		public string CSDCode {
			get { return csdCode; }
			set { csdCode = value; }
		}

		[JsonProperty("saCode")]
		public string SecurityAccountCode {
			get { return securityAccountCode; }
			set { securityAccountCode = value; }
		}

		[JsonProperty("fixedFees")]
		public string FixedFees {
			get { return fixedFees; }
			set { fixedFees = value; }
		}

		[JsonProperty("newQtyReq")]
		public string NewQuantityRequested {
			get { return newQuantityRequested; }
			set { newQuantityRequested = value; }
		}

		[JsonProperty("ctvBloccoCC")]
		public string CtvBloccoCC {
			get { return ctvBloccoCC; }
			set { ctvBloccoCC = value; }
		}

		[JsonProperty("expiryDateCanBeChanged")]
		public string ExpiryDateCanBeChanged {
			get { return expiryDateCanBeChanged; }
			set { expiryDateCanBeChanged = value; }
		}

		/// <summary>
		/// execAvgPrc and avgPrc are separate keys. AveragePriceOfExecutions and AveragePrice can
		/// therefore disagree or be null on their own.
		/// </summary>
		[JsonProperty("execAvgPrc")]
		public string AveragePriceOfExecutions {
			get { return averagePriceOfExecutions; }
			set { averagePriceOfExecutions = value; }
		}

		[JsonProperty("saBranchCode")]
		public string SecurityAccountBranchCode {
			get { return securityAccountBranchCode; }
			set { securityAccountBranchCode = value; }
		}

		/// <summary>
		/// Order and customer identifiers are kept as strings, so leading zeros and non-digit
		/// characters pass through unchanged in both directions.
		/// </summary>
		[JsonProperty("gbsOrderNumber")]
		public string GBSOrderNumber {
			get { return gbsOrderNumber; }
			set { gbsOrderNumber = value; }
		}

		/// <summary>
		/// The VATamt key uses mixed case; keep it exactly as quoted so the exact-match path binds
		/// it.
		/// </summary>
		[JsonProperty("VATamt")]
		public string VATAmount {
			get { return vatAmount; }
			set { vatAmount = value; }
		}

		[JsonProperty("VAMamtCharged")]
		public string ChargedVATAmount {
			get { return chargedVatAmount; }
			set { chargedVatAmount = value; }
		}
	}
}
