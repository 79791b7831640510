/*
 * Supplies market report grids with an extended row type and with the column names each report
 * shows. A shared instance, created on first use, answers column queries: GetAllColumns gives the
 * full set of eight names, and GetVisibleColumns picks a subset by report type. Every call builds
 * a fresh array, so a caller can change its copy without touching another caller's.
 */
using System;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.DataStreaming;

namespace TickerChartLive.Services.MarketReports
{
    /// <summary>
    /// Grid row for market reports that adds a last trade time, a visibility flag and three
    /// FieldInfo members on top of the base grid row.
    /// </summary>
    public class ExGridRowInfo : GridRowInfo
    {
        public DateTime LastTradeDateTime { get; set; }

        public bool IsVisible { get; set; }

        //structures for PriceIndex report
        public FieldInfo Volume { get; set; }
        public FieldInfo Value { get; set; }
        public FieldInfo Trades { get; set; }

        public ExGridRowInfo()
            : base()
        {

        }
    }


    public class MarketReports_VisibleColumns
    {
        private static MarketReports_VisibleColumns _instance;
        /// <summary>
        /// Creates the instance on the first read, then hands back that stored instance on later
        /// reads.
        /// </summary>
        public static MarketReports_VisibleColumns Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MarketReports_VisibleColumns();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Lists each of the eight column names; every subset returned by GetVisibleColumns is
        /// drawn from these.
        /// </summary>
        public string[] GetAllColumns()
        {
            return new string[] { 
                    "Symbol", 
                    "Name", 
                    "LastPrice", 
                    "Volume", 
                    "ChangePercent", 
                    "Value", 
                    "Trades",  
                    "ChangePoint" 
            };
        }

        /// <summary>
        /// Each handled report type maps to a fixed list that starts with Symbol, Name and
        /// LastPrice and then adds the report's measures. For example, HaveBestTrades yields four
        /// names ending in Trades, while PriceIndex, HaveBestVolume and HaveMostDecreasingPercent
        /// share the same five names.
        /// </summary>
        public string[] GetVisibleColumns(TickerChartLive_Properties.MarketReport_Type reportType)
        {
            switch (reportType)
            {
                case TickerChartLive_Properties.MarketReport_Type.PriceIndex:
                    return new string[] 
                    {
                        "Symbol", 
                        "Name", 
                        "LastPrice", 
                        "Volume", 
                        "ChangePercent"
                    };

                case TickerChartLive_Properties.MarketReport_Type.HaveBestVolume:
                    return new string[] 
                    { 
                        "Symbol", 
                        "Name", 
                        "LastPrice", 
                        "Volume", 
                        "ChangePercent"
                    };


                case TickerChartLive_Properties.MarketReport_Type.HaveBestValue:
                    return new string[] 
                    { 
                        "Symbol", 
                        "Name", 
                        "LastPrice",
                        "Value"
                    };

                case TickerChartLive_Properties.MarketReport_Type.HaveBestTrades:
                    return new string[] 
                    { 
                        "Symbol", 
                        "Name", 
                        "LastPrice",
                        "Trades"
                    };

                case TickerChartLive_Properties.MarketReport_Type.HaveMostIncreasingPercent:
                    return new string[] 
                    { 
                        "Symbol", 
                        "Name", 
                        "LastPrice", 
                        "ChangePoint" 
                    };

                case TickerChartLive_Properties.MarketReport_Type.HaveMostDecreasingPercent:
                    return new string[] 
                    { 
                        "Symbol", 
                        "Name", 
                        "LastPrice", 
                        "Volume", 
                        "ChangePercent"
                    };
            }

            // Report types without a case get a zero-length array rather than null, so callers can
            // loop over the result without a null check.
            return new String[0];
        }
    }
}
