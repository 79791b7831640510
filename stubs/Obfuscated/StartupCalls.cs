// Stand-ins for calls of the program that are not in the first commit, made first in constructors
// like the integrity call bw.ajz.adtl(), and whose result nothing reads:
// Common.Debug_Application.Instance.CheckLogin() (the CYVIVEL account balance screen) and App.Initialize()
// (the TradeStation buy-and-sell screen's parameters, whose namespace is the only one naming App so).
// They do nothing.
namespace Common
{
    public sealed class Debug_Application
    {
        private static readonly Debug_Application instance = new Debug_Application();

        public static Debug_Application Instance
        {
            get { return instance; }
        }

        public void CheckLogin()
        {
        }
    }
}

namespace TickerChartLive.Views.Screens.Trading.TradeStation
{
    internal static class App
    {
        public static void Initialize()
        {
        }
    }
}
