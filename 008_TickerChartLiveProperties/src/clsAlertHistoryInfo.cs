/*
 * Holds one recorded firing of an alert, linked to that alert through Parent, and orders entries
 * by AlertTime so sorting puts the oldest first.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsAlertHistoryInfo:IComparable
    {
        public clsAlertInfo Parent { get; set; }

        public string ID { get; set; }

        public DateTime AlertTime { get; set; }

        public string Price { get; set; }

        public string Symbol { get; set; }

        public int CompareTo(object obj)
        {
            clsAlertHistoryInfo other = (clsAlertHistoryInfo)obj;

            return this.AlertTime.CompareTo(other.AlertTime);
        }
    }
}
