/*
 * Records a refresh request of a given CYVIVELNotificationUpdateType, optionally for one
 * portfolio, stamped with the local time it was created.
 */
using System;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELNotificationUpdateInfo
    {
        private string mPortfolioId;
        private CYVIVELNotificationUpdateType mRefreshType;
        private DateTime mRequestAge;

        public string PortfolioId
        {
            get { return mPortfolioId; }
            set { mPortfolioId = value; }
        }		

        public CYVIVELNotificationUpdateType RefreshType
        {
            get { return mRefreshType; }
            set { mRefreshType = value; }
        }		

        public DateTime RequestAge
        {
            get { return mRequestAge; }
            set { mRequestAge = value; }
        }

        public CYVIVELNotificationUpdateInfo(string portfolioId, CYVIVELNotificationUpdateType refreshType)
        {
            this.PortfolioId = portfolioId;
            this.RefreshType = refreshType;
            // RequestAge is the local creation time, so DateTime.Now minus RequestAge gives how
            // long the request has existed; 30 seconds after construction that difference is 30
            // seconds.
            this.RequestAge = DateTime.Now;
        }
        		
        public CYVIVELNotificationUpdateInfo(CYVIVELNotificationUpdateType refreshType)
        {
            // This overload leaves PortfolioId null.
            this.RefreshType = refreshType;
            this.RequestAge = DateTime.Now;
        }
        		
    }
}
