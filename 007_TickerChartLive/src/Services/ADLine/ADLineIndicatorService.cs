using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.Market;
using Common.ServerLogger;
using TickerChartLib;
using TickerChartLive.Loaders.ADLineIndicator;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.Markets;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.ADLine
{
    /// <summary>
    /// Caches breadth data per index key ("S_" sector, "G_" general) and queues charts that asked
    /// while a fetch is running.
    /// </summary>
    public class ADLineIndicatorService
    {
        #region === Constructor ===

        public ADLineIndicatorService()
        {
            _dicADLine = new Dictionary<string, List<ChartScreen>>();
            _dicADLineInfo = new Dictionary<string, ADLineIndicatorInfo>();
            _adLineLoader = new ADLineLoader();
        }

        #endregion

        #region === Variables ===

        private ADLineLoader _adLineLoader;
        /// <summary>
        /// Lazily created without locking; first access is expected on one thread.
        /// </summary>
        private static ADLineIndicatorService theInstance;

        /// <summary>
        /// Charts waiting for a fetch in progress, keyed like _dicADLineInfo; rebound once the data
        /// arrives.
        /// </summary>
        private Dictionary<string, List<ChartScreen>> _dicADLine;
        /// <summary>
        /// A key holding null means a fetch is running; a missing key means nothing is fetched or
        /// the last fetch failed.
        /// </summary>
        private Dictionary<string, ADLineIndicatorInfo> _dicADLineInfo;

        #endregion

        #region === Properties ===

        public static ADLineIndicatorService Instance
        {
            get
            {
                if (theInstance == null)
                {
                    theInstance = new ADLineIndicatorService();
                }
                return theInstance;
            }
        }

        #endregion

        #region === Public Methods ===

        #region -- Sector --

        /// <summary>
        /// Charts reuse cached data right away; a first request starts a background fetch and the
        /// chart is rebound later instead of being called back.
        /// </summary>
        public void GetADLineData_Sector(string companySymbol, EnumIntervals companyInterval, int intervalRepeat,
                                         PeriodInfo periodInfo, double[] arrRefDate, FormulaArea formulaArea,
                                         DelegatePopulateADLineData callBack, ChartScreen chartScreen)
        {
            try
            {
                string sectorIndexSymbol = MarketsInfoService.Instance.GetSectorIndexSymbol(companySymbol);
                if (string.IsNullOrEmpty(sectorIndexSymbol))
                    return;

                CompanyRowInfo sectorIndex = MarketsInfoService.Instance.GetCompanyInfo(sectorIndexSymbol);
                if (sectorIndex == null)
                    return;

                string marketAbrv = sectorIndex.Market.Abrv;
                if (string.IsNullOrEmpty(marketAbrv) || marketAbrv.Equals("Z"))
                    return;

                string dicKey = "S_" + sectorIndexSymbol;

                //Check if stored in cash.
                if (_dicADLineInfo.ContainsKey(dicKey))
                {
                    ADLineIndicatorInfo indexInfo = _dicADLineInfo[dicKey];
                    // Fetch still running: queue this chart so it is rebound when the data lands.
                    if (indexInfo == null)
                    {
                        if (_dicADLine.ContainsKey(dicKey))
                        {
                            _dicADLine[dicKey].Add(chartScreen);
                        }
                        return;
                    }

                    //General Index Symbol
                    string generalIndexSymbol = MarketsInfoService.Instance.GetGeneralIndexSymbol(companySymbol);
                    double[] arrResult = GroupData(indexInfo, companyInterval, intervalRepeat, periodInfo,
                                                   generalIndexSymbol, companySymbol, arrRefDate);

                    //call back
                    TcAppSharedMethods.MainForm.Invoke(callBack, new object[] { new double[][] { arrRefDate, arrResult }, formulaArea });
                }

                //if it is not exist in cash, go to fetch it
                else
                {
                    // The null placeholder marks the fetch as running so later requests queue
                    // instead of fetching again.
                    _dicADLineInfo.Add(dicKey, null);
                    //add this chart to the dictionary, to populate data later
                    if (_dicADLine.ContainsKey(dicKey))
                    {
                        _dicADLine[dicKey].Add(chartScreen);
                    }
                    else
                    {
                        _dicADLine.Add(dicKey, new List<ChartScreen> { chartScreen });
                    }

                    new DelegateFetchADLineData(FetchADLineSectorData).BeginInvoke(sectorIndexSymbol, marketAbrv,
                                                                                   null, null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread through BeginInvoke.
        /// </summary>
        private void FetchADLineSectorData(string sectorIndexSymbol, string abrv)
        {
            try
            {
                CompanyRowInfo sectorIndex = MarketsInfoService.Instance.GetCompanyInfo(sectorIndexSymbol);
                if (sectorIndex == null)
                    return;

                ADLineIndicatorInfo indexInfo = GetAdLineDataWithHandlingTheFailing(abrv, sectorIndex.SymbolWithoutAbrv);
                string dicKey = "S_" + sectorIndexSymbol;

                // On failure both entries are dropped so the next request fetches again; queued
                // charts are not rebound.
                if (indexInfo == null)
                {
                    _dicADLine.Remove(dicKey);
                    _dicADLineInfo.Remove(dicKey);
                    return;
                }
                // Stored before the UI pass so charts rebinding there find data in the cache.
                _dicADLineInfo[dicKey] = indexInfo;

                TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
                {
                    // Iterates a copy because a rebind can add this chart to the same list through
                    // GetADLineData_Sector.
                    foreach (ChartScreen itemChartscreen in new List<ChartScreen>(_dicADLine[dicKey]))
                    {
                        itemChartscreen.ChartControl.TickerChartControl_Data.BindADLineData();
                    }
                    _dicADLine.Remove(dicKey);
                });
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region -- General --

        /// <summary>
        /// Same flow as the sector version, keyed by the general index with a "G_" prefix.
        /// </summary>
        public void GetADLineData_General(string companySymbol, EnumIntervals companyInterval, int intervalRepeat,
                                          PeriodInfo periodInfo, double[] arrRefDate, FormulaArea formulaArea,
                                          DelegatePopulateADLineData callBack, ChartScreen chartScreen)
        {
            try
            {
                string generalIndexSymbol = MarketsInfoService.Instance.GetGeneralIndexSymbol(companySymbol);
                CompanyRowInfo generalIndex = MarketsInfoService.Instance.GetCompanyInfo(generalIndexSymbol);
                if (generalIndex == null)
                    return;

                string marketAbrv = generalIndex.Market.Abrv;
                // Unlike the sector path, an empty abbreviation is not rejected here.
                if (marketAbrv == "Z")
                    return;

                string dicKey = "G_" + generalIndexSymbol;

                //Check if stored in cash.
                if (_dicADLineInfo.ContainsKey(dicKey))
                {
                    ADLineIndicatorInfo indexInfo = _dicADLineInfo[dicKey];
                    if (indexInfo == null)
                    {
                        if (_dicADLine.ContainsKey(dicKey))
                        {
                            _dicADLine[dicKey].Add(chartScreen);
                        }
                        return;
                    }

                    string indexSymbol = generalIndexSymbol;
                    double[] arrResult = GroupData(indexInfo, companyInterval, intervalRepeat, periodInfo,
                                                   indexSymbol, companySymbol, arrRefDate);

                    //call back
                    TcAppSharedMethods.MainForm.Invoke(callBack, new object[] { new double[][] { arrRefDate, arrResult }, formulaArea });
                }

                //if it is not exist in cash, go to fetch it
                else
                {
                    _dicADLineInfo.Add(dicKey, null);
                    //add this chart to the dictionary, to populate data later
                    if (_dicADLine.ContainsKey(dicKey))
                    {
                        _dicADLine[dicKey].Add(chartScreen);
                    }
                    else
                    {
                        _dicADLine.Add(dicKey, new List<ChartScreen> { chartScreen });
                    }

                    new DelegateFetchADLineData(FetchADLineGeneralData).BeginInvoke(generalIndexSymbol, marketAbrv,
                                                                                    null, null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void FetchADLineGeneralData(string generalIndexSymbol, string abrv)
        {
            try
            {
                CompanyRowInfo generalIndex = MarketsInfoService.Instance.GetCompanyInfo(generalIndexSymbol);
                if (generalIndex == null)
                    return;

                ADLineIndicatorInfo indexInfo = GetAdLineDataWithHandlingTheFailing(abrv,
                                                                                    generalIndex
                                                                                        .SymbolWithoutAbrv);
                string dicKey = "G_" + generalIndexSymbol;

                if (indexInfo == null)
                {
                    _dicADLine.Remove(dicKey);
                    _dicADLineInfo.Remove(dicKey);
                    return;
                }
                _dicADLineInfo[dicKey] = indexInfo;

                TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
                {
                    foreach (ChartScreen itemChartscreen in new List<ChartScreen>(_dicADLine[dicKey]))
                    {
                        itemChartscreen.ChartControl.TickerChartControl_Data.BindADLineData();
                    }
                    _dicADLine.Remove(dicKey);
                });
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Up to 5 tries, waiting 2, 3, 4, 5 and 6 seconds after each failure (also after the
        /// last); an expired session stops at once.
        /// </summary>
        private ADLineIndicatorInfo GetAdLineDataWithHandlingTheFailing(string marketSymbol, string indexSymbol)
        {
            const int numberOfTries = 5;
            for (int i = 0; i < numberOfTries; i++)
            {
                var response = _adLineLoader.GetAdLineData(marketSymbol, indexSymbol);
                if (response.IsSessionExpired)
                    return null;

                if (response.IsSuccess)
                    return response.Data;

                Thread.Sleep((i + 2) * 1000);
            }
            return null;
        }

        /// <summary>
        /// Null checks are kept although the constructor always sets both dictionaries.
        /// </summary>
        public void ClearCachedDataForADLineIndicator()
        {
            if (_dicADLineInfo != null)
                _dicADLineInfo.Clear();

            if (_dicADLine != null)
                _dicADLine.Clear();
        }

        public delegate void DelegatePopulateADLineData(double[][] arrRefDate, FormulaArea formulaArea);

        private delegate void DelegateFetchADLineData(string generalIndexSymbol, string abrv);

        #endregion

        #region === Private Methods ===

        /// <summary>
        /// Builds a running advance minus decline total over index records inside the chart's date
        /// range, then maps it to the chart's periods by record id; slots with no match are NaN.
        /// </summary>
        private double[] GroupData(ADLineIndicatorInfo indexData, EnumIntervals companyInterval, int intervalRepeat,
                                   PeriodInfo periodInfo, string generalIndexSymbol, string companySymbol,
                                   double[] arrRefDate)
        {
            try
            {
                // Tick charts have no period grouping, so no line is produced.
                if (companyInterval == EnumIntervals.Tick)
                    return null;

                List<double> dates = new List<double>();
                List<double> aggregatedValues = new List<double>();

                var dicDataByRecordId = new Dictionary<int, double>();

                // Range starts at the first period of the general index history and ends at the
                // company's last date.
                double firstTradingDate = GetFirstTradingDate(companyInterval, intervalRepeat, periodInfo,
                                                              generalIndexSymbol);
                double lastTradingDate = GetLastTradingDate(companyInterval, intervalRepeat, periodInfo, companySymbol);

                for (int i = 0; i < indexData.Date.Count; i++)
                {
                    if (indexData.Date[i] < firstTradingDate || indexData.Date[i] > lastTradingDate)
                    {
                        continue;
                    }
                    // Index of the previous total; -1 for the first record in range.
                    int index = dates.Count - 1;
                    dates.Add(indexData.Date[i]);
    
                    if (index < 0)
                    {
                        // The line starts from the first Advance value, not from Advance minus
                        // Decline.
                        aggregatedValues.Add(indexData.Advance[i]);
                    }
                    else if (Double.IsNaN(aggregatedValues[index]))
                    {
                        // A NaN total restarts the line from the current Advance instead of
                        // carrying NaN on.
                        aggregatedValues.Add(indexData.Advance[i]);
                    }
                    else
                    {
                        // Example: previous 100, advance 30, decline 12 gives 118.
                        aggregatedValues.Add(aggregatedValues[index] + (indexData.Advance[i] - indexData.Decline[i]));
                    }
                    index += 1;
                    int recordId = GetRecordID(indexData.Date[i], companyInterval);
                    // When several records fall in one period, the last total in that period wins.
                    if (dicDataByRecordId.ContainsKey(recordId))
                        dicDataByRecordId[recordId] = aggregatedValues[index];
                    else
                        dicDataByRecordId.Add(recordId, aggregatedValues[index]);
                }

                //return result
                double[] result = new double[arrRefDate.Length];
                for (int j = 0; j < arrRefDate.Length; j++)
                {
                    int recordId = GetRecordID(arrRefDate[j], companyInterval);

                    result[j] = Double.NaN;
                    if (dicDataByRecordId.ContainsKey(recordId))
                        result[j] = dicDataByRecordId[recordId];
                }
                return result;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            // Reached only after an exception; empty array, unlike the null returned for ticks.
            return new double[0];
        }

        /// <summary>
        /// Returns the start of the period holding the first history date; MaxValue when there is
        /// no history, which leaves the range empty for Day and Week.
        /// </summary>
        private double GetFirstTradingDate(EnumIntervals companyInterval, int intervalRepeat, PeriodInfo periodInfo,
                                           string generalIndexSymbol)
        {
            ChartHistoricalData histData = HistoricalDataService.Instance.GetHistoricalData(this, generalIndexSymbol,
                                                                                            companyInterval,
                                                                                            intervalRepeat, periodInfo, false);

            double dDateRaw = double.MaxValue;
            if (histData != null && histData.Dates != null && histData.Dates.Length > 0)
                dDateRaw = histData.Dates[0];

            double dDate = double.MaxValue;

            switch (companyInterval)
            {
                case EnumIntervals.Day:
                    dDate = dDateRaw;
                    break;
                case EnumIntervals.Week:
                    // Rounds down to a multiple of 7 days, matching the Week record id in
                    // GetRecordID.
                    dDate = (int)(dDateRaw / 7) * 7; //it could be 1, 2, 3, 4, 5, 6, 0
                    break;
                case EnumIntervals.Month:
                    {
                        DateTime dtCurrent = ConversionUtils.ParseOADate(dDateRaw);
                        var d = new DateTime(dtCurrent.Year, dtCurrent.Month, 1);
                        dDate = d.ToOADate();
                    }
                    break;
                case EnumIntervals.Quarter:
                    {
                        DateTime dtCurrent = ConversionUtils.ParseOADate(dDateRaw);
                        // Quarter's first month: month 5 gives ceil(5/3)=2, then 2*3-2=4 (April).
                        var nMonth = (int)Math.Ceiling(dtCurrent.Month / 3f);
                        nMonth = nMonth * 3 - 2;
                        var d = new DateTime(dtCurrent.Year, nMonth, 1);
                        dDate = d.ToOADate();
                    }
                    break;
                case EnumIntervals.Year:
                    {
                        DateTime dtCurrent = ConversionUtils.ParseOADate(dDateRaw);
                        var d = new DateTime(dtCurrent.Year, 1, 1);
                        dDate = d.ToOADate();
                    }
                    break;
            }
            return dDate;
        }

        /// <summary>
        /// MinValue when there is no history, so no index record passes the upper bound.
        /// </summary>
        private double GetLastTradingDate(EnumIntervals companyInterval, int intervalRepeat, PeriodInfo periodInfo,
                                          string symbol)
        {
            double dDateRaw = Double.MinValue;
            try
            {
                ChartHistoricalData histData = HistoricalDataService.Instance.GetHistoricalData(this, symbol,
                                                                                                companyInterval,
                                                                                                intervalRepeat,
                                                                                                periodInfo, false);
                if (histData != null && histData.Dates != null && histData.Dates.Length > 0)
                    dDateRaw = histData.Dates[histData.Dates.Length - 1];

                return dDateRaw;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return dDateRaw;
        }

        /// <summary>
        /// Period key: the day number for Day, days/7 for Week, year*100+month for Month, the
        /// quarter's first month for Quarter (e.g. 202404), the year for Year.
        /// </summary>
        private int GetRecordID(double dDate, EnumIntervals companyInterval)
        {
            int recordId = (int)dDate;
            // Parsed before the switch, so an unparsable date throws even for Day and Week.
            DateTime dtCurrent = ConversionUtils.ParseOADate(dDate);
            switch (companyInterval)
            {
                case EnumIntervals.Day:
                    recordId = (int)dDate;
                    break;
                case EnumIntervals.Week:
                    recordId = (int)(dDate / 7); //it could be 1, 2, 3, 4, 5, 6, 0
                    break;
                case EnumIntervals.Month:
                    {
                        recordId = dtCurrent.Year * 100 + dtCurrent.Month;
                        break;
                    }
                case EnumIntervals.Quarter:
                    {
                        var nMonth = (int)Math.Ceiling(dtCurrent.Month / 3f);
                        nMonth = nMonth * 3 - 2;
                        recordId = dtCurrent.Year * 100 + nMonth;
                        break;
                    }
                case EnumIntervals.Year:
                    {
                        recordId = dtCurrent.Year;
                        break;
                    }
            }
            return recordId;
        }
        #endregion
    }
}
