/*
 * Caches chart bars for one symbol at one interval and repeat, and merges live minute or day
 * updates into them. GetData loads history through PushHistoricalData when a larger size is asked
 * for or a refresh is pending, then clears the new-data flag. Live packets are buffered by their
 * "HH:mm" time until a history load succeeds. At that point AddingDataPacket merges the buffer,
 * and later packets go straight into the data and set HasNewRealTimeData. A lock on mutex guards
 * the buffer and the mode flag.
 */
using System;
using System.Collections;
using System.Threading;
using TickerChartLive.Services.CurrentMinuteDay;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.DataStreaming;

namespace TickerChartLive.Views.Dialogs.AmiBroker
{
    public class clsMemoryDatabase
    {
        /// <summary>
        /// Replaced by a new provider on each successful history load; GetData hands out whichever
        /// instance is current.
        /// </summary>
        private TickerChartLib.DataProvider.CommonDataProvider _Data;
        /// <summary>
        /// The largest row count requested so far; it starts at -1 so the first GetData always
        /// loads.
        /// </summary>
        private int _Size;
        private bool _needRefresh;
        private bool _HasNewRealTimeData;
        private String _Symbol;
        private TickerChartLive_Properties.EnumIntervals _Interval;
        private int _IntervalDay;
        private Common.Market.TradingSessionInfo _marketSessionType;
        private Object mutex = new Object();

        /// <summary>
        /// False means incoming packets are buffered in theHashDataPacket; true means they are
        /// merged directly.
        /// </summary>
        private bool IsIntervalMultiTrade = false;
        /// <summary>
        /// Last values seen from the stream, carried between messages, so a field missing from an
        /// update keeps its previous value. lastDateTime stays at construction time until a date
        /// arrives.
        /// </summary>
        private Double lastVolume = 0;
        private Double lastLow = 0;
        private Double lastHigh = 0;
        private Double lastValue = 0;
        private Double lastOpen = 0;
        private Double lastClose = 0;
        private DateTime lastDateTime = DateTime.Now;

        /// <summary>
        /// A later packet with the same "HH:mm" key replaces the earlier one.
        /// </summary>
        private Hashtable theHashDataPacket = new Hashtable();

        public int Size { get => _Size; set => _Size = value; }
        public bool NeedRefresh { get => _needRefresh; set => _needRefresh = value; }
        public bool HasNewRealTimeData { get => _HasNewRealTimeData; }
        
        
        public clsMemoryDatabase(String symbol, TickerChartLive_Properties.EnumIntervals interval, int intervalRepeat)
        {
            _Size = -1;
            try
            {
                _Symbol = symbol;
                _Interval = interval;
                _IntervalDay = intervalRepeat;
                // Market session info, used in PushRealTimeData to align minute timestamps to bar
                // boundaries.
                _marketSessionType = Services.Markets.MarketsInfoService.Instance.GetMarketByAbrv(Common.StringSearchUtil.GetMarketAbrvFromSymbol(_Symbol)).TradingSessions;
                // Starts with an empty provider, so GetData has something to return even if no
                // history ever loads.
                _Data = ChartControl4.DataProvider.ChartDataProvider.CreateDataProvider(TickerChartLib.StockRenderType.CHART_2, null);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Example: after size 500, a request for 300 reuses the data, while one for 800 reloads
        /// and raises _Size to 800; _Size never shrinks.
        /// </summary>
        public TickerChartLib.DataProvider.CommonDataProvider GetData(TickerChartLive_Properties.EnumPeriods period, int size)
        {
            try
            {
                if (_needRefresh || _Size < size)
                {
                    // Set before loading: while offline the flag stays true, so the next call
                    // tries again.
                    _needRefresh = !TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.IsConnectedToInternet;
                    PushHistoricalData(period);
                    if (_Size < size)
                    {
                        _Size = size;
                    }
                }
                // Cleared on every read, so HasNewRealTimeData means new since the last GetData.
                _HasNewRealTimeData = false;
                return _Data;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            // Null only after an exception; clsCompany.GetData turns that into an empty string.
            return null;
        }
        public void PushHistoricalData(TickerChartLive_Properties.EnumPeriods period)
        {
            try
            {
                // Clearing the buffer and turning buffering back on before the fetch keeps live
                // packets that arrive during the fetch, so they can be merged afterwards.
                lock (mutex)
                {
                    theHashDataPacket.Clear();
                    IsIntervalMultiTrade = false;
                }
                ChartHistoricalData HistoricalData = HistoricalDataService.Instance.GetHistoricalData(this, _Symbol, _Interval, _IntervalDay, new Services.ChartPeriods.PeriodInfo(period), true, Common.SessionTradingHours.MarketTradingSessionType.REGULAR);
                // With no dates, the old provider stays and buffering stays on, so packets keep
                // accumulating until a load succeeds.
                if (HistoricalData == null || HistoricalData.Dates == null || HistoricalData.Dates.Length <1)
                {
                    return;
                }
                _Data = ChartControl4.DataProvider.ChartDataProvider.CreateDataProvider(TickerChartLib.StockRenderType.CHART_2, null);

                _Data.LoadBinary(new double[][] { HistoricalData.Opens, HistoricalData.Highs, HistoricalData.Lows, HistoricalData.Closes, HistoricalData.Volumes, HistoricalData.Dates, HistoricalData.Closes });

                // A null packet ends the load: buffered packets are merged into the new data and
                // direct merging begins.
                AddingDataPacket(null, "");
            }
            catch(InvalidOperationException)
            {
                //Catchnothing
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Minute messages only reach minute-interval caches, and day messages only the others.
        /// Updates are also ignored for unknown symbols, for symbols without internet price data
        /// authorization, and for quotes-only symbols.
        /// </summary>
        public void PushRealTimeData(CurrentMinuteDayMessage message)
        {
            try
            {
                if (message.ModeType == CurrentMinuteDayMode.Minute && _Interval != TickerChartLive_Properties.EnumIntervals.Minute)
                {
                    return;
                }
                if (message.ModeType == CurrentMinuteDayMode.Day && _Interval == TickerChartLive_Properties.EnumIntervals.Minute)
                {
                    return;
                }
                Common.Market.CompanyRowInfo _Company = Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(_Symbol);
                if (_Company == null)
                {
                    return;
                }
                if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.InternetPriceData, _Company.Market.Abrv))
                {
                    return;
                }
                if (Services.Markets.MarketsInfoService.Instance.IsCompanySupportQuotesOnly(_Symbol))
                {
                    return;
                }
                foreach (CurrentMinuteDayStreamerMessageInfo CurrentInfo in message.ChangedData)
                {
                    // Returns rather than skipping, so later entries in the same message are not
                    // applied.
                    if (CurrentInfo.Completed != null && CurrentInfo.Completed.OriginalValue != null && CurrentInfo.Completed.BooleanValue)
                    {
                        return;
                    }
                    if (CurrentInfo.Volume != null && CurrentInfo.Volume.OriginalValue != null)
                    {
                        lastVolume = CurrentInfo.Volume.DoubleValue;
                    }

                    if (CurrentInfo.Low != null && CurrentInfo.Low.OriginalValue != null)
                    {
                        lastLow = CurrentInfo.Low.DoubleValue;
                    }

                    if (CurrentInfo.High != null && CurrentInfo.High.OriginalValue != null)
                    {
                        lastHigh = CurrentInfo.High.DoubleValue;
                    }

                    if (CurrentInfo.Value != null && CurrentInfo.Value.OriginalValue != null)
                    {
                        lastValue = CurrentInfo.Value.DoubleValue;
                    }

                    if (CurrentInfo.Open != null && CurrentInfo.Open.OriginalValue != null)
                    {
                        lastOpen = CurrentInfo.Open.DoubleValue;
                    }

                    if (CurrentInfo.Close != null && CurrentInfo.Close.OriginalValue != null)
                    {
                        lastClose = CurrentInfo.Close.DoubleValue;
                    }

                    // Day updates take the date only when the field is a plain date. Minute
                    // updates take a date-time and snap it to this cache's bar through
                    // CorrectDateCycle, passing _Size as text and the regular session.
                    if (message.ModeType == CurrentMinuteDayMode.Day)
                    {
                        if (CurrentInfo.DateTime != null && CurrentInfo.DateTime.Type == FieldType.Date)
                        {
                            lastDateTime = CurrentInfo.DateTime.DateValue;
                        }
                    }
                    else
                    {
                        if (CurrentInfo.DateTime != null)
                        {
                            if (CurrentInfo.DateTime.Type == FieldType.DateTime)
                            {
                                lastDateTime = CurrentInfo.DateTime.DateTimeValue;
                                lastDateTime = Common.ConversionUtils.ParseOADate(HistoricalDataService.CorrectDateCycle(Common.ConversionUtils.ToString(_Size), lastDateTime.ToOADate(), _Interval, _IntervalDay, true, _marketSessionType, Common.SessionTradingHours.MarketTradingSessionType.REGULAR));
                            }
                        }
                    }

                    Double lastDataVolume = lastVolume;
                    // For index symbols with the global setting on, the value field is used as the
                    // volume.
                    if (("True").Equals(_Company.IsIndex) && TickerChartLive_Properties.clsChartGlobaleProperties.UseValueOfSharesInCalculatingVolume)
                    {
                        lastDataVolume = lastValue;
                    }
                    TickerChartLib.DataProvider.DataPacket _DataPacket = new TickerChartLib.DataProvider.DataPacket(_Symbol, lastDateTime, lastOpen, lastHigh, lastLow, lastClose, lastDataVolume, 0, lastClose);
                    // The "HH:mm" key matters only while packets are being buffered.
                    AddingDataPacket(_DataPacket, Common.ConversionUtils.ToString(lastDateTime, "HH:mm"));
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// A null packet merges every buffered packet and switches to direct merging. Any other
        /// packet is buffered under dateTime, or, once direct merging is on, merged at once with
        /// the new-data flag set.
        /// </summary>
        private void AddingDataPacket(TickerChartLib.DataProvider.DataPacket lNewDataPacket, String dateTime)
        {
            try
            {
                // Entered inside the try, so the finally releases the lock after each early return
                // too.
                Monitor.Enter(mutex);
                if (lNewDataPacket == null)
                {
                    IsIntervalMultiTrade = true;
                    foreach (String key in theHashDataPacket.Keys)
                    {
                        if (theHashDataPacket[key] != null)
                        {
                            _Data.Merge((TickerChartLib.DataProvider.DataPacket)theHashDataPacket[key]);
                        }
                    }
                    return;
                }
                if (!IsIntervalMultiTrade)
                {
                    if (!theHashDataPacket.ContainsKey(dateTime))
                    {
                        theHashDataPacket.Add(dateTime, lNewDataPacket);
                    }
                    else
                    {
                        theHashDataPacket[dateTime] = lNewDataPacket;
                    }
                    return;
                }
                else
                {
                    _Data.Merge(lNewDataPacket);
                    _HasNewRealTimeData = true;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                Monitor.Exit(mutex);
            }
        }
    }
}
