/*
 * Holds one CYVIVELOrderInfo in a read-write Order property, which stays null until a caller
 * assigns it.
 */
namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELOrderModifyInfo
    {
        private CYVIVELOrderInfo _order;

        public CYVIVELOrderInfo Order 
        { 
            get { return _order; } 
            set { _order = value; } 
        }
    }
}
