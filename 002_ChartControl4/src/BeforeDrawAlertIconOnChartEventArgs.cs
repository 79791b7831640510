using System;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using TickerChartLib.Drawing.Components;
using TickerChartLib.Services.ChartControl.CommandCursor;


namespace ChartControl4
{
    /// <summary>
    /// Both fields start as false and zero until set.
    /// </summary>
    public class BeforeDrawAlertIconOnChartEventArgs : EventArgs
    {
        public bool ChartContainsAlert;
        public int NumberOfAlertsOnChart;
    }
}
