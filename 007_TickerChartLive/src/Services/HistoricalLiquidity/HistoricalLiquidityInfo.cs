/*
 * Holds an ordered list of liquidity rows for one symbol, plus a totals row whose fields are sums
 * over every row. The constructor sums the list it is given. AddHistoricalLiquidityRow keeps those
 * sums current as streamed rows arrive, either appending a row or replacing the last one when its
 * OADate matches. GetAverage derives per-row means from the totals when called. The list passed in
 * is stored by reference, so the caller's list, GetHistoricalLiquidityRows and this object all see
 * the same rows.
 */
using System.Collections.Generic;
using System;

namespace TickerChartLive.Services.HistoricalLiquidity
{
    public class HistoricalLiquidityInfo
    {
        private List<HistoricalLiquidityRecordInfo> records;
        /// <summary>
        /// Null until the constructor sees a non-empty list or the first row is added. Its
        /// InflowPercent field is a plain sum of row percents, not a percent itself.
        /// </summary>
        private HistoricalLiquidityRecordInfo totals;
        public int HistoricalLiquidityRowsCount { get { return records.Count; } }
        /// <summary>
        /// Indexing an empty list throws, so callers check the count first, as
        /// AddHistoricalLiquidityRow does.
        /// </summary>
        public HistoricalLiquidityRecordInfo LastRecord { get { return records[records.Count - 1]; } }

        public List<HistoricalLiquidityRecordInfo> GetHistoricalLiquidityRows()
        {
            return records;
        }

        public HistoricalLiquidityInfo(List<HistoricalLiquidityRecordInfo> records)
        {
            this.records = records;
            // With no rows, totals stays null, so GetTotals returns null until a row is added.
            if (records.Count == 0)
            {
                return;
            }

            // Symbol and interval for the totals come from the first row, and the totals carry
            // DateTime.MinValue rather than any row's date.
            string symbol = records[0].Company.Symbol;
            var interval = records[0].Interval;
            double inflowValue = 0;
            double inflowVolume = 0;
            double outflowValue = 0;
            double outflowVolume = 0;
            double inflowPerc = 0;
            double netValue = 0;
            double netVolume = 0;

            for (int i = 0; i < records.Count; i++)
            {
                var record = records[i];
                inflowValue += record.InflowValue.DoubleValue;
                inflowVolume += record.InflowVolume.DoubleValue;
                outflowValue += record.OutflowValue.DoubleValue;
                outflowVolume += record.OutflowVolume.DoubleValue;
                inflowPerc += record.InflowPercent.DoubleValue;
                netValue += record.NetValue.DoubleValue;
                netVolume += record.NetVolume.DoubleValue;
            }

            this.totals = new HistoricalLiquidityRecordInfo(symbol, interval, DateTime.MinValue, inflowValue, inflowVolume, outflowValue, outflowVolume, inflowPerc, netValue, netVolume);
        }

        public HistoricalLiquidityRecordInfo GetAverage()
        {
            int count = HistoricalLiquidityRowsCount;
            if (count == 0)
            {
                return null;
            }

            string symbol = this.totals.Company.Symbol;
            var interval = this.totals.Interval;
            double inflowValue = this.totals.InflowValue.DoubleValue / count;
            double inflowVolume = this.totals.InflowVolume.DoubleValue / count;
            double outflowValue = this.totals.OutflowValue.DoubleValue / count;
            double outflowVolume = this.totals.OutflowVolume.DoubleValue / count;
            // The percent is not averaged from the summed percents; it is recomputed as summed
            // inflow value over summed TotalValue. For example, inflow 30 and TotalValue 120 give
            // 25.
            double inflowPerc = this.totals.InflowValue.DoubleValue / this.totals.TotalValue.DoubleValue * 100;
            double netValue = this.totals.NetValue.DoubleValue / count;
            double netVolume = this.totals.NetVolume.DoubleValue / count;

            return new HistoricalLiquidityRecordInfo(symbol, interval, DateTime.MinValue, inflowValue, inflowVolume, outflowValue, outflowVolume, inflowPerc, netValue, netVolume);
        }

        public HistoricalLiquidityRecordInfo GetTotals()
        {
            return this.totals;
        }

        public void AddHistoricalLiquidityRow(HistoricalLiquidityRecordInfo newHistoricalLiquidity)
        {
            string symbol = newHistoricalLiquidity.Company.Symbol;
            var interval = newHistoricalLiquidity.Interval;

            // Lets an object built from an empty list start summing from zero, taking symbol and
            // interval from the first added row.
            if (totals == null)
            {
                totals = new HistoricalLiquidityRecordInfo(symbol, interval, DateTime.MinValue, 0, 0, 0, 0, 0, 0, 0);
            }

            double inflowValue = totals.InflowValue.DoubleValue;
            double inflowVolume = totals.InflowVolume.DoubleValue;
            double outflowValue = totals.OutflowValue.DoubleValue;
            double outflowVolume = totals.OutflowVolume.DoubleValue;
            double inflowPerc = totals.InflowPercent.DoubleValue;
            double netValue = totals.NetValue.DoubleValue;
            double netVolume = totals.NetVolume.DoubleValue;

            if (records.Count > 0)
            {
                var lastRecord = LastRecord;
                var oaDate = lastRecord.OADate;
                // A row with the same OADate as the last one is an update to that period. Its old
                // contribution is taken out of the sums and the row is replaced in place, so
                // totals count each period once. Example: inflow total 100, last row 10, update 15
                // gives 100 - 10 + 15 = 105.
                if (oaDate.Equals(newHistoricalLiquidity.OADate))
                {
                    inflowValue -= lastRecord.InflowValue.DoubleValue;
                    inflowVolume -= lastRecord.InflowVolume.DoubleValue;
                    outflowValue -= lastRecord.OutflowValue.DoubleValue;
                    outflowVolume -= lastRecord.OutflowVolume.DoubleValue;
                    inflowPerc -= lastRecord.InflowPercent.DoubleValue;
                    netValue -= lastRecord.NetValue.DoubleValue;
                    netVolume -= lastRecord.NetVolume.DoubleValue;

                    this.records[this.records.Count - 1] = newHistoricalLiquidity;
                }
                else
                {
                    records.Add(newHistoricalLiquidity);
                }
            }
            else
            {
                records.Add(newHistoricalLiquidity);
            }

            inflowValue += newHistoricalLiquidity.InflowValue.DoubleValue;
            inflowVolume += newHistoricalLiquidity.InflowVolume.DoubleValue;
            outflowValue += newHistoricalLiquidity.OutflowValue.DoubleValue;
            outflowVolume += newHistoricalLiquidity.OutflowVolume.DoubleValue;
            inflowPerc += newHistoricalLiquidity.InflowPercent.DoubleValue;
            netValue += newHistoricalLiquidity.NetValue.DoubleValue;
            netVolume += newHistoricalLiquidity.NetVolume.DoubleValue;

            // Totals are rebuilt as a new object on every call, taking symbol and interval from
            // the latest row.
            this.totals = new HistoricalLiquidityRecordInfo(symbol, interval, DateTime.MinValue, inflowValue, inflowVolume, outflowValue, outflowVolume, inflowPerc, netValue, netVolume);
        }
    }
}
