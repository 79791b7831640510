/*
 * Holds the result of submitting an order: a message, an order ID and a result status. All three
 * start unset and are filled through public setters after the parameterless constructor runs.
 */
using bw;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.TradeStation
{
    public class TradeStationSubmitOrderResultInfo
    {
        // Fields
        private string _Message;
        /// <summary>
        /// Stays null until a caller assigns it, because the constructor never sets it.
        /// </summary>
        private string _OrderID;
        /// <summary>
        /// Starts at the enum's default (zero) value until a caller sets it.
        /// </summary>
        private TradeStationOrderResultStatus _OrderResultStatus;

        // Methods
        public TradeStationSubmitOrderResultInfo()
        {
            bw.ajz.adtl();
        }

        // Properties
        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                _Message = value;
            }
        }
        public string OrderID
        {
            get
            {
                return _OrderID;
            }
            set
            {
                _OrderID = value;
            }
        }
        public TradeStationOrderResultStatus OrderResultStatus
        {
            get
            {
                return _OrderResultStatus;
            }
            set
            {
                _OrderResultStatus = value;
            }
        }
    }
}
