// Stand-in for a part of the program that is not in the first commit:
// TickerChartLive.Services.Misc.Misc.EnableLiveVersionFeatureThroughReflection(), which the SeldaBex
// login dialog calls first in its constructor. What it would enable is not known, so it enables
// nothing: it does nothing.
namespace TickerChartLive.Services.Misc
{
    public static class Misc
    {
        public static void EnableLiveVersionFeatureThroughReflection()
        {
        }
    }
}
