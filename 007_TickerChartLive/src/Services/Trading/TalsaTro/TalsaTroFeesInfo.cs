/*
 * Holds a TalsaTro fee setup as three decimal properties: minimum commission amount, commission
 * rate and discount percent. The class only stores values.
 */
namespace TickerChartLive.Services.Trading.TalsaTro
{
    /// <summary>
    /// All three values default to 0 until set, and the setters accept any decimal, including
    /// negative ones, unchanged.
    /// </summary>
    public class TalsaTroFeesInfo
    {
        decimal _MinimumCommissionAmount;
        public decimal MinimumCommissionAmount
        {
            get
            {
                return _MinimumCommissionAmount;
            }
            set
            {
                _MinimumCommissionAmount = value;
            }
        }
        decimal _CommissionRate;
        public decimal CommissionRate
        {
            get
            {
                return _CommissionRate;
            }
            set
            {
                _CommissionRate = value;
            }
        }
        decimal _DiscountPercent;
        public decimal DiscountPercent
        {
            get
            {
                return _DiscountPercent;
            }
            set
            {
                _DiscountPercent = value;
            }
        }
    }
}
