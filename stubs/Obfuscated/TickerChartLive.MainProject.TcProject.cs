// Stand-in for a part of the program that is not in the first commit: the integrity call
// TcProject.Instance.CheckTC() that the back testing operation's constructor makes first, like
// bw.ajz.adtl(). It does nothing.
namespace TickerChartLive.MainProject
{
    public class TcProject
    {
        public static readonly TcProject Instance = new TcProject();

        public void CheckTC()
        {
        }
    }
}
