/*
 * Brings locally stored flat-file price data up to date from an HTTP historical-prices service,
 * one market at a time. LoadHistoricalDataLive walks the markets returned by the FlatFilesManager.
 * For each one, BuildUrl turns the market's last stored dates into request parameters, and the
 * reply goes to ProcessLiveData, which slices the tagged text into sections and writes them
 * through the same manager. The result of that slicing decides whether to retry, ask again, stop,
 * or report that new flat files are needed. When any market brought new data,
 * FixCorruptedDataFiles refetches files listed in the marked-as-corrupted folder and ZenraNix data
 * may be refreshed. Every method polls IsCancelled between steps, so setting it from elsewhere
 * stops the work at the next check.
 */
using Common;
using Common.Market;
using Common.ServerLogger;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.Database.FlatFiles;
using static TickerChartLive.Services.Database.FlatFiles.FlatFilesUtils;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.ZenraNix;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Database 
{
    /// <summary>
    /// Every read and write of stored data goes through the FlatFilesManager given at construction.
    /// Nothing here resets the cancel flag, so it stays true until a caller sets it back.
    /// </summary>
    public class LiveDataUpdater 
    {
        #region Private Fields ............................................................

        /// <summary>
        /// Backing field for IsCancelled. Once it is true, each method returns at its next check
        /// without finishing its current market or file.
        /// </summary>
        private bool isCancelled;
        private FlatFilesManager _flatFilesManager;

        #endregion Private Fields .........................................................

        #region Properties ................................................................
        
        /// <summary>
        /// Setting this to true also makes LoadHistoricalDataLive skip all of its finally-block
        /// work, including hiding the status-bar message.
        /// </summary>
        public bool IsCancelled 
        {
            get { return isCancelled; }
            set { isCancelled = value; }
        }

        #endregion Properties .............................................................

        #region Constructors ..............................................................

        /// <summary>
        /// The manager supplies the stored max dates and receives the inserted scripts, live data
        /// and rewritten quote files.
        /// </summary>
        public LiveDataUpdater(FlatFilesManager flatFilesManager)
        {
            _flatFilesManager = flatFilesManager;
        }

        #endregion Constructors ...........................................................

        #region Enums ......................................................................

        /// <summary>
        /// Outcome of ProcessLiveData for one reply. The switch in LoadHistoricalDataLive maps each
        /// value to a retry, a stop or an error result.
        /// </summary>
        public enum ProcessLiveDataResult {
            InvalidMessage = 0,
            CorruptedFile,
            DoneWithNewData ,
            ErrorOccured,
            NeedMoreData,
            NeedNewFlatFiles,
            Cancelled
        }

        #endregion Enums ...................................................................

        #region Public Methods ............................................................
        
       
        /// <summary>
        /// Runs one update pass over all markets on the calling thread. It blocks on synchronous
        /// requests and on 3-second Thread.Sleep waits, so running it on the UI thread would freeze
        /// the form. The out value stays None on success or cancellation. It becomes
        /// NewFlatFilesNeeded when a stored date is unusable or the server asks for it. When
        /// isSilent is false and a market runs out of retries, it becomes
        /// CorruptedDataWithReachingMaximumTrails and an exception is thrown. When isSilent is
        /// true, that market is simply passed over.
        /// </summary>
        public void LoadHistoricalDataLive(bool isSilent, out FetchHistoricalDataErrorResult historicalDataErrorResult) 
        {
            // Assigned first so every early return leaves a defined value, which the finally block
            // then reads.
            historicalDataErrorResult = FetchHistoricalDataErrorResult.None;
            try 
            {
                // Invoke runs the delegate on the main form's thread and waits for it, because the
                // status bar is a WinForms control.
                TcAppSharedMethods.MainForm.Invoke((MethodInvoker)delegate 
                {
                    TcAppSharedMethods.MainForm_StatusBar.ShowHistoricalDataState(
                        TcTextTranslation.ArabizingFormText("جاري التحديث",308)
                    );
                });

                if (IsCancelled) 
                {
                    return;
                }

       
                // Set once any market returns DoneWithNewData. It gates both the corrupted-file
                // repair and the ZenraNix update after the loop.
                bool hasNewData = false;
                // Set on an InvalidMessage reply. It ends the loop over markets without recording
                // an error result.
                bool hasInvalidData = false; 
                // load data for all markets
                foreach (var flatFilesMarket in _flatFilesManager.GetMarketsFlatFiles()) 
                {
                    if (IsCancelled) 
                    {
                        return;
                    }

                    string abrev = flatFilesMarket.Abrv;
                    
                    // Counts failed attempts for the current market. Results that reset it to 0
                    // keep the loop going, so a server that keeps answering NeedMoreData keeps
                    // this market looping with no cap of its own.
                    int requestTrial = 0;
                    // Read only after ProcessLiveData has assigned it.
                    ProcessLiveDataResult processedRequestResult = ProcessLiveDataResult.InvalidMessage;
                   
                    // request a maximum of 3 trials to get http historical prices data for the market
                    while (requestTrial < 3) 
                    {
                        if (IsCancelled) 
                        {
                            return;
                        }

                        bool hasCorruptedDate = false;
                        // A fresh list for each attempt keeps parameters from piling up across
                        // retries, since BuildUrl only appends.
                        List<clsHttpRequestParamsInfo> paramsLst = new List<clsHttpRequestParamsInfo>();
                        string baseUrl = this.BuildUrl(flatFilesMarket, paramsLst, out hasCorruptedDate);
                  

                        if (IsCancelled) 
                        {
                            return;
                        }

                        // A stored max date that cannot be read or falls in year 9999 sends no
                        // request. It aborts the whole pass, so later markets are not updated
                        // either.
                        if (hasCorruptedDate)
                        {
                            ServerLogger.Instance.LogAction(ServerLogMessageType.need_new_flat_files, "", "");
                            historicalDataErrorResult = FetchHistoricalDataErrorResult.NewFlatFilesNeeded;
                            return;
                        }

                        // The request carries the parameters BuildUrl collected and goes to the
                        // per-market base URL it returned.
                        HttpDataRequest _httpRequest = new HttpDataRequest();
                        _httpRequest.BaseURL = baseUrl;
                        _httpRequest.Params = paramsLst;
                        string response = _httpRequest.Send();
                        

                        if (IsCancelled) 
                        {
                            return;
                        }

                        // A null or empty reply counts as a failed attempt. Three in a row give
                        // requestTrial 3 after three 3-second waits (about 9 seconds), and the
                        // check after the loop then fires.
                        if (string.IsNullOrEmpty(response)) 
                        {
                            requestTrial++;
                            Thread.Sleep(3000);
                        }
                        else 
                        {
                            // A Cancelled result returns at once, without touching the error
                            // result.
                            processedRequestResult = ProcessLiveData(response);
                            if (processedRequestResult == ProcessLiveDataResult.Cancelled) 
                            {
                                return;
                            }

                            if (IsCancelled) 
                            {
                                return;
                            }
                            
                            // Used to leave the retry loop while requestTrial is 0, so the
                            // maximum-trials check below does not fire.
                            bool breakIfQuit = false;
                            switch (processedRequestResult)
                            {
                                // Stops this market and, through hasInvalidData, all remaining
                                // markets.
                                case ProcessLiveDataResult.InvalidMessage:
                                    {
                                        requestTrial = 0; // try again
                                        breakIfQuit = true; // break ASAP
                                        hasInvalidData = true;
                                    }
                                    break;

                                // CorruptedFile is returned for a reply that is not a ResponseBag
                                // containing an Error tag. ErrorOccured is returned when parsing
                                // or inserting threw. Both count toward the three attempts.
                                case ProcessLiveDataResult.CorruptedFile:
                                case ProcessLiveDataResult.ErrorOccured:
                                    {
                                        requestTrial++; // request again
                                        Thread.Sleep(3000);
                                    }
                                    break;

                                // The reply was stored and the server's latest daily date is not
                                // after the stored one, so this market is finished.
                                case ProcessLiveDataResult.DoneWithNewData:
                                    {
                                        requestTrial = 0; // Do required job, then exit
                                        hasNewData = true;
                                        breakIfQuit = true; // break ASAP
                                    }
                                    break;

                                // The server reports a daily date later than the stored one. The
                                // loop asks again, and BuildUrl then sends the newer stored max
                                // date.
                                case ProcessLiveDataResult.NeedMoreData:
                                    {
                                        requestTrial = 0; // request again, but do not increment requestTrial by 1
                                        break;
                                    }

                                // Returned for a reply starting with "Licence". It ends the whole
                                // pass.
                                case ProcessLiveDataResult.NeedNewFlatFiles:
                                    {
                                        historicalDataErrorResult = FetchHistoricalDataErrorResult.NewFlatFilesNeeded;
                                        return;
                                    }
                            }

                            if (IsCancelled) 
                            {
                                return;
                            }

                            if (breakIfQuit) 
                            {
                                break;
                            }
                        }
                    }

                    if (IsCancelled) 
                    {
                        return;
                    }

                    // Skips the remaining markets, but the repair and ZenraNix steps below still
                    // run if an earlier market got new data.
                    if (hasInvalidData) {
                        break;
                    }
                    
                    if (IsCancelled) 
                    {
                        return;
                    }

                    // Only reached with requestTrial at 3 when attempts ran out. Every path that
                    // breaks early leaves it at 0.
                    if (requestTrial >= 3) 
                    {
                        if (!isSilent) 
                        {
                            // The exception leaves the method, so later markets are skipped. The
                            // finally block still runs and starts the failed-update timer because
                            // of the result set just before.
                            ServerLogger.Instance.LogAction((ServerLogMessageType)916, "", "");
                            historicalDataErrorResult = FetchHistoricalDataErrorResult.CorruptedDataWithReachingMaximumTrails;

                            if (IsCancelled) 
                            {
                                return;
                            }

                            throw new LoggedAsServerMessageException("Failed to update all live markets");
                        }
                    }
                }

                if (IsCancelled) 
                {
                    return;
                }

                // Repair is skipped when no market returned new data.
                if (hasNewData) 
                {
                    this.FixCorruptedDataFiles(); // Update corrupted files from http server
                }

                if (IsCancelled) 
                {
                    return;
                }

                // Needs new data, the ZenraNix update setting switched on, and authorization for
                // the live ZenraNix feature.
                if (hasNewData && ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.UpdateZenraNixData && AuthorizationService.Instance.IsAuthorized(FeatureType.fctLiveMarketZenraNix)) 
                {
                    TickerChart_ZenraNix.Instance.Update(false, null, null, null, null, null, null);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Runs on normal return, early returns and exceptions alike. When cancelled, none
                // of this cleanup runs.
                if (!IsCancelled)
                {
                    TcAppSharedMethods.MainForm.Invoke((MethodInvoker)delegate
                    {
                        TcAppSharedMethods.MainForm_StatusBar.HideHistoricalDataState();
                    }); // ensure status bar disappears before message boxes appear

                    // The timer starts only when a market ran out of retries in non-silent mode.
                    if (historicalDataErrorResult == FetchHistoricalDataErrorResult.CorruptedDataWithReachingMaximumTrails)
                    {
                        TcAppSharedMethods.MainForm.Invoke((MethodInvoker)delegate
                        {
                            TcAppSharedMethods.MainForm_StatusBar.StartFailedUpdatingDatabaseTimer();
                        });
                    }

                    // The flag is read again here because the Invoke calls above may have waited
                    // on the UI thread. BeginInvoke queues the upload without waiting for it.
                    if (!IsCancelled && WorkSpaceService.Manager.DoWeNeedToUploadWorkSpaceSilently())
                    {
                        TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
                        {
                            WorkSpaceService.Manager.UploadWorkSpaceSilently(); // Important: do not invoke function that uses/show windows via .invoke
                        });
                    }
                }
            }
        }
        
        #endregion PublicMethods ...........................................................

        #region Private Methods ...........................................................

        // Update corrupted files from http server
        private void FixCorruptedDataFiles() 
        {
            // The try covers the whole pass. Any exception is logged and swallowed, so it stops
            // the files that follow in this pass but never reaches LoadHistoricalDataLive.
            try 
            {
                // Each file in this folder is a marker whose name is split on '_' into two parts.
                // Only names with exactly two parts are handled, and other files are left in
                // place.
                DirectoryInfo di = new DirectoryInfo(FilesPaths.PATH_MarkAsCorruptedFiles);
                if (di.Exists) 
                {
                    FileInfo[] fInfo = di.GetFiles();
                    // Only markers whose file was actually rewritten count toward the cap. Skipped
                    // markers do not.
                    int maxFilesAllowedToFethFromWeb = 20; // not too high as this process is blocking (i.e. it does not execute in task)
                    int filesCount = 0;
                    foreach (FileInfo fileInfo in fInfo) 
                    {
                        if (IsCancelled) 
                        {
                            return;
                        }
                        string fileName = fileInfo.Name;
                        if (!string.IsNullOrEmpty(fileName)) 
                        {
                            string[] fileNameParts = fileName.Split('_');
                            if (fileNameParts.Length == 2) 
                            {
                                // The first name part resolves to a company symbol. When none is
                                // found, the marker stays for a later pass.
                                string getCompanySymbol = MarketsInfoService.Instance.GetCompanySymbol(fileNameParts[0]);
                                if (string.IsNullOrEmpty(getCompanySymbol)) { continue; }
                                
                                // These daily settings are the defaults, so a second name part
                                // matching none of the switch cases is treated as a 1-day file.
                                EnumIntervals interval = EnumIntervals.eiDaily; 
                                int intervalsCount = 1; 
                                EnumPeriods intervalBasedPeriod = EnumPeriods.eipFiftyTradingDays;
                                string func = BasicIntervalsUtils.eib1Day;

                                switch(fileNameParts[1]) 
                                {
                                    case BasicIntervalsUtils.eib1Minute:
                                        interval = EnumIntervals.eiIntraday;
                                        intervalsCount = 1;
                                        intervalBasedPeriod = EnumPeriods.eipOneDay;
                                        func = BasicIntervalsUtils.eib1Minute;
                                        break;

                                    case BasicIntervalsUtils.eib15Minute:
                                        interval = EnumIntervals.eiIntraday;
                                        intervalsCount = 15;
                                        intervalBasedPeriod = EnumPeriods.eipOneWeekTradingDays;
                                        func = BasicIntervalsUtils.eib15Minute;
                                        break;

                                    case BasicIntervalsUtils.eib1Day:
                                        interval = EnumIntervals.eiDaily;
                                        intervalsCount = 1;
                                        intervalBasedPeriod = EnumPeriods.eipFiftyTradingDays;
                                        func = BasicIntervalsUtils.eib1Day;
                                        break;
                                }

                                if (IsCancelled) 
                                {
                                    return;
                                }

                                // A null result leaves the marker in place, so the file is tried
                                // again on the next pass.
                                ChartHistoricalData chartHistoricalData = HistoricalDataService.Instance.GetHistoricalData(this, 
                                    getCompanySymbol, 
                                    interval, 
                                    intervalsCount, 
                                    new PeriodInfo(intervalBasedPeriod), 
                                    false, 
                                    Common.SessionTradingHours.MarketTradingSessionType.Regular);

                                if (chartHistoricalData != null) 
                                {
                                    if (IsCancelled) 
                                    {
                                        return;
                                    }
                                   
                                    // The same first name part also resolves the market. Both
                                    // MarketID and Abrv must be non-empty before the file is
                                    // rewritten.
                                    MarketRowInfo marketRowInfo = MarketsInfoService.Instance.GetMarketInfo(fileNameParts[0]);
                                    string MarketCode = marketRowInfo.MarketID;
                                    string abrv = marketRowInfo.Abrv;
                                    if (!string.IsNullOrEmpty(MarketCode) && !string.IsNullOrEmpty(abrv)) 
                                    {                                       
                                        if (IsCancelled) 
                                        {
                                            return;
                                        }

                                        // The table maps the code from the file name to a
                                        // SortedList keyed by date. Every row uses the same code,
                                        // so it holds one entry. A repeated date keeps its first
                                        // record.
                                        Hashtable h = new Hashtable();
                                        for (int i = 0; i < chartHistoricalData.Dates.Length; i++) 
                                        {
                                            if (IsCancelled) 
                                            {
                                                return;
                                            }
                                            // One date that fails validation against the current
                                            // server date throws. The outer catch ends the pass,
                                            // and this marker is not deleted.
                                            if (!ValidatorUtils.IsValidOleDate(AuthorizationSessionService.Instance.CurrentServerDate.OADate, chartHistoricalData.Dates[i])) {
                                                throw new Exception(string.Format("", chartHistoricalData.Dates[i], fileNameParts[0]));
                                            }

                                            // The code from the file name tags each record, and
                                            // the market's ID goes into the integrated-market
                                            // field. hasIntegratedSource is always false here.
                                            int mktCode = ConversionUtils.ToInt(fileNameParts[0]);
                                            double volume = chartHistoricalData.Volumes[i];
                                            double value = chartHistoricalData.Values[i];

                                            // Prices are narrowed to float for TradingRecord,
                                            // while volume and value stay double.
                                            float open = (float)chartHistoricalData.Opens[i];
                                            float high = (float)chartHistoricalData.Highs[i];
                                            float low = (float)chartHistoricalData.Lows[i];
                                            float close = (float)chartHistoricalData.Closes[i];
                                            bool hasIntegratedSource = false;
                                            int DaylyIntegratedMarket = ConversionUtils.ToInt(MarketCode);

                                            if (IsCancelled) 
                                            {
                                                return;
                                            }

                                            if (!h.ContainsKey(mktCode)) 
                                            {
                                                SortedList sl = new SortedList();
                                                sl.Add(chartHistoricalData.Dates[i], new TradingRecord(chartHistoricalData.Dates[i], mktCode, open, high, low, close, volume, value, hasIntegratedSource, DaylyIntegratedMarket));
                                                h.Add(mktCode, sl);
                                            }
                                            else 
                                            {
                                                SortedList sl = (SortedList)h[mktCode];
                                                if (!sl.ContainsKey(chartHistoricalData.Dates[i])) 
                                                {
                                                    sl.Add(chartHistoricalData.Dates[i], new TradingRecord(chartHistoricalData.Dates[i], mktCode, open, high, low, close, volume, value, hasIntegratedSource, DaylyIntegratedMarket));
                                                }
                                            }
                                        }


                                        if (IsCancelled) 
                                        {
                                            return;
                                        }

                                        // The stored content for this code, market and interval is
                                        // cleared before writing, so the file ends up holding only
                                        // the freshly fetched records.
                                        _flatFilesManager.DeleteFileContent(fileNameParts[0], abrv, func);
                                        if (IsCancelled) 
                                        {
                                            return;
                                        }

                                        _flatFilesManager.WriteQuotesToFlatFiles(func, h);
                                        if (IsCancelled) 
                                        {
                                            return;
                                        }

                                        ServerLogger.Instance.LogErrorMessage(String.Format("Recuperated Corrupted File : {0}_{1}", fileNameParts[0], fileNameParts[1]));
                                        if (IsCancelled) 
                                        {
                                            return;
                                        }

                                        // The marker is deleted only after the rewrite succeeded,
                                        // so a failed or cancelled file is retried on a later
                                        // pass.
                                        fileInfo.Delete();
                                        filesCount++;
                                        if (filesCount >= maxFilesAllowedToFethFromWeb)
                                        {
                                            break; // to avoid potential flooding of requests to the web
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e) 
            {
                ServerLogger.Instance.LogError(e);
            }
        }

        /// <summary>
        /// Appends the request parameters for one market to lstParams and returns that market's
        /// base URL. It returns null with hasCorruptedDate set when a stored max date cannot be
        /// read or lies in year 9999. The dt_ entry is appended before these checks, so lstParams
        /// is not empty even then, and the caller discards it.
        /// </summary>
        private string BuildUrl(FlatFilesMarket flatFilesMarket, List<clsHttpRequestParamsInfo> lstParams, out bool hasCorruptedDate) 
        {
            // lstParams ~ 310|20131008 & fc_310|20131008 & dt_310|[action]

            hasCorruptedDate = false;
            
            lstParams.Add(new clsHttpRequestParamsInfo("dt_" + flatFilesMarket.Id, flatFilesMarket.LastAction));

            try 
            {
                // The manager returns the max date as an OLE Automation value, which is formatted
                // here as yyyyMMdd. A year of 9999 produces a string starting with "9999", which
                // is treated as unusable.
                string maxDate = ConversionUtils.ToString(ConversionUtils.ParseOADate(_flatFilesManager.GetDailyMaxDate(flatFilesMarket.Id)), "yyyyMMdd"); 
                if (maxDate.StartsWith("9999")) {
                    hasCorruptedDate = true;
                    return null;
                }

                lstParams.Add(new clsHttpRequestParamsInfo(flatFilesMarket.Id, maxDate));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                hasCorruptedDate = true;
                return null;
            }

            // Only an exact "Yes" adds the fc_ parameter carrying the one-minute max date.
            if (Equals(flatFilesMarket.HaveOneMinuteData, "Yes")) 
            {
                try 
                {
                    string maxFifDateStr = ConversionUtils.ToString(ConversionUtils.ParseOADate(_flatFilesManager.GetOneMinuteMaxDate(flatFilesMarket.Id)), "yyyyMMdd");
                    if (maxFifDateStr.StartsWith("9999")) {
                        hasCorruptedDate = true;
                        return null;
                    }
                    lstParams.Add(new clsHttpRequestParamsInfo("fc_" + flatFilesMarket.Id, maxFifDateStr));
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                    hasCorruptedDate = true;
                    return null;
                }
            }

            // The user name is trimmed so stray spaces from settings are not sent.
            lstParams.Add(new clsHttpRequestParamsInfo("UserName", 
                ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName.Trim()));
            lstParams.Add(new clsHttpRequestParamsInfo("AppVer", ApplicationStateService.Instance.ApplicationVersion));
            lstParams.Add(new clsHttpRequestParamsInfo("LangId", GlobalFlags.ApplicationLanguageString));
            // The base URL comes from a per-market link table keyed by the market abbreviation.
            return AppConfiguration.GetInstance.Links.ht_Links_HistoricalPricesLoader[flatFilesMarket.Abrv];
        }

        /// <summary>
        /// Splits a reply by searching for tag names and moving a cursor by fixed character counts,
        /// not by parsing XML. It stores the sections through the manager and then compares dates
        /// to decide whether more data is needed. Exceptions, including Substring on a reply too
        /// short for the prefix checks, are logged and turned into ErrorOccured.
        /// </summary>
        private ProcessLiveDataResult ProcessLiveData(string socketLog) 
        {
            try 
            {
                string marketId = "";
                string comma_value = "";
                string sqlScript = "";
                string commissions_value = "";
                string maxDailyDate = "";
                // A reply starting with "Licence" is logged and ends the whole update through
                // NeedNewFlatFiles.
                if (socketLog.Substring(0, 7) == "Licence") 
                {
                    ServerLogger.Instance.LogAction((ServerLogMessageType)917, "", "");
                    return ProcessLiveDataResult.NeedNewFlatFiles;
                }

                // Only a reply that starts with "<ResponseBag" and contains "<Error>" is sliced.
                // Any other reply becomes CorruptedFile below.
                if (socketLog.Substring(0, 12) == "<ResponseBag" && socketLog.IndexOf("<Error>") != -1) 
                {
                    int startPos = -1;
                    int endPartLength = 0;

                    startPos = 15;
                    // Each field is the text from the cursor up to the next tag name. A missing
                    // tag makes IndexOf return -1, and the length is then clamped to 0, giving an
                    // empty field.
                    endPartLength = socketLog.IndexOf("<MarketID>") - startPos;
                    if (endPartLength < 0) 
                    {
                        endPartLength = 0;
                    }

                    marketId = socketLog.Substring(startPos + 1 - 1, endPartLength);
                    if (IsCancelled) 
                    {
                        return ProcessLiveDataResult.Cancelled;
                    }
                    try 
                    {
                        // A value other than "Success" is only logged. Parsing and storing go on
                        // regardless.
                        if (marketId != "Success") 
                        {
                            throw new Exception("Error Message Received >> " + marketId);
                        }
                    }
                    catch (Exception ex)
                    {
                        ServerLogger.Instance.LogError(ex);
                    }

                    // The cursor moves past the field just read plus a fixed count. Later steps
                    // add 2 more only when the field was not empty.
                    startPos = startPos + (marketId.Length + 2 + 3 + 2 + 11 + 2);
          
                    endPartLength = socketLog.IndexOf("<Script>") - startPos;
                    if (endPartLength < 0) 
                    {
                        endPartLength = 0;
                    }
                    if (IsCancelled) {
                        return ProcessLiveDataResult.Cancelled;
                    }
                    sqlScript = socketLog.Substring(startPos, endPartLength);

                    // For example, a 10-character sqlScript moves the cursor by 10 + 14 + 2 = 26,
                    // while an empty one moves it by 14.
                    startPos = startPos + (sqlScript.Length + 3 + 2 + 7 + 2);
                    if (sqlScript.Length != 0) 
                    {
                        startPos = startPos + 2;
                    }
                    if (IsCancelled) 
                    {
                        return ProcessLiveDataResult.Cancelled;
                    }
        
                    endPartLength = socketLog.IndexOf("<DOHLC>") - startPos;
                    if (endPartLength < 0) 
                    {
                        endPartLength = 0;
                    }
                    if (IsCancelled) 
                    {
                        return ProcessLiveDataResult.Cancelled;
                    }
                    // This section is read only to move the cursor past it. Its text is not
                    // stored.
                    string skippedValue = socketLog.Substring(startPos, endPartLength);

                    startPos = startPos + (skippedValue.Length + 3 + 2 + 5 + 2);
                    if (skippedValue.Length != 0) 
                    {
                        startPos = startPos + 2;
                    }
                    if (IsCancelled) 
                    {
                        return ProcessLiveDataResult.Cancelled;
                    }

                    endPartLength = socketLog.IndexOf("<FIF>") - startPos;
                    if (endPartLength < 0) 
                    {
                        endPartLength = 0;
                    }
                    if (IsCancelled) 
                    {
                        return ProcessLiveDataResult.Cancelled;
                    }
                    commissions_value = socketLog.Substring(startPos, endPartLength);

                    startPos = startPos + (commissions_value.Length + 3 + 2 + 13 + 2);
                    if (commissions_value.Length != 0) 
                    {
                        startPos = startPos + 2;
                    }
                    if (IsCancelled) 
                    {
                        return ProcessLiveDataResult.Cancelled;
                    }

                    endPartLength = socketLog.IndexOf("<HistoricalInfo>") - startPos;
                    if (endPartLength < 0) 
                    {
                        endPartLength = 0;
                    }
                    comma_value = socketLog.Substring(startPos, endPartLength);

                    startPos = startPos + (comma_value.Length + 3 + 2 + 16 + 2);
                    if (comma_value.Length != 0) 
                    {
                        startPos = startPos + 2;
                    }
                    if (IsCancelled) 
                    {
                        return ProcessLiveDataResult.Cancelled;
                    }

                    endPartLength = socketLog.IndexOf("</ResponseBag>") - startPos;
                    if (endPartLength < 0) 
                    {
                        endPartLength = 0;
                    }
                    if (IsCancelled) 
                    {
                        return ProcessLiveDataResult.Cancelled;
                    }
                    // The final section runs up to "</ResponseBag>". It is split on '|' near the
                    // end of this method.
                    maxDailyDate = socketLog.Substring(startPos, endPartLength);
                    if (IsCancelled) 
                    {
                        return ProcessLiveDataResult.Cancelled;
                    }
                }
                else 
                {
                    socketLog = "";
                }
                if (socketLog == "") 
                {
                    return ProcessLiveDataResult.CorruptedFile;
                }

                if (IsCancelled) 
                {
                    return ProcessLiveDataResult.Cancelled;
                }
                
                // The script text is passed on even when it is empty.
                _flatFilesManager.InsertScript(sqlScript.Trim());

                if (IsCancelled) 
                {
                   return ProcessLiveDataResult.Cancelled;
                }
                if (commissions_value.Trim() != null) 
                {
                    if (IsCancelled) 
                    {
                        return ProcessLiveDataResult.Cancelled;
                    }
                    // After each live insert, the cached first and last trading times are cleared
                    // so later reads recompute them from the new data.
                    _flatFilesManager.InsertDataForLive(commissions_value.Trim(), marketId); 
                    _flatFilesManager.ClearCachedFirstLastTradingTime();
                }
                if (IsCancelled) 
                {
                    return ProcessLiveDataResult.Cancelled;
                }
                if (comma_value.Trim() != null) 
                {
                   _flatFilesManager.InsertIntraday1minDataForLive(comma_value.Trim(), marketId); 
                   _flatFilesManager.ClearCachedFirstLastTradingTime();
                }
                if (IsCancelled) 
                {
                    return ProcessLiveDataResult.Cancelled;
                }

                // determine whether we need more data or not
                string[] lastDailyDateParts = maxDailyDate.Split('|');
                // Expects two '|'-separated parts, an ID and a yyyyMMdd date. A date later than
                // the stored daily max for that ID gives NeedMoreData. An equal or earlier date,
                // or any other shape, falls through to DoneWithNewData.
                if (lastDailyDateParts.Length == 2) 
                {
                    DateTime maxDate = ConversionUtils.ParseExactToDateTime(lastDailyDateParts[1], "yyyyMMdd");
                    if (maxDate.ToOADate() > _flatFilesManager.GetDailyMaxDate(lastDailyDateParts[0]))
                    {
                        return ProcessLiveDataResult.NeedMoreData;
                    }
                }

                return ProcessLiveDataResult.DoneWithNewData;
            }
            catch (Exception ex) 
            {
                ServerLogger.Instance.LogError(ex);
            }

            // Reached only after an exception, which the caller counts as a failed attempt and
            // retries after 3 seconds.
            return ProcessLiveDataResult.ErrorOccured;
        }

        #endregion Private Methods ........................................................
    }
}
