/*
 * Holds the error message text for an operation in this trading namespace.
 */
namespace TickerChartLive.Services.Trading.TalsaTro
{
    public class TalsaTroErrorInfo
    {
        public string ErrorMessage { get; set; }
    }
}
