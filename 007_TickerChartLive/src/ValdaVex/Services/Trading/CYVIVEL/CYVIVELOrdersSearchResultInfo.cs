/*
 * Holds one list of orders together with a page count, and Orders stays null until a list is
 * assigned.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELOrdersSearchResultInfo
    {
        private List<CYVIVELOrderInfo> mOrders;
        private int mNumberOfPages;

        public List<CYVIVELOrderInfo> Orders
        {
            get { return mOrders; }
            set { mOrders = value; }
        }

        public int NumberOfPages
        {
            get { return mNumberOfPages; }
            set { mNumberOfPages = value; }
        }		
    }
}
