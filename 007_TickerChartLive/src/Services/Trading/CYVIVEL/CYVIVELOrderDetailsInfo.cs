/*
 * Aggregates the full detail of one order: the base order record, estimated and charged commission
 * objects, the list of individual executions, and order-level amounts. Each property forwards to
 * its own field. The nested objects and the list stay null until assigned, so consumers need null
 * checks before reading them.
 */
using System;
using System.Collections.Generic;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELOrderDetailsInfo
    {
        private DateTime? validFrom;
        private Double fees;
        /// <summary>
        /// VAT values are stored as float, unlike the double amounts around them. The charged value
        /// is nullable, while VATamt defaults to 0.
        /// </summary>
        private float vatAmount;
        private float? vatAmountCharged;
        private Double amount;
        private Double? executedAmount;
        /// <summary>
        /// Stored as given and not summed from the Executions list, so its value depends entirely
        /// on what the caller assigns.
        /// </summary>
        private Double totalAmountOfExecutions;
        private CYVIVELOrderInfo order;
        private CYVIVELOrderEsitimatedCommissionsInfo estimatedCommissions;
        private CYVIVELOrderChargedCommissionsInfo chargedCommissions;
        private List<CYVIVELSingleOrderExecutionInfo> executions;

        public DateTime? ValidFrom { get => validFrom; set => validFrom = value; }
        public double Fees { get => fees; set => fees = value; }
        public float VATamt { get => vatAmount; set => vatAmount = value; }
        public float? VATamtCharged { get => vatAmountCharged; set => vatAmountCharged = value; }
        public double Amount { get => amount; set => amount = value; }
        public double? ExecutedAmount { get => executedAmount; set => executedAmount = value; }
        public double TotalAmountOfExecutions { get => totalAmountOfExecutions; set => totalAmountOfExecutions = value; }
        public CYVIVELOrderInfo Order { get => order; set => order = value; }
        public CYVIVELOrderEsitimatedCommissionsInfo EstimatedCommissions { get => estimatedCommissions; set => estimatedCommissions = value; }
        public CYVIVELOrderChargedCommissionsInfo ChargedCommissions { get => chargedCommissions; set => chargedCommissions = value; }
        public List<CYVIVELSingleOrderExecutionInfo> Executions { get => executions; set => executions = value; }
    }
}
