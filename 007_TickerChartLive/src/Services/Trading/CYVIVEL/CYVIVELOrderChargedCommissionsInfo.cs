/*
 * Holds three charged amounts (total, commission and fees) as settable doubles. Total is stored on
 * its own and is not computed from the other two.
 */
using System;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELOrderChargedCommissionsInfo
    {
        private Double total;
        private Double commission;
        private Double fees;

        public double Total { get => total; set => total = value; }
        public double Commission { get => commission; set => commission = value; }
        public double Fees { get => fees; set => fees = value; }
    }
}
