/*
 * Keeps the ticker tape settings: the source watchlist ID, the scroll speed and which window a
 * double click opens. The defaults are an empty ID, normal speed and the detailed quote window.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]//NOTE: Class MUST BE Serializable
    public class clsApplicationProperties_TickerTape
    {
        private string _WatchlistID;

        public string WatchlistID
        {
            get { return _WatchlistID; }
            set { _WatchlistID = value; }
        }

        private TickerTapeSpeed _Speed;
        public TickerTapeSpeed Speed
        {
            get { return _Speed; }
            set { _Speed = value; }
        }

        private ColumnDoubleClickWindow _DblClickScreen;

        public ColumnDoubleClickWindow DblClickScreen
        {
            get { return _DblClickScreen; }
            set { _DblClickScreen = value; }
        }

     
        public clsApplicationProperties_TickerTape()
        {
            // An empty string rather than null, so the ID can be compared or stored without a null
            // check.
            WatchlistID = string.Empty;
            Speed = TickerTapeSpeed.Normal;
            DblClickScreen = ColumnDoubleClickWindow.DetailedQuote;
        }
    }
}
