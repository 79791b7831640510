/*
 * Holds market-summary display settings as one list of selected market names plus eight on/off
 * flags. Each flag property passes straight through to a private field, with no validation or
 * change notification, so any assigned value is stored and returned unchanged. The class is marked
 * serializable so the settings can be persisted as a single object.
 */
using System;
using System.Collections.Generic;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class ApplicationMarketSummariesProperties
    {
        /// <summary>
        /// All eight backing fields start as true, so an instance created with the default
        /// constructor has every option turned on until a setting clears it.
        /// </summary>
        private bool mblnShowAddMarketWatchAndChart = true;
        private bool mblnShowMarketStatus = true;
        private bool mblnShowMarketCloseChangeAndChangePercent = true;
        private bool mblnShowMarketVolume = true;
        private bool mblnShowMarketValue = true;
        private bool mblnShowMarketTrades = true;
        private bool mblnShowMarketGainerUnChangeAndLoserCompanies = true;
        private bool mblnShowMarketLiquidity = true;

        /// <summary>
        /// This list has no initializer and the class declares no constructor, so it is null on a
        /// new instance and must be created before markets are added to it.
        /// </summary>
        public List<string> SelectedMarkets { get; set; }
        /// <summary>
        /// Setters accept any value at any time, and no flag is tied to another, so clearing one
        /// leaves the rest as they were.
        /// </summary>
        public bool ShowAddMarketWatchAndChart
        {
            get 
            {
                return mblnShowAddMarketWatchAndChart;
            }
            set 
            {
                mblnShowAddMarketWatchAndChart = value;
            }
        }
        public bool ShowMarketStatus
        {
            get
            {
                return mblnShowMarketStatus;
            }
            set
            {
                mblnShowMarketStatus = value;
            }
        }
        public bool ShowMarketCloseChangeAndChangePercent
        {
            get
            {
                return mblnShowMarketCloseChangeAndChangePercent;
            }
            set
            {
                mblnShowMarketCloseChangeAndChangePercent = value;
            }
        }
        public bool ShowMarketVolume
        {
            get
            {
                return mblnShowMarketVolume;
            }
            set
            {
                mblnShowMarketVolume = value;
            }
        }
        public bool ShowMarketValue
        {
            get
            {
                return mblnShowMarketValue;
            }
            set
            {
                mblnShowMarketValue = value;
            }
        }
        public bool ShowMarketTrades
        {
            get
            {
                return mblnShowMarketTrades;
            }
            set
            {
                mblnShowMarketTrades = value;
            }
        }
        public bool ShowMarketGainerUnChangeAndLoserCompanies
        {
            get
            {
                return mblnShowMarketGainerUnChangeAndLoserCompanies;
            }
            set
            {
                mblnShowMarketGainerUnChangeAndLoserCompanies = value;
            }
        }
        public bool ShowMarketLiquidity
        {
            get
            {
                return mblnShowMarketLiquidity;
            }
            set
            {
                mblnShowMarketLiquidity = value;
            }
        }
    }
}
