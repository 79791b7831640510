/*
 * Keeps a set of chart data files per company current, with one folder tree for each of daily,
 * 30-minute, 15-minute and 1-minute bars. A rebuild started by Update runs on a thread-pool
 * thread. It loads the authorized markets and companies, then for each data type rewrites or
 * extends each company's file from the historical data service. Live full-day and full-minute
 * records come in through AddFullDayRecord and AddFullMinuteRecord, wait in a queue, and are
 * applied by a dedicated thread, which also merges minute records into 15- and 30-minute bars.
 * That thread starts applying records only after the first rebuild has finished, and it shares one
 * lock with the rebuild so the two never work on the files or the shared dictionaries at the same
 * time.
 */
using Common;
using Common.Market;
using Common.SessionTradingHours;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MiveDex;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.Watchlist;
using TickerChartLive_Properties;
using ServerLogger = Common.ServerLogger;

namespace TickerChartLive.Services.ZenraNix
{
    /// <summary>
    /// Single shared instance reached through Instance; the private constructor keeps other code
    /// from creating a second copy with its own drain thread.
    /// </summary>
    public class TickerChart_ZenraNix
    {
        #region Variables
        /// <summary>
        /// These five public delegate types are the callbacks that a rebuild invokes through the
        /// main form to report status text, cancellation, an error, a progress percentage and
        /// completion.
        /// </summary>
        public delegate void CompletedProgressDelegate(string message);
        public delegate void ErrorOccuredDelegate(string errorText);
        public delegate void ProcessingProgressDelegate(int processingPercent);
        public delegate void RequestCancelledDelegate();
        public delegate void StatusChangedDelegate(string statusText);

        /// <summary>
        /// Has the same signature as UpdateData, so that Update can run it asynchronously through
        /// BeginInvoke.
        /// </summary>
        private delegate void UpdateDataDelegate(bool isFullUpdate,
            ref Form caller,
            StatusChangedDelegate statusChangedDelegate,
            RequestCancelledDelegate requestCancelledDelegate,
            ErrorOccuredDelegate errorOccuredDelegate,
            ProcessingProgressDelegate processingProgressDelegate,
            CompletedProgressDelegate completedProgressDelegate);

        private bool DoNotAllowToStopAutoUpdate = false;
        /// <summary>
        /// Set by CancelRequest from any thread and cleared at the start of each rebuild. The
        /// rebuild checks it after each company (only while a caller form has a handle) and after
        /// each data type.
        /// </summary>
        private bool RequestCancelFlag = false;
        /// <summary>
        /// Gate for the drain thread. It is false from the start of a rebuild until that rebuild's
        /// finally block runs. Because it also starts out false, no queued live record is applied
        /// before the first rebuild ends.
        /// </summary>
        private bool mIsDataUpdated = false;
        private static TickerChart_ZenraNix mInstance;
        /// <summary>
        /// Maps a symbol to its company and is replaced with the provider's map on each rebuild.
        /// GetSecurity returns null for symbols missing from it, and the live minute and day
        /// handlers skip them.
        /// </summary>
        private Dictionary<string, ZenraNixCompany> mMarketCompanyNoEtf;
        /// <summary>
        /// Holds the last 15-minute bar per symbol. The rebuild's 15MIN pass seeds it, and
        /// UpdateFullFifteenMinutes reads and overwrites it, so that a live minute record falling
        /// in the current bucket is merged into that bar instead of starting a new one.
        /// </summary>
        private Dictionary<string, clsLastHistoricalMinuteRecord> mLastHistoricalMinuteRecords;
        /// <summary>
        /// Holds the last 30-minute bar per symbol. The rebuild's 30MIN pass seeds it, and
        /// UpdateFullThirtyMinutes merges live minute records into it in the same way.
        /// </summary>
        private Dictionary<string, clsLastHistoricalMinuteRecord> mLastHistorical30MinuteRecords;
        /// <summary>
        /// Holds pending clsDataRecord items. Type "FLD" means a daily record and any other type
        /// means a minute record. Enqueue and dequeue both happen under mDataLockingObject.
        /// </summary>
        private Queue mQueue = new Queue();
        /// <summary>
        /// Held for the whole of a rebuild and for each drain pass, so rebuilding and applying live
        /// records exclude each other.
        /// </summary>
        private object mLockingObject = new object();
        /// <summary>
        /// Guards only the queue operations. Producers can therefore enqueue while a rebuild or a
        /// drain pass holds mLockingObject, instead of waiting for it.
        /// </summary>
        private object mDataLockingObject = new object();

        /// <summary>
        /// Holds one Portfolio per directory path. Each is created on first use and kept for the
        /// life of the instance.
        /// </summary>
        private Dictionary<string, Portfolio> mPortfolios;
        /// <summary>
        /// Caches files by base path, parent folder, market abbreviation and ticker. Nothing in
        /// this class clears it, so a file opened once is reused by later rebuilds and live
        /// updates.
        /// </summary>
        private Dictionary<string, Metafile> mMetafiles;
        #endregion

        /// <summary>
        /// Only raises the flag. A running rebuild stops at its next check, which comes after the
        /// company currently being written has finished.
        /// </summary>
        public void CancelRequest()
        {
            RequestCancelFlag = true;
        }
        #region Singleton Methods

        /// <summary>
        /// The first read creates the instance, and that also starts the drain thread.
        /// </summary>
        public static TickerChart_ZenraNix Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new TickerChart_ZenraNix();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// The dictionaries start empty. The drain thread starts at once, but it only sleeps until
        /// a rebuild opens the mIsDataUpdated gate.
        /// </summary>
        private TickerChart_ZenraNix()
        {
            mPortfolios = new Dictionary<string, Portfolio>();
            mMetafiles = new Dictionary<string, Metafile>();
            mMarketCompanyNoEtf = new Dictionary<string, ZenraNixCompany>();
            mLastHistoricalMinuteRecords = new Dictionary<string, clsLastHistoricalMinuteRecord>();
            mLastHistorical30MinuteRecords = new Dictionary<string, clsLastHistoricalMinuteRecord>();
            var processZenraNixDataThread = new Thread(ProcessZenraNixData);
            processZenraNixDataThread.Start();
        }
        #endregion
        #region Thread Links

        /// <summary>
        /// Polls once a second. While the gate is open, it takes mLockingObject and applies every
        /// queued record in arrival order: "FLD" records go to UpdateFullDay and all others to
        /// UpdateFullMinute. An exception during a pass is swallowed so the loop keeps running; the
        /// outer catch logs only an exception that escapes the loop itself.
        /// </summary>
        private void ProcessZenraNixData()
        {
            try
            {
                while (true)
                {
                    try
                    {
                        if (mIsDataUpdated)
                        {
                            lock (mLockingObject)
                            {
                            while (mQueue.Count > 0)
                            {
                                // The queue count is read outside the queue lock. Only this thread
                                // dequeues, so a positive count stays valid until the dequeue.
                                var item = GetFromQueue();
                                // Any type other than "FLD" counts as a minute record.
                                // AddFullMinuteRecord enqueues with "FLM".
                                if (item.Type == "FLD")
                                {
                                    UpdateFullDay(item.DataPacket);
                                }
                                else
                                {
                                    UpdateFullMinute(item.DataPacket);
                                }
                            }
                            }
                            // The sleep comes after the lock is released, so a rebuild waiting on
                            // mLockingObject can take it between passes.
                            Thread.Sleep(1000);
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Called from whichever thread delivers streamer messages. It takes only the queue lock,
        /// so it never waits for a rebuild to finish.
        /// </summary>
        private void AddToQueue(clsDataRecord newItem)
        {
            // Critical Section
            lock (mDataLockingObject)
            {
                mQueue.Enqueue(newItem);
            }
        }

        /// <summary>
        /// The caller must already have seen a positive count, because Queue.Dequeue throws
        /// InvalidOperationException on an empty queue.
        /// </summary>
        private clsDataRecord GetFromQueue()
        {
            // Critical Section
            lock (mDataLockingObject)
            {
                return (clsDataRecord)mQueue.Dequeue();
            }
        }
        #endregion

        #region Iml

        /// <summary>
        /// Returns at once, while UpdateData runs on a thread-pool thread through BeginInvoke with
        /// no completion callback and no EndInvoke. The catch covers only a failure to start that
        /// call; it sets DoNotAllowToStopAutoUpdate and logs the exception.
        /// </summary>
        public void Update(bool updateAll, Form l_Caller, StatusChangedDelegate l_StatusChangedDelegate, RequestCancelledDelegate l_RequestCancelledDelegate, ErrorOccuredDelegate l_ErrorOccuredDelegate, ProcessingProgressDelegate l_ProcessingProgressDelegate, CompletedProgressDelegate l_CompletedProgressDelegate)
        {
            try
            {
                var async = new UpdateDataDelegate(UpdateData);
                async.BeginInvoke(updateAll, ref l_Caller, l_StatusChangedDelegate, l_RequestCancelledDelegate, l_ErrorOccuredDelegate, l_ProcessingProgressDelegate, l_CompletedProgressDelegate, null, null);
            }
            catch (Exception ex)
            {
                DoNotAllowToStopAutoUpdate = true;
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs the whole rebuild under mLockingObject. It resets the cancel flag, reports status,
        /// closes the gate, clears the last-bar dictionaries and the queue, loads markets and
        /// companies, then calls WriteZenraNixData for each market and data type. It ends with the
        /// completion, cancellation or error callback.
        /// </summary>
        private void UpdateData(bool isFullUpdate, ref Form caller,
            StatusChangedDelegate statusChangedDelegate,
            RequestCancelledDelegate requestCancelledDelegate,
            ErrorOccuredDelegate errorOccuredDelegate,
            ProcessingProgressDelegate processingProgressDelegate,
            CompletedProgressDelegate completedProgressDelegate)
        {
            // Critical Section
            lock (mLockingObject)
            {
                try
                {
                    RequestCancelFlag = false;
                    // Status goes through the main form's Invoke rather than through caller, so it
                    // is marshalled to the UI thread. Caller only decides whether anything is
                    // reported. DoEvents lets the UI repaint.
                    if (caller != null && caller.IsHandleCreated)
                    {
                        TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.Invoke(statusChangedDelegate, new object[] { TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("جاري تحديث بيانات الميتستوك", 4) });
                        Application.DoEvents();
                    }

                    // DAILY comes first, and 30MIN and 15MIN come before 1MIN. The 15MIN and 30MIN
                    // passes fill the last-bar dictionaries that live aggregation reads once the
                    // gate reopens.
                    List<string> lstDataTypeToProcess = new List<string>();
                    lstDataTypeToProcess.Add("DAILY");
                    lstDataTypeToProcess.Add("30MIN");
                    lstDataTypeToProcess.Add("15MIN");
                    lstDataTypeToProcess.Add("1MIN");

                    // Records queued before this point are dropped. Records that arrive during the
                    // rebuild stay queued and are applied after the finally block reopens the
                    // gate. The last-bar dictionaries are cleared so they hold only bars written
                    // by this rebuild.
                    mIsDataUpdated = false;
                    mLastHistoricalMinuteRecords.Clear();
                    mLastHistorical30MinuteRecords.Clear();
                    mQueue.Clear();

                    // The provider does all of its market and company filtering in its
                    // constructor. Its symbol map then replaces the previous one as a whole.
                    var prop = new ZenraNixCompaniesProvider();
                    mMarketCompanyNoEtf = prop.Companies;
                    var markets = prop.Markets;
                    foreach (var market in markets)
                    {
                        var mkCompanies = prop.GetAuthorizedCompanies(market.Abrv);

                        foreach (var datatype in lstDataTypeToProcess)
                        {
                            // 1MIN is skipped for a market without one-minute data. Both 15MIN and
                            // 30MIN are skipped when the market has no fifteen-minute data. DAILY
                            // is never skipped here.
                            if ((datatype == "1MIN"
                                && !TickerChartLive.Services.Database.HistoricalDataService.Instance.HasOneMinuteData(market.Abrv))
                                || (datatype == "15MIN"
                                && !TickerChartLive.Services.Database.HistoricalDataService.Instance.HasFifteenMinutesData(market.Abrv))
                                || (datatype == "30MIN"
                                && !TickerChartLive.Services.Database.HistoricalDataService.Instance.HasFifteenMinutesData(market.Abrv)))
                                continue;

                            WriteZenraNixData(datatype, mkCompanies, isFullUpdate, caller, statusChangedDelegate, requestCancelledDelegate, processingProgressDelegate);
                            // Checked after each data type, because WriteZenraNixData may have
                            // stopped early. Returning here skips the completion callback, but the
                            // finally block still reopens the gate.
                            if (RequestCancelFlag)
                            {
                                if (caller != null)
                                {
                                    TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.Invoke(requestCancelledDelegate);
                                }
                                Application.DoEvents();
                                return;
                            }
                        }
                    }

                    // Reached only when every market and data type finished without a cancel
                    // request.
                    if (caller != null)
                    {
                        TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.Invoke(completedProgressDelegate, new object[] { TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("اكتمل تحديث بيانات الميتستوك", 3) });
                        Application.DoEvents();
                    }
                    return;
                }
                catch (Exception ex)
                {
                    // Any exception that reaches here abandons the remaining markets. It is logged
                    // and, when a caller was given, reported through the error callback.
                    ServerLogger.ServerLogger.Instance.LogError(ex);
                    if (caller != null)
                    {
                        TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.Invoke(errorOccuredDelegate, new object[] { TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("تحديث بيانات الميتستوك", 2) });
                        Application.DoEvents();
                    }
                    return;
                }
                finally
                {
                    // Reopens the gate after success, cancellation or error alike, so queued live
                    // records are applied in every case.
                    mIsDataUpdated = true;
                }
            }
        }

        /// <summary>
        /// Writes one data type for one market's companies. The 30MIN type can be turned off in
        /// settings. A status text is shown for each type, then each company gets a progress step
        /// and an UpdateSingleCompany call. An exception here is logged and ends only this data
        /// type, and UpdateData moves on.
        /// </summary>
        private void WriteZenraNixData(string dataType, List<ZenraNixCompany> companies, bool isFullUpdate, Form caller,
            StatusChangedDelegate statusChangedDelegate,
            RequestCancelledDelegate requestCancelledDelegate,
            ProcessingProgressDelegate processingProgressDelegate)
        {
            try
            {
                // The 30-minute tree is written only when the setting allows it. The other types
                // have no such switch here.
                if (dataType == "30MIN" && !TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.UpdateZenraNixData_30Minutes)
                    return;
                if (dataType == "1MIN")
                {
                    if (caller != null)
                    {
                        TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.Invoke(statusChangedDelegate, new object[] { TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("اخر ربع ساعة", 8) });
                    }
                    Application.DoEvents();
                }
                else if (dataType == "15MIN")
                {
                    if (caller != null)
                    {
                        TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.Invoke(statusChangedDelegate, new object[] { TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("الربع ساعة", 7) });
                    }
                    Application.DoEvents();
                }
                else if (dataType == "30MIN")
                {
                    if (caller != null)
                    {
                        TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.Invoke(statusChangedDelegate, new object[] { TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("نصف ساعة", 6) });
                    }
                    Application.DoEvents();
                }
                else if (dataType == "DAILY")
                {
                    if (caller != null)
                    {
                        TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.Invoke(statusChangedDelegate, new object[] { TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("اعداد يومية", 5) });
                    }
                    Application.DoEvents();
                }

                // The ticker counts only while the caller has a handle. For example, the 3rd of 8
                // companies gives 3/8 = 0.375 and reports 37, and the last company reports 100. An
                // empty list never enters the loop, so nothing is divided by zero.
                int companiesCount = companies.Count;
                int ticker = 0;
                foreach (ZenraNixCompany company in companies)
                {
                    if (caller != null && caller.IsHandleCreated)
                    {
                        ticker += 1;
                        TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.Invoke(processingProgressDelegate, new object[] { (int)((ticker / (double)companiesCount) * 100) });
                        Application.DoEvents();
                    }
                    UpdateSingleCompany(dataType, isFullUpdate, company);

                    // The cancel flag is checked here only when a caller form has a handle.
                    // Without one, cancellation is noticed only in UpdateData after the whole data
                    // type is done.
                    if (caller != null && caller.IsHandleCreated)
                    {
                        if (RequestCancelFlag)
                        {
                            TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.Invoke(requestCancelledDelegate);
                            Application.DoEvents();
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Brings one company's file for one data type up to date. It decides between a full
        /// rewrite and an incremental append, trims the file's tail, fetches bars, appends them,
        /// records the last 15- or 30-minute bar, applies splits on a full rewrite and saves.
        /// LoggedAsLocalInfoException is ignored; other failures are logged, and in both cases the
        /// company is skipped.
        /// </summary>
        private void UpdateSingleCompany(string dataType, bool isFullUpdate, ZenraNixCompany company)
        {
            try
            {
                // The subfolder name is passed to GetSecurity as the interval, and it chooses the
                // time frame for a newly created file. An unknown type falls back to DayData. The
                // base path is the configured files path followed by the data-type folder.
                string zenranixFilesPath = "DayData";
                switch (dataType)
                {
                    case "DAILY":
                        zenranixFilesPath = "DayData";
                        break;
                    case "1MIN":
                        zenranixFilesPath = "1MinuteData";
                        break;
                    case "15MIN":
                        zenranixFilesPath = "15MinuteData";
                        break;
                    case "30MIN":
                        zenranixFilesPath = "30MinuteData";
                        break;
                    default:
                        zenranixFilesPath = "DayData";
                        break;
                }
                Metafile security = GetSecurity(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.ZenraNixFilesPath + ConversionUtils.ToString(Path.DirectorySeparatorChar) + dataType + ConversionUtils.ToString(Path.DirectorySeparatorChar), company.Symbol, zenranixFilesPath);
                // If the company is unknown, the file cannot be produced, or another process has
                // the file open, the company is skipped for this run and nothing is changed.
                if (security == null
                    || FileUtils.IsFileUsedByAnotherProcess(security.File))
                {
                    return;
                }

                bool fullWrite = isFullUpdate;

                int firstRecordDate = security.FirstRecordDate;
                int lastRecordDate = security.LastRecordDate;
                // Stored first and last dates that are zero, do not parse, or are in reverse order
                // force a full rewrite from empty.
                if (!IsValidZenraNixDate(firstRecordDate)
                    || !IsValidZenraNixDate(lastRecordDate)
                    || lastRecordDate < firstRecordDate
                    || lastRecordDate == 0)
                {
                    firstRecordDate = 0;
                    lastRecordDate = 0;
                    fullWrite = true;
                }

                // The stock type is used only in the flag-file name. 30MIN has no case, so it
                // stays "30MIN".
                string stockType = dataType;
                switch (dataType)
                {
                    case "DAILY":
                        stockType = "Daily";
                        break;
                    case "1MIN":
                        stockType = "FullMin";
                        break;
                    case "15MIN":
                        stockType = "15Min";
                        break;

                }

                // A flag file named from the company id, stock type and market abbreviation, found
                // in the full-update folder, forces one full rewrite. It is deleted as soon as it
                // is found.
                string newFlagFile = FilesPaths.PATH_ZENRANIX_FULL_UPDATE_COMPANIES + ConversionUtils.ToString(Path.DirectorySeparatorChar) + string.Format("{0}_{1}_{2}.fnw", company.Id, stockType, company.MarketAbrv);
                if (File.Exists(newFlagFile))
                {
                    fullWrite = true;
                    File.Delete(newFlagFile);
                }

                try
                {
                    // A full rewrite passes -1. An incremental run passes the last stored date
                    // only when the file spans more than one date; a file holding a single date
                    // gets no delete. Errors from either delete are ignored.
                    if (fullWrite)
                    {
                        security.DeleteSecRecord(-1);
                    }
                    else if (firstRecordDate < lastRecordDate)
                    {
                        security.DeleteSecRecord(lastRecordDate);
                    }
                }
                catch (Exception)
                {

                }
                // For an incremental run, the dates are read again because the delete can change
                // them. If they are now unusable, the run switches to a full rewrite and clears
                // the file.
                if (fullWrite)
                {
                    lastRecordDate = 0;
                }
                else
                {
                    firstRecordDate = security.FirstRecordDate;
                    lastRecordDate = security.LastRecordDate;
                    if (!IsValidZenraNixDate(firstRecordDate)
                    || !IsValidZenraNixDate(lastRecordDate)
                    || lastRecordDate < firstRecordDate
                    || lastRecordDate == 0)
                    {
                        firstRecordDate = 0;
                        lastRecordDate = 0;
                        fullWrite = true;
                        security.DeleteSecRecord(-1);
                    }
                }

                // DAILY maps to Daily with interval 1. The intraday types use Intraday with
                // interval 1, 15 or 30 minutes.
                EnumIntervals intervalType = EnumIntervals.Daily;
                int intervalNumber = 1;
                switch (dataType)
                {
                    case "DAILY":
                        intervalType = EnumIntervals.Daily;
                        break; ;
                    case "1MIN":
                        intervalType = EnumIntervals.Intraday;
                        break;
                    case "15MIN":
                        intervalType = EnumIntervals.Intraday;
                        intervalNumber = 15;
                        break;
                    case "30MIN":
                        intervalType = EnumIntervals.Intraday;
                        intervalNumber = 30;
                        break;
                }

                ChartHistoricalData historicalData = null;
                // A full rewrite requests all history and keeps only the newest 30000 bars. An
                // incremental run requests from the day after the last stored date up to now.
                if (fullWrite)
                {
                    historicalData = TickerChartLive.Services.Database.HistoricalDataService.Instance.GetHistoricalData(this, company.Symbol, intervalType, intervalNumber, new PeriodInfo(EnumPeriods.All), false, MarketTradingSessionType.NameCommon);

                    historicalData = TrimZenraNixRecordsThatExceedsZenraNixLimit(historicalData);
                }
                else
                {
                    try
                    {
                        // The stored date is an integer in yyyyMMdd form. Adding one day makes the
                        // request start at midnight of the following day.
                        DateTime dt = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(lastRecordDate), "yyyyMMdd");
                        dt = dt.AddDays(1);
                        historicalData = TickerChartLive.Services.Database.HistoricalDataService.Instance.GetHistoricalData(this, company.Symbol, intervalType, intervalNumber, new PeriodInfo(EnumPeriods.FromTo, dt, DateTime.Now), false, MarketTradingSessionType.NameCommon);
                    }
                    catch (Exception ex)
                    {
                        // A parse or fetch failure logs the symbol and the stored date, then
                        // rethrows to the outer catch, which logs it again.
                        ServerLogger.ServerLogger.Instance.LogErrorMessage(String.Format("Error At Writing ZenraNix Data for Symbol : >>{0}<<, Date : >>{1}<<", company.Ticker, ConversionUtils.ToString(lastRecordDate)));
                        throw ex;
                    }
                }

                // With no data nothing is appended, and Save is not called for this company.
                if (historicalData == null)
                {
                    return;
                }

                int lastDataInd = -1;
                // A file whose time frame is "Day" gets daily quotes keyed only by date; any other
                // file gets intraday quotes with an HHmmss time as well. lastDataInd ends as the
                // index of the last bar written, or -1 when none were.
                if (security.TimeFrame == "Day")
                {
                    for (int i = 0; i <= historicalData.Dates.Length - 1; i++)
                    {
                        DateTime date = ConversionUtils.ParseOADate(historicalData.Dates[i]);
                        security.AddDailyQuote(GetZenraNixDataFormat(date), Convert.ToSingle(historicalData.Opens[i]), Convert.ToSingle(historicalData.Highs[i]), Convert.ToSingle(historicalData.Lows[i]), Convert.ToSingle(historicalData.Closes[i]), Convert.ToSingle(historicalData.Volumes[i]));
                        lastDataInd = i;
                    }
                }
                else
                {
                    for (int i = 0; i <= historicalData.Dates.Length - 1; i++)
                    {
                        DateTime date = ConversionUtils.ParseOADate(historicalData.Dates[i]);
                        security.AddIntradayQuote(GetZenraNixDataFormat(date), GetZenraNixTimeFormat(date), Convert.ToSingle(historicalData.Opens[i]), Convert.ToSingle(historicalData.Highs[i]), Convert.ToSingle(historicalData.Lows[i]), Convert.ToSingle(historicalData.Closes[i]), Convert.ToSingle(historicalData.Volumes[i]));
                        lastDataInd = i;
                    }
                }

                // Stores the newest 15-minute bar written. A live minute record in the same bucket
                // then merges into it instead of overwriting it with that minute's values.
                if (dataType == "15MIN" && lastDataInd > -1)
                {
                    if (mLastHistoricalMinuteRecords.ContainsKey(company.Symbol))
                    {
                        mLastHistoricalMinuteRecords[company.Symbol].Update(
                            historicalData.Dates[lastDataInd],
                            Convert.ToSingle(historicalData.Opens[lastDataInd]),
                            Convert.ToSingle(historicalData.Highs[lastDataInd]),
                            Convert.ToSingle(historicalData.Lows[lastDataInd]),
                            Convert.ToSingle(historicalData.Closes[lastDataInd]),
                            Convert.ToSingle(historicalData.Volumes[lastDataInd])
                            );
                    }
                    else
                    {
                        mLastHistoricalMinuteRecords.Add(company.Symbol, new clsLastHistoricalMinuteRecord(
                        historicalData.Dates[lastDataInd],
                        Convert.ToSingle(historicalData.Opens[lastDataInd]),
                        Convert.ToSingle(historicalData.Highs[lastDataInd]),
                        Convert.ToSingle(historicalData.Lows[lastDataInd]),
                        Convert.ToSingle(historicalData.Closes[lastDataInd]),
                        Convert.ToSingle(historicalData.Volumes[lastDataInd])));
                    }
                }

                // Stores the newest 30-minute bar written, for the same merging in
                // UpdateFullThirtyMinutes.
                if (dataType == "30MIN" && lastDataInd > -1)
                {
                    if (mLastHistorical30MinuteRecords.ContainsKey(company.Symbol))
                    {
                        mLastHistorical30MinuteRecords[company.Symbol].Update(
                            historicalData.Dates[lastDataInd],
                            Convert.ToSingle(historicalData.Opens[lastDataInd]),
                            Convert.ToSingle(historicalData.Highs[lastDataInd]),
                            Convert.ToSingle(historicalData.Lows[lastDataInd]),
                            Convert.ToSingle(historicalData.Closes[lastDataInd]),
                            Convert.ToSingle(historicalData.Volumes[lastDataInd])
                            );
                    }
                    else
                    {
                        mLastHistorical30MinuteRecords.Add(company.Symbol, new clsLastHistoricalMinuteRecord(
                        historicalData.Dates[lastDataInd],
                        Convert.ToSingle(historicalData.Opens[lastDataInd]),
                        Convert.ToSingle(historicalData.Highs[lastDataInd]),
                        Convert.ToSingle(historicalData.Lows[lastDataInd]),
                        Convert.ToSingle(historicalData.Closes[lastDataInd]),
                        Convert.ToSingle(historicalData.Volumes[lastDataInd])));
                    }
                }

                // Splits are applied only after a full rewrite, once every quote has been added.
                // Incremental runs skip them.
                if (fullWrite)
                {
                    var lstSplits = TickerChartLive.Services.Database.HistoricalDataService.Instance.GetCompanySplits(ConversionUtils.ToInt(company.Id)).Values;
                    foreach (SplitInfo split in lstSplits)
                    {
                        int zenraNixDate = GetZenraNixDataFormat(ConversionUtils.ParseOADate(split.SplitDate));
                        security.Split(split.Ratio, zenraNixDate);
                    }
                }

                // Passes false after a full rewrite and true after an incremental append.
                security.Save(!fullWrite);
            }
            catch (LoggedAsLocalInfoException)
            {
            }
            catch(Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Keeps only the newest 30000 entries of every series. For 45000 bars, each array is
        /// copied from index 15000 onward, 30000 elements. Shorter data is returned as is. The same
        /// object is changed and returned, and every series array must hold at least 30000 entries,
        /// or Array.Copy throws.
        /// </summary>
        private ChartHistoricalData TrimZenraNixRecordsThatExceedsZenraNixLimit(ChartHistoricalData data)
        {
            var limit = 30000;
            if (data.Dates.Length < limit)
                return data;
            double[] dates = new double[limit];
            Array.Copy(data.Dates, data.Dates.Length - limit, dates, 0, limit);
            data.Dates = dates;

            double[] opens = new double[limit];
            Array.Copy(data.Opens, data.Opens.Length - limit, opens, 0, limit);
            data.Opens = opens;

            double[] highs = new double[limit];
            Array.Copy(data.Highs, data.Highs.Length - limit, highs, 0, limit);
            data.Highs = highs;


            double[] lows = new double[limit];
            Array.Copy(data.Lows, data.Lows.Length - limit, lows, 0, limit);
            data.Lows = lows;

            double[] closes = new double[limit];
            Array.Copy(data.Closes, data.Closes.Length - limit, closes, 0, limit);
            data.Closes = closes;

            double[] volumes = new double[limit];
            Array.Copy(data.Volumes, data.Volumes.Length - limit, volumes, 0, limit);
            data.Volumes = volumes;

            double[] values = new double[limit];
            Array.Copy(data.Values, data.Values.Length - limit, values, 0, limit);
            data.Values = values;

            return data;
        }
        /// <summary>
        /// A date is valid only when it is nonzero and parses exactly as yyyyMMdd. A negative
        /// number, or one whose month digits are 13, fails the parse and returns false.
        /// </summary>
        private bool IsValidZenraNixDate(int msDate)
        {
            try
            {
                if (msDate == 0)
                    return false;
                ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(msDate), "yyyyMMdd");
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Wraps the message and queues it as "FLM", then returns at once. The drain thread applies
        /// it once the gate is open.
        /// </summary>
        public void AddFullMinuteRecord(FullDayFullMinuteStreamerMessageInfo update)
        {
            var fullDataPacket = new FullDataPacket(update);
            AddToQueue(new clsDataRecord("FLM", fullDataPacket));
        }

        /// <summary>
        /// Wraps the message and queues it as "FLD" for UpdateFullDay on the drain thread.
        /// </summary>
        public void AddFullDayRecord(FullDayFullMinuteStreamerMessageInfo update)
        {
            var fullDataPacket = new FullDataPacket(update);
            AddToQueue(new clsDataRecord("FLD", fullDataPacket));
        }

        /// <summary>
        /// Returns the cached file for this data-type folder and company, or opens or creates it.
        /// It returns null when the symbol is not in the current company map, when the company has
        /// no parent folder name, or when the file has to be created but the company has no name.
        /// The portfolio directory is created when it is missing.
        /// </summary>
        private Metafile GetSecurity(string basePath, string symbol, string interval)
        {
            ZenraNixCompany lCompany = null;
            if (!mMarketCompanyNoEtf.ContainsKey(symbol))
            {
                return null;
            }
            lCompany = mMarketCompanyNoEtf[symbol];
            // The key joins the base path, the parent folder, a separator, then the market
            // abbreviation and the ticker with no separator between them.
            string key = basePath + lCompany.ParentFolderName + Path.DirectorySeparatorChar + lCompany.MarketAbrv + lCompany.Ticker;
            if (mMetafiles.ContainsKey(key))
            {
                return mMetafiles[key];
            }

            string marketFolderName = lCompany.ParentFolderName;
            if (String.IsNullOrEmpty(marketFolderName))
            {
                return null;
            }

            string portfolioDirectory = basePath + marketFolderName;
            // Directory.CreateDirectory also creates any missing parent folders, such as the
            // data-type folder under the configured path.
            if (!Directory.Exists(portfolioDirectory))
            {
                Directory.CreateDirectory(portfolioDirectory);
            }

            Portfolio portfolio = null;
            if (mPortfolios.ContainsKey(portfolioDirectory))
            {
                portfolio = mPortfolios[portfolioDirectory];
            }
            else
            {
                portfolio = new Portfolio(portfolioDirectory);
                mPortfolios.Add(portfolioDirectory, portfolio);
            }

            Metafile security = null;
            if (portfolio.Exists(lCompany.Ticker))
            {
                security = portfolio.Security(lCompany.Ticker);
            }
            else
            {
                string secName = lCompany.Name;
                if (String.IsNullOrEmpty(secName))
                {
                    return null;
                }
                // An interval matching none of these cases leaves security null, and that null is
                // cached under the key.
                switch (interval)
                {
                    case "DayData":
                        security = portfolio.NewSecurity(lCompany.Ticker, secName, "DAILY");
                        break;
                    case "1MinuteData":
                        security = portfolio.NewSecurity(lCompany.Ticker, secName, "1 MIN");
                        break;
                    case "15MinuteData":
                        security = portfolio.NewSecurity(lCompany.Ticker, secName, "15 MIN");
                        break;
                    case "30MinuteData":
                        security = portfolio.NewSecurity(lCompany.Ticker, secName, "30 MIN");
                        break;
                }
            }
            mMetafiles.Add(key, security);
            return security;
        }

        /// <summary>
        /// Applies one live minute bar to the 1-minute file. A bar with the same date and time as
        /// the last stored bar replaces it. A later time on the same date, or a later date, is
        /// appended and saved. Older bars are ignored. The 15- and 30-minute merges and the chart
        /// refresh run in every case that passes the earlier checks.
        /// </summary>
        private void UpdateFullMinute(FullDataPacket dataPacket)
        {
            try
            {
                if (mMarketCompanyNoEtf.ContainsKey(dataPacket.CompanyInfo.Symbol))
                {
                    Metafile security = GetSecurity(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.ZenraNixFilesPath + ConversionUtils.ToString(Path.DirectorySeparatorChar) + "1MIN" + ConversionUtils.ToString(Path.DirectorySeparatorChar), dataPacket.CompanyInfo.Symbol, "1MinuteData");
                    if (security == null
                        || FileUtils.IsFileUsedByAnotherProcess(security.File))
                    {
                        return;
                    }
                    // For an index, when the global setting asks for share value, the value
                    // replaces the volume. The same figure is passed to the 15- and 30-minute
                    // merges.
                    float volumeORvalue = (float)dataPacket.Volume;
                    if (TickerChartLive.Services.Markets.MarketsInfoService.Instance.IsIndex(dataPacket.CompanyInfo.Symbol)
                        && clsChartGlobaleProperties.UseValueOfSharesInCalculatingVolume)
                        volumeORvalue = (float)dataPacket.Value;
                    int date = GetZenraNixDataFormat(ConversionUtils.ParseOADate(dataPacket.OADate));
                    int time = GetZenraNixTimeFormat(ConversionUtils.ParseOADate(dataPacket.OADate));
                    if (date == security.LastRecordDate)
                    {
                        if (time == security.LastRecordTime)
                        {
                            security.UpdateLastIntradayQuote(date, time, (float)dataPacket.Open, (float)dataPacket.High, (float)dataPacket.Low, (float)dataPacket.Close, volumeORvalue);
                        }
                        else if (time > security.LastRecordTime)
                        {
                            security.AddIntradayQuote(date, time, (float)dataPacket.Open, (float)dataPacket.High, (float)dataPacket.Low, (float)dataPacket.Close, volumeORvalue);
                            security.Save(true);
                        }
                    }
                    else if (date > security.LastRecordDate)
                    {
                        security.AddIntradayQuote(date, time, (float)dataPacket.Open, (float)dataPacket.High, (float)dataPacket.Low, (float)dataPacket.Close, volumeORvalue);
                        security.Save(true);
                    }

                    UpdateFullFifteenMinutes(dataPacket, volumeORvalue);
                    UpdateFullThirtyMinutes(dataPacket, volumeORvalue);
                    security.UpdateChart(dataPacket.CompanyInfo.Name);
                }
            }
            catch (LoggedAsLocalInfoException) { }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }


        /// <summary>
        /// Rounds the minute up to the end of its 15-minute bucket, merges the record into that
        /// symbol's last bar when it falls in the same bucket, stores the result, and writes it to
        /// the 15-minute file.
        /// </summary>
        private void UpdateFullFifteenMinutes(FullDataPacket dataPacket, float volumeORvalue)
        {
            try
            {
                Metafile security = GetSecurity(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.ZenraNixFilesPath + ConversionUtils.ToString(Path.DirectorySeparatorChar) + "15MIN" + ConversionUtils.ToString(Path.DirectorySeparatorChar), dataPacket.CompanyInfo.Symbol, "15MinuteData");
                if (security == null
                    || FileUtils.IsFileUsedByAnotherProcess(security.File))
                {
                    return;
                }

                DateTime dataDate = ConversionUtils.ParseOADate(dataPacket.OADate);
                // For 10:07:00 the remainder is 7, so 8 minutes are added and the time becomes
                // 10:15:00. For 10:15:00 the remainder is 0 and nothing changes. Each bar is
                // therefore labelled by the end of its interval.
                int minuteDiff = dataDate.Minute % 15;
                int shouldAddMinute = 0;
                if (minuteDiff != 0)
                    shouldAddMinute = 15 - minuteDiff;
                dataDate = dataDate.AddMinutes(shouldAddMinute);

                float lVolume = volumeORvalue;
                float lOpen = (float)dataPacket.Open;
                float lHight = (float)dataPacket.High;
                float lLow = (float)dataPacket.Low;
                float lClose = (float)dataPacket.Close;

                clsLastHistoricalMinuteRecord lastHistoricalMinuteRecord = null;
                // In the same bucket, the open is kept from the stored bar, the high is the larger
                // and the low the smaller of the two, the close is the new one, and the volumes
                // are added. A different bucket starts a fresh bar. Either way the stored record
                // is overwritten.
                if (mLastHistoricalMinuteRecords.ContainsKey(dataPacket.CompanyInfo.Symbol))
                {
                    lastHistoricalMinuteRecord = mLastHistoricalMinuteRecords[dataPacket.CompanyInfo.Symbol];
                    if (lastHistoricalMinuteRecord.LastDateTime == dataDate.ToOADate())
                    {
                        lVolume = volumeORvalue + lastHistoricalMinuteRecord.LastVolume;
                        lOpen = lastHistoricalMinuteRecord.LastOpen;
                        lHight = Math.Max(Convert.ToSingle(dataPacket.High), lastHistoricalMinuteRecord.LastHigh);
                        lLow = Math.Min(Convert.ToSingle(dataPacket.Low), lastHistoricalMinuteRecord.LastLow);
                    }
                    lastHistoricalMinuteRecord.Update(dataDate.ToOADate(), lOpen, lHight, lLow, lClose, lVolume);
                }
                else
                {
                    lastHistoricalMinuteRecord = new clsLastHistoricalMinuteRecord(dataDate.ToOADate(), lOpen, lHight, lLow, lClose, lVolume);
                    mLastHistoricalMinuteRecords.Add(dataPacket.CompanyInfo.Symbol, lastHistoricalMinuteRecord);
                }

                int date = GetZenraNixDataFormat(dataDate);
                int time = GetZenraNixTimeFormat(dataDate);

                // The same date and time comparison as the 1-minute file: replace on an equal
                // timestamp, append and save on a later one, ignore an older one.
                if (date == security.LastRecordDate)
                {
                    if (time == security.LastRecordTime)
                    {
                        security.UpdateLastIntradayQuote(date, time, lOpen, lHight, lLow, lClose, lVolume);
                    }
                    else if (time > security.LastRecordTime)
                    {
                        security.AddIntradayQuote(date, time, lOpen, lHight, lLow, lClose, lVolume);
                        security.Save(true);
                    }
                }
                else if (date > security.LastRecordDate)
                {
                    security.AddIntradayQuote(date, time, lOpen, lHight, lLow, lClose, lVolume);
                    security.Save(true);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same bucketing and merging as the 15-minute version, with 30-minute buckets and
        /// mLastHistorical30MinuteRecords. It does not check the company map itself; GetSecurity
        /// returns null for unknown symbols.
        /// </summary>
        private void UpdateFullThirtyMinutes(FullDataPacket dataPacket, float volumeORvalue)
        {
            try
            {
                string basePath = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.ZenraNixFilesPath + ConversionUtils.ToString(Path.DirectorySeparatorChar) + "30MIN" + ConversionUtils.ToString(Path.DirectorySeparatorChar);
                // Returning when the 30MIN folder is missing keeps GetSecurity from creating that
                // folder tree through Directory.CreateDirectory.
                if (!Directory.Exists(basePath))
                {
                    return;
                }

                Metafile security = GetSecurity(basePath, dataPacket.CompanyInfo.Symbol, "30MinuteData");
                if (security == null
                    || FileUtils.IsFileUsedByAnotherProcess(security.File))
                {
                    return;
                }

                DateTime dataDate = ConversionUtils.ParseOADate(dataPacket.OADate);
                // For 10:40:00 the remainder is 10, so 20 minutes are added and the bar becomes
                // 11:00:00. For 10:30:00 nothing changes.
                int minuteDiff = dataDate.Minute % 30;
                int shouldAddMinute = 0;
                if (minuteDiff != 0)
                    shouldAddMinute = 30 - minuteDiff;
                dataDate = dataDate.AddMinutes(shouldAddMinute);

                float lVolume = volumeORvalue;
                float lOpen = (float)dataPacket.Open;
                float lHight = (float)dataPacket.High;
                float lLow = (float)dataPacket.Low;
                float lClose = (float)dataPacket.Close;

                clsLastHistoricalMinuteRecord lastHistoricalMinuteRecord = null;
                if (mLastHistorical30MinuteRecords.ContainsKey(dataPacket.CompanyInfo.Symbol))
                {
                    lastHistoricalMinuteRecord = mLastHistorical30MinuteRecords[dataPacket.CompanyInfo.Symbol];
                    if (lastHistoricalMinuteRecord.LastDateTime == dataDate.ToOADate())
                    {
                        lVolume = volumeORvalue + lastHistoricalMinuteRecord.LastVolume;
                        lOpen = lastHistoricalMinuteRecord.LastOpen;
                        lHight = Math.Max(Convert.ToSingle(dataPacket.High), lastHistoricalMinuteRecord.LastHigh);
                        lLow = Math.Min(Convert.ToSingle(dataPacket.Low), lastHistoricalMinuteRecord.LastLow);
                    }
                    lastHistoricalMinuteRecord.Update(dataDate.ToOADate(), lOpen, lHight, lLow, lClose, lVolume);
                }
                else
                {
                    lastHistoricalMinuteRecord = new clsLastHistoricalMinuteRecord(dataDate.ToOADate(), lOpen, lHight, lLow, lClose, lVolume);
                    mLastHistorical30MinuteRecords.Add(dataPacket.CompanyInfo.Symbol, lastHistoricalMinuteRecord);
                }

                int date = GetZenraNixDataFormat(dataDate);
                int time = GetZenraNixTimeFormat(dataDate);

                if (date == security.LastRecordDate)
                {
                    if (time == security.LastRecordTime)
                    {
                        security.UpdateLastIntradayQuote(date, time, lOpen, lHight, lLow, lClose, lVolume);
                    }
                    else if (time > security.LastRecordTime)
                    {
                        security.AddIntradayQuote(date, time, lOpen, lHight, lLow, lClose, lVolume);
                        security.Save(true);
                    }
                }
                else if (date > security.LastRecordDate)
                {
                    security.AddIntradayQuote(date, time, lOpen, lHight, lLow, lClose, lVolume);
                    security.Save(true);
                }
            }
            catch (LoggedAsLocalInfoException) { }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Applies one live daily bar, keyed by date only. The same date replaces the last bar, a
        /// later date is appended and saved, and an earlier date is ignored. An index can use value
        /// instead of volume, as for minute bars.
        /// </summary>
        private void UpdateFullDay(FullDataPacket dataPacket)
        {
            try
            {
                if (mMarketCompanyNoEtf.ContainsKey(dataPacket.CompanyInfo.Symbol))
                {
                    Metafile security = GetSecurity(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.ZenraNixFilesPath + ConversionUtils.ToString(Path.DirectorySeparatorChar) + "DAILY" + ConversionUtils.ToString(Path.DirectorySeparatorChar), dataPacket.CompanyInfo.Symbol, "DayData");
                    if (security == null
                        || FileUtils.IsFileUsedByAnotherProcess(security.File))
                    {
                        return;
                    }
                    double volumeORvalue = dataPacket.Volume;
                    if (TickerChartLive.Services.Markets.MarketsInfoService.Instance.IsIndex(dataPacket.CompanyInfo.Symbol)
                        && clsChartGlobaleProperties.UseValueOfSharesInCalculatingVolume)
                        volumeORvalue = dataPacket.Value;
                    int date = GetZenraNixDataFormat(ConversionUtils.ParseOADate(dataPacket.OADate));
                    if (date == security.LastRecordDate)
                    {
                        security.UpdateLastDailyQuote(date, (float)dataPacket.Open, (float)dataPacket.High, (float)dataPacket.Low, (float)dataPacket.Close, Convert.ToSingle(volumeORvalue));
                    }
                    else if (date > security.LastRecordDate)
                    {
                        security.AddDailyQuote(date, (float)dataPacket.Open, (float)dataPacket.High, (float)dataPacket.Low, (float)dataPacket.Close, Convert.ToSingle(volumeORvalue));
                        security.Save(true);
                    }
                }
            }
            catch (LoggedAsLocalInfoException) { }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Packs the date as Year*10000 + Month*100 + Day, the yyyyMMdd integer used by the files.
        /// Comparing these integers orders dates chronologically.
        /// </summary>
        private int GetZenraNixDataFormat(DateTime inDate)
        {
            return inDate.Year * 10000 + inDate.Month * 100 + inDate.Day;
        }

        /// <summary>
        /// Packs the time as Hour*10000 + Minute*100 + Second. For example, 9:05:30 gives 90000 +
        /// 500 + 30 = 90530.
        /// </summary>
        private int GetZenraNixTimeFormat(DateTime inDate)
        {
            return inDate.Hour * 10000 + inDate.Minute * 100 + inDate.Second;
        }
        #endregion

        #region Companies

        /// <summary>
        /// Immutable company entry built by the provider. Name and Ticker are already truncated,
        /// and ParentFolderName holds the folder number.
        /// </summary>
        private class ZenraNixCompany
        {
            public string Id { get; private set; }
            public string Name { get; private set; }
            public string Ticker { get; private set; }
            public string Symbol { get; private set; }
            public string MarketAbrv { get; private set; }
            public string ParentFolderName { get; private set; }

            public ZenraNixCompany(string id, string name, string ticker, string symbol, string marketAbrv, string parentFolderName)
            {
                Id = id;
                Name = name;
                Ticker = ticker;
                Symbol = symbol;
                MarketAbrv = marketAbrv;
                ParentFolderName = parentFolderName;
            }
        }

        /// <summary>
        /// Immutable market entry. Only Abrv is read in this class, to pick the market's companies
        /// and data checks.
        /// </summary>
        private class ZenraNixMarket
        {
            public string Abrv { get; private set; }
            public string Name { get; private set; }

            public ZenraNixMarket(string abrv, string name)
            {
                Abrv = abrv;
                Name = name;
            }
        }

        /// <summary>
        /// Built fresh on each rebuild, and it does all of its loading in its constructor. It
        /// exposes the kept markets, each market's company list and a symbol-to-company map.
        /// </summary>
        private class ZenraNixCompaniesProvider
        {
            private Dictionary<string, List<ZenraNixCompany>> mMarketsCompanies;
            private Dictionary<string, ZenraNixCompany> mCompanies;
            private List<ZenraNixMarket> mMarkets;

            public ZenraNixCompaniesProvider()
            {
                mMarketsCompanies = new Dictionary<string, List<ZenraNixCompany>>();
                mCompanies = new Dictionary<string, ZenraNixCompany>();
                mMarkets = new List<ZenraNixMarket>();
                foreach (MarketRowInfo market in TickerChartLive.Services.Watchlist.WatchlistsService.Instance.GetAllMarkets())
                {
                    // A market is kept only when it is authorized for this feature and present in
                    // the flat files.
                    if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ZenraNix, market.Abrv)
                        || !TickerChartLive.Services.Database.HistoricalDataService.Instance.IsMarketExistInFlatFiles(market.Abrv))
                        continue;

                    mMarkets.Add(new ZenraNixMarket(market.Abrv, market.Name));
                    // One market abbreviation uses a fixed folder name; every other market uses
                    // its English name.
                    string marketFolderName = market.Abrv == "MARKET_ABRV" ? "MARKET_FOLDER" : market.EnglishName;

                    // Companies come sorted by company id with several categories removed. The
                    // order matters because each company's position decides its folder number.
                    List<CompanyRowInfo> companies = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetMarketCompaniesSotrtedByCompanyId(market.Abrv)
                        .IgnoreUSAUnSupportedCompanies()
                        .IgnoreSukukAndBoundsCompanies()
                        .IgnoreDerivativesCompanies()
                        .IgnoreETFCompanies()
                        .IgnoreRightsCompanies();

                    for (int i = 0; i < companies.Count; i++)
                    {
                        CompanyRowInfo companyRow = companies[i];
                        string id = companyRow.CompanyID;
                        // Names are cut to 45 characters and tickers to 14, for example a
                        // 50-character name keeps its first 45.
                        string name = companyRow.Name.Length <= 45 ? companyRow.Name : companyRow.Name.Substring(0, 45);
                        string ticker = companyRow.SymbolWithoutAbrv.Length <= 14 ? companyRow.SymbolWithoutAbrv : companyRow.SymbolWithoutAbrv.Substring(0, 14);
                        string symbol = companyRow.Symbol;
                        string marketAbrv = companyRow.Market.Abrv;
                        // Each folder holds 255 companies. Positions 0 to 254 use the plain market
                        // folder, position 255 gives 255/255 + 1 = 2 and the folder "Name 2", and
                        // position 300 also lands in folder 2.
                        int folderNumber = i / 255 + 1;
                        string parentFolderName = folderNumber != 1 ? string.Format("{0} {1}", marketFolderName, folderNumber) : marketFolderName;

                        var company = new ZenraNixCompany(id, name, ticker, symbol, marketAbrv, parentFolderName);
                        if (!mMarketsCompanies.ContainsKey(marketAbrv))
                        {
                            mMarketsCompanies.Add(marketAbrv, new List<ZenraNixCompany>());
                        }
                        mMarketsCompanies[marketAbrv].Add(company);
                        // When a symbol repeats, the symbol map keeps the first company, while
                        // every entry is still added to its market's list.
                        if (!mCompanies.ContainsKey(symbol))
                        {
                            mCompanies.Add(symbol, company);
                        }
                    }
                }
            }

            public List<ZenraNixMarket> Markets
            {
                get { return mMarkets; }
            }

            /// <summary>
            /// An unknown market abbreviation gets a new empty list, so the caller's loop simply
            /// does nothing.
            /// </summary>
            public List<ZenraNixCompany> GetAuthorizedCompanies(string marketAbrv)
            {
                if (mMarketsCompanies.ContainsKey(marketAbrv))
                {
                    return mMarketsCompanies[marketAbrv];
                }
                return new List<ZenraNixCompany>();
            }

            public Dictionary<string, ZenraNixCompany> Companies
            {
                get { return mCompanies; }
            }
        }
        #endregion
    }
}
