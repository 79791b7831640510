/*
 * Exception type that carries only a message, passed unchanged to the base Exception constructor.
 */
using System;

namespace TickerChartLive.Services.Alerts
{
    public class TrendLinePointDateException:Exception
    {
        public TrendLinePointDateException(string message)
            : base(message)
        {
        }
    }
}
