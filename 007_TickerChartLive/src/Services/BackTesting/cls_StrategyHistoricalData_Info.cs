/*
 * Holds one dated point of a back-test comparison: market capital and strategy capital, each with
 * its absolute and percentage change, plus the strategy's performance relative to the market. All
 * values are stored as assigned. None of the changes or the relative figure is computed here, so
 * callers must keep them consistent.
 */
using System;

namespace TickerChartLive.Services.BackTesting
{
    /// <summary>
    /// البيانات التاريخية
    /// </summary>
    public class cls_StrategyHistoricalData_Info
    {
        /// <summary>
        /// تاريخ
        /// </summary>
        private DateTime date;

        /// <summary>
        /// Defaults to DateTime.MinValue until set.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return date;
            }
            set
            {
                date = value;
            }
        }

        /// <summary>
        /// رأس المال السوقي
        /// </summary>
        private double marketCapital;

        public double MarketCapital
        {
            get
            {
                return marketCapital;
            }
            set
            {
                marketCapital = value;
            }
        }

        /// <summary>
        /// التغيير في رأس المال السوقي
        /// </summary>
        private double marketCapitalChange;

        /// <summary>
        /// Change and change percentage are separate fields, so nothing keeps
        /// MarketCapitalChangePct in line with MarketCapitalChange and MarketCapital.
        /// </summary>
        public double MarketCapitalChange
        {
            get
            {
                return marketCapitalChange;
            }
            set
            {
                marketCapitalChange = value;
            }
        }

        /// <summary>
        /// نسبة التغيير في رأس المال السوقي
        /// </summary>
        private double marketCapitalChangePct;

        public double MarketCapitalChangePct
        {
            get
            {
                return marketCapitalChangePct;
            }
            set
            {
                marketCapitalChangePct = value;
            }
        }

        /// <summary>
        /// رأس المال الإستراتيجي
        /// </summary>
        private double strategyCapital;

        /// <summary>
        /// The strategy group mirrors the market group field for field, so the two series can be
        /// read side by side for the same Date.
        /// </summary>
        public double StrategyCapital
        {
            get
            {
                return strategyCapital;
            }
            set
            {
                strategyCapital = value;
            }
        }

        /// <summary>
        /// التغيير في رأس المال الإستراتيجي
        /// </summary>
        private double strategyCapitalChange;

        public double StrategyCapitalChange
        {
            get
            {
                return strategyCapitalChange;
            }
            set
            {
                strategyCapitalChange = value;
            }
        }

        /// <summary>
        /// نسبة التغيير في رأس المال الإستراتيجي
        /// </summary>
        private double strategyCapitalChangePct;

        public double StrategyCapitalChangePct
        {
            get
            {
                return strategyCapitalChangePct;
            }
            set
            {
                strategyCapitalChangePct = value;
            }
        }

        /// <summary>
        /// عائد الإستراتيجيه مقابل السوق
        /// </summary>
        private double relativePerformance;

        /// <summary>
        /// Stored as a single double, with no rule here for how it is derived from the two change
        /// percentages.
        /// </summary>
        public double RelativePerformance
        {
            get
            {
                return relativePerformance;
            }
            set
            {
                relativePerformance = value;
            }
        }
    }
}
