/*
 * Carries a single CYVIVELOrderInfo through a read-write Order property, which is null until a
 * caller sets it.
 */
namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELOrderToModifyInfo
    {
        private CYVIVELOrderInfo _order;

        public CYVIVELOrderInfo Order 
        { 
            get { return _order; } 
            set { _order = value; } 
        }
    }
}
