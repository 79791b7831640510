/*
 * Holds a single integer Status, which is zero on a new instance.
 */
namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELKeepAliveInfo
    {
        private int mStatus;

        public int Status
        {
            get { return mStatus; }
            set { mStatus = value; }
        }		
    }
}
