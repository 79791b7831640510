/*
 * Keeps a process-wide cache of the streamer list returned by MarketsStreamersLoader.
 * RefreshMarketsStreamersData returns the cached list under a lock, fetching again at most once
 * per 30 seconds, and stops fetching once a response reports an expired session.
 * GetMarketsStreamersDataOnThisThread clears that cache state, fetches at once, and on success
 * rebuilds the live connection markets and the historical price links from the result.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.DataStreaming;
using TickerChartLive.Loaders.DataStreaming.Responses;

namespace TickerChartLive.Services.DataStreaming
{
    public class MarketsStreamersService
    {
        /// <summary>
        /// Created lazily by Instance on first access.
        /// </summary>
        private static MarketsStreamersService _instance;
        private MarketsStreamersLoader _Loader;
        /// <summary>
        /// Guards the cache fields inside RefreshMarketsStreamersData.
        /// </summary>
        private object _Lock;
        /// <summary>
        /// Copied from each non-null fetched response; while true, RefreshMarketsStreamersData
        /// returns null until GetMarketsStreamersDataOnThisThread clears it.
        /// </summary>
        private bool IsSessionExpired = false;
        /// <summary>
        /// Starts at the DateTime default, so the first refresh always finds more than 30 seconds
        /// elapsed and fetches.
        /// </summary>
        private DateTime _LastUpdateTime;
        private LoaderResponse<List<StreamerResponseBaseInfo>> _LastStreamersData;
        public static MarketsStreamersService Instance
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = new MarketsStreamersService();
                }
                return _instance;
            }
        }
        private MarketsStreamersService()
        {
            _Lock = new object();
            _Loader = new MarketsStreamersLoader();
            _LastStreamersData = null;
            _LastUpdateTime = new DateTime();
            IsSessionExpired = false;
        }
        /// <summary>
        /// Example: after a success at 10:00:00, a call at 10:00:20 returns the cached response and
        /// one at 10:00:31 fetches again. A failed fetch leaves the timestamp alone, so the next
        /// call retries at once and this call returns the previous cached response, or null if
        /// there is none.
        /// </summary>
        public LoaderResponse<List<StreamerResponseBaseInfo>> RefreshMarketsStreamersData()
        {
            lock (_Lock)
            {
                if (IsSessionExpired)
                    return null;

                TimeSpan diffTime = (DateTime.Now - _LastUpdateTime);
                if (diffTime.TotalSeconds > 30)
                {
                    LoaderResponse<List<StreamerResponseBaseInfo>> response = _Loader.GetStreamersData();
                    if (response != null)
                    {
                        IsSessionExpired = response.IsSessionExpired;
                        if (response.IsSuccess)
                        {
                            _LastUpdateTime = DateTime.Now;
                            _LastStreamersData = response;
                        }
                    }
                }
                return _LastStreamersData;
            }            
        }

        /// <summary>
        /// Resets the cache fields so the next refresh fetches again; the response fetched here is
        /// not stored in that cache.
        /// </summary>
        public LoaderResponse<List<StreamerResponseBaseInfo>> GetMarketsStreamersDataOnThisThread()
        {
            _LastStreamersData = null;
            _LastUpdateTime = new DateTime();
            IsSessionExpired = false;
            
            LoaderResponse<List<StreamerResponseBaseInfo>> response = _Loader.GetStreamersData();
            
            if (response != null && response.IsSuccess)
            {
                // Both collections are emptied before rebuilding, so markets absent from the new
                // list are not kept.
                Common.AppConfiguration.GetInstance.Links.ht_Links_HistoricalPrices.Clear();
                TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.StreamHubUpdate.LiveConnectionManager.Clear();
                foreach (StreamerResponseBaseInfo streamerInfo in response.Data)
                {
                    TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.StreamHubUpdate.LiveConnectionManager.AddMarket(streamerInfo);
                    // Only market-type entries carry a historical prices URL; when two entries
                    // share an abbreviation, the first URL is kept.
                    if (streamerInfo.Type == LoaderStreamerType.Market)
                    {
                        MarketStreamerResponseInfo _MarketStreamerInfo = (MarketStreamerResponseInfo)streamerInfo;
                        if (!Common.AppConfiguration.GetInstance.Links.ht_Links_HistoricalPrices.ContainsKey(streamerInfo.Abrv))
                        {
                            Common.AppConfiguration.GetInstance.Links.ht_Links_HistoricalPrices.Add(streamerInfo.Abrv,_MarketStreamerInfo.HistoricalPricesUrl );
                        }
                    }
                }
            }
            // Returned even when null or unsuccessful; in that case the links and connection
            // manager are left unchanged.
            return response;
        }
    }
}
