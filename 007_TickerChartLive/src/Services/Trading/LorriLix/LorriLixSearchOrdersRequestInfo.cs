using System;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.LorriLix
{
    /// <summary>
    /// Represents Search Orders request info that are used for searching orders.
    /// </summary>
    public class LorriLixSearchOrdersRequestInfo
    {
        /// <summary>
        /// Side and status start at their enums' default value, and both dates start at
        /// DateTime.MinValue until they are set. Any filter left unset still carries that default.
        /// </summary>
        private string portfolioNumber;
        private LorriLixOrderSide side;
        private LorriLixOrderStatus status;
        private DateTime fromDate;
        private DateTime toDate;
        private string orderClordID;
        private string symbol;

        #region Properties
        /// <summary>
        /// Gets or sets the portfolio number.
        /// </summary>
        public string PortfolioNumber
        {
            get
            {
                return this.portfolioNumber;
            }

            set
            {
                this.portfolioNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the order side.
        /// </summary>
        public LorriLixOrderSide Side
        {
            get
            {
                return this.side;
            }

            set
            {
                this.side = value;
            }
        }

        /// <summary>
        /// Gets or sets the order status.
        /// </summary>
        public LorriLixOrderStatus Status
        {
            get
            {
                return this.status;
            }

            set
            {
                this.status = value;
            }
        }

        /// <summary>
        /// Gets or sets the from date.
        /// </summary>
        public DateTime FromDate
        {
            get
            {
                return this.fromDate;
            }

            set
            {
                this.fromDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the to date.
        /// </summary>
        public DateTime ToDate
        {
            get
            {
                return this.toDate;
            }

            set
            {
                this.toDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the order ID.
        /// </summary>
        public string OrderClordID
        {
            get
            {
                return this.orderClordID;
            }

            set
            {
                this.orderClordID = value;
            }
        }

        /// <summary>
        /// Gets or sets the symbol.
        /// </summary>
        public string Symbol
        {
            get
            {
                return this.symbol;
            }

            set
            {
                this.symbol = value;
            }
        }
        #endregion
    }
}
