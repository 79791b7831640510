/*
 * Event data holding whether a chart has alerts and how many.
 */
using System;
using System.Drawing.Text;
using System.Runtime.CompilerServices;


namespace ChartControl4
{
    public class BeforeDrawAlertIconOnChartEventArgs : EventArgs
    {
        public bool ChartContainsAlert;
        public int NumberOfAlertsOnChart;
    }
}
