// Stand-in for an obfuscated part of the program that is not in the first commit: the call
// ArabizingHelper.ArabizatingStringHandler() that some of the chart control's (002) data
// providers and button collections make first in their constructors, as others make
// bw.ajz.adtl(). It does nothing.
namespace ChartControl4
{
    internal static class ArabizingHelper
    {
        internal static void ArabizatingStringHandler()
        {
        }
    }
}
