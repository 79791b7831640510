/*
 * Saved settings for the alerts center window: its size, symbol and the type and status filters.
 */
using System;
using System.Drawing;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsAlertsCenterProperties : clsProperties
    {
        public Size ScreenSize { get; set; }

        public string Symbol { get; set; }

        public string FilterAlertType { get; set; }

        public string FilterAlertStatus { get; set; }

        public clsAlertsCenterProperties()
        {
            // Both filters default to All, and the window defaults to 720 by 380.
            FilterAlertType = "All";
            FilterAlertStatus = "All";

            ScreenSize = new Size(720, 380);
        }
    }
}
