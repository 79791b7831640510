/*
 * Wraps a single settable string, the order number, for a new-order confirmation result.
 */
using System;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELNewOrderConfirmationInfo
    {
        private String gbsOrderNumber;

        public String GBSOrderNumber { get => gbsOrderNumber; set => gbsOrderNumber = value; }
    }
}
