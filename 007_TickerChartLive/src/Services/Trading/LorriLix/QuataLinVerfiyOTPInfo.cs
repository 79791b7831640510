/*
 * Plain data holder pairing a session ID string with an integer refresh rate.
 */
namespace TickerChartLive.Services.Trading.LorriLix
{
    public class QuataLinVerfiyOTPInfo
    {
        public string SessionID { get; set; }
        public int RefreshRate { get; set; }
    }
}
