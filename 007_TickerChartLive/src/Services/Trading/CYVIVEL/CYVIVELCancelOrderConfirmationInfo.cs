/*
 * Holds a settable list of CYVIVELOrderInfo items; nothing here creates, copies or checks it.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELCancelOrderConfirmationInfo
    {
        private List<CYVIVELOrderInfo> _orders;
        public List<CYVIVELOrderInfo> Orders { get => _orders; set => _orders = value; }
    }
}
