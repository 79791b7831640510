// Stand-in for the protection call TickerChartLive.Trial.TrialManager.AddObject(object) that some
// screens make in their constructors ("to help in fooling"); its body is not in the first commit,
// and no caller reads anything back from it. It does nothing and checks nothing.
namespace TickerChartLive.Trial
{
    public static class TrialManager
    {
        public static void AddObject(object instance)
        {
        }
    }
}
