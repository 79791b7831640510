/*
 * Describes one execution of an order, with its volume, price, fees, VAT and dates.
 */
using System;

namespace TickerChartLive.Services.Trading.TalsaTro
{
    public class TalsaTroOrderExecutionDetails
    {
        public int ExecutionVolume { get; set; }
        public double ExectionPrice { get; set; }
        public double Commission { get; set; }
        public DateTime ExecutionDateTime { get; set; }
        public DateTime SettlementDate { get; set; }
        /// <summary>
        /// Recomputed on every read rather than stored, and excludes Commission and VAT. For
        /// example, a price of 12.5 and a volume of 100 give 1250.
        /// </summary>
        public double Value
        {
            get
            {
                return ExectionPrice * ExecutionVolume;
            }
        }
        public double VATSourceAmount { get; set; }
        public double VATAmount { get; set; }
        public double VATPercentage { get; set; }
        public string VATText { get; set; }
    }
}
