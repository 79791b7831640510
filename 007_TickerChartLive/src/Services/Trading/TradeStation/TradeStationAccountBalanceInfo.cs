/*
 * Holds one account's identity, status and balance figures as plain mutable properties, each
 * backed by its own private field with no validation, conversion or change notification. Nothing
 * here computes or cross-checks values, so setting one property never changes another, and any
 * consistency between related figures is up to whoever fills the object. A new instance has null
 * strings and array, zero numbers, false flags and each enum at its zero value until the caller
 * sets them.
 */
using System;
using TickerChartLive_Properties;
using TickerChartLive.Services.Trading.TradeStation;

namespace TickerChartLive.Services.Trading.TradeStation
{
    /// <summary>
    /// Has only the implicit parameterless constructor, so callers create it empty and assign
    /// properties one by one in any order.
    /// </summary>
    public class TradeStationAccountBalanceInfo
    {
        /// <summary>
        /// Key, Name and Alias accept null or empty strings and store them unchanged.
        /// </summary>
        private string m_Key; public string Key { get { return m_Key; } set { m_Key = value; } }
        private string m_Name; public string Name { get { return m_Name; } set { m_Name = value; } }
        private string m_Alias; public string Alias { get { return m_Alias; } set { m_Alias = value; } }
        
        /// <summary>
        /// Type and Status keep whatever enum value is assigned, including numeric values outside
        /// the declared members, since the setters do no checks.
        /// </summary>
        private TradeStationAccountType m_Type; public TradeStationAccountType Type { get { return m_Type; } set { m_Type = value; } }
        private TradeStationAccountStatus m_Status; public TradeStationAccountStatus Status { get { return m_Status; } set { m_Status = value; } }
        /// <summary>
        /// Every monetary figure is a double, so sums carry binary floating-point rounding; for
        /// example, storing 0.1 + 0.2 reads back as 0.30000000000000004.
        /// </summary>
        private double m_RealTimeAccountBalance; public double RealTimeAccountBalance { get { return m_RealTimeAccountBalance; } set { m_RealTimeAccountBalance = value; } }
        private double m_RealTimeEquity; public double RealTimeEquity { get { return m_RealTimeEquity; } set { m_RealTimeEquity = value; } }
        private double m_RealTimeCostOfPositions; public double RealTimeCostOfPositions { get { return m_RealTimeCostOfPositions; } set { m_RealTimeCostOfPositions = value; } }
        private double m_RealTimeRealizedProfitLoss; public double RealTimeRealizedProfitLoss { get { return m_RealTimeRealizedProfitLoss; } set { m_RealTimeRealizedProfitLoss = value; } }
        private double m_RealTimeUnrealizedProfitLoss; public double RealTimeUnrealizedProfitLoss { get { return m_RealTimeUnrealizedProfitLoss; } set { m_RealTimeUnrealizedProfitLoss = value; } }
        private double m_RealTimeOvernightBuyingPower; public double RealTimeOvernightBuyingPower { get { return m_RealTimeOvernightBuyingPower; } set { m_RealTimeOvernightBuyingPower = value; } }
        private double m_RealTimeDayTradingMarginableEquitiesBuyingPower; public double RealTimeDayTradingMarginableEquitiesBuyingPower { get { return m_RealTimeDayTradingMarginableEquitiesBuyingPower; } set { m_RealTimeDayTradingMarginableEquitiesBuyingPower = value; } }
        private double m_RealTimeOptionValue; public double RealTimeOptionValue { get { return m_RealTimeOptionValue; } set { m_RealTimeOptionValue = value; } }
        private double m_RealTimeOptionBuyingPower; public double RealTimeOptionBuyingPower { get { return m_RealTimeOptionBuyingPower; } set { m_RealTimeOptionBuyingPower = value; } }
        
        /// <summary>
        /// PatternDayTrader and CanDayTrade are independent flags; setting one never updates the
        /// other.
        /// </summary>
        private bool m_PatternDayTrader; public bool PatternDayTrader { get { return m_PatternDayTrader; } set { m_PatternDayTrader = value; } }
        private bool m_CanDayTrade; public bool CanDayTrade { get { return m_CanDayTrade; } set { m_CanDayTrade = value; } }
        /// <summary>
        /// DayTrades is a double, not an integer, so a fractional or negative value is stored as
        /// given and may need rounding before use as a count.
        /// </summary>
        private double m_DayTrades; public double DayTrades { get { return m_DayTrades; } set { m_DayTrades = value; } }
        
        private TradeStationAccountOptionApprovalLevel m_OptionApprovalLevel; public TradeStationAccountOptionApprovalLevel OptionApprovalLevel { get { return m_OptionApprovalLevel; } set { m_OptionApprovalLevel = value; } }
        private double m_BODAccountBalance; public double BODAccountBalance { get { return m_BODAccountBalance; } set { m_BODAccountBalance = value; } }
        private double m_BODEquity; public double BODEquity { get { return m_BODEquity; } set { m_BODEquity = value; } }
        private double m_BODOptionValue; public double BODOptionValue { get { return m_BODOptionValue; } set { m_BODOptionValue = value; } }
        private double m_BODOptionBuyingPower; public double BODOptionBuyingPower { get { return m_BODOptionBuyingPower; } set { m_BODOptionBuyingPower = value; } }
        private double m_UnsettledFund; public double UnsettledFund { get { return m_UnsettledFund; } set { m_UnsettledFund = value; } }
        private double m_UnclearedDeposit; public double UnclearedDeposit { get { return m_UnclearedDeposit; } set { m_UnclearedDeposit = value; } }
        private double m_BODOvernightBuyingPower; public double BODOvernightBuyingPower { get { return m_BODOvernightBuyingPower; } set { m_BODOvernightBuyingPower = value; } }
        private double m_BODDayTradingMarginableEquitiesBuyingPower; public double BODDayTradingMarginableEquitiesBuyingPower { get { return m_BODDayTradingMarginableEquitiesBuyingPower; } set { m_BODDayTradingMarginableEquitiesBuyingPower = value; } }
        private double m_RealTimeBuyingPower; public double RealTimeBuyingPower { get { return m_RealTimeBuyingPower; } set { m_RealTimeBuyingPower = value; } }
        private double m_Commission; public double Commission { get { return m_Commission; } set { m_Commission = value; } }
        
        /// <summary>
        /// The setter stores the array reference itself and the getter returns that same reference,
        /// so element changes made by any holder show up here; it stays null until assigned.
        /// </summary>
        private TradeStationClosedPositionInfo[] m_ClosedPositions; public TradeStationClosedPositionInfo[] ClosedPositions { get { return m_ClosedPositions; } set { m_ClosedPositions = value; } }
    }
}
