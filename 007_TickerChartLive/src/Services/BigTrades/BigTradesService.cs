/*
 * Gathers historical big-trade records for several markets through BigTradesLoader, merges them
 * newest first and hands the list to a callback on the main form's UI thread.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.Market;
using Common.ServerLogger;
using Newtonsoft.Json;
using TickerChartLive.Loaders.BigTrades;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;

namespace TickerChartLive.Services.BigTrades
{
    public class BigTradesService
    {
        private static BigTradesService _Instance;
        public static BigTradesService Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new BigTradesService();
                return _Instance;
            }
        }

        BigTradesLoader _SharesStoreLoader;

        private BigTradesService()
        {
            _SharesStoreLoader = new BigTradesLoader();
        }

        public delegate void DelegateGetMarketHistoricalBigTradesCallBack(List<BigTradeRecordInfo> historicalRecords);
        /// <summary>
        /// Markets are loaded one after another on the calling thread; a market whose response
        /// isn't successful adds no records.
        /// </summary>
        public void GeHistoricalBigTradesData(List<string> markets, DelegateGetMarketHistoricalBigTradesCallBack callBack)
        {
            List<BigTradeRecordInfo> allHistoricalRecords = new List<BigTradeRecordInfo>();
            foreach (string marketSymbol in markets)
            {
                var resp = _SharesStoreLoader.GetMarketHistoricalBigTradesData(marketSymbol);
                if (resp.IsSuccess)
                    allHistoricalRecords.AddRange(resp.Data);
            }
            // Comparing y to x sorts in descending DateTime order, so the latest trade comes
            // first.
            allHistoricalRecords.Sort(delegate (BigTradeRecordInfo x, BigTradeRecordInfo y)
            {
                return y.DateTime.CompareTo(x.DateTime);
            });

            // BeginInvoke queues the callback on the UI thread and returns without waiting for it.
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { allHistoricalRecords });
        }
    }

}
