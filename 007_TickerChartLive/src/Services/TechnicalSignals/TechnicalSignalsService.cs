/*
 * Singleton that gathers historical technical signals. For each market in the request, it loads
 * records for the requested interval and lets the request's filter mark each record's passed
 * condition. It then merges all markets, sorts by GMTTime newest first, and hands the list to the
 * callback on MainForm's thread. Loading runs on the calling thread until that hand-off.
 */
using TickerChartLive.Loaders.TechnicalSignals;
using System;
using System.Collections.Generic;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Loaders.Base;

namespace TickerChartLive.Services.TechnicalSignals
{
    public class TechnicalSignalsService
    {
        #region Fields

        private static TechnicalSignalsService instance;

        private TechnicalSignalsLoader technicalSignalsLoader;
        #endregion

        #region Properties

        public static TechnicalSignalsService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TechnicalSignalsService();
                }
                return instance;
            }
        }        
        #endregion

        #region Constructors

        private TechnicalSignalsService()
        {
            this.technicalSignalsLoader = new TechnicalSignalsLoader();
        }
        #endregion
        #region Public Methods

        public void GetTechnicalSignalsHistoricalData(TechnicalSignalsRequestInfo technicalSignalsRequestInfo, DelegateGetTechnicalSignalsRecordsCallBack callBack)
        {
            List<TechnicalSignalRecordInfo> allTechnicalSignalRecords = new List<TechnicalSignalRecordInfo>();
            foreach (string market in technicalSignalsRequestInfo.Markets)
            {
                LoaderResponse<List<TechnicalSignalRecordInfo>> loaderResponse = this.technicalSignalsLoader.GetMarketHistoricalTechnicalSignalsData(market, technicalSignalsRequestInfo.Interval);

                // A market whose load fails or returns no data is skipped. The callback still
                // fires with the other markets' records, or with an empty list.
                if (loaderResponse.IsSuccess && loaderResponse.Data != null)
                {
                    List<TechnicalSignalRecordInfo> marketTechnicalSignalRecords = loaderResponse.Data;
                    foreach (var technicalSignalRecord in marketTechnicalSignalRecords)
                    {
                        technicalSignalsRequestInfo.Filter.UpdateSignalPassedConditionValue(technicalSignalRecord);
                    }

                    allTechnicalSignalRecords.AddRange(marketTechnicalSignalRecords);
                }
            }
            // Comparing y to x reverses the order, so GMTTime values 1, 3, 2 end up as 3, 2, 1.
            // List.Sort is not stable, so records with equal times may appear in any order.
            allTechnicalSignalRecords.Sort((x, y) => y.GMTTime.CompareTo(x.GMTTime));//Sort by time descending

            // Queues the callback with the merged list as its single argument and returns without
            // waiting for it.
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { allTechnicalSignalRecords });
        }
        #endregion

        #region Callback Definition

        public delegate void DelegateGetTechnicalSignalsRecordsCallBack(List<TechnicalSignalRecordInfo> technicalSignalRecords);
        #endregion
    }
}
