/*
 * Wraps a list of orders from a TalsaTro reply with customer and portfolio identifiers, a
 * pending-order count and a lastItem marker. Newtonsoft.Json fills every property from its
 * JsonProperty key, with no logic or checks.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TalsaTro.Responses
{
    /// <summary>
    /// Each property is a plain wrapper around its field. Absent keys leave nulls or 0.
    /// </summary>
    public class TalsaTroOrdersResponse
    {
        private string _customerNumber;
        private string _lastItem;
        private List<TalsaTroOrderResponse> _orders;
        private int _pendingOrderCount;
        private string _portfolioNumber;

        [JsonProperty("customerNo")]
        public string CustomerNo
        {
            get
            {
                return _customerNumber;
            }

            set
            {
                _customerNumber = value;
            }
        }

        [JsonProperty("lastItem")]
        public string LastItem
        {
            get
            {
                return _lastItem;
            }

            set
            {
                _lastItem = value;
            }
        }

        /// <summary>
        /// The "orderDetails" key feeds a list of TalsaTroOrderResponse, not
        /// TalsaTroOrderDetailsResponse. The list is null if the key is absent.
        /// </summary>
        [JsonProperty("orderDetails")]
        public List<TalsaTroOrderResponse> Orders
        {
            get
            {
                return _orders;
            }

            set
            {
                _orders = value;
            }
        }

        /// <summary>
        /// Read straight from "pendOrderCount". It is not counted from Orders, so the two can
        /// disagree.
        /// </summary>
        [JsonProperty("pendOrderCount")]
        public int PendingOrderCount
        {
            get
            {
                return _pendingOrderCount;
            }

            set
            {
                _pendingOrderCount = value;
            }
        }

        [JsonProperty("portfolioNo")]
        public string PortfolioNumber
        {
            get
            {
                return _portfolioNumber;
            }

            set
            {
                _portfolioNumber = value;
            }
        }
    }
}
