/*
 * Describes a single execution of an order, the element type of the order details' Executions
 * list. It holds quantity, price and amounts, the same figures in the cash account currency, dates
 * for execution, settlement and reference, and nested objects for reason, trade currency,
 * settlement currency and DvsEmiss. Properties pass straight through to their fields without
 * checks, so no amount here is derived from another.
 */
using System;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELSingleOrderExecutionInfo
    {
        private Double amountInCashAccountCurrency;
        private Double commissionInCashAccountCurrency;
        /// <summary>
        /// SingleExecutionStatusType comes from TickerChartLive_Properties. As a value type, it
        /// holds its zero value until set.
        /// </summary>
        private SingleExecutionStatusType status;
        /// <summary>
        /// The nested info objects are reference types and stay null until assigned.
        /// </summary>
        private CYVIVELSingleOrderExecutionReasonInfo reason;
        private Double totalAmount;
        private CYVIVELSingleOrderExecutionTradeCurrencyInfo tradeCurrency;
        /// <summary>
        /// Defaults to 0.0 on a fresh instance, so code that divides by this rate should check it
        /// first.
        /// </summary>
        private Double fxRateBetweenCashAccountCurrencyAndBankReferenceCurrency;
        private Double feesCashAccountCurrency;
        private int executionQuantity;
        /// <summary>
        /// Execution, settlement and reference dates are nullable, so any of them may be absent.
        /// </summary>
        private DateTime? executionDate;
        private CYVIVELSingleOrderExecutionSettlementCurrencyInfo settlementCurrency;
        private DateTime? settlementDate;
        private Double totalAmountCashAccountCurrency;
        private String transactionKey;
        private Double amount;
        private DateTime? referenceDate;
        private CYVIVELSingleOrderExecutionDvsEmissInfo dvsEmiss;
        private String transactionCode;
        private Double price;
        /// <summary>
        /// VAT is a nullable float here, matching VATamtCharged in the order details rather than
        /// the double amounts in this class.
        /// </summary>
        private float? vatAmount;

        public double AmountInCashAccountCurrency { get => amountInCashAccountCurrency; set => amountInCashAccountCurrency = value; }
        /// <summary>
        /// The property name is plural while its backing field is singular. Both refer to the same
        /// stored value.
        /// </summary>
        public double CommissionsInCashAccountCurrency { get => commissionInCashAccountCurrency; set => commissionInCashAccountCurrency = value; }
        public SingleExecutionStatusType Status { get => status; set => status = value; }
        public CYVIVELSingleOrderExecutionReasonInfo Reason { get => reason; set => reason = value; }
        public double TotalAmount { get => totalAmount; set => totalAmount = value; }
        public CYVIVELSingleOrderExecutionTradeCurrencyInfo TradeCurrency { get => tradeCurrency; set => tradeCurrency = value; }
        public double FXRateBetweenCashAccountCurrencyAndBankReferenceCurrency { get => fxRateBetweenCashAccountCurrencyAndBankReferenceCurrency; set => fxRateBetweenCashAccountCurrencyAndBankReferenceCurrency = value; }
        public double FeesCashAccountCurrency { get => feesCashAccountCurrency; set => feesCashAccountCurrency = value; }
        public int ExecutionQuantity { get => executionQuantity; set => executionQuantity = value; }
        public DateTime? ExecutionDate { get => executionDate; set => executionDate = value; }
        public CYVIVELSingleOrderExecutionSettlementCurrencyInfo SettlementCurrency { get => settlementCurrency; set => settlementCurrency = value; }
        public DateTime? SettlementDate { get => settlementDate; set => settlementDate = value; }
        public double TotalAmountCashAccountCurrency { get => totalAmountCashAccountCurrency; set => totalAmountCashAccountCurrency = value; }
        public string TransactionKey { get => transactionKey; set => transactionKey = value; }
        public double Amount { get => amount; set => amount = value; }
        public DateTime? ReferenceDate { get => referenceDate; set => referenceDate = value; }
        public CYVIVELSingleOrderExecutionDvsEmissInfo DvsEmiss { get => dvsEmiss; set => dvsEmiss = value; }
        public string TransactionCode { get => transactionCode; set => transactionCode = value; }
        public double Price { get => price; set => price = value; }
        public float? VatAmount { get => vatAmount; set => vatAmount = value; }
    }
}
