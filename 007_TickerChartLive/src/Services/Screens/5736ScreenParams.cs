/*
 * Two abstract screen-parameter bases that extend ScreenParamsBase with one string each: a
 * watchlist id for market screens and a company symbol for company screens.
 */
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Screens;
using TickerChartDocking.Docking;

namespace TickerChartLive.Services.Screens
{
    public abstract class MarketDockableScreenParams : ScreenParamsBase
    {
        private string _WatchlistId;

        public string WatchlistId
        {
            get
            {
                return this._WatchlistId;
            }
            set
            {
                this._WatchlistId = value;
            }
        }

        public MarketDockableScreenParams()
        {
            bw.ajz.adtl();
            // Starts as an empty string, not null, so readers can compare or format it without a
            // null check.
            this.WatchlistId = string.Empty;
        }
    }

    public abstract class CompanyDockableScreenParams : ScreenParamsBase
    {
        private string _CompanySymbol;

        public string CompanySymbol
        {
            get
            {
                return this._CompanySymbol;
            }
            set
            {
                this._CompanySymbol = value;
            }
        }

        public CompanyDockableScreenParams()
        {
            bw.ajz.adtl();
            // Same empty-string default as WatchlistId.
            this.CompanySymbol = string.Empty;
        }
    }
}
