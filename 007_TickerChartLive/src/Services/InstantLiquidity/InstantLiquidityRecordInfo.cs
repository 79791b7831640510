/*
 * Holds one instant-liquidity row built from a single time-and-sale trade. The constructor puts
 * the trade's time into a bucket through InstantLiquidityService.GetGroupedTime. It then books the
 * trade's volume, value and trade count on either the out side or the in side. CompareTo sorts
 * rows by last price, highest first.
 */
using System;
using TickerChartLive.Services.TimeAndSale;

namespace TickerChartLive.Services.InstantLiquidity
{
    public class InstantLiquidityRecordInfo : IComparable<InstantLiquidityRecordInfo>
    {
        public string Key { get; set; }
        public Common.Market.CompanyRowInfo Company { get; set; }

        public string Time { get; set; }
        public double Last { get; set; }

        public int Id { get; set; }
        public double InVolume { get; set; }
        public double InValue { get; set; }
        public double InTrades { get; set; }

        public double OutVolume { get; set; }
        public double OutValue { get; set; }
        public double OutTrades { get; set; }

        public InstantLiquidityRecordInfo(TickerChartLive_Properties.InstantLiquidity_Type type,
            TickerChartLive_Properties.InstantLiquidity_Interval interval,
            TimeAndSaleStreamerMessageInfo timeAndSale
        )
        {
            // The grouped time is the end of the bucket the trade falls in, e.g. 10:07:45 with a
            // ten-minute interval becomes 10:10.
            var time = InstantLiquidityService.Instance.GetGroupedTime(timeAndSale.Time.OriginalValue,interval);

            // Table rows are keyed by the formatted last price, so trades at the same price share
            // a key; every other type is keyed by the grouped time.
            this.Key = (type == TickerChartLive_Properties.InstantLiquidity_Type.Table) ?
                timeAndSale.Last.FormattedValue : time;

            this.Company = timeAndSale.Company;
            this.Time = time;
            this.Last = timeAndSale.Last.DoubleValue;
            this.Id = (int)timeAndSale.Id.DoubleValue;

            // Only the Out trade state fills the Out fields; every other state is counted as in,
            // and the opposite side stays at zero.
            if (timeAndSale.TradeState.OriginalValue == TickerChartLive_Properties.TradeState_Feed.Out)
            {
                this.OutVolume = timeAndSale.LastVolume.DoubleValue;
                // Split is stored as the trade count for this row.
                this.OutTrades = timeAndSale.Split.DoubleValue;
                this.OutValue = timeAndSale.LastValue.DoubleValue;
            }
            else { 
                this.InVolume = timeAndSale.LastVolume.DoubleValue;
                this.InTrades = timeAndSale.Split.DoubleValue;
                this.InValue = timeAndSale.LastValue.DoubleValue;
            }
        }

        public InstantLiquidityRecordInfo()
        {
        }

        /// <summary>
        /// Sorts descending by Last, so a lower price comes after a higher one. If either Last is
        /// NaN, both comparisons are false and 0 is returned.
        /// </summary>
        public int CompareTo(InstantLiquidityRecordInfo other)
        {
            double firstCompareFor = this.Last;
            double secondCompareFor = other.Last;

            if (firstCompareFor < secondCompareFor)
            {
                return 1;
            }

            if (firstCompareFor > secondCompareFor)
            {
                return -1;
            }

            return 0;
        }
    }
}
