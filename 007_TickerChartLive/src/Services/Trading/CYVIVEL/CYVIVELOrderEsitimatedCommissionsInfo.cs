/*
 * Same shape as the charged commissions class: estimated total, commission and fees as independent
 * settable doubles, with no link between Total and its parts.
 */
using System;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELOrderEsitimatedCommissionsInfo
    {
        private Double total;
        private Double commission;
        private Double fees;

        public double Total { get => total; set => total = value; }
        public double Commission { get => commission; set => commission = value; }
        public double Fees { get => fees; set => fees = value; }
    }
}
