/*
 * Holds a requested change to an order as it appears in a validation reply, deserialized by
 * Newtonsoft.Json. It pairs the requested values from newPriceReq and newQtyReq with the earlier
 * ones from oldPriceReq and oldQtyReq. It also carries account codes and integer codes, and it
 * nests the order reference as CYVIVELNewOrderValidationOrderRifOrderResponse and the date as
 * CYVIVELDateTimeResponse. The properties only pass values through to their fields; no checking or
 * conversion happens here.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationOrderCurrentPendingCancellationModificationResponse
    {
        #region Properties

        #region NewLimitPriceRequested

        /// <summary>
        /// Nullable, so an absent or null newPriceReq reads as null rather than 0. Together with
        /// OriginalLimitPriceRequested it forms a requested and earlier price pair, and either side
        /// may be missing.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("newPriceReq")]
        public double? NewLimitPriceRequested
        {
            get => this.newLimitPriceRequested;
            set => this.newLimitPriceRequested = value;
        }


        private double? newLimitPriceRequested;

        #endregion

        #region Status

        /// <summary>
        /// Status is a plain int, and this class gives it no mapping to any meaning. A reply
        /// without status leaves 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("status")]
        public int Status
        {
            get => this.status;
            set => this.status = value;
        }


        private int status;

        #endregion

        #region OriginalLimitPriceRequested

        [Newtonsoft.Json.JsonProperty("oldPriceReq")]
        public double? OriginalLimitPriceRequested
        {
            get => this.originalLimitPriceRequested;
            set => this.originalLimitPriceRequested = value;
        }


        private double? originalLimitPriceRequested;

        #endregion

        #region NewOrderQuantityRequested

        /// <summary>
        /// Nullable like the price pair. Check HasValue on both before comparing this with
        /// OriginalOrderQuantity.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("newQtyReq")]
        public int? NewOrderQuantityRequested
        {
            get => this.newOrderQuantityRequested;
            set => this.newOrderQuantityRequested = value;
        }


        private int? newOrderQuantityRequested;

        #endregion

        #region SecurityAccountBranchCode

        [Newtonsoft.Json.JsonProperty("saBranchCode")]
        public string SecurityAccountBranchCode
        {
            get => this.securityAccountBranchCode;
            set => this.securityAccountBranchCode = value;
        }


        private string securityAccountBranchCode;

        #endregion

        #region Order

        /// <summary>
        /// The rifOrd key binds this property. It stays null when the reply omits that object, so
        /// check it before reading order details.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("rifOrd")]
        public CYVIVELNewOrderValidationOrderRifOrderResponse RifOrd
        {
            get => this.rifOrd;
            set => this.rifOrd = value;
        }


        private CYVIVELNewOrderValidationOrderRifOrderResponse rifOrd;

        #endregion

        #region OriginalOrderQuantity

        /// <summary>
        /// Bound to oldQtyReq even though the name lacks the Requested suffix used by
        /// NewOrderQuantityRequested.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("oldQtyReq")]
        public int? OriginalOrderQuantity
        {
            get => this.originalOrderQuantity;
            set => this.originalOrderQuantity = value;
        }


        private int? originalOrderQuantity;

        #endregion

        #region SecurityAccountCode

        [Newtonsoft.Json.JsonProperty("saCode")]
        public string SecurityAccountCode
        {
            get => this.securityAccountCode;
            set => this.securityAccountCode = value;
        }


        private string securityAccountCode;

        #endregion

        #region OrderType

        [Newtonsoft.Json.JsonProperty("orderType")]
        public int OrderType
        {
            get => this.orderType;
            set => this.orderType = value;
        }


        private int orderType;

        #endregion

        #region SecuritySubAccountCode

        [Newtonsoft.Json.JsonProperty("ssaCode")]
        public string SecuritySubAccountCode
        {
            get => this.securitySubAccountCode;
            set => this.securitySubAccountCode = value;
        }


        private string securitySubAccountCode;

        #endregion

        #region ExecutedQuantity

        /// <summary>
        /// Unlike the requested quantities, this is non-nullable. An absent execQty reads as 0 and
        /// cannot be told apart from nothing executed.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("execQty")]
        public int ExecutedQuantity
        {
            get => this.executedQuantity;
            set => this.executedQuantity = value;
        }


        private int executedQuantity;

        #endregion

        #region ExternalCode

        [Newtonsoft.Json.JsonProperty("externalCode")]
        public string ExternalCode
        {
            get => this.externalCode;
            set => this.externalCode = value;
        }


        private string externalCode;

        #endregion

        #region Date

        /// <summary>
        /// Filled from cancDate. A missing key leaves it null, so read it only after a null check.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("cancDate")]
        public CYVIVELDateTimeResponse Date
        {
            get => this.date;
            set => this.date = value;
        }


        private CYVIVELDateTimeResponse date;

        #endregion

        #region ActivateSuspendRequest

        /// <summary>
        /// Bound to orderVisibility despite its property name. Keep the key when renaming the
        /// property, since the key alone decides which JSON value lands here.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("orderVisibility")]
        public int ActivateSuspendRequest
        {
            get => this.activateSuspendRequest;
            set => this.activateSuspendRequest = value;
        }


        private int activateSuspendRequest;

        #endregion

        #region Message

        /// <summary>
        /// Free text copied from the reply. It is null when message is absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("message")]
        public string Message
        {
            get => this.message;
            set => this.message = value;
        }


        private string message;

        #endregion

        #endregion
    }
}
