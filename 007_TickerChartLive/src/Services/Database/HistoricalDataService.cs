/*
 * Supplies chart price history from local flat files, from the server, or from flat files with a
 * server fallback, and keeps those flat files current. One shared instance, created through
 * CreateNewInstance before Instance is read, holds the flat-file manager and the two updaters.
 * UpdateHistoricalDataFromServer runs on a worker thread while DatabaseInUse is true. It first
 * extracts a new flat-file archive when one is needed and may offer a ZenraNix flat-file download,
 * then runs the trend and live updaters. GetHistoricalData picks a source for each request, then
 * merges records into bars of the requested interval with GroupData and CorrectDateCycle. Dialogs
 * and status bar changes made from the worker go through the main form's Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Market;
using Common.SessionTradingHours;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.Database.FlatFiles;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.ZenraNix;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.FlatFiles;
using TickerChartLive.Views.Dialogs.ZenraNix;
using TickerChartLive_Properties;
using ServerLogger = Common.ServerLogger.ServerLogger;

namespace TickerChartLive.Services.Database
{
    public class HistoricalDataService
    {
        #region private members

        /// <summary>
        /// Set only by CreateNewInstance; calling it again replaces the instance and drops its
        /// flat-file manager and updaters.
        /// </summary>
        private static HistoricalDataService instance = null;
        /// <summary>
        /// True while an update runs; while set, flat-file reads return nothing and the download
        /// and maintenance requests are refused.
        /// </summary>
        private bool databaseInUse;
        /// <summary>
        /// When false, GetHistoricalDataSource sends requests to the server unless they come from a
        /// TickerChart_ZenraNix form.
        /// </summary>
        private bool useFlatFiles;
        /// <summary>
        /// Kept while an update runs so CancelUpdateHistoricalData and the next update can flag it
        /// as cancelled; set back to null when an update ends without cancellation.
        /// </summary>
        private LiveDataUpdater liveDataUpdater;
        private TrendDataUpdater trendDataUpdater;
        /// <summary>
        /// Null until the first update creates it, and briefly null after a new archive is
        /// extracted; the query methods below treat null as no local data.
        /// </summary>
        private FlatFilesManager flatFilesManager;
        /// <summary>
        /// Set when the last update ended uncancelled with an error result; while true,
        /// GetHistoricalDataSource routes requests to the server. It is reset at the start of each
        /// update and after a successful download in TryToLoadFileFromServer.
        /// </summary>
        private bool historicalDataFetchingFailed;

        #endregion

        #region singleton

        /// <summary>
        /// Must run before Instance is read, because Instance does not create the service itself.
        /// </summary>
        public static void CreateNewInstance()
        {
            instance = new HistoricalDataService();
        }

        /// <summary>
        /// Throws instead of creating the service, so the call order at startup matters.
        /// </summary>
        public static HistoricalDataService Instance
        {
            get
            {
                if (instance == null)
                {
                    throw new Exception("HistoricalDataService must be created first!");
                }

                return instance;
            }
        }

        /// <summary>
        /// Only the service itself changes this; outside code can only set it through
        /// SetDataBaseInUseState.
        /// </summary>
        public bool DatabaseInUse
        {
            get { return databaseInUse; }
            private set { databaseInUse = value; }
        }

        public bool UseFlatFiles
        {
            get { return useFlatFiles; }
            set { useFlatFiles = value; }
        }
        #endregion

        #region constructors

        /// <summary>
        /// Starts idle with flat files enabled, but with no manager, so FlatThenServer reads fall
        /// back to the server until the first update creates one.
        /// </summary>
        private HistoricalDataService()
        {
            DatabaseInUse = false;
            UseFlatFiles = true;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Only sets the flag; it is cleared again when UpdateHistoricalDataFromServer finishes.
        /// </summary>
        public void SetDataBaseInUseState()
        {
            DatabaseInUse = true;
        }

        public bool IsMarketExistInFlatFiles(string marketAbrv)
        {
            if (flatFilesManager == null)
            {
                return false;
            }

            return flatFilesManager.IsMarketExistInFlatFiles(marketAbrv);
        }

        /// <summary>
        /// Only sets flags on the current updaters and does not wait for them. A set flag also
        /// stops the update's finally block from clearing the updaters and from recording a
        /// failure.
        /// </summary>
        public void CancelUpdateHistoricalData()
        {
            if (liveDataUpdater != null)
            {
                liveDataUpdater.IsCancelled = true;
            }

            if (trendDataUpdater != null)
            {
                trendDataUpdater.IsCancelled = true;
            }
        }

        /// <summary>
        /// Returns at once; the delegate's BeginInvoke runs the update on a thread-pool thread, and
        /// the method catches and logs its own exceptions because no EndInvoke is called.
        /// </summary>
        public void UpdateHistoricalDataFromServerOnNewThread(bool isSilent)
        {
            new UpdateHistoricalDataFromServerInvoker(UpdateHistoricalDataFromServer).BeginInvoke(isSilent, null, null);
        }

        /// <summary>
        /// Synchronized locks on this instance, so overlapping update requests queue and run one at
        /// a time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void UpdateHistoricalDataFromServer(bool isSilent)
        {
            try
            {
                // Cleared first so that only the result of this run decides whether later reads
                // fall back to the server.
                historicalDataFetchingFailed = false;
                // Flags any updater still held from an earlier run, including one left behind by a
                // cancelled run, before new ones replace it.
                if (liveDataUpdater != null)
                {
                    liveDataUpdater.IsCancelled = true;
                }

                if (trendDataUpdater != null)
                {
                    trendDataUpdater.IsCancelled = true;
                }

                // Set before extraction so flat-file reads and download requests are refused while
                // the files are replaced.
                DatabaseInUse = true;

                // Runs before the manager is created, because it sets the manager to null when it
                // replaces the flat-file folder.
                HandleNewFlatFilesIfNeeded();
                
                if (flatFilesManager == null)
                {
                    flatFilesManager = new FlatFilesManager();
                }

                // Cleared so that cached first and last trading times do not carry over to a set
                // of files that may have just been extracted.
                flatFilesManager.ClearCachedFirstLastTradingTime();
                // May show dialogs and download flat files before the updaters start; does nothing
                // when both ZenraNix update options are off.
                HandleZenraNixSettings();

                var result = FetchHistoricalDataErrorResult.None;
                try
                {
                    // The topic service starts only for users authorized for real-time data; the
                    // updaters run either way.
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.RealTimeData))
                    {
                        FullDayFullMinuteTopicService.Instance.Start();
                    }

                    // New updaters are built on each run over the same manager; trend data loads
                    // before live data, and only the live load reports a result.
                    liveDataUpdater = new LiveDataUpdater(flatFilesManager);
                    trendDataUpdater = new TrendDataUpdater(flatFilesManager);

                    trendDataUpdater.LoadHistoricalDataTrendForLive();
                    // If an updater throws, the exception is only logged, and result keeps the
                    // value it held, which is None unless the live load already set it.
                    liveDataUpdater.LoadHistoricalDataLive(isSilent, out result);
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }
                finally
                {
                    // Cleared in finally so a failed update does not leave flat-file reads and
                    // download requests blocked.
                    DatabaseInUse = false;

                    // A cancelled run keeps its updaters and records neither a failure nor a
                    // prompt; the next run flags them and replaces them.
                    if (!(liveDataUpdater.IsCancelled || trendDataUpdater.IsCancelled))
                    {
                        liveDataUpdater = null;
                        trendDataUpdater = null;

                        // Any error result, not only NewFlatFilesNeeded, sends later
                        // GetHistoricalData calls to the server until the next update resets the
                        // flag.
                        if (result != FetchHistoricalDataErrorResult.None)
                        {
                            historicalDataFetchingFailed = true;
                        }

                        // The prompt must run on the UI thread; Invoke blocks this worker, which
                        // still holds the instance lock, until the user answers and any download
                        // dialog closes.
                        if (result == FetchHistoricalDataErrorResult.NewFlatFilesNeeded)
                        {
                            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(TryToLoadFileFromServer));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Replaces the extracted flat-file folder with the archive's contents when
        /// FlatFilesManager reports that new files are needed. The steps are: delete the old
        /// folder, extract, write the identifier file, then delete files marked as corrupted. On
        /// any error it logs, then deletes both the partial folder and the archive. The status bar
        /// message is hidden in finally whatever the outcome.
        /// </summary>
        private void HandleNewFlatFilesIfNeeded()
        {
            try
            {
                if (FlatFilesManager.IsNewFlatFilesNeeded())
                {
                    // The status bar is a UI control, so this worker thread shows the message
                    // through the main form's Invoke.
                    TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(() => TcAppSharedMethods.MainForm_StatusBar.ShowHistoricalDataState(TextTranslation.TcTextTranslation.ArabizingFormText("Extracting flat files...", 340))));

                    ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.NEW_FLAT_FILES_EXTRACTING_START, "", "");

                    // Set to null so the caller builds a new manager over the extracted files
                    // instead of reusing the previous one.
                    flatFilesManager = null;
                    if (System.IO.Directory.Exists(FilesPaths.FlatDatabasePath))
                    {
                        System.IO.Directory.Delete(FilesPaths.FlatDatabasePath, true);
                        FilesPaths.FlatDatabasePath = null; // to refresh path with new version database path
                    }

                    ExtractDatabase();
                    // Written after extraction so the identifier describes the archive just
                    // unpacked; writing it first would mark the files as current even if
                    // extraction threw.
                    UpdateNeedNewFlatFilesID();
                    ClearAllCorruptedDataFiles();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown; UpdateHistoricalDataFromServer goes on and
                // creates a manager over whatever is left on disk.
                ServerLogger.Instance.LogError(ex);

                if (System.IO.Directory.Exists(FilesPaths.FlatDatabasePath))
                {
                    System.IO.Directory.Delete(FilesPaths.FlatDatabasePath, true);
                    FilesPaths.FlatDatabasePath = null; // to refresh path with new version database path
                }

                // The archive is deleted as well, so the same archive is not extracted again on
                // the next run.
                if (System.IO.File.Exists(FilesPaths.PATH_FLAT_FILE_TAR))
                {
                    System.IO.File.Delete(FilesPaths.PATH_FLAT_FILE_TAR);
                }
            }
            finally
            {
                // Runs whether or not new files were needed, so the extraction message does not
                // stay on the status bar.
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(() => TcAppSharedMethods.MainForm_StatusBar.HideHistoricalDataState()));
            }
        }

        /// <summary>
        /// Offers a flat-file download when a ZenraNix update option is on and none of the
        /// EOD-authorized subscribed markets has local flat files. If the user declines or the
        /// download fails, the finally block turns off all three ZenraNix update settings. An
        /// exception inside the method leaves them unchanged, because the flag is set only after
        /// the warning is shown.
        /// </summary>
        private void HandleZenraNixSettings()
        {
            bool zenraNixSettingsModified = false;
            try
            {
                if (ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.UpdateZenraNixData || ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.EnableOnDemandUpdateZenraNix)
                {
                    List<MarketRowInfo> authorizedMarkets;
                    // A single authorized market with local files is enough to skip the prompt.
                    if (IsAnyOfSubscribedMarketsHasLocalFlatFile(out authorizedMarkets))
                    {
                        return;
                    }

                    // With no authorized markets there is nothing to offer, so the settings are
                    // left as they are.
                    if (authorizedMarkets.Count == 0)
                    {
                        return;
                    }

                    // Only Yes continues; any other result, such as closing the box, counts as
                    // declining.
                    if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("Question", 0),
                                                                                              "", TextTranslation.TcTextTranslation.ArabizingFormText("You can only update the database with latest flat files if the number of markets is most ", 139),
                                                                                              TextTranslation.TcTextTranslation.ArabizingFormText("   Use Selected Markets", 140),
                                                                                              TextTranslation.TcTextTranslation.ArabizingFormText("   Select Markets", 141)),
                                                            TcAppSharedMethods.MainForm) != DialogResult.Yes)
                    {
                        // update database unavailed in case the user for no files and cancel the 
                        // option of getting new files.
                        MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("Warning",
                                                                                                                                               0), "", TextTranslation.TcTextTranslation.ArabizingFormText("On-Demand Update ZenraNix Database will be temporarily unavailable.", 154)),
                            TcAppSharedMethods.MainForm);
                        // Declining or failing the download turns off all ZenraNix update options
                        // in the finally block.
                        zenraNixSettingsModified = true;
                        return;
                    }

                    // The download list filters on real-time data, which differs from the EOD
                    // authorization used for the check above.
                    var appSubscribedMarkets = WatchlistsService.Instance.GetAllMarkets();
                    List<MarketRowInfo> authorizedSubscribedMarkets = appSubscribedMarkets.Where(curMarket => curMarket.HasRealTimeData).ToList();
                    if (!DownloadFlatFiles(authorizedSubscribedMarkets))
                    {
                        MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TextTranslation.TcTextTranslation.ArabizingFormText("Warning", 0), "", TextTranslation.TcTextTranslation.ArabizingFormText("On-Demand Update ZenraNix Database will be temporarily unavailable.", 154)),
                            TcAppSharedMethods.MainForm);
                        zenraNixSettingsModified = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                if (zenraNixSettingsModified)
                {
                    ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.UpdateZenraNixData = false;
                    ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.EnableOnDemandUpdateZenraNix = false;
                    ApplicationStateService.Instance.ApplicationProperties.ZenraNixSettings.UpdateZenraNixData_30Minutes = false;
                }
            }
        }

        /// <summary>
        /// Returns true as soon as it finds the first authorized market with local files, so
        /// authorizedMarkets then holds only the markets checked up to that point. The list is
        /// complete only when the result is false. Example: A (authorized, no files), B
        /// (authorized, has files), C gives true with the list [A, B].
        /// </summary>
        public bool IsAnyOfSubscribedMarketsHasLocalFlatFile(out List<MarketRowInfo> authorizedMarkets)
        {
            authorizedMarkets = new List<MarketRowInfo>();
            var appSubscribedMarkets = WatchlistsService.Instance.GetAllMarkets();
            foreach (var curMarket in appSubscribedMarkets)
            {
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.EODMarkets, curMarket.Abrv))
                {
                    authorizedMarkets.Add(curMarket);
                    if (IsMarketExistInFlatFiles(curMarket.Abrv))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private void ExtractDatabase()
        {
            // Unpacks the archive at the fixed archive path into the current flat database folder;
            // errors propagate to HandleNewFlatFilesIfNeeded.
            string tarFile = FilesPaths.PATH_FLAT_FILE_TAR;
            string extractionPath = FilesPaths.FlatDatabasePath;
            FileUtils.ExtractTARArchive(tarFile, extractionPath);
        }

        /// <summary>
        /// Writes the size and last write time of the next-flat-file archive in the startup folder,
        /// joined by the separator, into an identifier file inside the flat database folder.
        /// Example: a 1048576-byte archive gives 1048576, then the separator, then its write time
        /// in yyyy_MM_dd_HH_mm_ss form. If that archive is missing, reading Length throws
        /// FileNotFoundException, which the caller catches.
        /// </summary>
        private void UpdateNeedNewFlatFilesID()
        {
            System.IO.FileInfo nextFlatFileInfo = new System.IO.FileInfo(FilesPaths.ApplicationStartUpPath + ConversionUtils.ToString(System.IO.Path.DirectorySeparatorChar) +
                                                    FilesPaths.NEXT_FLAT_FILE_NAME + FilesPaths.TAR_EXTENSION);

            string length = ConversionUtils.ToString(nextFlatFileInfo.Length);
            string lastWriteTime = ConversionUtils.ToString(nextFlatFileInfo.LastWriteTime, "yyyy_MM_dd_HH_mm_ss");
            string flatDatabasePath = FilesPaths.FlatDatabasePath;
            string filePath = flatDatabasePath + System.IO.Path.DirectorySeparatorChar + FilesPaths.FLAT_FILE_IDENTIFIFER_FILE_NAME;
            string contentText = length + FilesPaths.NEED_NEW_FLAT_FILES_FILE_INFO_SEPARATOR + lastWriteTime;
            FileUtils.WriteAllTextAndBlockTillFinished(filePath, contentText);
        }

        /// <summary>
        /// Runs after a new extraction so files marked as corrupted before it do not carry over to
        /// the new set.
        /// </summary>
        private void ClearAllCorruptedDataFiles()
        {
            FileUtils.DeleteDirectoryRecursive(FilesPaths.PATH_MarkAsCorruptedFiles);
        }

        /// <summary>
        /// Returns an empty ChartHistoricalData rather than null when no source yields data or any
        /// step throws. One-minute data with repeat 1 is returned as fetched; every other interval
        /// or repeat goes through GroupData.
        /// </summary>
        public ChartHistoricalData GetHistoricalData(object sourceForm, string symbol, EnumIntervals interval, int intervalRepeat, PeriodInfo periodInfo,
            bool isAdjusted, MarketTradingSessionType tradingSessionType = MarketTradingSessionType.Regular)
        {
            try
            {
                // The source is chosen before the ZenraNix period override, so it depends only on
                // the form type, the session type and the service state.
                var historicalDataSource = GetHistoricalDataSource(sourceForm, tradingSessionType);

                // ZenraNix export ignores the requested period. It takes everything, except half
                // a year for minute data.
                if (sourceForm is TickerChartLive.Views.Dialogs.ZenraNix.ZenraNixDialog)
                {
                    periodInfo = new PeriodInfo(EnumPeriods.All);
                    if (interval == EnumIntervals.Minute)
                    {
                        periodInfo = new PeriodInfo(EnumPeriods.SemiAnnual);
                    }
                }

                ChartHistoricalData historicalData = null;
                switch (historicalDataSource)
                {
                    case HistoricalDataSource.Server:
                        historicalData = OnDemandHistoricalData.GetHistoricalDataFromServer(symbol, interval, intervalRepeat, periodInfo, isAdjusted, tradingSessionType);
                        break;

                    case HistoricalDataSource.Flat:
                        // This case is reached only for a TickerChart_ZenraNix source, so
                        // isFixedPeriod is true and the record minimum becomes the period length.
                        historicalData = GetDataFromFlatFiles(symbol, interval, intervalRepeat, periodInfo, isAdjusted, sourceForm is TickerChart_ZenraNix);
                        break;

                    case HistoricalDataSource.FlatThenServer:
                        // A null flat read (database busy, no local files, market absent, or an
                        // error) triggers the server fetch; an empty non-null result does not.
                        historicalData = GetDataFromFlatFiles(symbol, interval, intervalRepeat, periodInfo, isAdjusted, false);
                        if (historicalData == null)
                        {
                            historicalData = OnDemandHistoricalData.GetHistoricalDataFromServer(symbol, interval, intervalRepeat, periodInfo, isAdjusted, tradingSessionType);
                        }
                        break;

                    default:
                        break;
                }

                if (historicalData == null)
                {
                    return new ChartHistoricalData();
                }

                // The market abbreviation selects the trading session that GroupData aligns minute
                // bars to.
                var marketAbrv = StringSearchUtil.GetMarketAbrvFromSymbol(symbol);
                // For any other interval, GroupData merges records that share a day, and for
                // minute data it merges records that share a corrected bar time.
                if (!(interval == EnumIntervals.Minute && intervalRepeat == 1))
                {
                    historicalData = (ChartHistoricalData)GroupData(marketAbrv, historicalData, interval, intervalRepeat, tradingSessionType);
                }

                return historicalData;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new ChartHistoricalData();
        }

        /// <summary>
        /// Returns null, letting the caller try the server, while an update holds the database or
        /// the symbol has no local flat files.
        /// </summary>
        private ChartHistoricalData GetDataFromFlatFiles(string symbol, EnumIntervals interval, int intervalRepeat, PeriodInfo periodInfo, bool isAdjusted, bool isFixedPeriod)
        {
            ChartHistoricalData historicalData = null;
            if (!DatabaseInUse && MarketsInfoService.Instance.HasLocalFlatFiles(symbol))
            {
                historicalData = GetCompanyDataFromFlatFiles(symbol, periodInfo, interval, intervalRepeat, isAdjusted, isFixedPeriod);
            }

            return historicalData;
        }

        /// <summary>
        /// Priority order: the ZenraNix form always uses flat files. The live updater, the
        /// extended session, a failed last fetch, or disabled flat files all force the server.
        /// Otherwise flat files are tried first.
        /// </summary>
        private HistoricalDataSource GetHistoricalDataSource(object sourceForm, MarketTradingSessionType tradingSessionType)
        {
            if (sourceForm is TickerChart_ZenraNix)
            {
                return HistoricalDataSource.Flat;
            }

            if (sourceForm is LiveDataUpdater)
            {
                return HistoricalDataSource.Server;
            }

            if (tradingSessionType == MarketTradingSessionType.Extended)
            {
                return HistoricalDataSource.Server;
            }

            if (historicalDataFetchingFailed)
            {
                return HistoricalDataSource.Server;
            }

            if (!UseFlatFiles)
            {
                return HistoricalDataSource.Server;
            }

            return HistoricalDataSource.FlatThenServer;
        }

        /// <summary>
        /// Returns true with no manager and for any source other than Flat and FlatThenServer. For
        /// FlatThenServer it returns true when the database is idle and the symbol has local flat
        /// files, false for an unknown symbol, and otherwise true only when the symbol's market is
        /// absent from the flat files.
        /// </summary>
        public bool IsCompanyDataFromServer(object sourceForm, MarketTradingSessionType tradingSessionType, string symbol)
        {
            if (flatFilesManager == null)
            {
                return true;
            }

            var historicalDataSource = GetHistoricalDataSource(sourceForm, tradingSessionType);
            switch (historicalDataSource)
            {
                case HistoricalDataSource.Flat:
                    return false;

                case HistoricalDataSource.FlatThenServer:
                    if (!DatabaseInUse && MarketsInfoService.Instance.HasLocalFlatFiles(symbol))
                    {
                        return true;
                    }

                    var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
                    if (companyInfo == null)
                    {
                        return false;
                    }

                    if (!IsMarketExistInFlatFiles(companyInfo.Market.Abrv))
                    {
                        return true;
                    }

                    return false;

                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Requests the symbol's bars from the manager with a cutoff day counted back from the
        /// market's last daily date, and passes minRecordsCount along. Null means the flat files
        /// cannot serve the request (no manager, market absent, or an error) and lets
        /// FlatThenServer fall back to the server. An empty object means the symbol is unknown or a
        /// custom period starts after the last date.
        /// </summary>
        private ChartHistoricalData GetCompanyDataFromFlatFiles(string symbol, PeriodInfo periodInfo, EnumIntervals companyInterval, int companyIntervalRepeat, bool adjustedData, bool isFixedPeriod, int minRecordsCount = 300)
        {
            try
            {
                if (flatFilesManager == null)
                {
                    return null;
                }

                var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
                if (companyInfo == null)
                {
                    return new ChartHistoricalData();
                }

                if (!IsMarketExistInFlatFiles(companyInfo.Market.Abrv))
                {
                    return null;
                }

                string companyId = companyInfo.CompanyID;
                string marketId = companyInfo.Market.MarketID;
                string marketAbrv = companyInfo.Market.Abrv;
                // Day part of the market's last daily date, as an OLE Automation date number; the
                // period is counted back from this day, not from today.
                int dailyMaxDate = (int)Math.Floor(flatFilesManager.GetDailyMaxDate(marketId));

                if (periodInfo.Period == EnumPeriods.CustomPeriod)
                {
                    // A custom range that starts after the newest local day returns empty data
                    // rather than null, so it does not trigger the server fallback.
                    if ((int)Math.Floor(periodInfo.StartDate.ToOADate()) > dailyMaxDate)
                    {
                        return new ChartHistoricalData();
                    }
                }

                // When this is negative, the cutoff below stays -1.
                int periodInDays = IntervalPeriodMapper.GetPeriodInDays(periodInfo, dailyMaxDate);
                if (periodInfo.Period != EnumPeriods.All)
                {
                    bool isMinuteInterval = companyInterval == EnumIntervals.Minute;
                    // Requests that are neither minute nor fixed-period get at least 730 days.
                    // Example: a 90-day period becomes 730, so with dailyMaxDate 45000 the cutoff
                    // is 45000 - 730 + 1 = 44271.
                    if (!isFixedPeriod && !isMinuteInterval && periodInDays < 730)
                    {
                        periodInDays = 730;
                    }
                }

                if (isFixedPeriod)
                {
                    // For fixed-period (ZenraNix) requests, the record minimum equals the period
                    // length instead of the default 300.
                    minRecordsCount = periodInDays;
                }

                // The cutoff is inclusive. Example: dailyMaxDate 45000 with 30 days gives 44971,
                // which keeps days 44971 through 45000, exactly 30 days.
                int minAllowedDateOnlyPart = -1;
                if (periodInDays > -1)
                {
                    minAllowedDateOnlyPart = dailyMaxDate - periodInDays + 1;
                }

                return flatFilesManager.GetCompanyData(symbol, companyId, marketAbrv, companyInterval, companyIntervalRepeat, minAllowedDateOnlyPart, adjustedData, minRecordsCount);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// False until an update has created the manager.
        /// </summary>
        public bool HasFifteenMinutesData(string marketAbrv)
        {
            if (flatFilesManager == null)
            {
                return false;
            }

            return flatFilesManager.HasFifteenMinutesData(marketAbrv);
        }

        public bool HasOneMinuteData(string marketAbrv)
        {
            if (flatFilesManager == null)
            {
                return false;
            }

            return flatFilesManager.HasOneMinuteData(marketAbrv);
        }

        /// <summary>
        /// Returns an empty list rather than null when no manager exists.
        /// </summary>
        public SortedList<double, SplitInfo> GetCompanySplits(int companyId)
        {
            if (flatFilesManager == null)
            {
                return new SortedList<double, SplitInfo>();
            }

            return flatFilesManager.GetCompanySplits(companyId);
        }

        /// <summary>
        /// Static on FlatFilesManager, so it works before any manager instance exists.
        /// </summary>
        public double GetOneMinuteMinDate()
        {
            return FlatFilesManager.GetOneMinuteMinDate();
        }

        public double GetFifteenMinutesMinDate()
        {
            return FlatFilesManager.GetFifteenMinutesMinDate();
        }

        /// <summary>
        /// Moves a minute timestamp to the end of its intervalRepeat-minute bar, counted from the
        /// start of the regular or extended session. It subtracts one minute first so a time
        /// exactly on a boundary stays in the bar it closes. Example with a 10:00 open, repeat 5
        /// and a shift time of 0: 10:07 becomes 10:06, offset 6, 6 % 5 = 1, add 4, giving 10:10;
        /// 10:05 becomes 10:04, offset 4, add 1, giving 10:05. Other intervals and repeat 1 return
        /// the time unchanged.
        /// </summary>
        public static double CorrectDateCycle(string marketAbrv, double dDate, EnumIntervals interval, int intervalRepeat, bool needExtraMilliseconds, TradingSessionInfo curMarketTradingSession, MarketTradingSessionType tradingSessionType = MarketTradingSessionType.Regular)
        {
            DateTime cDate = ConversionUtils.ParseOADate(dDate);
            if (interval == EnumIntervals.Minute)
            {
                if (intervalRepeat == 1)
                {
                    return cDate.ToOADate();
                }

                cDate = cDate.AddMinutes(-1);

                DateTime baseMarketSessionMarketOpenTime = tradingSessionType == MarketTradingSessionType.Extended
                    ? curMarketTradingSession.ExtendedSessionStartTime
                    : curMarketTradingSession.RegularSessionStartTime;

                // The shift time is added only to measure the offset; the time that is returned is
                // not shifted. A time before the session start gives a negative offset, and C# %
                // keeps the sign. Example: offset -3 with repeat 5 adds 5 - (-3) = 8 minutes.
                int offset = (int)(cDate.AddMinutes(curMarketTradingSession.GetShiftTime(cDate)).TimeOfDay.TotalMinutes - baseMarketSessionMarketOpenTime.TimeOfDay.TotalMinutes);

                cDate = cDate.AddMinutes(intervalRepeat - offset % intervalRepeat);

                // needExtraMilliseconds adds the minute offset to the result as milliseconds;
                // GroupData passes false.
                if (needExtraMilliseconds)
                {
                    cDate = cDate.AddMilliseconds(offset);
                }
                else
                {
                    cDate = cDate.AddMilliseconds(0);
                }

                return cDate.ToOADate();
            }

            return dDate;
        }

        /// <summary>
        /// Merges consecutive records with the same date key into one bar: first open, highest
        /// high, lowest low, last close, summed volume and value, and the last record's date. Only
        /// neighbouring records merge, so each bar appears once only if the input is in time order.
        /// The arrays are trimmed and written back into the same object, which is returned. An
        /// unknown market returns empty data and leaves the input untouched.
        /// </summary>
        private static object GroupData(string marketAbrv, ChartHistoricalData hDataObject, EnumIntervals interval, int intervalRepeat, MarketTradingSessionType tradingSessionType)
        {
            try
            {
                int these_records_count = hDataObject.Dates.Length;
                double[] new_Opens = new double[these_records_count];
                double[] new_Highs = new double[these_records_count];
                double[] new_Lows = new double[these_records_count];
                double[] new_Closes = new double[these_records_count];
                double[] new_Volumes = new double[these_records_count];
                double[] new_Values = new double[these_records_count];
                double[] new_Dates = new double[these_records_count];

                // Index of the last bar built; -1 means none yet, so an empty input resizes every
                // array to length 0.
                int new_MinuteDataIndex = -1;

                // int.MinValue differs from any key computed below, so the first record always
                // starts a bar.
                int prevDateValue = int.MinValue;

                MarketRowInfo curMarket = MarketsInfoService.Instance.GetMarketByAbrv(marketAbrv);
                if (curMarket == null)
                {
                    return new ChartHistoricalData();
                }

                TradingSessionInfo curMarketTradingSession = curMarket.TradingSessions;

                for (int i = 0; i <= these_records_count - 1; i++)
                {
                    int current_date_value = int.MinValue;
                    if (interval == EnumIntervals.Minute)
                    {
                        // Each minute timestamp is moved to its bar end and written back into the
                        // input before its key is taken.
                        double date = CorrectDateCycle(marketAbrv, hDataObject.Dates[i], interval, intervalRepeat, false, curMarketTradingSession, tradingSessionType);
                        hDataObject.Dates[i] = date;
                        // The key is the day number times 10000 plus the minutes into the day.
                        // Example: 45000.5 (noon) gives 450000000 + 720 = 450000720. Minutes stay
                        // below 1440, so keys from different days cannot collide.
                        current_date_value = (int)((int)(Math.Floor(date) * 10000) + ((date - Math.Floor(date)) * 24 * 60));
                    }
                    else
                    {
                        // Non-minute data is keyed by day only, so records on the same calendar
                        // day merge whatever the interval.
                        current_date_value = (int)Math.Floor(hDataObject.Dates[i]);
                    }

                    if (prevDateValue != current_date_value)
                    {
                        prevDateValue = current_date_value;
                        new_MinuteDataIndex += 1;

                        new_Opens[new_MinuteDataIndex] = hDataObject.Opens[i];
                        new_Highs[new_MinuteDataIndex] = hDataObject.Highs[i];
                        new_Lows[new_MinuteDataIndex] = hDataObject.Lows[i];
                        new_Closes[new_MinuteDataIndex] = hDataObject.Closes[i];
                        new_Volumes[new_MinuteDataIndex] = hDataObject.Volumes[i];
                        new_Values[new_MinuteDataIndex] = hDataObject.Values[i];
                        new_Dates[new_MinuteDataIndex] = hDataObject.Dates[i];
                    }
                    else
                    {
                        new_Highs[new_MinuteDataIndex] = Math.Max(new_Highs[new_MinuteDataIndex], hDataObject.Highs[i]);
                        new_Lows[new_MinuteDataIndex] = Math.Min(new_Lows[new_MinuteDataIndex], hDataObject.Lows[i]);
                        // Close and date follow the latest record in the bar.
                        new_Closes[new_MinuteDataIndex] = hDataObject.Closes[i];
                        new_Volumes[new_MinuteDataIndex] += hDataObject.Volumes[i];
                        new_Values[new_MinuteDataIndex] += hDataObject.Values[i];
                        new_Dates[new_MinuteDataIndex] = hDataObject.Dates[i];
                    }
                }

                // Trims the arrays to the bars built; they were sized for the worst case of one
                // bar per record.
                Array.Resize(ref new_Opens, new_MinuteDataIndex + 1);
                Array.Resize(ref new_Highs, new_MinuteDataIndex + 1);
                Array.Resize(ref new_Lows, new_MinuteDataIndex + 1);
                Array.Resize(ref new_Closes, new_MinuteDataIndex + 1);
                Array.Resize(ref new_Volumes, new_MinuteDataIndex + 1);
                Array.Resize(ref new_Values, new_MinuteDataIndex + 1);
                Array.Resize(ref new_Dates, new_MinuteDataIndex + 1);

                // The input object is updated in place, so any caller holding it sees the grouped
                // arrays.
                hDataObject.Opens = new_Opens;
                hDataObject.Highs = new_Highs;
                hDataObject.Lows = new_Lows;
                hDataObject.Closes = new_Closes;
                hDataObject.Volumes = new_Volumes;
                hDataObject.Values = new_Values;
                hDataObject.Dates = new_Dates;

                return hDataObject;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new ChartHistoricalData();
        }

        # endregion

        # region flat files update

        /// <summary>
        /// Needs the manager created by an earlier update; with none, the call throws.
        /// </summary>
        public void InsertMarketFile(string filePath)
        {
            flatFilesManager.InsertMarketFile(filePath);
        }

        public void InsertSplitsFile(string filePath)
        {
            flatFilesManager.InsertSplitsFile(filePath);
        }

        /// <summary>
        /// Only clears the cached first and last trading times, so later reads do not use values
        /// cached before the inserts.
        /// </summary>
        public void FinishMaintainingFlatFiles()
        {
            flatFilesManager.ClearCachedFirstLastTradingTime();
        }

        /// <summary>
        /// Refuses with an error box when offline or while an update runs. After a successful
        /// download it starts a non-silent update in the background and returns true; the return
        /// value reflects only the download dialog.
        /// </summary>
        public bool DownloadFlatFilesForRealTimeMarketsRequested()
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                            TextTranslation.TcTextTranslation.ArabizingFormText("Error", 0),
                            "",
                            TextTranslation.TcTextTranslation.ArabizingFormText("Server is not reachable.", 6)),
                        TcAppSharedMethods.MainForm);
                return false;
            }

            if (DatabaseInUse)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TextTranslation.TcTextTranslation.ArabizingFormText("Error",
                                                                              0),
                        "",
                        TextTranslation.TcTextTranslation.ArabizingFormText("Please wait until all the historical data are fetched.",
                                                                              16)),
                    TcAppSharedMethods.MainForm);
                return false;
            }

            var appSubscribedMarkets = WatchlistsService.Instance.GetAllMarkets();
            // Only markets with real-time data are offered for download.
            List<MarketRowInfo> authorizedSubscribedMarkets = appSubscribedMarkets.Where(curMarket => curMarket.HasRealTimeData).ToList();

            var downloaded = DownloadFlatFiles(authorizedSubscribedMarkets);
            if (downloaded)
            {
                UpdateHistoricalDataFromServerOnNewThread(false);
            }

            return downloaded;
        }

        /// <summary>
        /// Uses the same guards as the real-time download, then lets a maintenance dialog pick one
        /// market, which is downloaded alone before a background update. Cancelling, or choosing no
        /// market, ends without any effect.
        /// </summary>
        public void FlatFilesMaintenanceProcessRequested()
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                            TextTranslation.TcTextTranslation.ArabizingFormText("Error", 0),
                            "",
                            TextTranslation.TcTextTranslation.ArabizingFormText("Server is not reachable.", 6)),
                        TcAppSharedMethods.MainForm);
                return;
            }

            if (DatabaseInUse)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TextTranslation.TcTextTranslation.ArabizingFormText("Error",
                                                                              0),
                        "",
                        TextTranslation.TcTextTranslation.ArabizingFormText("Please wait until all the historical data are fetched.",
                                                                              16)),
                    TcAppSharedMethods.MainForm);
                return;
            }

            var flatFilesMaintenanceDialog = new FlatFilesMaintenanceDialog();
            var downloadAccepted = flatFilesMaintenanceDialog.ShowDialog(TcAppSharedMethods.MainForm) == DialogResult.OK;
            if (!downloadAccepted)
            {
                return;
            }

            var marketToFixFlatFiles = flatFilesMaintenanceDialog.MarketThatNeedsMaintenance;
            if (marketToFixFlatFiles == null)
            {
                return;
            }

            if (DownloadFlatFiles(new List<MarketRowInfo> { marketToFixFlatFiles }))
            {
                UpdateHistoricalDataFromServerOnNewThread(false);
            }
        }

        /// <summary>
        /// Shows the download dialog through the main form's Invoke, so it works from the update
        /// worker thread as well as from the UI thread. dialogResult starts as Cancel, so only an
        /// explicit OK counts as success.
        /// </summary>
        private bool DownloadFlatFiles(List<MarketRowInfo> marketsToDownload)
        {
            DialogResult dialogResult = DialogResult.Cancel;
            TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(() =>
            {
                var downloadFlatFilesDialog = new DownloadFlatFilesDialog(marketsToDownload);
                dialogResult = downloadFlatFilesDialog.ShowDialog(TcAppSharedMethods.MainForm);
            }));

            return dialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Runs on the UI thread through Invoke from the update worker. Declining, or a failed
        /// download, leaves historicalDataFetchingFailed set, so reads keep going to the server.
        /// </summary>
        private void TryToLoadFileFromServer()
        {
            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(
                                                     TextTranslation.TcTextTranslation.ArabizingFormText("Confimation",
                                                                                                           0),
                                                     TextTranslation.TcTextTranslation.ArabizingFormText("Error",
                                                                                                           7), TextTranslation.TcTextTranslation.ArabizingFormText("This amount of data was not found in the local database. You can update data from the server, but there may be a delay before you receive new data.", 10),
                                                     TextTranslation.TcTextTranslation.ArabizingFormText("Update data now",
                                                                                                           2),
                                                     TextTranslation.TcTextTranslation.ArabizingFormText("No", 9)),
                                                 TcAppSharedMethods.MainForm) != DialogResult.Yes)
            {
                return;
            }

            var appSubscribedMarkets = WatchlistsService.Instance.GetAllMarkets();
            List<MarketRowInfo> authorizedSubscribedMarkets = appSubscribedMarkets.Where(curMarket => curMarket.HasRealTimeData).ToList();
            var downloadResult = DownloadFlatFiles(authorizedSubscribedMarkets);
            if (!downloadResult)
            {
                return;
            }

            // Runs the update on a background thread, because this is invoked on the main form
            // while the current update still holds the instance. The flag is cleared so reads try
            // flat files again.
            UpdateHistoricalDataFromServerOnNewThread(false);
            historicalDataFetchingFailed = false;
        }

        /// <summary>
        /// Routing choices returned by GetHistoricalDataSource; FlatThenServer tries the server
        /// only when the flat read returns null.
        /// </summary>
        private enum HistoricalDataSource
        {
            Server,
            Flat,
            FlatThenServer
        }

        /// <summary>
        /// Lets UpdateHistoricalDataFromServerOnNewThread call BeginInvoke on the update method.
        /// </summary>
        private delegate void UpdateHistoricalDataFromServerInvoker(bool isSilent);

        #endregion
    }
}
