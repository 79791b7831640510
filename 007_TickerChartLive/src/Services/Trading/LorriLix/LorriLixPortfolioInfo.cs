/*
 * Describes one portfolio with six string fields behind plain get/set properties, covering
 * identifiers, type, account number, name and currency. The setters store values unchanged, so
 * null, empty or duplicate identifiers are accepted as given.
 */
using System;

namespace TickerChartLive.Services.Trading.LorriLix
{
    public class LorriLixPortfolioInfo
    {
        /// <summary>
        /// Every field starts as null, so a new instance has no identifier until Id is assigned,
        /// and nothing here checks that AccountNumber or PortfolioNumber matches the values held in
        /// order objects.
        /// </summary>
        private string id;
        private string type;
        private string accountNumber;
        private string portfolioNumber;
        private string portfolioName;
        /// <summary>
        /// AccountCurrency is free text; no format, such as a three-letter code, is checked.
        /// </summary>
        private string accountCurrency;
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public string AccountNumber
        {
            get
            {
                return this.accountNumber;
            }
            set
            {
                this.accountNumber = value;
            }
        }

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

        public string PortfolioName
        {
            get
            {
                return this.portfolioName;
            }
            set
            {
                this.portfolioName = value;
            }
        }

        public string AccountCurrency
        {
            get
            {
                return this.accountCurrency;
            }
            set
            {
                this.accountCurrency = value;
            }
        }
    }
}
