/*
 * Carries the three identifiers of a TalsaTro order cancel response: order reference, custom
 * number and portfolio number. Each is a plain string property with no checks, so any value,
 * including null, is stored as given.
 */
namespace TickerChartLive.Services.Trading.TalsaTro
{
    /// <summary>
    /// Mutable holder with no constructor, so every field is null until it is assigned.
    /// </summary>
    public class TalsaTroCancelOrderResponseInfo
    {
        string _OrderRefrenceNumber;
        public string OrderRefrenceNumber
        {
            get
            {
                return _OrderRefrenceNumber;
            }
            set
            {
                _OrderRefrenceNumber = value;
            }
        }
        string _CustomNumber;
        public string CustomNumber
        {
            get
            {
                return _CustomNumber;
            }
            set
            {
                _CustomNumber = value;
            }
        }
        string _PortfolioNumber;
        public string PortfolioNumber
        {
            get
            {
                return _PortfolioNumber;
            }
            set
            {
                _PortfolioNumber = value;
            }
        }
    }
}
