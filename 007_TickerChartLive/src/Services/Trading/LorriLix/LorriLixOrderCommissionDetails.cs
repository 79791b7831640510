/*
 * Holds five commission amounts for an order as plain double fields, each behind a get/set
 * property with no validation or computation. Nothing here derives one amount from another, so any
 * consistency between gross, net, tax, interest and discount must come from whoever sets them.
 */
namespace TickerChartLive.Services.Trading.LorriLix
{
    public class LorriLixOrderCommissionDetails
    {
        /// <summary>
        /// All five fields start at 0.0 on a new instance, so an amount that was never set reads
        /// the same as a real zero.
        /// </summary>
        private double grossCommission;

        private double netCommission;

        private double tax;

        private double interest;

        private double discountValue;
        public double GrossCommission
        {
            get
            {
                return this.grossCommission;
            }
            set
            {
                this.grossCommission = value;
            }
        }

        public double NetCommission
        {
            get
            {
                return this.netCommission;
            }
            set
            {
                this.netCommission = value;
            }
        }

        public double Tax
        {
            get
            {
                return this.tax;
            }
            set
            {
                this.tax = value;
            }
        }

        public double Interest
        {
            get
            {
                return this.interest;
            }
            set
            {
                this.interest = value;
            }
        }

        public double DiscountValue
        {
            get
            {
                return this.discountValue;
            }
            set
            {
                this.discountValue = value;
            }
        }
    }
}
