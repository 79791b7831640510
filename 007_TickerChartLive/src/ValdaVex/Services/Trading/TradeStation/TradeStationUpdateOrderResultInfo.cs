/*
 * Holds the outcome of a TradeStation order update: a message, the order identifier and a result
 * status. Each is a plain settable property with no validation.
 */
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.TradeStation
{
    public class TradeStationUpdateOrderResultInfo
    {
        private string message;
        private string orderId;
        private TradeStationOrderResultStatus orderStatus;
        public string Message 
        {
            get { return message; }
            set { message = value; }
        }
        public string OrderID 
        {
            get { return orderId; }
            set { orderId = value; }
        }
        public TradeStationOrderResultStatus OrderStatus 
        {
            get { return orderStatus; }
            set { orderStatus = value; }
        }

    }
}
