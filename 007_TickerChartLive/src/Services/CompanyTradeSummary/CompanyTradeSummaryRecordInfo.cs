/*
 * Holds one row of the trade summary: a company, a price, and in and out volume, value and trade
 * counts. The streamer-message constructor fills the price and one side of the counters from a
 * single trade. CompareTo orders rows by price, highest first.
 */
using TickerChartLive.Services.TimeAndSale;

using Common.Market;
using System;

namespace TickerChartLive.Services.CompanyTradeSummary
{
    /// <summary>
    /// Represents a single record used in company trade summary.
    /// </summary>
    public class CompanyTradeSummaryRecordInfo : IComparable<CompanyTradeSummaryRecordInfo>
    {
        public CompanyRowInfo Company { get; set; }

        public string Key { get; set; }

        public double InVolume { get; set; }
        public double InValue { get; set; }
        public double InTrades { get; set; }

        public double OutVolume { get; set; }
        public double OutValue { get; set; }
        public double OutTrades { get; set; }

        public double Last { get; set; }

        public CompanyTradeSummaryRecordInfo() { }

        public CompanyTradeSummaryRecordInfo(TimeAndSaleStreamerMessageInfo timeAndSale)
        {
            this.Company = timeAndSale.Company;

            this.Last = timeAndSale.Last.DoubleValue;
            // Formatted from Last with the "0.##" pattern, so the key depends on the price alone.
            this.Key = Common.ConversionUtils.ToString(Last, "0.##");

            var DirectionValue = timeAndSale.TradeState.OriginalValue;
            // Matching is exact and case-sensitive. A single trade fills only one side, and any
            // other trade state leaves all six In and Out counters at zero.
            switch (DirectionValue)
            {
                case "Out":
                    this.OutVolume = timeAndSale.LastVolume.DoubleValue;
                    this.OutTrades = timeAndSale.Split.DoubleValue;
                    this.OutValue = timeAndSale.LastValue.DoubleValue;
                    break;

                case "In":
                    this.InVolume = timeAndSale.LastVolume.DoubleValue;
                    this.InTrades = timeAndSale.Split.DoubleValue;
                    this.InValue = timeAndSale.LastValue.DoubleValue;
                    break;
            }
        }

        /// <summary>
        /// Returns 1 when this price is lower, so sorting puts higher prices first. For example, 10
        /// against 12 gives 1, 12 against 10 gives -1, and equal prices give 0.
        /// </summary>
        public int CompareTo(CompanyTradeSummaryRecordInfo other)
        {
            var thisPrice = Last;
            var otherPrice = other.Last;
            if (thisPrice < otherPrice)
            {
                return 1;
            }
            else if (thisPrice > otherPrice)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }
}
