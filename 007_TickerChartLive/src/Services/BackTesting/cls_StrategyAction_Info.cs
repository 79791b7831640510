/*
 * Records one simulated trade of a strategy on a symbol and market: how it was entered, how it
 * closed and what it returned. Fields are grouped into identification, capital, entry, exit and
 * totals, each a plain property with no logic. Every derived number, such as profit or change
 * percentage, must be computed and assigned by the caller. Nothing here keeps entry and exit
 * values consistent with each other.
 */
using System;

namespace TickerChartLive.Services.BackTesting
{
    /// <summary>
    /// حالة المعاملة
    /// </summary>
    public class cls_StrategyAction_Info
    {
        #region Identification

        /// <summary>
        /// معرف الإستراتيجية
        /// </summary>
        private string strategyId;

        /// <summary>
        /// Strategy id and interval use the same string type as on the alert classes.
        /// </summary>
        public string StrategyId
        {
            get
            {
                return strategyId;
            }
            set
            {
                strategyId = value;
            }
        }

        /// <summary>
        /// المدة الزمنية
        /// </summary>
        private string interval;

        public string Interval
        {
            get
            {
                return interval;
            }
            set
            {
                interval = value;
            }
        }

        /// <summary>
        /// الرمز
        /// </summary>
        private string symbol;

        public string Symbol
        {
            get
            {
                return symbol;
            }
            set
            {
                symbol = value;
            }
        }

        /// <summary>
        /// رمز السوق
        /// </summary>
        private string market;

        /// <summary>
        /// Market is stored separately from Symbol; the class neither joins nor checks them.
        /// </summary>
        public string Market
        {
            get
            {
                return market;
            }
            set
            {
                market = value;
            }
        }

        #endregion

        #region General Strategy Conditions

        /// <summary>
        /// فى الإنتظار
        /// </summary>
        private bool inProgress;

        /// <summary>
        /// Defaults to false. Nothing here flips it when exit values are set, so the caller must
        /// keep it in step with the trade.
        /// </summary>
        public bool InProgress
        {
            get
            {
                return inProgress;
            }
            set
            {
                inProgress = value;
            }
        }

        /// <summary>
        /// رأس المال المستثمر
        /// </summary>
        private double startingCapital;

        /// <summary>
        /// StartingCapital and EndingCapital default to 0 and are not linked; EndingCapital is not
        /// updated from ExitCash or Profit here.
        /// </summary>
        public double StartingCapital
        {
            get
            {
                return startingCapital;
            }
            set
            {
                startingCapital = value;
            }
        }

        /// <summary>
        /// رأس المال عند الخروج
        /// </summary>
        private double endingCapital;

        public double EndingCapital
        {
            get
            {
                return endingCapital;
            }
            set
            {
                endingCapital = value;
            }
        }

        #endregion

        #region Entry Conditions

        /// <summary>
        /// وقت الدخول
        /// </summary>
        private DateTime entryTime;

        /// <summary>
        /// A DateTime, unlike the string time on the achieved alert class; until set it holds
        /// DateTime.MinValue.
        /// </summary>
        public DateTime EntryTime
        {
            get
            {
                return entryTime;
            }
            set
            {
                entryTime = value;
            }
        }

        /// <summary>
        /// سعر الدخول
        /// </summary>
        private double entryPrice;

        public double EntryPrice
        {
            get
            {
                return entryPrice;
            }
            set
            {
                entryPrice = value;
            }
        }

        /// <summary>
        /// حجم الدخول
        /// </summary>
        private double entryVolume;

        /// <summary>
        /// Volume is a double, so fractional quantities are stored without rounding.
        /// </summary>
        public double EntryVolume
        {
            get
            {
                return entryVolume;
            }
            set
            {
                entryVolume = value;
            }
        }

        /// <summary>
        /// المبلغ عن الدخول
        /// </summary>
        private double entryAmount;

        /// <summary>
        /// EntryAmount, EntryCommission and EntryCash are independent fields. The class does not
        /// add the commission to the amount, so whatever combination the caller stores is kept as
        /// is.
        /// </summary>
        public double EntryAmount
        {
            get
            {
                return entryAmount;
            }
            set
            {
                entryAmount = value;
            }
        }

        /// <summary>
        /// كومشن الدخول
        /// </summary>
        private double entryCommission;

        public double EntryCommission
        {
            get
            {
                return entryCommission;
            }
            set
            {
                entryCommission = value;
            }
        }

        /// <summary>
        /// مبلغ الدخول
        /// </summary>
        private double entryCash;

        public double EntryCash
        {
            get
            {
                return entryCash;
            }
            set
            {
                entryCash = value;
            }
        }

        #endregion

        #region Closing Conditions

        /// <summary>
        /// وقت الخروج
        /// </summary>
        private DateTime exitTime;

        /// <summary>
        /// Holds DateTime.MinValue until assigned, so a trade with no exit recorded yet reads that
        /// value.
        /// </summary>
        public DateTime ExitTime
        {
            get
            {
                return exitTime;
            }
            set
            {
                exitTime = value;
            }
        }

        /// <summary>
        /// سعر الخروج
        /// </summary>
        private double exitPrice;

        public double ExitPrice
        {
            get
            {
                return exitPrice;
            }
            set
            {
                exitPrice = value;
            }
        }

        /// <summary>
        /// حجم الخروج
        /// </summary>
        private double exitVolume;

        /// <summary>
        /// Exit volume is kept apart from EntryVolume, and nothing checks that the two match.
        /// </summary>
        public double ExitVolume
        {
            get
            {
                return exitVolume;
            }
            set
            {
                exitVolume = value;
            }
        }

        /// <summary>
        /// المبلغ عند الخروج
        /// </summary>
        private double exitAmount;

        /// <summary>
        /// Mirrors the entry group: amount, commission and cash are stored separately, with no
        /// arithmetic between them.
        /// </summary>
        public double ExitAmount
        {
            get
            {
                return exitAmount;
            }
            set
            {
                exitAmount = value;
            }
        }

        /// <summary>
        /// كومشن الخروج
        /// </summary>
        private double exitCommission;

        public double ExitCommission
        {
            get
            {
                return exitCommission;
            }
            set
            {
                exitCommission = value;
            }
        }

        /// <summary>
        /// مبلغ الخروج
        /// </summary>
        private double exitCash;

        public double ExitCash
        {
            get
            {
                return exitCash;
            }
            set
            {
                exitCash = value;
            }
        }

        /// <summary>
        /// الوقف
        /// </summary>
        private string exitStop;

        /// <summary>
        /// ExitStop is the one exit field held as text rather than as a number.
        /// </summary>
        public string ExitStop
        {
            get
            {
                return exitStop;
            }
            set
            {
                exitStop = value;
            }
        }

        #endregion

        #region Total of the operations

        /// <summary>
        /// الربح
        /// </summary>
        private double profit;

        /// <summary>
        /// Profit is set from outside; it is not derived from the entry and exit values here.
        /// </summary>
        public double Profit
        {
            get
            {
                return profit;
            }
            set
            {
                profit = value;
            }
        }

        /// <summary>
        /// Profit Percentage
        /// </summary>
        private double profitPct;

        /// <summary>
        /// Neither ProfitPct nor ChangePct fixes a scale; whether five percent is stored as 5 or
        /// 0.05 depends on the code that assigns it.
        /// </summary>
        public double ProfitPct
        {
            get
            {
                return profitPct;
            }
            set
            {
                profitPct = value;
            }
        }

        /// <summary>
        /// نسبة التغيير
        /// </summary>
        private double changePct;

        public double ChangePct
        {
            get
            {
                return changePct;
            }
            set
            {
                changePct = value;
            }
        }

        #endregion
    }
}
