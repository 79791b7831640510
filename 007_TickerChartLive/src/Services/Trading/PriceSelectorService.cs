/*
 * Builds the price choices for a symbol's combo box by stepping down from an upper bound toward a
 * lower bound, using the market's tick size at each price. A bound passed as NaN is taken from the
 * company's quote snapshot fields "12" and "11". Field "21" supplies a formatted reference price.
 * That price gets a label where the stepped range reaches it and is also added at the end. Lists
 * of 200 or more items are thinned to every n-th entry, with the first and last entries kept.
 */
using System;
using System.Collections.Generic;
using Common;
using System.Linq;
using TickerChartLive.Services.Market;
using System.Collections.Concurrent;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.Trading
{
    public static class PriceSelectorService
    {
        /// <summary>
        /// NaN means "not given" for either bound, so with the defaults both bounds come from the
        /// snapshot.
        /// </summary>
        public static List<ExtendedComboBoxItem> GetAvailablePrices(string fullSymbol, double max = double.NaN, double min = double.NaN)
        {
            return GetPricesDependingOnAppropriateStep(fullSymbol, max, min);
        }

        private static List<ExtendedComboBoxItem> GetPricesDependingOnAppropriateStep(string fullSymbol, double max, double min)
        {
            string marketAbrv = StringSearchUtil.GetMarketAbrvFromSymbol(fullSymbol);

            #region Preparing Input needed data based of params

            ConcurrentDictionary<string, FieldInfo> snapShot = QuotesTopicService.Instance.GetCompanySnapshot(fullSymbol);

            //Param: Max
            double definedMax = max;
            // If the bound is NaN and the snapshot lacks the key, definedMax stays NaN, and the
            // loop below then adds no stepped prices.
            if (double.IsNaN(definedMax) && snapShot != null && snapShot.ContainsKey("12"))
            {
                definedMax = snapShot["12"].DoubleValue;
            }

            //Param: Min
            double definedMin = min;
            if (double.IsNaN(definedMin) && snapShot != null && snapShot.ContainsKey("11"))
            {
                definedMin = snapShot["11"].DoubleValue;
            }
            #endregion

            double curHighPrice = definedMax;

            // Null when the snapshot or its "21" key is missing; then no price is marked or appended.
            string originalFormattedPrevClose = snapShot != null && snapShot.ContainsKey("21") ? snapShot["21"].FormattedValue : null;

            List<ExtendedComboBoxItem> availablePrices = new List<ExtendedComboBoxItem>();

            // Comparing with a strict greater-than leaves out the lower bound itself: with max 12,
            // min 10 and tick 1, the loop adds 12 and 11 and stops at 10.
            while (curHighPrice > definedMin)
            {
                // A stepped price matches the reference price when both format to the same text
                // for the market, not when the doubles are exactly equal.
                string curFormattedPrice = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(fullSymbol, curHighPrice, "");

                string extendedValue = curFormattedPrice;
                if (extendedValue == originalFormattedPrevClose)
                {
                    // The carriage return and translated label go only into the display text; the
                    // plain formatted price stays the item's first value.
                    extendedValue = string.Format("{0}\r {1}", extendedValue, TcTextTranslation.ArabizingFormText("بعدي", 110));
                }

                availablePrices.Add(new ExtendedComboBoxItem(curFormattedPrice, extendedValue));

                // The tick size is looked up for the current price on each pass, so the step can
                // change as the price moves through the market's bands.
                double tickSize = MarketTickSize.Instance.GetTickSize(marketAbrv, curHighPrice);
                curHighPrice = curHighPrice - tickSize;
            }

            string formattedAllowedMaxDifferencePrice = originalFormattedPrevClose;
            string formattedPrevClose = formattedAllowedMaxDifferencePrice;
            formattedPrevClose = string.Format("{0}\r {1}", formattedPrevClose, TcTextTranslation.ArabizingFormText("قبلي", 111));

            // The "21" reference price, when known, is appended last, even when it already
            // appeared in the stepped range.
            if (formattedAllowedMaxDifferencePrice != null)
            {
                availablePrices.Add(new ExtendedComboBoxItem(formattedAllowedMaxDifferencePrice, formattedPrevClose));
            }

            // Integer division means fewer than 200 items give a step of 0 or 1 and nothing is
            // removed. For example, 250 items give a step of 2, which keeps indices 0, 2, …, 248
            // (125 items); index 249 is then re-added, for 126.
            int stepToBeIgnored = availablePrices.Count / 100;

            if (stepToBeIgnored > 1)
            {
                List<ExtendedComboBoxItem> filteredList =
                        availablePrices.Where((x, i) => i % stepToBeIgnored == 0).ToList();

                // Index 0 always passes i % step == 0, so only the last item, the appended
                // reference price when there is one, can actually be missing and need re-adding.
                if (!filteredList.Contains(availablePrices[0]))
                {
                    filteredList.Insert(0, availablePrices[0]);
                }

                if (!filteredList.Contains(availablePrices[availablePrices.Count - 1]))
                {
                    filteredList.Add(availablePrices[availablePrices.Count - 1]);
                }

                availablePrices = filteredList;
            }

            return availablePrices;
        }
    }
}
