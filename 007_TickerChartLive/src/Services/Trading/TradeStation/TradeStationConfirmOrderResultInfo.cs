/*
 * Holds a broker's pre-submission estimate for an order: symbol, quantity, estimated price, cost
 * and commission, and the confirmation id returned with it.
 */
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.TradeStation
{
    public class TradeStationConfirmOrderResultInfo
    {
        double estimatedCommission;
        double estimatedCost;
        double estimatedPrice;

        public double EstimatedCommission
        {
            get { return estimatedCommission; }
            set { estimatedCommission = value; }
        }

        public double EstimatedCost
        {
            get { return estimatedCost; }
            set { estimatedCost = value; }
        }

        public double EstimatedPrice
        {
            get { return estimatedPrice; }
            set { estimatedPrice = value; }
        }

        int quantity;

        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        string symbol;

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        string orderConfirmId;

        public string OrderConfirmId
        {
            get { return orderConfirmId; }
            set { orderConfirmId = value; }
        }

        /// <summary>
        /// Computed from price, quantity and commission rather than from EstimatedCost. For
        /// example, price 10.5, quantity 100 and commission 5 give 1055.
        /// </summary>
        public double EstimatedTotal
        {
            get
            {
                return (EstimatedPrice * Quantity) + EstimatedCommission;
            }
        }
    }
}
