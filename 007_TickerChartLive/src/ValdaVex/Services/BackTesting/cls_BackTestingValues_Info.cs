/*
 * Holds back-test results as two plain data classes whose values are all set by callers, since
 * neither class computes any statistic itself. cls_BackTestingValues_Info stores one run's figures
 * for a strategy, and its one side effect is that setting Symbol looks up the company name through
 * the MarketsInfoService singleton. cls_BackTestingValues_Info_Result stores a smaller set of
 * figures tied to a period value. Each class compares itself to a bare value of its key type
 * rather than to another instance: the first uses StrategyToMarketPerformance in reverse order,
 * the second uses ResultPeriod in ascending order.
 */
using System;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Services.BackTesting
{
    /// <summary>
    /// Implements IComparable&lt;double&gt;, not IComparable&lt;cls_BackTestingValues_Info&gt;, so
    /// a list of these is not ordered by this method; callers compare an instance against a raw
    /// performance number.
    /// </summary>
    public class cls_BackTestingValues_Info : IComparable<double>
    {
        private string _strategyId;
        private int _totalTransactions;
        private int _winTransactions;
        private int _lossTransactions;
        private double _initialCapital;
        private double _currentCapital;
        private double _netProfit;
        private double _absolutePerformance;
        private double _indexPerformance;
        private double _buyAndHoldPerformance;
        private double _strategyToMarketPerformance;
        private double _strategyToBuyAndHoldPerformance;
        /// <summary>
        /// Kept as a double even though it holds a count, so callers can assign fractional or
        /// averaged values without a cast.
        /// </summary>
        private double _strategyCompaniesCount;
        private bool _inProgress;
        private string _companyName;
        private string _symbol;
        private double _averageBarsHeld;
        private double _car;
        private double _expectancy;
        private double _payoffRatio;
        private double _profitFactor;

        public string StrategyId
        {
            get
            {
                return _strategyId;
            }
            set
            {
                _strategyId = value;
            }
        }

        public int TotalTransactions
        {
            get
            {
                return _totalTransactions;
            }
            set
            {
                _totalTransactions = value;
            }
        }

        public int WinTransactions
        {
            get
            {
                return _winTransactions;
            }
            set
            {
                _winTransactions = value;
            }
        }

        public int LossTransactions
        {
            get
            {
                return _lossTransactions;
            }
            set
            {
                _lossTransactions = value;
            }
        }

        public double InitialCapital
        {
            get
            {
                return _initialCapital;
            }
            set
            {
                _initialCapital = value;
            }
        }

        public double CurrentCapital
        {
            get
            {
                return _currentCapital;
            }
            set
            {
                _currentCapital = value;
            }
        }

        public double NetProfit
        {
            get
            {
                return _netProfit;
            }
            set
            {
                _netProfit = value;
            }
        }

        public double AbsolutePerformance
        {
            get
            {
                return _absolutePerformance;
            }
            set
            {
                _absolutePerformance = value;
            }
        }

        public double IndexPerformance
        {
            get
            {
                return _indexPerformance;
            }
            set
            {
                _indexPerformance = value;
            }
        }

        public double BuyAndHoldPerformance
        {
            get
            {
                return _buyAndHoldPerformance;
            }
            set
            {
                _buyAndHoldPerformance = value;
            }
        }

        public double StrategyToMarketPerformance
        {
            get
            {
                return _strategyToMarketPerformance;
            }
            set
            {
                _strategyToMarketPerformance = value;
            }
        }

        public double StrategyToBuyAndHoldPerformance
        {
            get
            {
                return _strategyToBuyAndHoldPerformance;
            }
            set
            {
                _strategyToBuyAndHoldPerformance = value;
            }
        }

        public double StrategyCompaniesCount
        {
            get
            {
                return _strategyCompaniesCount;
            }
            set
            {
                _strategyCompaniesCount = value;
            }
        }

        public bool InProgress
        {
            get
            {
                return _inProgress;
            }
            set
            {
                _inProgress = value;
            }
        }

        /// <summary>
        /// The setter is private and is only called from the Symbol setter, so CompanyName follows
        /// whatever Symbol was last assigned.
        /// </summary>
        public string CompanyName
        {
            get
            {
                return _companyName;
            }
            private set
            {
                _companyName = value;
            }
        }

        public string Symbol
        {
            get
            {
                return _symbol;
            }
            // The lookup runs on every assignment, even when the same symbol is assigned again,
            // and it costs one call into the markets service each time.
            set
            {
                _symbol = value;
                // _symbol is assigned first, so the lookup reads the new value; if the assignments
                // were swapped, the lookup would still use the old symbol.
                CompanyName = MarketsInfoService.Instance.GetCompanyName(_symbol);
            }
        }

        public double AverageBarsHeld
        {
            get
            {
                return _averageBarsHeld;
            }
            set
            {
                _averageBarsHeld = value;
            }
        }

        public double CAR
        {
            get
            {
                return _car;
            }
            set
            {
                _car = value;
            }
        }
        public double Expectancy
        {
            get
            {
                return _expectancy;
            }
            set
            {
                _expectancy = value;
            }
        }
        public double PayoffRatio
        {
            get
            {
                return _payoffRatio;
            }
            set
            {
                _payoffRatio = value;
            }
        }
        public double ProfitFactor
        {
            get
            {
                return _profitFactor;
            }
            set
            {
                _profitFactor = value;
            }
        }

        /// <summary>
        /// Returns the reverse of a normal ascending comparison. With a stored value of 5.0 and an
        /// argument of 8.0 it returns 1, with 8.0 against 5.0 it returns -1, and with equal values
        /// it returns 0. A larger stored performance therefore counts as "earlier".
        /// </summary>
        public int CompareTo(double newStrategyToMarketPerformance)
        {
            // Uses exact double equality, so 0.1 + 0.2 does not match 0.3, and those values fall
            // through to -1. If either side is NaN, both tests fail and the method returns -1.
            if (StrategyToMarketPerformance == newStrategyToMarketPerformance)
            {
                return 0;
            }
            else if (StrategyToMarketPerformance < newStrategyToMarketPerformance)
            {
                return 1;
            }
            return -1;
        }
    }

    /// <summary>
    /// Holds per-period summary figures; ResultPeriod is the key that CompareTo orders by.
    /// </summary>
    public class cls_BackTestingValues_Info_Result : IComparable<TickerChartLive_Properties.EnumPeriods>
    {
        private TickerChartLive_Properties.EnumPeriods _resultPeriod;
        private int _totalTransactions;
        private double _indexPerformance;
        private int _lossTransactions;
        private int _winTransactions;
        private double _absolutePerformance;
        private double _strategyToMarketPerformance;

        public TickerChartLive_Properties.EnumPeriods ResultPeriod
        {
            get
            {
                return _resultPeriod;
            }
            set
            {
                _resultPeriod = value;
            }
        }

        public int TotalTransactions
        {
            get
            {
                return _totalTransactions;
            }
            set
            {
                _totalTransactions = value;
            }
        }

        public double IndexPerformance
        {
            get
            {
                return _indexPerformance;
            }
            set
            {
                _indexPerformance = value;
            }
        }

        public int LossTransactions
        {
            get
            {
                return _lossTransactions;
            }
            set
            {
                _lossTransactions = value;
            }
        }

        public int WinTransactions
        {
            get
            {
                return _winTransactions;
            }
            set
            {
                _winTransactions = value;
            }
        }

        public double AbsolutePerformance
        {
            get
            {
                return _absolutePerformance;
            }
            set
            {
                _absolutePerformance = value;
            }
        }

        public double StrategyToMarketPerformance
        {
            get
            {
                return _strategyToMarketPerformance;
            }
            set
            {
                _strategyToMarketPerformance = value;
            }
        }

        /// <summary>
        /// Orders by the underlying value of the period enum in ascending order. If the stored
        /// period has a lower enum value than the argument, the result is -1, if it is higher the
        /// result is 1, and if they are equal it is 0. This is the opposite direction from the
        /// CompareTo in the class above.
        /// </summary>
        public int CompareTo(TickerChartLive_Properties.EnumPeriods newResultPeriod)
        {
            if (ResultPeriod == newResultPeriod)
            {
                return 0;
            }
            else if (ResultPeriod < newResultPeriod)
            {
                return -1;
            }
            return 1;
        }
    }
}
