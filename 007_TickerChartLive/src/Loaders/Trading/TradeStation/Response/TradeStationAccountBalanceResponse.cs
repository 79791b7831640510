/*
 * Maps one account-balance JSON object onto a plain data class so the rest of the program can read
 * balances, buying power, margin and day-trading flags as typed values. Each public property
 * carries a Newtonsoft.Json name attribute and reads or writes one private backing field with no
 * checks, conversion or side effects, so whatever the deserializer assigns is exactly what callers
 * get back. Newtonsoft.Json first runs the parameterless constructor, which seeds the two nested
 * arrays as empty, and then assigns each member found in the JSON over those defaults. Members
 * absent from the payload keep their C# defaults: null strings, zero numbers and false flags.
 */
namespace TickerChartLive.Loaders.Trading.TradeStation.Response
{
    /// <summary>
    /// The class holds data and no logic, and the name attributes govern both reading and writing,
    /// so serializing an instance writes the same JSON keys it was read from. Nothing here
    /// validates values, so a negative balance, an empty status string or an out-of-place flag
    /// passes through unchanged in either direction.
    /// </summary>
    public class TradeStationAccountBalanceResponse
    {
        /// <summary>
        /// Backing field for the JSON key "__type". The attribute pins that exact key to the
        /// property, so renaming the C# property would not change which key is read or written.
        /// This member is separate from the "Type" key further down.
        /// </summary>
        string typeName;
        [Newtonsoft.Json.JsonPropertyAttribute("__type")]
        public string __type
        {
            get
            {
                return typeName;
            }
            set
            {
                typeName = value;
            }
        }

        /// <summary>
        /// Alias, like every string member here, stays null when the JSON omits the key, so callers
        /// that format or compare it should expect null rather than an empty string.
        /// </summary>
        string alias;
        [Newtonsoft.Json.JsonPropertyAttribute("Alias")]
        public string Alias
        {
            get
            {
                return alias;
            }
            set
            {
                alias = value;
            }
        }

        /// <summary>
        /// Money values are held as double. A JSON number such as 1500.25 is stored as 1500.25, and
        /// a missing key leaves 0.0, which the class cannot tell apart from a reported zero
        /// balance.
        /// </summary>
        double bodAccountBalance;
        [Newtonsoft.Json.JsonPropertyAttribute("BODAccountBalance")]
        public double BODAccountBalance
        {
            get
            {
                return bodAccountBalance;
            }
            set
            {
                bodAccountBalance = value;
            }
        }

        /// <summary>
        /// Stored exactly as reported; no member in this class is computed from another, so this
        /// buying-power value is never recalculated from equity or margin here.
        /// </summary>
        double bodDayTradingMarginableEquitiesBuyingPower;
        [Newtonsoft.Json.JsonPropertyAttribute("BODDayTradingMarginableEquitiesBuyingPower")]
        public double BODDayTradingMarginableEquitiesBuyingPower
        {
            get
            {
                return bodDayTradingMarginableEquitiesBuyingPower;
            }
            set
            {
                bodDayTradingMarginableEquitiesBuyingPower = value;
            }
        }

        double bodEquity;
        [Newtonsoft.Json.JsonPropertyAttribute("BODEquity")]
        public double BODEquity
        {
            get
            {
                return bodEquity;
            }
            set
            {
                bodEquity = value;
            }
        }

        double bodNetCash;
        [Newtonsoft.Json.JsonPropertyAttribute("BODNetCash")]
        public double BODNetCash
        {
            get
            {
                return bodNetCash;
            }
            set
            {
                bodNetCash = value;
            }
        }

        double bodOpenTradeEquity;
        [Newtonsoft.Json.JsonPropertyAttribute("BODOpenTradeEquity")]
        public double BODOpenTradeEquity
        {
            get
            {
                return bodOpenTradeEquity;
            }
            set
            {
                bodOpenTradeEquity = value;
            }
        }

        double bodOptionBuyingPower;
        [Newtonsoft.Json.JsonPropertyAttribute("BODOptionBuyingPower")]
        public double BODOptionBuyingPower
        {
            get
            {
                return bodOptionBuyingPower;
            }
            set
            {
                bodOptionBuyingPower = value;
            }
        }

        double bodOptionValue;
        [Newtonsoft.Json.JsonPropertyAttribute("BODOptionValue")]
        public double BODOptionValue
        {
            get
            {
                return bodOptionValue;
            }
            set
            {
                bodOptionValue = value;
            }
        }

        double bodOvernightBuyingPower;
        [Newtonsoft.Json.JsonPropertyAttribute("BODOvernightBuyingPower")]
        public double BODOvernightBuyingPower
        {
            get
            {
                return bodOvernightBuyingPower;
            }
            set
            {
                bodOvernightBuyingPower = value;
            }
        }

        /// <summary>
        /// CanDayTrade reads false both when the payload says false and when the key is missing,
        /// because bool fields default to false.
        /// </summary>
        bool canDayTrade;
        [Newtonsoft.Json.JsonPropertyAttribute("CanDayTrade")]
        public bool CanDayTrade
        {
            get
            {
                return canDayTrade;
            }
            set
            {
                canDayTrade = value;
            }
        }

        /// <summary>
        /// Holds the nested closed-position objects. The constructor starts it as a zero-length
        /// array, so a payload without this key yields Length 0 rather than null. With
        /// Newtonsoft.Json's default null handling, an explicit JSON null is still assigned and
        /// replaces that empty array with null.
        /// </summary>
        TradeStationClosedPositionsResponse[] closedPositions;
        [Newtonsoft.Json.JsonPropertyAttribute("ClosedPositions")]
        public TradeStationClosedPositionsResponse[] ClosedPositions
        {
            get
            {
                return closedPositions;
            }
            set
            {
                closedPositions = value;
            }
        }

        /// <summary>
        /// Commission is copied as given; nothing here sums it from ClosedPositions, so the two can
        /// disagree and are read independently.
        /// </summary>
        double commission;
        [Newtonsoft.Json.JsonPropertyAttribute("Commission")]
        public double Commission
        {
            get
            {
                return commission;
            }
            set
            {
                commission = value;
            }
        }

        double dayTradeExcess;
        [Newtonsoft.Json.JsonPropertyAttribute("DayTradeExcess")]
        public double DayTradeExcess
        {
            get
            {
                return dayTradeExcess;
            }
            set
            {
                dayTradeExcess = value;
            }
        }

        double dayTradeOpenOrderMargin;
        [Newtonsoft.Json.JsonPropertyAttribute("DayTradeOpenOrderMargin")]
        public double DayTradeOpenOrderMargin
        {
            get
            {
                return dayTradeOpenOrderMargin;
            }
            set
            {
                dayTradeOpenOrderMargin = value;
            }
        }

        /// <summary>
        /// DayTrades is a double, so a count such as 3 arrives as 3.0. Comparing it with an int
        /// works through implicit conversion, but indexing or looping with it needs an explicit
        /// cast.
        /// </summary>
        double dayTrades;
        [Newtonsoft.Json.JsonPropertyAttribute("DayTrades")]
        public double DayTrades
        {
            get
            {
                return dayTrades;
            }
            set
            {
                dayTrades = value;
            }
        }

        /// <summary>
        /// DayTradingQualified and PatternDayTrader are independent flags; the class derives
        /// neither from the other nor from DayTrades.
        /// </summary>
        bool dayTradingQualified;
        [Newtonsoft.Json.JsonPropertyAttribute("DayTradingQualified")]
        public bool DayTradingQualified
        {
            get
            {
                return dayTradingQualified;
            }
            set
            {
                dayTradingQualified = value;
            }
        }

        /// <summary>
        /// Currency is a single string, while CurrencyDetails below holds an array of nested
        /// objects. They map to different JSON keys, and nothing here keeps them consistent.
        /// </summary>
        string currency;
        [Newtonsoft.Json.JsonPropertyAttribute("Currency")]
        public string Currency
        {
            get
            {
                return currency;
            }
            set
            {
                currency = value;
            }
        }

        /// <summary>
        /// Seeded empty by the constructor, like ClosedPositions, so a loop over it runs zero times
        /// when the key is absent from the payload.
        /// </summary>
        TradeStationCurrencyDetailsResponse[] currencyDetails;
        [Newtonsoft.Json.JsonPropertyAttribute("CurrencyDetails")]
        public TradeStationCurrencyDetailsResponse[] CurrencyDetails
        {
            get
            {
                return currencyDetails;
            }
            set
            {
                currencyDetails = value;
            }
        }

        string displayName;
        [Newtonsoft.Json.JsonPropertyAttribute("DisplayName")]
        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        /// <summary>
        /// Key is a double, so a JSON value such as 12345 becomes 12345.0. Whole numbers stay exact
        /// only up to 2^53 (9,007,199,254,740,992), which matters if it is compared or turned back
        /// into text.
        /// </summary>
        double key;
        [Newtonsoft.Json.JsonPropertyAttribute("Key")]
        public double Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        double marketValue;
        [Newtonsoft.Json.JsonPropertyAttribute("MarketValue")]
        public double MarketValue
        {
            get
            {
                return marketValue;
            }
            set
            {
                marketValue = value;
            }
        }

        string name;
        [Newtonsoft.Json.JsonPropertyAttribute("Name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// The only int member, so it holds whole numbers only, within the int range up to
        /// 2,147,483,647.
        /// </summary>
        int optionApprovalLevel;
        [Newtonsoft.Json.JsonPropertyAttribute("OptionApprovalLevel")]
        public int OptionApprovalLevel
        {
            get
            {
                return optionApprovalLevel;
            }
            set
            {
                optionApprovalLevel = value;
            }
        }

        double openOrderMargin;
        [Newtonsoft.Json.JsonPropertyAttribute("OpenOrderMargin")]
        public double OpenOrderMargin
        {
            get
            {
                return openOrderMargin;
            }
            set
            {
                openOrderMargin = value;
            }
        }

        bool patternDayTrader;
        [Newtonsoft.Json.JsonPropertyAttribute("PatternDayTrader")]
        public bool PatternDayTrader
        {
            get
            {
                return patternDayTrader;
            }
            set
            {
                patternDayTrader = value;
            }
        }

        /// <summary>
        /// The BOD and real-time balances are separate keys stored as reported. For example, a BOD
        /// value of 1000 and a real-time value of 1040 are both kept, and any difference such as 40
        /// must be computed by the caller.
        /// </summary>
        double realTimeAccountBalance;
        [Newtonsoft.Json.JsonPropertyAttribute("RealTimeAccountBalance")]
        public double RealTimeAccountBalance
        {
            get
            {
                return realTimeAccountBalance;
            }
            set
            {
                realTimeAccountBalance = value;
            }
        }

        double realTimeBuyingPower;
        [Newtonsoft.Json.JsonPropertyAttribute("RealTimeBuyingPower")]
        public double RealTimeBuyingPower
        {
            get
            {
                return realTimeBuyingPower;
            }
            set
            {
                realTimeBuyingPower = value;
            }
        }

        double realTimeCostOfPositions;
        [Newtonsoft.Json.JsonPropertyAttribute("RealTimeCostOfPositions")]
        public double RealTimeCostOfPositions
        {
            get
            {
                return realTimeCostOfPositions;
            }
            set
            {
                realTimeCostOfPositions = value;
            }
        }

        double realTimeDayTradeMargin;
        [Newtonsoft.Json.JsonPropertyAttribute("RealTimeDayTradeMargin")]
        public double RealTimeDayTradeMargin
        {
            get
            {
                return realTimeDayTradeMargin;
            }
            set
            {
                realTimeDayTradeMargin = value;
            }
        }

        double realTimeDayTradingMarginableEquitiesBuyingPower;
        [Newtonsoft.Json.JsonPropertyAttribute("RealTimeDayTradingMarginableEquitiesBuyingPower")]
        public double RealTimeDayTradingMarginableEquitiesBuyingPower
        {
            get
            {
                return realTimeDayTradingMarginableEquitiesBuyingPower;
            }
            set
            {
                realTimeDayTradingMarginableEquitiesBuyingPower = value;
            }
        }

        /// <summary>
        /// Stored raw like the other real-time values. Setting this by hand will not update related
        /// members such as RealTimeBuyingPower or RealTimeMaintenanceMargin.
        /// </summary>
        double realTimeEquity;
        [Newtonsoft.Json.JsonPropertyAttribute("RealTimeEquity")]
        public double RealTimeEquity
        {
            get
            {
                return realTimeEquity;
            }
            set
            {
                realTimeEquity = value;
            }
        }

        double realTimeInitialMargin;
        [Newtonsoft.Json.JsonPropertyAttribute("RealTimeInitialMargin")]
        public double RealTimeInitialMargin
        {
            get
            {
                return realTimeInitialMargin;
            }
            set
            {
                realTimeInitialMargin = value;
            }
        }

        double realTimeOptionBuyingPower;
        [Newtonsoft.Json.JsonPropertyAttribute("RealTimeOptionBuyingPower")]
        public double RealTimeOptionBuyingPower
        {
            get
            {
                return realTimeOptionBuyingPower;
            }
            set
            {
                realTimeOptionBuyingPower = value;
            }
        }

        double realTimeOptionValue;
        [Newtonsoft.Json.JsonPropertyAttribute("RealTimeOptionValue")]
        public double RealTimeOptionValue
        {
            get
            {
                return realTimeOptionValue;
            }
            set
            {
                realTimeOptionValue = value;
            }
        }

        double realTimeOvernightBuyingPower;
        [Newtonsoft.Json.JsonPropertyAttribute("RealTimeOvernightBuyingPower")]
        public double RealTimeOvernightBuyingPower
        {
            get
            {
                return realTimeOvernightBuyingPower;
            }
            set
            {
                realTimeOvernightBuyingPower = value;
            }
        }

        double realTimeMaintenanceMargin;
        [Newtonsoft.Json.JsonPropertyAttribute("RealTimeMaintenanceMargin")]
        public double RealTimeMaintenanceMargin
        {
            get
            {
                return realTimeMaintenanceMargin;
            }
            set
            {
                realTimeMaintenanceMargin = value;
            }
        }

        /// <summary>
        /// Profit-and-loss values may be negative, and the setter keeps the sign as given, so
        /// -250.5 stays -250.5.
        /// </summary>
        double realTimeRealizedProfitLoss;
        [Newtonsoft.Json.JsonPropertyAttribute("RealTimeRealizedProfitLoss")]
        public double RealTimeRealizedProfitLoss
        {
            get
            {
                return realTimeRealizedProfitLoss;
            }
            set
            {
                realTimeRealizedProfitLoss = value;
            }
        }

        double realTimeTradeEquity;
        [Newtonsoft.Json.JsonPropertyAttribute("RealTimeTradeEquity")]
        public double RealTimeTradeEquity
        {
            get
            {
                return realTimeTradeEquity;
            }
            set
            {
                realTimeTradeEquity = value;
            }
        }

        double realTimeUnrealizedGains;
        [Newtonsoft.Json.JsonPropertyAttribute("RealTimeUnrealizedGains")]
        public double RealTimeUnrealizedGains
        {
            get
            {
                return realTimeUnrealizedGains;
            }
            set
            {
                realTimeUnrealizedGains = value;
            }
        }

        /// <summary>
        /// RealTimeUnrealizedProfitLoss and RealTimeUnrealizedGains map to two distinct keys. Each
        /// holds only what its own key carried, and a missing key leaves 0.0 in that field alone.
        /// </summary>
        double realTimeUnrealizedProfitLoss;
        [Newtonsoft.Json.JsonPropertyAttribute("RealTimeUnrealizedProfitLoss")]
        public double RealTimeUnrealizedProfitLoss
        {
            get
            {
                return realTimeUnrealizedProfitLoss;
            }
            set
            {
                realTimeUnrealizedProfitLoss = value;
            }
        }

        double securityOnDeposit;
        [Newtonsoft.Json.JsonPropertyAttribute("SecurityOnDeposit")]
        public double SecurityOnDeposit
        {
            get
            {
                return securityOnDeposit;
            }
            set
            {
                securityOnDeposit = value;
            }
        }

        /// <summary>
        /// Status and StatusDescription are raw strings from the payload. No enumeration constrains
        /// them, so comparisons must match the exact text, including case, and must handle null.
        /// </summary>
        string status;
        [Newtonsoft.Json.JsonPropertyAttribute("Status")]
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        string statusDescription;
        [Newtonsoft.Json.JsonPropertyAttribute("StatusDescription")]
        public string StatusDescription
        {
            get
            {
                return statusDescription;
            }
            set
            {
                statusDescription = value;
            }
        }

        /// <summary>
        /// Separate from RealTimeTradeEquity above; each is filled only from its own key, with no
        /// link between the two.
        /// </summary>
        double todayRealTimeTradeEquity;
        [Newtonsoft.Json.JsonPropertyAttribute("TodayRealTimeTradeEquity")]
        public double TodayRealTimeTradeEquity
        {
            get
            {
                return todayRealTimeTradeEquity;
            }
            set
            {
                todayRealTimeTradeEquity = value;
            }
        }

        /// <summary>
        /// Maps the key "Type", which is distinct from "__type" at the top of the class. When both
        /// are present, each lands only in its own backing field.
        /// </summary>
        string type;
        [Newtonsoft.Json.JsonPropertyAttribute("Type")]
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        string typeDescription;
        [Newtonsoft.Json.JsonPropertyAttribute("TypeDescription")]
        public string TypeDescription
        {
            get
            {
                return typeDescription;
            }
            set
            {
                typeDescription = value;
            }
        }

        /// <summary>
        /// UnclearedDeposit and UnsettledFund default to 0.0 when missing, like every other double
        /// member.
        /// </summary>
        double unclearedDeposit;
        [Newtonsoft.Json.JsonPropertyAttribute("UnclearedDeposit")]
        public double UnclearedDeposit
        {
            get
            {
                return unclearedDeposit;
            }
            set
            {
                unclearedDeposit = value;
            }
        }

        double unsettledFund;
        [Newtonsoft.Json.JsonPropertyAttribute("UnsettledFund")]
        public double UnsettledFund
        {
            get
            {
                return unsettledFund;
            }
            set
            {
                unsettledFund = value;
            }
        }

        /// <summary>
        /// Parameterless constructor that Newtonsoft.Json calls before assigning members. It is the
        /// only place defaults are set here, and it sets only the two arrays.
        /// </summary>
        public TradeStationAccountBalanceResponse()
        {
            // Assigned through the property setter, so it fills the same backing field the
            // deserializer later overwrites. Each constructor call creates a new zero-length
            // array, so no two instances share one.
            ClosedPositions = new TradeStationClosedPositionsResponse[0];
            // Same seeding for CurrencyDetails, so both collection members start non-null on every
            // new instance, including ones built directly in code rather than deserialized.
            CurrencyDetails = new TradeStationCurrencyDetailsResponse[0];
        }
    }


}
