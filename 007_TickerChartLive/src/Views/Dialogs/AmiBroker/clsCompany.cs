/*
 * Serves one symbol's OHLCV history as text rows and passes live updates to per-interval caches. A
 * table of clsMemoryDatabase objects keyed "1", "D", "W" and "M" is built and loaded on the first
 * GetData call. Until then, PushRealTimeData and the flag properties see an empty table, so they
 * do nothing or return false. GetData maps the request to a key and a bar size, reads that cache,
 * and formats its tail as "date,open,high,low,close,volume" rows joined by "$".
 */
using System;
using System.Collections;

namespace TickerChartLive.Views.Dialogs.AmiBroker
{
    public class clsCompany
    {
        /// <summary>
        /// Keys are the strings MapInterval returns plus "W"; values are clsMemoryDatabase
        /// instances, added once on the first GetData call.
        /// </summary>
        private Hashtable _hashIntervals;
        private String _company;
        /// <summary>
        /// Static, so the one-time LogAction in GetData fires once for all instances in the
        /// process, not once per symbol.
        /// </summary>
        private static bool isTraced = false;

        public string Symbol 
        {
            get
            {
                return _company;
            }
        }

        /// <summary>
        /// Get is true if any cache needs a refresh, and false for an empty table. Set only reaches
        /// the "1", "D" and "M" entries, and only those already present.
        /// </summary>
        public bool NeedRefresh
        {
            get
            {
                bool result = false;
                foreach (string key in _hashIntervals.Keys)
                {
                    result = result || ((clsMemoryDatabase)_hashIntervals[key]).NeedRefresh;
                }
                return result;
            }

            set
            {
                if (_hashIntervals.Contains("1"))
                {
                    ((clsMemoryDatabase)_hashIntervals["1"]).NeedRefresh = value;
                }
                if (_hashIntervals.Contains("D"))
                {
                    ((clsMemoryDatabase)_hashIntervals["D"]).NeedRefresh = value;
                }
                if (_hashIntervals.Contains("M"))
                {
                    ((clsMemoryDatabase)_hashIntervals["M"]).NeedRefresh = value;
                }
            }
        }

        /// <summary>
        /// True when any cache has merged a live packet since its last GetData; false before the
        /// table is filled.
        /// </summary>
        public bool HasNewRealTimeData
        {
            get
            {
                bool result = false;
                foreach (string key in _hashIntervals.Keys)
                {
                    result = result || ((clsMemoryDatabase)_hashIntervals[key]).HasNewRealTimeData;
                }
                return result;
            }
        }

        public clsCompany(string sSymbol)
        {
            try
            {
                _hashIntervals = new Hashtable();
                _company = sSymbol;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// "D" or "1440" give "1", "W" or "10080" give "D", and "M" gives "M". Any other value,
        /// null included, gives "1".
        /// </summary>
        public string MapInterval(String sInterval)
        {
            try
            {
                if ((sInterval == "D") || (sInterval == "1440"))
                {
                    return "1";
                }
                else
                {
                    if ((sInterval == "W") || (sInterval == "10080"))
                    {
                        return "D";
                    }
                    else if (sInterval == "M")
                    {
                        return "M";
                    }
                    else
                    {
                        return "1";
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return "1";
        }

        /// <summary>
        /// Scales the requested row count to a bar size, then picks the first period whose
        /// threshold exceeds it. For "1" the count is divided by 175, and anything above 132
        /// becomes 131. For "D" it is divided by 175 and multiplied by 15, and anything above 600
        /// becomes 599. "M" uses the count as is. Example: "1" with 1000 gives 5, so Minute05; "D"
        /// with 1000 gives 85, so Hour1; "M" with 500 gives Day1.
        /// </summary>
        private TickerChartLive_Properties.EnumPeriods MapPeriod(String Interval, Int32 iSize)
        {
            try
            {
                if (Interval == "1")
                {
                    iSize = (int)(iSize / 175d);
                    int max = (int)(23100d / 175d);
                    if (iSize > max)
                        iSize = max - 1;
                }
                if (Interval == "D")
                {
                    iSize = (int)(iSize / 175d * 15d);
                    int max = 600;
                    if (iSize > max)
                        iSize = max - 1;
                }
                // The thresholds ascend, so the first match wins; zero and negative sizes give
                // Minute01.
                if (iSize < 2)
                {
                    return TickerChartLive_Properties.EnumPeriods.Minute01;
                }
                else if (iSize < 3)
                {
                    return TickerChartLive_Properties.EnumPeriods.Minute02;
                }
                else if (iSize < 5)
                {
                    return TickerChartLive_Properties.EnumPeriods.Minute03;
                }
                else if (iSize < 10)
                {
                    return TickerChartLive_Properties.EnumPeriods.Minute05;
                }
                else if (iSize < 22)
                {
                    return TickerChartLive_Properties.EnumPeriods.Minute15;
                }
                else if (iSize < 44)
                {
                    return TickerChartLive_Properties.EnumPeriods.Minute30;
                }
                else if (iSize < 66)
                {
                    return TickerChartLive_Properties.EnumPeriods.Minute45;
                }
                else if (iSize < 132)
                {
                    return TickerChartLive_Properties.EnumPeriods.Hour1;
                }
                else if (iSize < 200)
                {
                    return TickerChartLive_Properties.EnumPeriods.Hour2;
                }
                else if (iSize < 400)
                {
                    return TickerChartLive_Properties.EnumPeriods.Hour4;
                }
                else if (iSize < 600)
                {
                    return TickerChartLive_Properties.EnumPeriods.Day1;
                }
                else if (iSize < 1000)
                {
                    return TickerChartLive_Properties.EnumPeriods.Week1;
                }
                else if (iSize < 1200)
                {
                    return TickerChartLive_Properties.EnumPeriods.Week2;
                }
                else
                {
                    return TickerChartLive_Properties.EnumPeriods.Week4;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return TickerChartLive_Properties.EnumPeriods.Week4;
        }
        #region "Common"

        /// <summary>
        /// Returns up to iSize rows for the mapped interval. The result is an empty string when
        /// there is no data, when one row or fewer would result, or after an exception. Unless some
        /// cache still needs a refresh, only rows dated on or after lastValidOADate are kept.
        /// </summary>
        public string GetData(string sInterval, int iSize, double lastValidOADate)
        {
            string ReturnValue;
            try
            {
                if (!isTraced)
                {
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.BackupSend,"","");
                } 
                // Set after the check, so the trace happens only on the very first call.
                isTraced = true;
                string tempInterval = MapInterval(sInterval);
                TickerChartLive_Properties.EnumPeriods Period = MapPeriod(tempInterval, iSize);
                // The first call builds all four caches and loads each with this call's period and
                // size. Later calls reuse them and reload only when a larger size is asked for or
                // a refresh is pending.
                if (_hashIntervals.Keys.Count == 0)
                {
                    _hashIntervals.Add("1", new clsMemoryDatabase(_company, TickerChartLive_Properties.EnumIntervals.Minute, 1));
                    _hashIntervals.Add("D", new clsMemoryDatabase(_company, TickerChartLive_Properties.EnumIntervals.Minute, 15));
                    _hashIntervals.Add("W", new clsMemoryDatabase(_company, TickerChartLive_Properties.EnumIntervals.Minute, 30));
                    _hashIntervals.Add("M", new clsMemoryDatabase(_company, TickerChartLive_Properties.EnumIntervals.Day, 1));
                    ((clsMemoryDatabase)_hashIntervals["1"]).GetData(Period, iSize);
                    ((clsMemoryDatabase)_hashIntervals["D"]).GetData(Period, iSize);
                    ((clsMemoryDatabase)_hashIntervals["W"]).GetData(Period, iSize);
                    ((clsMemoryDatabase)_hashIntervals["M"]).GetData(Period, iSize);
                }

                // Reloads if this cache needs it and clears its new-data flag. A null means the
                // cache hit an exception.
                TickerChartLib.DataProvider.CommonDataProvider Data = ((clsMemoryDatabase)_hashIntervals[tempInterval]).GetData(Period, iSize);

                if (Data == null)
                {
                    return "";
                }
                // Uses the same repeat numbers the caches for each key were built with, but with a
                // day or month base.
                var _D = new TickerChartLib.DataCycle();
                switch ((tempInterval))
                {
                    case ("1"):
                        _D.CycleBase = TickerChartLib.DataCycleBase.DAY;
                        _D.Repeat = 1;
                        break;
                    case ("D"):
                        _D.CycleBase = TickerChartLib.DataCycleBase.DAY;
                        _D.Repeat = 15;
                        break;
                    case ("W"):
                        _D.CycleBase = TickerChartLib.DataCycleBase.DAY;
                        _D.Repeat = 30;
                        break;
                    case ("M"):
                        _D.CycleBase = TickerChartLib.DataCycleBase.MONTH;
                        _D.Repeat = 1;
                        break;
                    default:
                        _D.CycleBase = TickerChartLib.DataCycleBase.DAY;
                        _D.Repeat = 1;
                        break;
                }
                Data.DataCycle = _D;
                // Example: 500 stored rows and iSize 100 give dataLength 99 and startindex 400, so
                // rows 400 to 499, which is 100 rows. If iSize is at least the row count,
                // startindex is 0 and every row is read. An iSize of 1 or less ends here.
                int dataLength = Math.Min(iSize, Data["Dates"].Length);
                dataLength = dataLength - 1;
                if (dataLength < 1)
                {
                    return "";
                }
                else
                {
                    System.Collections.Generic.List<string> datalist = new System.Collections.Generic.List<string>();

                    int startindex = Data["Dates"].Length - dataLength - 1;
                    if (startindex < 0)
                    {
                        startindex = 0;
                    }
                    // Read after the GetData above, which sets each touched cache's flag to the
                    // negation of the internet-connected check. While any cache is flagged, the
                    // date filter is skipped.
                    bool isAllData = NeedRefresh;

                    for (int i = startindex; i <= Data["Dates"].Length - 1; i++)
                    {
                        double currentDate = 0;
                        // Each stored date is shifted back by a fixed offset per key before
                        // filtering and output. "M" dates are used unchanged, and unknown keys get
                        // the "1" offset.
                        switch (tempInterval)
                        {
                            case ("1"):
                                currentDate = (Data["Dates"])[i] - 0.0006944444444444445d;
                                break;
                            case ("D"):
                                currentDate = (Data["Dates"])[i] - 0.010416666666666666d;
                                break;
                            case ("W"):
                                currentDate = (Data["Dates"])[i] - 0.020833333333333332d;
                                break;
                            case ("M"):
                                currentDate = (Data["Dates"])[i];
                                break;
                            default:
                                currentDate = (Data["Dates"])[i] - 0.0006944444444444445d;
                                break;
                        }
                        // Compares the shifted date, before its seconds are cut, with
                        // lastValidOADate.
                        if (isAllData || Common.ConversionUtils.ParseOADate(currentDate) >= Common.ConversionUtils.ParseOADate(lastValidOADate))
                        {
                            System.DateTime currentOnlyDate = Common.ConversionUtils.ParseOADate(currentDate);
                            // Drops seconds and milliseconds so each emitted date falls on a whole
                            // minute.
                            System.DateTime CorrectCurrentOnlyDate = new System.DateTime(currentOnlyDate.Year, currentOnlyDate.Month, currentOnlyDate.Day, currentOnlyDate.Hour, currentOnlyDate.Minute, 0, 0);
                            currentDate = CorrectCurrentOnlyDate.ToOADate();

                            datalist.Add(Common.ConversionUtils.ToString(currentDate) + "," + Common.ConversionUtils.ToString((Data["Opens"])[i]) + "," + Common.ConversionUtils.ToString((Data["Highs"])[i]) + "," + Common.ConversionUtils.ToString((Data["Lows"])[i]) + "," + Common.ConversionUtils.ToString((Data["Closes"])[i]) + "," + Common.ConversionUtils.ToString((Data["Volumes"])[i]));
                        }
                    }
                    // If the filter removed every row, joining the empty list yields an empty
                    // string.
                    ReturnValue = System.String.Join("$", datalist.ToArray());

                    return ReturnValue;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return "";
        }
        #endregion

        /// <summary>
        /// Each cache decides whether the message fits its interval; before the first GetData the
        /// table is empty and the message is dropped.
        /// </summary>
        public void PushRealTimeData(TickerChartLive.Services.CurrentMinuteDay.CurrentMinuteDayMessage message)
        {
            try
            {
                // The keys are copied into a new list first, so a change to the table during the
                // loop does not break the enumeration.
                foreach (String tempInterval in new ArrayList(_hashIntervals.Keys))
                {
                    ((clsMemoryDatabase)_hashIntervals[tempInterval]).PushRealTimeData(message);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
    }
}
