/*
 * Holds per-market price bands that set the tick size, loads them from JSON, and answers tick-size
 * lookups by market abbreviation and price. A single lazily created instance owns the table.
 * LoadFromJsonString replaces its contents and the Get methods only read it, falling back to 0.01
 * when a market is missing. GetVolumeProfileLevelPriceAccrodingToTickSize uses fixed price steps
 * for one market and the loaded table for all others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Services.Market
{
    #region "Main Class"
    public class MarketTickSize
    {
        private static MarketTickSize _instance;
        /// <summary>
        /// Keyed by market abbreviation. Each SortedList is keyed by the band's tick size, so the
        /// bands are ordered by tick size, not by start price.
        /// </summary>
        private Dictionary<string, SortedList<double, clsTickSize>> _marketTickSize;


        /// <summary>
        /// Created on first access; later calls return the same object, so every caller shares one
        /// table.
        /// </summary>
        public static MarketTickSize Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MarketTickSize();
                }
                return _instance;
            }
        }

        private MarketTickSize()
        {
            _marketTickSize = new Dictionary<string, SortedList<double, clsTickSize>>();
        }

        /// <summary>
        /// Expects an array of markets, each with an abrv and a tickData array of tickSize,
        /// startPrice and endPrice entries. A null token leaves the current table untouched.
        /// </summary>
        public void LoadFromJsonString(JToken jsonData)
        {
            try
            {
                if (jsonData != null)
                {
                    // The table is cleared first, so an exception partway through leaves only the
                    // markets and bands that were read before it.
                    _marketTickSize.Clear();
                    JArray jTickSize = jsonData as JArray;
                    for (int i = 0; i < jTickSize.Count; i++)
                    {
                        string marketAbrv = Common.ConversionUtils.ToString(jTickSize[i]["abrv"]);
                        // Add throws on a repeated abbreviation, and the SortedList Add below
                        // throws on a repeated tick size within one market; either case ends
                        // loading through the catch.
                        _marketTickSize.Add(marketAbrv, new SortedList<double, clsTickSize>());
                        JArray jTickData = jTickSize[i]["tickData"] as JArray;
                        for (int j = 0; j < jTickData.Count; j++)
                        {
                            string tickSizeText = Common.ConversionUtils.ToString(jTickData[j]["tickSize"]);
                            string startPriceText = Common.ConversionUtils.ToString(jTickData[j]["startPrice"]);
                            string endPriceText = Common.ConversionUtils.ToString(jTickData[j]["endPrice"]);
                            double tickSize = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(tickSizeText);
                            double startPrice = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(startPriceText);
                            // A missing or empty endPrice makes the band open-ended.
                            double endPrice = double.MaxValue;
                            if (!string.IsNullOrEmpty(endPriceText))
                            {
                                endPrice = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(endPriceText);

                            }
                            _marketTickSize[marketAbrv].Add(tickSize, new clsTickSize(tickSize, startPrice, endPrice));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Walks the market's bands in ascending tick-size order and keeps the last one whose
        /// StartPrice is at or below the price. Example: bands 0.01 from 0, 0.05 from 10 and 0.1
        /// from 50 with price 25 give 0.05. An unknown or empty market, or a price below every
        /// start, returns 0.01.
        /// </summary>
        public double GetTickSize(string marketAbrv, double priceValue)
        {
            double tickSize = 0.01;
            if (!string.IsNullOrEmpty(marketAbrv) && _marketTickSize.ContainsKey(marketAbrv))
            {
                foreach (var item in _marketTickSize[marketAbrv].Values)
                {
                    if (priceValue >= item.StartPrice)
                    {
                        tickSize = item.TickSize;
                    }
                }
            }
            return tickSize;
        }

        /// <summary>
        /// Returns the smallest tick size of the market, but never more than the 0.01 starting
        /// value: bands of 0.05 and 0.1 still return 0.01.
        /// </summary>
        public double GetMinimumTickSize(string marketAbrv)
        {
            double tickSize = 0.01;
            if (_marketTickSize.ContainsKey(marketAbrv))
            {
                foreach (var item in _marketTickSize[marketAbrv].Values)
                {
                    tickSize = Math.Min(tickSize, item.TickSize);
                }
            }
            return tickSize;
        }

        /// <summary>
        /// For SNDMARKET the step comes from fixed price thresholds, not from the loaded table: 120
        /// gives 1, 60 gives 0.1, 30 gives 0.05, 12 gives 0.02, and anything under 10 gives 0.01.
        /// </summary>
        public double GetVolumeProfileLevelPriceAccrodingToTickSize(string marketAbrv, double priceValue)
        {
            if (marketAbrv == "SNDMARKET")
            {
                if (priceValue >= 100)
                {
                    return 1;
                }
                else if (priceValue >= 50)
                {
                    return 0.1;
                }
                else if (priceValue >= 25)
                {
                    return 0.05;
                }
                else if (priceValue >= 10)
                {
                    return 0.02;
                }
                else
                {
                    return 0.01;
                }
            }
            else
            {
                return GetTickSize(marketAbrv, priceValue);
            }
        }

        #region Inner Classes
        /// <summary>
        /// One price band as loaded from a tickData entry.
        /// </summary>
        public class clsTickSize
        {
            private double startPrice;
            private double endPrice;
            private double tickSize;

            public double TickSize
            {
                get { return tickSize; }
                set { tickSize = value; }
            }

            public double StartPrice
            {
                get { return startPrice; }
                set { startPrice = value; }
            }
            public double EndPrice
            {
                get { return endPrice; }
                set { endPrice = value; }
            }

            public clsTickSize(double tickSize, double startPrice, double endPrice)
            {
                this.TickSize = tickSize;
                this.StartPrice = startPrice;
                this.EndPrice = endPrice;
            }

        }
        #endregion
    }
    #endregion
}
