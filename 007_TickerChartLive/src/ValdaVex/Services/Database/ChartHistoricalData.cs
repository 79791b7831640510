/*
 * Stores historical chart series as separate double arrays, plus split entries in a SortedList
 * that keeps its double keys in ascending order.
 */
using System.Collections.Generic;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Database
{
    public class ChartHistoricalData
    {
        public double[] Dates;
        public double[] Opens;
        public double[] Highs;
        public double[] Lows;
        public double[] Closes;
        public double[] Volumes;
        public double[] Values;
        private SortedList<double, SplitInfo> _splits;
        public SortedList<double, SplitInfo> Splits
        {
            get { return _splits; }
            set { _splits = value; }
        }

        /// <summary>
        /// Every array starts empty rather than null, and Splits starts as an empty list, so a new
        /// instance can be read with Length or Count checks alone.
        /// </summary>
        public ChartHistoricalData()
        {
            Dates = new double[] { };
            Opens = new double[] { };
            Highs = new double[] { };
            Lows = new double[] { };
            Closes = new double[] { };
            Volumes = new double[] { };
            Values = new double[] { };
            Splits = new SortedList<double, SplitInfo>();
        }
    }
}
