/*
 * Keeps an ordered list of historical liquidity records together with a running totals record, so
 * totals and averages are available without rescanning the list. The constructor sums every field
 * of the initial rows once, and AddHistoricalLiquidityRow keeps that sum current by adjusting it
 * for each appended or replaced row. GetAverage divides the stored totals by the row count, while
 * GetTotals returns the totals record itself. The list passed to the constructor is held by
 * reference, so it is the same list GetHistoricalLiquidityRows returns.
 */
using System;
using System.Collections.Generic;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.HistoricalLiquidity
{
    class HistoricalLiquidityRecordsCollection
    {
        private List<ChartHistoricalLiquidityRecordInfo> records;
        /// <summary>
        /// Sum of every field across Records, dated default(DateTime); it stays null when the
        /// collection was built from an empty list and no row has been added since.
        /// </summary>
        private ChartHistoricalLiquidityRecordInfo totals;

        public int Count
        {
            get
            {
                return this.Records.Count;
            }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException on an empty list, so callers check Count first, as
        /// AddHistoricalLiquidityRow does.
        /// </summary>
        public ChartHistoricalLiquidityRecordInfo LastRecord
        {
            get
            {
                return this.Records[this.Records.Count - 1];
            }
        }

        /// <summary>
        /// Returns the internal list itself, so rows added or removed through it do not update the
        /// totals.
        /// </summary>
        public List<ChartHistoricalLiquidityRecordInfo> GetHistoricalLiquidityRows()
        {
            return this.Records;
        }

        private List<ChartHistoricalLiquidityRecordInfo> Records
        {
            get
            {
                return this.records;
            }
            set
            {
                this.records = value;
            }
        }

        public HistoricalLiquidityRecordsCollection(List<ChartHistoricalLiquidityRecordInfo> records)
        {
            this.Records = records;
            // With no rows there is no symbol or interval to copy, so totals is left null and
            // GetTotals returns null until a row is added.
            if (records.Count == 0)
            {
                return;
            }
            
            string symbol = records[0].Company.Symbol;
            HistoricalLiquidity_Interval interval = records[0].Interval;
            
            double inflowValue = 0d;
            double inflowVolume = 0d;
            double outflowValue = 0d;
            double outflowVolume = 0d;
            double inflowPercent = 0d;
            double netValue = 0d;
            double netVolume = 0d;
            
            for (int index = 0; index < this.Records.Count; index++)
            {
                ChartHistoricalLiquidityRecordInfo record = this.Records[index];
                inflowValue += record.InflowValue;
                inflowVolume += record.InflowVolume;
                outflowValue += record.OutflowValue;
                outflowVolume += record.OutflowVolume;
                // Percentages are summed like the other fields, but GetAverage does not use this
                // sum.
                inflowPercent += record.InflowPercent;
                netValue += record.NetValue;
                netVolume += record.NetVolume;
            }
            this.totals = new ChartHistoricalLiquidityRecordInfo(symbol, interval, default(DateTime), inflowValue, inflowVolume, outflowValue, outflowVolume, inflowPercent, netValue, netVolume);
        }

        public ChartHistoricalLiquidityRecordInfo GetAverage()
        {
            int count = this.Count;
            if (count == 0)
            {
                return null;
            }
            string symbol = this.totals.Company.Symbol;
            HistoricalLiquidity_Interval interval = this.totals.Interval;
            // For example, three rows whose inflow values total 300 give an average inflow value
            // of 100.
            double inflowValue = this.totals.InflowValue / count;
            double inflowVolume = this.totals.InflowVolume / count;
            double outflowValue = this.totals.OutflowValue / count;
            double outflowVolume = this.totals.OutflowVolume / count;
            // Unlike the other fields, the percent is taken from the totals' InflowValue over
            // their TotalValue rather than from the summed InflowPercent divided by count.
            double inflowPercent = this.totals.InflowValue / this.totals.TotalValue * 100d;
            double netValue = this.totals.NetValue / count;
            double netVolume = this.totals.NetVolume / count;
            return new ChartHistoricalLiquidityRecordInfo(symbol, interval, default(DateTime), inflowValue, inflowVolume, outflowValue, outflowVolume, inflowPercent, netValue, netVolume);
        }

        public ChartHistoricalLiquidityRecordInfo GetTotals()
        {
            return this.totals;
        }

        /// <summary>
        /// A row with the same OADate as the last record replaces it, and any other row is
        /// appended. The totals are then rebuilt from the old totals plus the change.
        /// </summary>
        public void AddHistoricalLiquidityRow(ChartHistoricalLiquidityRecordInfo newHistoricalLiquidity)
        {
            string symbol = newHistoricalLiquidity.Company.Symbol;
            HistoricalLiquidity_Interval interval = newHistoricalLiquidity.Interval;
            
            bool hasTotals = this.totals != null;
            double inflowValue = hasTotals ? this.totals.InflowValue : 0d;
            double inflowVolume = hasTotals ? this.totals.InflowVolume : 0d;
            double outflowValue = hasTotals ? this.totals.OutflowValue : 0d;
            double outflowVolume = hasTotals ? this.totals.OutflowVolume : 0d;
            double inflowPercent = hasTotals ? this.totals.InflowPercent : 0d;
            double netValue = hasTotals ? this.totals.NetValue : 0d;
            double netVolume = hasTotals ? this.totals.NetVolume : 0d;
            
            if (this.Records.Count > 0)
            {
                ChartHistoricalLiquidityRecordInfo lastRecord = this.LastRecord;
                double lastOADate = lastRecord.OADate;
                // Only the last record is compared, using exact double equality, so a row whose
                // date matches an earlier record is appended as a new row.
                if (lastOADate.Equals(newHistoricalLiquidity.OADate) == true)
                {
                    // Removing the replaced row's contribution before adding the new one keeps
                    // totals equal to the sum of the rows. For example, totals inflow 500,
                    // replaced row 200 and new row 250 give 550.
                    inflowValue -= lastRecord.InflowValue;
                    inflowVolume -= lastRecord.InflowVolume;
                    outflowValue -= lastRecord.OutflowValue;
                    outflowVolume -= lastRecord.OutflowVolume;
                    inflowPercent -= lastRecord.InflowPercent;
                    netValue -= lastRecord.NetValue;
                    netVolume -= lastRecord.NetVolume;
                    
                    this.Records[this.Records.Count - 1] = newHistoricalLiquidity;
                }
                else
                {
                    this.Records.Add(newHistoricalLiquidity);
                }
            }
            else
            {
                this.Records.Add(newHistoricalLiquidity);
            }
            inflowValue += newHistoricalLiquidity.InflowValue;
            inflowVolume += newHistoricalLiquidity.InflowVolume;
            outflowValue += newHistoricalLiquidity.OutflowValue;
            outflowVolume += newHistoricalLiquidity.OutflowVolume;
            inflowPercent += newHistoricalLiquidity.InflowPercent;
            netValue += newHistoricalLiquidity.NetValue;
            netVolume += newHistoricalLiquidity.NetVolume;
            // The rebuilt totals take their symbol and interval from the new row, not from the
            // previous totals.
            this.totals = new ChartHistoricalLiquidityRecordInfo(symbol, interval, default(DateTime), inflowValue, inflowVolume, outflowValue, outflowVolume, inflowPercent, netValue, netVolume);
        }
    }
}
