/*
 * Feeds a market-depth annotation with best bid and best ask only, taken from real-time quote
 * updates. It registers itself as a quotes subscriber when it is created and asks for four level-1
 * columns for its current Symbol. PushQuoteUpdates filters incoming messages by symbol.
 * HandleQuoteMessage writes the prices and volumes into level 1 of the inherited _Levels list and
 * asks the chart to redraw. Dispose unregisters it from the quote service.
 */
using System;
using System.Collections.Generic;
using Common;
using TickerChartLib;
using TickerChartLive.Services.MarketDepthAnnotation;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Views.Screens.Chart;

namespace TickerChartLive.Views.Controls.MarketDepthAnnotation
{
    /// <summary>
    /// Display one bar for bid and one bar for ask.
    /// </summary>
    public class MarketDepthAnnotationOneLevelControl : MarketDepthAnnotationControl, IQuotesSubscriber
    {
        #region == Constructors ==

        public MarketDepthAnnotationOneLevelControl(ChartScreen chartScreen) : base(chartScreen)
        {
        }

        #endregion


        /// <summary>
        /// Registration happens here rather than in the constructor. The matching
        /// UnRegisterSubscriber call is made in Dispose.
        /// </summary>
        protected override void OnCreating()
        {
            //Register to quotes updates
            QuotesTopicService.Instance.RegisterSubscriber(this);
        }


        /// <summary>
        /// The service is told to re-read the subscription after a symbol change, so QuoteSymbols
        /// then returns the new symbol.
        /// </summary>
        protected override void SubscribedSymbolChanged()
        {
            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
        }


        private void HandleQuoteMessage(QuoteMessage update)
        {
            try
            {
                string symbol = update.CompanyInfo.Symbol;

                foreach (var item in update.ChangedData.Keys)
                {
                    // These two size keys are ignored even if the service delivers them, because
                    // they are not among the columns this subscriber requests.
                    if ((item == "LS_SIZE_1") || (item == "LS_SIZE_2"))
                    {
                        continue;
                    }


                    // Every update is stored at position 1. The entry is created on first use for
                    // any key that is not skipped, even a key the branches below do not handle.
                    int pos = 1;

                    MarketDepthAnnotationLevelInfo lvlInfo;
                    if (_Levels.ContainsKey(pos))
                    {
                        lvlInfo = _Levels[pos];
                    }
                    else
                    {
                        lvlInfo = new MarketDepthAnnotationLevelInfo(pos);
                        _Levels.Add(pos, lvlInfo);
                    }


                    string newData = update.ChangedData[item].OriginalValue;


                    if (item == "LS_BID_PRICE_1")
                    {
                        double bidPrice;
                        // An empty original value means the price was cleared, so it is stored as
                        // NaN rather than 0.
                        if (newData == "")
                            bidPrice = double.NaN;
                        else
                            bidPrice = update.ChangedData[item].DoubleValue;

                        lvlInfo.Bid.BidAskField.Price.SetValue(bidPrice);
                    }

                    else if (item == "LS_BIDSIZE_1")
                    {
                        int bidVolume;
                        // An empty size is stored as int.MaxValue, because an int has no NaN. A
                        // non-empty size is truncated from its double value.
                        if (newData == "")
                            bidVolume = int.MaxValue;
                        else
                            bidVolume = (int)update.ChangedData[item].DoubleValue;

                        lvlInfo.Bid.BidAskField.Volume.SetValue(bidVolume);
                    }

                    else if (item == "LS_ASK_PRICE_1")
                    {
                        double askPrice;
                        if (newData == "")
                            askPrice = double.NaN;
                        else
                            askPrice = update.ChangedData[item].DoubleValue;

                        lvlInfo.Ask.BidAskField.Price.SetValue(askPrice);

                    }

                    else if (item == "LS_ASKSIZE_1")
                    {
                        int askVolume;
                        if (newData == "")
                            askVolume = int.MaxValue;
                        else
                            askVolume = (int)update.ChangedData[item].DoubleValue;

                        lvlInfo.Ask.BidAskField.Volume.SetValue(askVolume);

                    }
                }

                // The redraw is requested once per message, after all of its changed fields have
                // been applied.
                _ChartControl.ChartNeedRedraw();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }


        public override void Dispose()
        {
            base.Dispose();

            // The base disposal runs first; only after it does the control stop receiving quote
            // pushes.
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
        }


        /// <summary>
        /// Return MarketDepth BarHeight based on Product Specification
        /// </summary>
        /// <param name="area"></param>
        /// <param name="lstLevels"></param>
        /// <param name="testingMarketDepthAreaRect"></param>
        /// <returns></returns>
        protected override float Get_MarketDepthBarHeight(FormulaArea area, SortedList<int, MarketDepthAnnotationLevelInfo> lstLevels, System.Drawing.Rectangle testingMarketDepthAreaRect)
        {
            // Every bar gets the maximum height, whatever the area or the number of levels.
            return _BarMaxHeight;
        }


        public HashSet<string> QuoteSymbols()
        {
            HashSet<string> list = new HashSet<string>();
            // An empty or null Symbol yields an empty set, so no symbol is subscribed.
            if (!string.IsNullOrEmpty(Symbol)) list.Add(Symbol);
            return list;
        }


        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> list = new HashSet<string>();
            list.Add("LS_BID_PRICE_1");
            list.Add("LS_ASK_PRICE_1");
            list.Add("LS_BIDSIZE_1");
            list.Add("LS_ASKSIZE_1");
            return list;
        }


        public string QuoteFilterID()
        {
            // The class name is used as the filter ID, so each instance of this control reports
            // the same ID.
            return nameof(MarketDepthAnnotationOneLevelControl);
        }


        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            // Updates that arrive after the chart is disposed, or before its window handle exists,
            // are dropped because a redraw could not be shown yet.
            if (_ChartControl.IsDisposed || !_ChartControl.IsHandleCreated) return;

            foreach (var item in updates)
            {
                // Messages without company info, or for another symbol, are ignored.
                if ((item.CompanyInfo != null) && (item.CompanyInfo.Symbol == Symbol))
                {
                    HandleQuoteMessage(item);
                }
            }
        }
    }
}
