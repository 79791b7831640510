/*
 * Carries the identifiers returned for a TalsaTro order request: order reference, customer number
 * and portfolio number. These are plain string properties with no validation.
 */
namespace TickerChartLive.Services.Trading.TalsaTro
{
    /// <summary>
    /// Every property starts as null and is only changed by its setter, which stores the value
    /// exactly as given.
    /// </summary>
    public class TalsaTroOrderRequestResult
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
        string _CustomerNumber;
        public string CustomerNumber
        {
            get
            {
                return _CustomerNumber;
            }
            set
            {
                _CustomerNumber = value;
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
