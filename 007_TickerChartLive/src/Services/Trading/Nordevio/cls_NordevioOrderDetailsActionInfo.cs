/*
 * Holds the details of one action on an order as a plain data record: its date, its status and
 * type, the dealt quantity, fees, net amount, price, execution type, rejection code, sequence
 * number, expiry and a VatEqu value. The constructor fills all thirteen values through the public
 * properties. Each property is a plain read and write of its backing field, so the object stays
 * mutable after construction and holds whatever values callers give it.
 */
using System;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.Nordevio
{
    public class cls_NordevioOrderDetailsActionInfo
    {
        /// <summary>
        /// Backing fields for the properties below; the constructor assigns every one, so none is
        /// left at its default through normal construction.
        /// </summary>
        private DateTime actionDateValue;
        private NordevioOrderLastActionStatusType actionStatusValue;
        private NordevioOrderDetailsActionTypeType actionTypeValue;
        /// <summary>
        /// Nothing checks the sign or range of the quantity, so zero or negative counts are stored
        /// as given.
        /// </summary>
        private int dealQuantityValue;
        private double feesValue;
        private DateTime lastUpdateValue;
        private double netDealAmountValue;
        private NordevioOrderType orderExecutionTypeValue;
        private double priceValue;
        /// <summary>
        /// The rejection code and sequence number are kept as text with no parsing or format check,
        /// and null is accepted.
        /// </summary>
        private string rejectionCodeValue;
        private string sequenceNumberValue;
        private NordevioOrderExpirationType validTillValue;
        private double vatEquValue;

        /// <summary>
        /// Arguments are assigned through the property setters rather than the fields, so any logic
        /// later added to a setter also runs at construction. The setters are independent, so the
        /// assignment order has no effect.
        /// </summary>
        public cls_NordevioOrderDetailsActionInfo(DateTime actionDate, NordevioOrderLastActionStatusType actionStatus, NordevioOrderDetailsActionTypeType actionType, int dealQuantity, double fees, DateTime lastUpdate, double netDealAmount, NordevioOrderType orderExecutionType, double price, string rejectionCode, string sequenceNumber, NordevioOrderExpirationType validTill, double vatEqu)
        {
            this.ActionDate = actionDate;
            this.ActionStatus = actionStatus;
            this.ActionType = actionType;
            this.DealQuantity = dealQuantity;
            this.Fees = fees;
            this.LastUpdate = lastUpdate;
            this.NetDealAmount = netDealAmount;
            this.OrderExecutionType = orderExecutionType;
            this.Price = price;
            this.RejectionCode = rejectionCode;
            this.SequenceNumber = sequenceNumber;
            this.ValidTill = validTill;
            this.VatEqu = vatEqu;
        }

        public DateTime ActionDate
        {
            get => this.actionDateValue;

            set => this.actionDateValue = value;
        }

        public NordevioOrderLastActionStatusType ActionStatus
        {
            get => this.actionStatusValue;

            set => this.actionStatusValue = value;
        }

        public NordevioOrderDetailsActionTypeType ActionType
        {
            get => this.actionTypeValue;

            set => this.actionTypeValue = value;
        }

        public int DealQuantity
        {
            get => this.dealQuantityValue;

            set => this.dealQuantityValue = value;
        }

        public double Fees
        {
            get => this.feesValue;

            set => this.feesValue = value;
        }

        /// <summary>
        /// LastUpdate and ActionDate are stored separately, and nothing checks how the two times
        /// relate to each other.
        /// </summary>
        public DateTime LastUpdate
        {
            get => this.lastUpdateValue;

            set => this.lastUpdateValue = value;
        }

        public double NetDealAmount
        {
            get => this.netDealAmountValue;

            set => this.netDealAmountValue = value;
        }

        public NordevioOrderType OrderExecutionType
        {
            get => this.orderExecutionTypeValue;

            set => this.orderExecutionTypeValue = value;
        }

        public double Price
        {
            get => this.priceValue;

            set => this.priceValue = value;
        }

        public string RejectionCode
        {
            get => this.rejectionCodeValue;

            set => this.rejectionCodeValue = value;
        }

        public string SequenceNumber
        {
            get => this.sequenceNumberValue;

            set => this.sequenceNumberValue = value;
        }

        public NordevioOrderExpirationType ValidTill
        {
            get => this.validTillValue;

            set => this.validTillValue = value;
        }

        /// <summary>
        /// VatEqu is stored as given and is not derived from Fees or NetDealAmount.
        /// </summary>
        public double VatEqu
        {
            get => this.vatEquValue;

            set => this.vatEquValue = value;
        }
    }
}
