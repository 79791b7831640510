// Stand-in for protection calls of the program that are not in the first commit and that two of
// 007's screens make first in their constructors: BaseObject.RunStoppingMethod(type) (the instant
// liquidity screen's parameters) and AutoScaleMode_.AutoScaleMode_VerifyCurrentAutoScaleMode()
// (the market financial data screen), whose results nothing reads. They do nothing. Each stands in
// the namespace of its caller, so that the name BaseObject means it only there.
using System;

namespace TickerChartLive.Views.Screens.InstantLiquidity
{
    internal static class BaseObject
    {
        internal static void RunStoppingMethod(Type type)
        {
        }
    }
}

namespace TickerChartLive.Views.Screens.FinancialStatements.MarketFinancialData
{
    internal static class AutoScaleMode_
    {
        internal static void AutoScaleMode_VerifyCurrentAutoScaleMode()
        {
        }
    }
}
