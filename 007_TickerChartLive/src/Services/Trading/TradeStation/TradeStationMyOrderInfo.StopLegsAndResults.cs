/*
 * Plain data holders for TradeStation order results and order details, with no logic beyond
 * field-backed properties. The cancel and invalid result classes carry the same three values: a
 * message, an order ID and a result status. Those two classes are not marked [Serializable]. The
 * trailing-stop and leg classes are [Serializable], which lets them be stored inside the
 * serializable order record that holds one trailing stop and an array of legs.
 */
using System;
using System.Xml.Serialization;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.TradeStation
{
    /// <summary>
    /// No setter validates anything, so Message and OrderID stay null and OrderStatus keeps the
    /// enum's zero value until they are assigned.
    /// </summary>
    public class TradeStationCancelOrderResultInfo
    {
        string message;

        public string Message
        {
            get { return message; }
            set { message = value; }
        }
        string orderID;

        public string OrderID
        {
            get { return orderID; }
            set { orderID = value; }
        }
        TradeStationOrderResultStatus orderStatus;

        public TradeStationOrderResultStatus OrderStatus
        {
            get { return orderStatus; }
            set { orderStatus = value; }
        }

    }
    public class TradeStationInvaildOrderResultInfo
    {
        string message;

        public string Message
        {
            get { return message; }
            set { message = value; }
        }
        string orderID;

        public string OrderID
        {
            get { return orderID; }
            set { orderID = value; }
        }
        TradeStationOrderResultStatus orderStatus;

        public TradeStationOrderResultStatus OrderStatus
        {
            get { return orderStatus; }
            set { orderStatus = value; }
        }

    }
    /// <summary>
    /// Holds both an amount and a percent, and nothing here says which one applies, so readers must
    /// rely on a separate trailing-stop type to choose.
    /// </summary>
    [Serializable]
    public class TradingStationMyOrderTraillingStop
    {
        double amount;

        public double Amount
        {
            get { return amount; }
            set { amount = value; }
        }
        double percent;

        public double Percent
        {
            get { return percent; }
            set { percent = value; }
        }
    }
    [Serializable]
    public class TradeStationMyOrderLegInfo
    {
        int legNumber;

        public int LegNumber
        {
            get { return legNumber; }
            set { legNumber = value; }
        }

        /// <summary>
        /// The execution time is kept as text exactly as given and is never parsed here.
        /// </summary>
        string timeExecuted;

        public string TimeExecuted
        {
            get { return timeExecuted; }
            set { timeExecuted = value; }
        }

        double execPrice;

        public double ExecPrice
        {
            get { return execPrice; }
            set { execPrice = value; }
        }

        int execQuantity;

        public int ExecQuantity
        {
            get { return execQuantity; }
            set { execQuantity = value; }
        }

        int leaves;

        public int Leaves
        {
            get { return leaves; }
            set { leaves = value; }
        }
    }
}
