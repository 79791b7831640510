/*
 * Keeps the client-side map of back-testing strategies and passes every server operation through
 * one BackTestingLoader. The map is filled from the server in GetAllStrategiesFromServer and
 * changed locally by AddNewStrategy and DeleteStrategy. An encrypted XML file records secured
 * strategies and their ValidTill values. The constructor reads that file once, each new tracking
 * entry rewrites the whole file, and the tracking map is sent with the strategy fetch. Views
 * register in three subscriber lists and are called back by the Notify methods. Static helpers
 * turn interval codes, periods, signal kinds and stop tags into display text or short codes.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using TickerChartLive.Loaders.BackTesting;
using System.Collections.Generic;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ApplicationProperties;
using Common;
using TickerChartLive.Loaders.Base;
using Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Login;
using System.Windows.Forms;
using TickerChartLive.Services.Database;
using TickerChartLive_Properties;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Views.Dialogs.BackTesting;
using System.Text.RegularExpressions;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.Watchlist;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Services.BackTesting
{
    /// <summary>
    /// Also acts as an INameValidator: the constructor registers it with NameValidatorService, and
    /// IsNameIsUsed and GetNameIsUsedErrorMessage answer for strategy titles.
    /// </summary>
    public class cls_StrategyBackTesting_Operation : INameValidator
    {
        /// <summary>
        /// The filter values that let strategies of every interval, or with any indicator, through.
        /// </summary>
        public const string ResolutionAll = "All";
        public const string IndicatorAll = "All";

        /// <summary>
        /// Nothing in this class assigns it, so it keeps its default of 0 until set.
        /// CheckTrialUserStrategyCount uses a strict greater-than, so with 0 a trial user who has
        /// one own strategy is already over it.
        /// </summary>
        public static int USER_STRATEGIES_COUNT_LIMIT;

        /// <summary>
        /// Set only by GetStrategyBackTestingUserID when the server call succeeds; otherwise it
        /// keeps its earlier value, which starts as null.
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// Holds the full file path, not only a folder: the workspace path joined to the file
        /// constant in the constructor. FileInfo.DirectoryName gives the folder to create before
        /// writing.
        /// </summary>
        string _SecuredTradingStrategiesTrackingInfoFolderPath = "";
        /// <summary>
        /// When true, CheckTrialUserStrategyCount applies the strategy limit. The constructor sets
        /// it to true again.
        /// </summary>
        public bool IsBackTesting_TrialUser = true;
        public bool IsBackTesting_Allow_Watch_AddAlert = false;
        /// <summary>
        /// One tracking entry per strategy id, kept in memory and on disk. The whole map is passed
        /// to the loader when strategies are fetched.
        /// </summary>
        Dictionary<string, cls_SecuredTradingStrategyInfo> _DicSecuredTradingStrategiesInfo = new Dictionary<string, cls_SecuredTradingStrategyInfo>();
        /// <summary>
        /// Keyed by strategy identifier. The dictionary object is replaced rather than cleared in
        /// ClearAllStrategies and GetAllStrategiesFromServer, so a reference taken earlier from
        /// GetAllStrategies keeps the old contents.
        /// </summary>
        Dictionary<string, cls_BackTesting_Info> _DicAllStrategies;
        BackTestingLoader _BackTestingLoader;
        /// <summary>
        /// Created lazily by Instance. Because the constructor does file reading and registration,
        /// the first access of Instance does that work.
        /// </summary>
        static cls_StrategyBackTesting_Operation _Instance;
        /// <summary>
        /// Each list holds a subscriber at most once, because the Register methods check Contains
        /// before adding.
        /// </summary>
        List<IStrategyBackTesting_Strategy> _LstStrategiesSubscribers;
        List<IStrategyBackTesting_Companies> _LstCompaniesSubscribers;
        List<IStrategyBackTesting_Watchlist> _LstWatchlistSubscribers;

        /// <summary>
        /// Creates the instance on the first read and returns the same object on every later read.
        /// There is no locking around the null check.
        /// </summary>
        public static cls_StrategyBackTesting_Operation Instance
        {
            get
            {
                _Instance = _Instance ?? new cls_StrategyBackTesting_Operation();

                return _Instance;
            }
        }

        /// <summary>
        /// Asks the server to load the user's strategies and throws if that fails. It then blocks
        /// the calling thread until the server reports that running has finished.
        /// </summary>
        public void LoadUserStrategies()
        {
            var loaded = LoadBackTestingUserStrategies();

            if (!loaded)
            {
                throw new CustomBackTestingStrategiesException("Error in strategies.");
            }

            WaitWhileRunningUserStrategies();
        }

        /// <summary>
        /// Polls the server once a second until the reported progress is zero or less. Progress
        /// starts at int.MaxValue so the loop always runs at least once. Example: replies of 40, 10
        /// and 0 take three polls and about three seconds.
        /// </summary>
        void WaitWhileRunningUserStrategies()
        {
            var progress = int.MaxValue;

            while (progress > 0)
            {
                System.Threading.Thread.Sleep(1000);

                var response = GetStrategyRunningProgress();

                // A null response counts as a failure before Data is read, so a missing reply ends
                // the wait with an exception instead of looping.
                if (!(response?.IsSuccess ?? false))
                {
                    throw new CustomBackTestingStrategiesException("Could not get strategies running progress.");
                }

                progress = response.Data;
            }
        }

        /// <summary>
        /// Records or replaces the tracking entry for one strategy, stamped with the logged-in user
        /// name, and then saves every entry to disk.
        /// </summary>
        public void AddTrackingForSecuredTradingStrategy(string strategyId, int validTill)
        {
            var trackingInfo =  new cls_SecuredTradingStrategyInfo();
            trackingInfo.StrategyId = strategyId;
            trackingInfo.ValidTill = validTill;
            trackingInfo.UserName = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName;

            // If the id already exists, the new object replaces the old one, so only the latest
            // ValidTill and user name are kept per strategy.
            if (!_DicSecuredTradingStrategiesInfo.ContainsKey(strategyId))
                _DicSecuredTradingStrategiesInfo.Add(strategyId, trackingInfo);
                else
                    _DicSecuredTradingStrategiesInfo[trackingInfo.StrategyId] = trackingInfo;

            // The file is rebuilt from the whole map on each call, not appended to.
            WriteSecuredTradingStrategiesTrackingFile();
        }

        /// <summary>
        /// Serializes all tracking entries to XML in memory, checks that the XML is valid, encrypts
        /// it and writes it over the file. Errors are logged and not thrown, so the in-memory map
        /// can hold entries that never reached disk.
        /// </summary>
        void WriteSecuredTradingStrategiesTrackingFile()
        {
            try
            {
                // The folder may not exist on first use, so it is created before the write.
                var file = new FileInfo(_SecuredTradingStrategiesTrackingInfoFolderPath);
                if (!Directory.Exists(file.DirectoryName))
                    Directory.CreateDirectory(file.DirectoryName);

                var sb = new StringBuilder();

                // Writing to a StringBuilder gives an XML declaration that names utf-16. The
                // reader later cuts the text at "<Trackings>", so that declaration is never
                // parsed.
                using (var xmldoc = XmlWriter.Create(sb))
                {
                    xmldoc.WriteStartDocument();

                    xmldoc.WriteStartElement("Trackings");

                    foreach (var trackingInfo in _DicSecuredTradingStrategiesInfo.Values)
                    {
                        // Elements are written in the order StrategyId, UserName, ValidTill. The
                        // reader depends on StrategyId coming first in each record.
                        xmldoc.WriteStartElement("TrackingInfo");
                        xmldoc.WriteElementString("StrategyId", trackingInfo.StrategyId);
                        xmldoc.WriteElementString("UserName", trackingInfo.UserName);
                        xmldoc.WriteElementString("ValidTill", ConversionUtils.ToString(trackingInfo.ValidTill));
                        xmldoc.WriteEndElement();
                    }

                    xmldoc.WriteEndElement();

                    xmldoc.Flush();
                }

                var infoInXmlText = sb.ToString();

                // The file is written only when the XML is non-empty and valid; otherwise the file
                // already on disk is left as it was.
                if (!string.IsNullOrEmpty(infoInXmlText) && ValidatorUtils.IsValidXml(infoInXmlText))
                {
                    infoInXmlText = CryptographyUtils.Encrypt(infoInXmlText);

                    FileUtils.WriteAllTextAndBlockTillFinished(_SecuredTradingStrategiesTrackingInfoFolderPath, infoInXmlText);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the tracking map from the encrypted file. The map is replaced with an empty one
        /// first. A missing file or empty decrypted text therefore gives an empty map. An exception
        /// partway through leaves only the entries read so far.
        /// </summary>
        void ReadSecuredTradingStrategiesTrackingFile()
        {
            try
            {
                _DicSecuredTradingStrategiesInfo = new Dictionary<string, cls_SecuredTradingStrategyInfo>();

                var file = new FileInfo(_SecuredTradingStrategiesTrackingInfoFolderPath);

                if (!file.Exists)
                    return;

                var infoInText = File.ReadAllText(_SecuredTradingStrategiesTrackingInfoFolderPath);
                infoInText = CryptographyUtils.Decrypt(infoInText);

                if (string.IsNullOrEmpty(infoInText))
                    return;

                // Drops everything before the root element, including the declaration. If
                // "<Trackings>" is absent, IndexOf gives -1 and Substring throws; the catch below
                // logs it and the map stays empty.
                infoInText = infoInText.Substring(infoInText.IndexOf("<Trackings>"));

                // Holds the record being filled. Each StrategyId starts a new object, and the
                // UserName and ValidTill elements after it fill that object. Because the map
                // stores the same reference, those later fields appear in the map entry.
                cls_SecuredTradingStrategyInfo newInfo = new cls_SecuredTradingStrategyInfo();

                using (XmlTextReader xtr = new XmlTextReader(new StringReader(infoInText)))
                {
                    // Any DTD in the decrypted text makes the reader throw. That exception is
                    // logged by the catch below.
                    xtr.DtdProcessing = DtdProcessing.Prohibit;

                    while (xtr.Read())
                    {
                        // Only start tags matter here; end tags, whitespace and text nodes are
                        // skipped. ReadString consumes the text of each element.
                        if (!xtr.IsStartElement()) continue;

                        switch (xtr.Name)
                        {
                            case "StrategyId":
                                var id = xtr.ReadString();
                                newInfo = new cls_SecuredTradingStrategyInfo();
                                newInfo.StrategyId = id;
                                // For a repeated id, the first entry stays in the map. The
                                // UserName and ValidTill that follow are set on a new object that
                                // is not stored.
                                if (!_DicSecuredTradingStrategiesInfo.ContainsKey(id))
                                {
                                    _DicSecuredTradingStrategiesInfo.Add(id, newInfo);
                                }
                                break;
                            case "UserName":
                                var userName = xtr.ReadString();
                                newInfo.UserName = userName;
                                break;
                            case "ValidTill":
                                var validTill = xtr.ReadString();
                                newInfo.ValidTill = ConversionUtils.ToInt(validTill);

                                break;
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
        /// Private, so instances come only from Instance. Setup order matters. The lists and the
        /// strategy map exist before the object registers itself with the name validator. The file
        /// path is set before ReadSecuredTradingStrategiesTrackingFile runs, because that method
        /// reads from it.
        /// </summary>
        cls_StrategyBackTesting_Operation()
        {
            TickerChartLive.MainProject.TcProject.Instance.CheckTC();
            
            _SecuredTradingStrategiesTrackingInfoFolderPath = "";

            IsBackTesting_TrialUser = true;

            _DicSecuredTradingStrategiesInfo = new Dictionary<string, cls_SecuredTradingStrategyInfo>();

            _DicAllStrategies = new Dictionary<string, cls_BackTesting_Info>();

            _LstStrategiesSubscribers = new List<IStrategyBackTesting_Strategy>();

            _LstCompaniesSubscribers = new List<IStrategyBackTesting_Companies>();

            _LstWatchlistSubscribers = new List<IStrategyBackTesting_Watchlist>();

            // The validator gets a reference to this object before the constructor ends. By this
            // point _DicAllStrategies already exists, so IsNameIsUsed can run.
            NameValidatorService.Instance.RegisterServiceWithUniqueNameLocally(this);

            _BackTestingLoader = new BackTestingLoader();

            // The two parts are joined as plain strings; no path separator is added here.
            _SecuredTradingStrategiesTrackingInfoFolderPath = WorkSpaceUtils.GetPathWorkSpaces() + FilesPaths.PATH_SECURED_TRADING_STRATEGY_FILE;

            ReadSecuredTradingStrategiesTrackingFile();
        }

        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread's message loop. It is created once
        /// and reused.
        /// </summary>
        System.Windows.Forms.Timer _SilentHistoricalDataUpdateTimer;
        /// <summary>
        /// Creates the timer and hooks Tick only on the first call, so repeated calls never add the
        /// handler twice. Turning Enabled off and on restarts the countdown from this call. An
        /// immediate non-silent update then runs without waiting for the first tick.
        /// </summary>
        public void StartPeriodicUpdatingHistoricalData()
        {
            if (_SilentHistoricalDataUpdateTimer == null)
            {
                _SilentHistoricalDataUpdateTimer = new System.Windows.Forms.Timer();
                _SilentHistoricalDataUpdateTimer.Tick += _Timer_Tick;
                _SilentHistoricalDataUpdateTimer.Interval = 1800000;//30 Minutes
            }

            _SilentHistoricalDataUpdateTimer.Enabled = false;
            _SilentHistoricalDataUpdateTimer.Enabled = true;

            DoHistoricalDataUpdate(false);
        }

        /// <summary>
        /// Periodic updates are skipped while offline and run silently otherwise. The next tick, 30
        /// minutes later, tries again.
        /// </summary>
        void _Timer_Tick(object sender, EventArgs e)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
                return;

            DoHistoricalDataUpdate(true);
        }

        /// <summary>
        /// The update runs through HistoricalDataService on a new thread, so this call returns
        /// without waiting for it.
        /// </summary>
        void DoHistoricalDataUpdate(bool isSilent)
        {
            HistoricalDataService.Instance.UpdateHistoricalDataFromServerOnNewThread(isSilent);
        }

        /// <summary>
        /// Returns the live dictionary, not a copy: changes made by the caller change the service's
        /// map.
        /// </summary>
        public Dictionary<string, cls_BackTesting_Info> GetAllStrategies()
        {
            return _DicAllStrategies;
        }

        /// <summary>
        /// Returns a clone, so callers can edit the result without touching the stored entry.
        /// Returns null for an empty or unknown id.
        /// </summary>
        public cls_BackTesting_Info GetStrategy(string strategyId)
        {
            if (string.IsNullOrEmpty(strategyId))
                return null;

            if (!_DicAllStrategies.ContainsKey(strategyId))
                return null;

            return (cls_BackTesting_Info)_DicAllStrategies[strategyId].Clone();
        }

        /// <summary>
        /// Chooses ArabicTitle or Title from the global language flag. Returns null for an empty or
        /// unknown id.
        /// </summary>
        public string GetStrategyTitle(string strategyId)
        {
            if (string.IsNullOrEmpty(strategyId))
                return null;

            if (!_DicAllStrategies.ContainsKey(strategyId))
                return null;

            if (GlobalFlags.IsArabic)
                return _DicAllStrategies[strategyId].ArabicTitle;
            else
                return _DicAllStrategies[strategyId].Title;
        }

        /// <summary>
        /// Adds a strategy to the local map only; no server call is made. An empty id or an id
        /// already in the map is ignored, so this never updates an existing entry. Equations are
        /// stored with bracketed offsets removed, ArabicTitle copies the title, Active becomes "1"
        /// or "0", and RunOnOpen is always "0".
        /// </summary>
        public void AddNewStrategy(cls_NewStrategy_StrategyBackTesting strategyInfo)
        {
            if (string.IsNullOrEmpty(strategyInfo.id))
                return;

            if (_DicAllStrategies.ContainsKey(strategyInfo.id))
                return;

            var newInfo = new cls_BackTesting_Info
            {
                Identifier = strategyInfo.id,
                DataInterval = strategyInfo.data_interval,
                InEquation = RemoveIntervalFromEquation(strategyInfo.in_equation),
                InEquationDescription = strategyInfo.in_equation_description,
                OutEquation = RemoveIntervalFromEquation(strategyInfo.out_equation),
                OutEquationDescription = strategyInfo.out_equation_description,
                Stops = strategyInfo.stops,
                Title = strategyInfo.title,
                ArabicTitle = strategyInfo.title,
                StrategyType = StrategyType.BackTesting,
                Active = strategyInfo.active ? "1" : "0",
                RunOnOpen = "0",
                IsSecured = strategyInfo.secured,
                IsFollowedStrategy = strategyInfo.is_followed
            };

            _DicAllStrategies.Add(strategyInfo.id, newInfo);
        }

        /// <summary>
        /// Tells strategy subscribers first and the watchlist operation second. The local strategy
        /// map is not re-keyed here. If a subscriber throws, the remaining subscribers and the
        /// watchlist update are skipped and the error is only logged.
        /// </summary>
        public void OnUpdateStrategyId(string oldId, string newId)
        {
            try
            {
                if (string.IsNullOrEmpty(oldId))
                    return;

                if (string.IsNullOrEmpty(newId))
                    return;

                NotifyStrategiesStrategyIdChangedSubscribers(oldId, newId);

                cls_StrategiesWatchlistOperation.Instance.OnUpdateStrategyId(oldId, newId);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same order and error handling as OnUpdateStrategyId. The local map entry is not removed
        /// here; DeleteStrategy does that.
        /// </summary>
        public void OnStrategyDeleted(string id)
        {
            try
            {
                if (string.IsNullOrEmpty(id))
                    return;

                NotifyStrategiesStrategyDeletedSubscribers(id);

                cls_StrategiesWatchlistOperation.Instance.OnStrategyDeleted(id);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Removes the entry from the local map only. DeleteStrategyFromServer is the server-side
        /// path.
        /// </summary>
        public void DeleteStrategy(string strategyId)
        {
            if (string.IsNullOrEmpty(strategyId))
                return;

            if (!_DicAllStrategies.ContainsKey(strategyId))
                return;

            _DicAllStrategies.Remove(strategyId);
        }

        /// <summary>
        /// Assigns a new dictionary instead of calling Clear, so references obtained earlier from
        /// GetAllStrategies are not emptied.
        /// </summary>
        public void ClearAllStrategies()
        {
            _DicAllStrategies = new Dictionary<string, cls_BackTesting_Info>();
        }

        /// <summary>
        /// Empties the local map and then replaces it with the server's strategies. The secured
        /// tracking map is sent with the request. On success it also stores the user and followed
        /// strategy counts and unfollows strategies the server lists as expired. A null response
        /// leaves the map empty. Any exception is logged and rethrown as
        /// CustomBackTestingStrategiesException.
        /// </summary>
        public void GetAllStrategiesFromServer()
        {
            try
            {
                ClearAllStrategies();

                var response = _BackTestingLoader.GetAllStrategies(_DicSecuredTradingStrategiesInfo);

                if (response == null)
                {
                    return;
                }
                _DicAllStrategies = response.Data.DicStrategies;
                // Counted after the map is replaced, so the count reflects the new server data.
                ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.UserStrategiesCount = GetUserStrategiesCount();
                ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.FollowedStrategiesCount = response.Data.LstStrategiesToFollow.Count;
                // Each expired strategy is unfollowed with its own server call, and the results
                // are not checked.
                UnFollowExpiredStrategies(response.Data.LstStrategiesToUnFollow);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                throw new CustomBackTestingStrategiesException("Error executing strategies");
            }
        }

        /// <summary>
        /// A null list throws at Count; in GetAllStrategiesFromServer that exception is caught and
        /// rethrown as a strategies error.
        /// </summary>
        private void UnFollowExpiredStrategies(List<string> lstStrategiesToUnFollow)
        {
            if (lstStrategiesToUnFollow.Count == 0)
                return;

            foreach (var item in lstStrategiesToUnFollow)
            {
                UnFollowStrategy(item);
            }
        }

        /// <summary>
        /// Counts only the user's own strategies: back-testing type, not secured and not followed.
        /// Example: three own strategies, one secured and one followed give 3. Errors are logged
        /// and the count reached so far is returned.
        /// </summary>
        public int GetUserStrategiesCount()
        {
            int count = 0;
            try
            {
                foreach (var item in _DicAllStrategies.Values)
                {
                    if (item.StrategyType == StrategyType.BackTesting && !item.IsSecured)
                    {
                        if (!item.IsFollowedStrategy)
                            count++;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return count;
        }

        /// <summary>
        /// Matching ignores case because the input is upper-cased first, so "nextopen" gives
        /// NextOpening. Any unlisted text gives LastInMarket. A null input throws at ToUpper.
        /// </summary>
        public static BackTesting_ExitSettings StringExitSettingToEnum(string exitSetting)
        {
            exitSetting = exitSetting.ToUpper();

            switch (exitSetting)
            {
                case "LASTTODAY":
                    return BackTesting_ExitSettings.Today;
                case "NEXTOPEN":
                    return BackTesting_ExitSettings.NextOpening;
                case "NEXTIN":
                    return BackTesting_ExitSettings.NextIndicator;
                default:
                    return BackTesting_ExitSettings.LastInMarket;
            }
        }

        /// <summary>
        /// Removes each bracketed group that starts with "[-", optional spaces and digits, ending
        /// at the nearest "]". Example: "CLOSE[-1] &gt; OPEN[- 2 days]" becomes "CLOSE &gt; OPEN ".
        /// A group like "[1]" with no minus sign is kept. A null equation makes Regex.Replace
        /// throw.
        /// </summary>
        public static string RemoveIntervalFromEquation(string equation)
        {
            return Regex.Replace(equation, @"(\[-\s*?\d+.*?\])", "");
        }

        /// <summary>
        /// Subscribers must not register or remove themselves inside the callback; changing the
        /// list during the foreach throws InvalidOperationException. The same holds for every
        /// Notify method below.
        /// </summary>
        public void NotifyAlertsRefreshed()
        {
            foreach (var strategySubscriber in _LstStrategiesSubscribers)
            {
                strategySubscriber.RefreshAlerts();
            }
        }

        /// <summary>
        /// Passes the same properties object to every strategy subscriber, in the order they
        /// registered.
        /// </summary>
        public void NotifyStrategiesSubscribers(clsBackTesting_Screen_Strategy_Properties properties)
        {
            foreach (var strategySubscriber in _LstStrategiesSubscribers)
            {
                strategySubscriber.LoadDefault(properties);
            }
        }

        /// <summary>
        /// Subscribers are called in registration order. An exception from one stops the loop; when
        /// called from OnUpdateStrategyId, that exception is caught and logged there.
        /// </summary>
        public void NotifyStrategiesStrategyIdChangedSubscribers(string oldId, string newId)
        {
            foreach (var strategySubscriber in _LstStrategiesSubscribers)
            {
                strategySubscriber.StrategyIdChanged(oldId, newId);
            }
        }

        public void NotifyStrategiesStrategyDeletedSubscribers(string id)
        {
            foreach (var strategySubscriber in _LstStrategiesSubscribers)
            {
                strategySubscriber.StrategyDeleted(id);
            }
        }

        /// <summary>
        /// The Contains check keeps each subscriber in the list once, so it gets one callback per
        /// notification.
        /// </summary>
        public void RegisterStrategySubscriber(IStrategyBackTesting_Strategy subscriber)
        {
            if (!_LstStrategiesSubscribers.Contains(subscriber))
            {
                _LstStrategiesSubscribers.Add(subscriber);
            }
        }

        /// <summary>
        /// Uses the list's equality check; removing a subscriber that was never registered does
        /// nothing.
        /// </summary>
        public void RemoverStrategySubscriber(IStrategyBackTesting_Strategy subscriber)
        {
            if (_LstStrategiesSubscribers.Contains(subscriber))
            {
                _LstStrategiesSubscribers.Remove(subscriber);
            }
        }

        /// <summary>
        /// Passes the same properties object to each companies subscriber, in registration order.
        /// </summary>
        public void NotifyCompaniesSubscribers(clsBackTesting_Screen_Companies_Properties properties)
        {
            foreach (var companySubscriber in _LstCompaniesSubscribers)
            {
                companySubscriber.LoadDefault(properties);
            }
        }

        /// <summary>
        /// Duplicates are ignored, in the same way as for strategy subscribers.
        /// </summary>
        public void RegisterCompaniesSubscriber(IStrategyBackTesting_Companies subscriber)
        {
            if (!_LstCompaniesSubscribers.Contains(subscriber))
            {
                _LstCompaniesSubscribers.Add(subscriber);
            }
        }

        public void RemoveCompaniesSubscriber(IStrategyBackTesting_Companies subscriber)
        {
            if (_LstCompaniesSubscribers.Contains(subscriber))
            {
                _LstCompaniesSubscribers.Remove(subscriber);
            }
        }

        /// <summary>
        /// Asks each watchlist subscriber to refill its markets. No data is passed; subscribers
        /// fetch what they need.
        /// </summary>
        public void NotifyWatchlistsSubscribers()
        {
            foreach (var watchlistSubscriber in _LstWatchlistSubscribers)
            {
                watchlistSubscriber.ReFillMarkets();
            }
        }

        /// <summary>
        /// Duplicates are ignored, so ReFillMarkets runs once per subscriber per notification.
        /// </summary>
        public void RegisterWatchlistSubscriber(IStrategyBackTesting_Watchlist subscriber)
        {
            if (!_LstWatchlistSubscribers.Contains(subscriber))
            {
                _LstWatchlistSubscribers.Add(subscriber);
            }
        }

        public void RemoveWatchlistSubscriber(IStrategyBackTesting_Watchlist subscriber)
        {
            if (_LstWatchlistSubscribers.Contains(subscriber))
            {
                _LstWatchlistSubscribers.Remove(subscriber);
            }
        }

        /// <summary>
        /// Returns the strategy's trade actions for one symbol over a period ending now. The symbol
        /// is resolved through MarketsInfoService, and the resolved Symbol is what the server
        /// receives. Initial capital and commission come from the saved back-testing settings as
        /// strings. An empty id, an unknown symbol or a failed call gives an empty list, not null.
        /// </summary>
        public List<cls_StrategyAction_Info> GetActionsFromServer(string symbol, string strategyId, string interval, EnumPeriods period)
        {
            if (string.IsNullOrEmpty(strategyId))
                return new List<cls_StrategyAction_Info>();

            var startDate = GetStartDateFromPeriod(period);

            var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);

            if (companyInfo == null)
                return new List<cls_StrategyAction_Info>();

            string initialCapital = ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.InitialCapital;
            string commission = ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.Commission;

            var response = _BackTestingLoader.GetCompanyStrategyActionsByStrategy(interval, startDate, initialCapital, commission, companyInfo.Symbol, strategyId);

            if (response == null || !response.IsSuccess)
                return new List<cls_StrategyAction_Info>();

            return response.Data;
        }

        /// <summary>
        /// Counts back from the local current time, keeping the time of day. Periods not listed
        /// return now unchanged. AddMonths clamps the day, so March 31 minus one month gives the
        /// last day of February.
        /// </summary>
        public static DateTime GetStartDateFromPeriod(EnumPeriods period)
        {
            var fromDate = DateTime.Now;

            switch (period)
            {
                case EnumPeriods.Month: fromDate = fromDate.AddMonths(-1); break;
                case EnumPeriods.TwoMonths: fromDate = fromDate.AddMonths(-2); break;
                case EnumPeriods.ThreeMonths: fromDate = fromDate.AddMonths(-3); break;
                case EnumPeriods.SixMonths: fromDate = fromDate.AddMonths(-6); break;
                case EnumPeriods.Year: fromDate = fromDate.AddYears(-1); break;
                case EnumPeriods.Years2: fromDate = fromDate.AddYears(-2); break;
                case EnumPeriods.Years3: fromDate = fromDate.AddYears(-3); break;
                case EnumPeriods.Years5: fromDate = fromDate.AddYears(-5); break;
                case EnumPeriods.Years10: fromDate = fromDate.AddYears(-10); break;
                case EnumPeriods.Years20: fromDate = fromDate.AddYears(-20); break;
            }

            return fromDate;
        }

        /// <summary>
        /// Only "1d" gives a daily interval. "1h" and every other value, including "_60min" and
        /// null, give a 60-minute interval.
        /// </summary>
        public static IntervalInfo StringToInterval(string interval)
        {
            switch (interval)
            {
                case "1h":
                    return new IntervalInfo(EnumIntervals.Minute, 60, false);
                case "1d":
                    return new IntervalInfo(EnumIntervals.Day, 1, false);
                default:
                    return new IntervalInfo(EnumIntervals.Minute, 60, false);
            }
        }

        /// <summary>
        /// Not an exact inverse of StringToInterval. A 30-minute interval gives "_60min", which
        /// StringToInterval reads back as 60 minutes, and that in turn maps to "1h".
        /// </summary>
        public static string IntervalToString(TickerChartLive_Properties.EnumIntervals interval, int intervalRepeat)
        {
            switch (interval)
            {
                case EnumIntervals.Minute:

                    if (intervalRepeat == 60)
                    {
                        return "1h";
                    }
                    else
                        return "_60min";
                case EnumIntervals.Day:

                    return "1d";
                default:
                    return "_60min";
            }
        }

        /// <summary>
        /// "0", "-1" and "-2" have fixed labels. Any value starting with "-3" becomes a sector
        /// label with every "-3" removed, so "-35" gives "Sector 5". Any other value is looked up
        /// as a watchlist id.
        /// </summary>
        public static string GetStrategyText(string strategyWatchlist)
        {
            switch (strategyWatchlist)
            {
                case "0": return TcTextTranslation.ArabizingFormText("Companies Watchlist", 10);
                case "-1": return TcTextTranslation.ArabizingFormText("All Companies", 11);
                case "-2": return TcTextTranslation.ArabizingFormText("Present In Trend", 12);
                default:
                    if (strategyWatchlist.StartsWith("-3"))
                        return string.Format(TcTextTranslation.ArabizingFormText("Sector {0}", 35), strategyWatchlist.Replace("-3", ""));

                    return cls_StrategiesWatchlistOperation.Instance.GetWatchlistName(strategyWatchlist);
            }
        }

        /// <summary>
        /// Only "1d" and "1h" have labels; any other id returns null.
        /// </summary>
        public static string GetIntervalText(string intervalId)
        {
            switch (intervalId)
            {
                case "1d":
                    return TcTextTranslation.ArabizingFormText("End Of Day", 13);
                case "1h":
                    return TcTextTranslation.ArabizingFormText("Intraday", 14);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns null for any signal type other than Buy and Sell.
        /// </summary>
        public static string GetSignalType(enumBackTestingSignalType backTestingSignalType)
        {
            switch (backTestingSignalType)
            {
                case enumBackTestingSignalType.Buy:
                    return TcTextTranslation.ArabizingFormText("Buy", 38);
                case enumBackTestingSignalType.Sell:
                    return TcTextTranslation.ArabizingFormText("Sell", 39);
            }

            return null;
        }

        /// <summary>
        /// Returns null for any status other than Closed, Open and PENDING.
        /// </summary>
        public static string GetSignalStatus(enumBackTestingSignalStatus backTestingSignalStatus)
        {
            switch (backTestingSignalStatus)
            {
                case enumBackTestingSignalStatus.Closed:
                    return TcTextTranslation.ArabizingFormText("Profit/Loss", 42);
                case enumBackTestingSignalStatus.Open:
                    return TcTextTranslation.ArabizingFormText("In Market", 41);
                case enumBackTestingSignalStatus.PENDING:
                    return TcTextTranslation.ArabizingFormText("Potentially In Market", 40);
            }

            return null;
        }

        /// <summary>
        /// Returns null for any period not listed.
        /// </summary>
        public static string GetPeriodText(EnumPeriods enumPeriod)
        {
            switch (enumPeriod)
            {
                case TickerChartLive_Properties.EnumPeriods.Month:
                    return TcTextTranslation.ArabizingFormText("1 Month", 109);
                case TickerChartLive_Properties.EnumPeriods.TwoMonths:
                    return TcTextTranslation.ArabizingFormText("2 Months", 110);
                case TickerChartLive_Properties.EnumPeriods.ThreeMonths:
                    return TcTextTranslation.ArabizingFormText("3 Months", 111);
                case TickerChartLive_Properties.EnumPeriods.SixMonths:
                    return TcTextTranslation.ArabizingFormText("6 Months", 112);
                case TickerChartLive_Properties.EnumPeriods.Year:
                    return TcTextTranslation.ArabizingFormText("1 Year", 113);
                case TickerChartLive_Properties.EnumPeriods.Years2:
                    return TcTextTranslation.ArabizingFormText("2 Years", 115);
                case TickerChartLive_Properties.EnumPeriods.Years3:
                    return TcTextTranslation.ArabizingFormText("3 Years", 116);
                case TickerChartLive_Properties.EnumPeriods.Years5:
                    return TcTextTranslation.ArabizingFormText("5 Years", 117);
                case TickerChartLive_Properties.EnumPeriods.Years10:
                    return TcTextTranslation.ArabizingFormText("10 Years", 213);
                case TickerChartLive_Properties.EnumPeriods.Years20:
                    return TcTextTranslation.ArabizingFormText("20 Years", 279);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Checks a strategy before it is saved and shows the first problem in an error box on the
        /// main form. Checks run in this order: title present, title valid, title not taken, in
        /// formula, out formula. isNew and isUpdated are assigned only after the title check, so on
        /// an empty title they keep the caller's values. The equation and description fields must
        /// not be null, since Trim is called on them.
        /// </summary>
        public bool IsValidBackTestingStrategy(cls_NewStrategy_StrategyBackTesting strategyInfo, ref bool isNew, ref bool isUpdated)
        {
            string error;

            if (string.IsNullOrEmpty(strategyInfo.title))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Input validation", 0), "", TcTextTranslation.ArabizingFormText("Please enter Strategy Title", 26)), TcAppSharedMethods.MainForm, false);
                return false;
            }

            isNew = string.IsNullOrEmpty(strategyInfo.id);
            isUpdated = false;

            if (!NameValidatorService.Instance.IsValidName(strategyInfo.title, out error))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Input validation", 0), "", error), TcAppSharedMethods.MainForm, false);
                return false;
            }

            string nameIsUsedMessage;
            // The strategy's own id is passed along; this class's IsNameIsUsed skips the strategy
            // with that id, so an edit that keeps its title is accepted.
            if (NameValidatorService.Instance.IsNameUsed(this, strategyInfo.id, strategyInfo.title, out nameIsUsedMessage))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Input validation", 0), "", nameIsUsedMessage), TcAppSharedMethods.MainForm, false);
                return false;
            }

            if (string.IsNullOrEmpty(strategyInfo.in_equation.Trim()) || string.IsNullOrEmpty(strategyInfo.in_equation_description.Trim()))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Input validation", 0), "", TcTextTranslation.ArabizingFormText("Please Define In Formula", 22)), TcAppSharedMethods.MainForm, false);
                return false;
            }

            if (string.IsNullOrEmpty(strategyInfo.out_equation.Trim()) || string.IsNullOrEmpty(strategyInfo.out_equation_description.Trim()))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Input validation", 0), "", TcTextTranslation.ArabizingFormText("Please Define Out Formula", 23)), TcAppSharedMethods.MainForm, false);
                return false;
            }

            // Only existing strategies are compared with the stored copy; a new one always leaves
            // isUpdated false.
            if (!isNew)
            {
                isUpdated = IsStrategyIsUpdated(strategyInfo);
            }

            return true;
        }

        /// <summary>
        /// Tries "Copy 1 Of name", "Copy 2 Of name" and so on until the validator reports a name as
        /// free. An empty id means no strategy is skipped in the check. Example: if "Copy 1 Of
        /// Trend" is taken, the result is "Copy 2 Of Trend".
        /// </summary>
        public string CreateNewStrategyName(string name)
        {
            string error;
            var newName = "";
            int copyCount = 0;

            do
            {
                copyCount++;
                newName = "Copy " + copyCount.ToString() + " Of " + name;
            }
            while (NameValidatorService.Instance.IsNameUsed(this, "", newName, out error));

            return newName;
        }
        /// <summary>
        /// Finds the stored strategy with the same id and reports true at the first differing
        /// field. The fields checked are title, interval, both equations and descriptions,
        /// run-on-open and stops. An unknown id returns false. Active, ArabicTitle and the secured
        /// and followed flags are not compared.
        /// </summary>
        public bool IsStrategyIsUpdated(cls_NewStrategy_StrategyBackTesting strategyInfo)
        {
            foreach (var strategy in _DicAllStrategies.Values)
            {
                if (strategy.Identifier == strategyInfo.id)
                {
                    if (strategy.Title != strategyInfo.title)
                        return true;

                    if (strategyInfo.data_interval != strategy.DataInterval)
                        return true;

                    if (strategyInfo.in_equation != strategy.InEquation)
                        return true;

                    if (strategyInfo.in_equation_description != strategy.InEquationDescription)
                        return true;

                    if (strategyInfo.out_equation != strategy.OutEquation)
                        return true;

                    if (strategyInfo.out_equation_description != strategy.OutEquationDescription)
                        return true;

                    // The stored RunOnOpen is a string, so it is converted to int before it is
                    // compared with the input's value.
                    if (strategyInfo.run_on_open != ConversionUtils.ToInt(strategy.RunOnOpen))
                        return true;

                    if (!StopsAreEqual(strategyInfo.stops, strategy.Stops))
                        return true;
                }
            }

            return false;
        }

        public static bool StopsAreEqual(List<cls_StrategyBackTesting_Stop> stops1, List<cls_StrategyBackTesting_Stop> stops2)
        {
            if (stops1.Count != stops2.Count)
                return false;

            foreach (var stop1 in stops1)
            {
                var isEqual = false;

                foreach (var stop2 in stops2)
                {
                    if (stop2.stop_type != stop1.stop_type)
                        continue;

                    if (ConversionUtils.ToDouble(stop2.stop_value) != ConversionUtils.ToDouble(stop1.stop_value))
                        continue;

                    isEqual = true;
                    break;
                }

                if (!isEqual)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the chart indicator list for a strategy. The strategy's interval is added to each
        /// indicator in both formulas, and indicators are collected from each formula's variables.
        /// The in-formula's indicators come first, then new ones from the out-formula, in
        /// first-seen order. Unknown or secured strategies give an empty list.
        /// </summary>
        public static List<string> GetIndicatorsForChart(string strategyId)
        {
            var strategyInfo = Instance.GetStrategy(strategyId);

            if (strategyInfo == null || strategyInfo.IsSecured)
                return new List<string>();

            var inFormula = strategyInfo.InEquation;
            // Reads the interval from the cloned strategy info, so the stored entry is never
            // changed.
            var cc_In = new CustomColumnInfo() { CustomColumnFormula = FormulaUtilities.Append_Interval_To_EachIndicator_In_Formula(inFormula, strategyInfo.DataInterval) };
            var outFormula = strategyInfo.OutEquation;
            var cc_Out = new CustomColumnInfo() { CustomColumnFormula = FormulaUtilities.Append_Interval_To_EachIndicator_In_Formula(outFormula, strategyInfo.DataInterval) };

            List<string> unique_indicators = new List<string>();
            unique_indicators.AddRange(FormulaUtilities.GetUniqueIndicatorsFromFormula(cc_In.Variables));

            foreach (var item in FormulaUtilities.GetUniqueIndicatorsFromFormula(cc_Out.Variables))
            {
                if (!unique_indicators.Contains(item))
                {
                    unique_indicators.Add(item);
                }
            }

            return FormulaUtilities.ExtractIndicatorsInChartFormat(unique_indicators);
        }

        /// <summary>
        /// Reports whether another of the user's own strategies already has this exact title; the
        /// comparison is case-sensitive. Secured and followed strategies are skipped, as is the one
        /// with the given id. ArabicTitle is not checked.
        /// </summary>
        public bool IsNameIsUsed(string id, string name)
        {
            foreach (var strategy in _DicAllStrategies.Values)
            {
                if (strategy.IsSecured)
                    continue;
                if (strategy.IsFollowedStrategy)
                    continue;
                if (strategy.Identifier == id)
                    continue;

                if (strategy.Title == name)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The longer message is used when the caller asks for where the name is used; otherwise
        /// the short "already used" text is returned.
        /// </summary>
        public string GetNameIsUsedErrorMessage(bool includeWhereItIsUsedIn)
        {
            if (includeWhereItIsUsedIn)
                return TcTextTranslation.ArabizingFormText("Strategy Name is used in Watchlists/Scans/Alerts.", 84);
            else
                return TcTextTranslation.ArabizingFormText("Name Already Used", 4);
        }

        /// <summary>
        /// Acts only when the quant flag is set and the app is offline. The decision rests on those
        /// two flags alone. The login dialog is posted to the main form with BeginInvoke, so this
        /// can be called from a worker thread and returns without waiting.
        /// </summary>
        public static void ValidateResponse(JToken response)
        {
            if (!GlobalFlags.IsQuant)
                return;

            if (ApplicationStateService.Instance.IsConnectedToInternet)
                return;

            TcAppSharedMethods.MainForm.BeginInvoke(new Action(ShowLoginForm));
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. Any failure while showing the login dialog is
        /// logged, so it cannot break the message loop.
        /// </summary>
        static void ShowLoginForm()
        {
            try
            {
                LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Expects a tag of the form CODE-VALUE with exactly one hyphen. The code is matched
        /// without regard to case. Example: "sl-5" gives "Stop Loss 5%". "BK-10" gives "Breakout 10
        /// Days" after an int round trip. "SL--5" splits into three parts and falls back to "Out
        /// Indicator", as do empty tags and unknown codes.
        /// </summary>
        public string GetActionStopTranslatedReason(string stopTag)
        {
            var translatedToReturn = TcTextTranslation.ArabizingFormText("Out Indicator", 19);

            if (!string.IsNullOrEmpty(stopTag))
            {
                var split = stopTag.Split('-');

                if (split.Length == 2)
                {
                    var stopCode = split[0].Trim().ToUpper();
                    var stopValue = split[1].Trim();

                    switch (stopCode)
                    {
                        case "BK":
                            translatedToReturn = string.Format(TcTextTranslation.ArabizingFormText("Breakout {0} Days", 21), ConversionUtils.ToString(ConversionUtils.ToInt(stopValue)));
                            break;
                        case "TS":
                            translatedToReturn = string.Format(TcTextTranslation.ArabizingFormText("Trailing Stop {0}", 22), stopValue + "%");
                            break;
                        case "SL":
                            translatedToReturn = string.Format(TcTextTranslation.ArabizingFormText("Stop Loss {0}", 23), stopValue + "%");
                            break;
                        case "IN":
                            translatedToReturn = string.Format(TcTextTranslation.ArabizingFormText("Profit Target {0}", 24), stopValue + "%");
                            break;
                    }
                }
            }

            return translatedToReturn;
        }

        /// <summary>
        /// Uses the same tag format as GetActionStopTranslatedReason and maps BK, TS, SL and IN to
        /// B, T, S and P. Anything else gives an empty string.
        /// </summary>
        public string GetActionStopLetter(string stopTag)
        {
            string code = "";

            if (!string.IsNullOrEmpty(stopTag))
            {
                var split = stopTag.Split('-');

                if (split.Length == 2)
                {
                    var stopCode = split[0].Trim().ToUpper();
                    var stopValue = split[1].Trim();

                    switch (stopCode)
                    {
                        case "BK":
                            code = "B";
                            break;
                        case "TS":
                            code = "T";
                            break;
                        case "SL":
                            code = "S";
                            break;
                        case "IN":
                            code = "P";
                            break;
                    }
                }
            }

            return code;
        }

        /// <summary>
        /// Lists the parent indicator names used by a strategy. Unlike GetIndicatorsForChart, it
        /// reads the raw equations without adding the interval. Each variable is cut at its first
        /// "-", so an entry like "X-14" becomes "X". The names are de-duplicated and looked up as
        /// series. Names with no series info are skipped. Secured strategies give an empty list; a
        /// null argument throws.
        /// </summary>
        public static List<string> GetUniqueIndicatorInBackTestingInfo(cls_BackTesting_Info strategyInfo)
        {
            var uniqueIndicatorInBackTestingInfo = new List<string>();

            if (strategyInfo.IsSecured)
                return uniqueIndicatorInBackTestingInfo;

            var cc_In = new CustomColumnInfo() { CustomColumnFormula = strategyInfo.InEquation };
            var cc_Out = new CustomColumnInfo() { CustomColumnFormula = strategyInfo.OutEquation };

            List<string> indications_without_interval = new List<string>();
            List<string> unique_indications_including_period = new List<string>();
            unique_indications_including_period.AddRange(FormulaUtilities.GetUniqueIndicatorsFromFormula(cc_In.Variables));
            unique_indications_including_period.AddRange(FormulaUtilities.GetUniqueIndicatorsFromFormula(cc_Out.Variables));

            foreach (var indication in unique_indications_including_period)
            {
                string indicationWithoutPeriod = indication;
                if (indication.Contains("-"))
                {
                    indicationWithoutPeriod = indication.Substring(0, indication.IndexOf("-"));
                }

                if (!indications_without_interval.Contains(indicationWithoutPeriod))
                {
                    indications_without_interval.Add(indicationWithoutPeriod);
                }
            }

            foreach (var indication in indications_without_interval)
            {
                var indicatorFormat = AvailableTechnicalIndicators.Instance.GetSeriesInfo(indication);

                if (indicatorFormat == null)
                    continue;

                // Several series can share one parent indicator, and the parent name is added only
                // once.
                if (uniqueIndicatorInBackTestingInfo.Contains(indicatorFormat.ParentIndicator.Name))
                    continue;

                uniqueIndicatorInBackTestingInfo.Add(indicatorFormat.ParentIndicator.Name);
            }

            return uniqueIndicatorInBackTestingInfo;
        }

        /// <summary>
        /// Lets non-trial users through at once. For a trial user over the limit, it shows the
        /// limit dialog. If the user chooses to edit, it opens the add/edit dialog and checks
        /// again, repeating until the count is within the limit or the user declines. Any exception
        /// is logged and gives false.
        /// </summary>
        public static bool CheckTrialUserStrategyCount(bool afterLogin)
        {
            try
            {
                if (!Instance.IsBackTesting_TrialUser)
                    return true;

                if (cls_StrategyBackTesting_Operation.Instance.GetUserStrategiesCount() > USER_STRATEGIES_COUNT_LIMIT)
                {
                    var trialUserExceedStrategiesLimitDialog = new TrialUserExceedStrategiesLimitDialog();
                    trialUserExceedStrategiesLimitDialog.ShowDialog(TcAppSharedMethods.MainForm);

                    if (trialUserExceedStrategiesLimitDialog.NeedToShowAddEditStrategiesForm)
                    {
                        new AddEditStrategyBackTestingStrategiesDialog().ShowDialog(TcAppSharedMethods.MainForm);
                        return CheckTrialUserStrategyCount(false);
                    }
                    else
                        return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return false;
        }
        /// <summary>
        /// Unlike the other list methods, this returns null rather than an empty list when the call
        /// fails.
        /// </summary>
        public List<clsStrategyWatchRecordInfo> GetAllStrategiesWatchEvents(List<string> watchedStrategiesIDs)
        {
            var response = _BackTestingLoader.GetAllStrategiesWatchEvents(watchedStrategiesIDs);

            if (response == null || !response.IsSuccess)
                return null;

            return response.Data;
        }
        /// <summary>
        /// Returns true only when the server reports success; the local strategy map is not changed
        /// here.
        /// </summary>
        public bool UnFollowStrategy(string strategyId)
        {
            var response = _BackTestingLoader.UnFollowStrategy(strategyId);

            if (response == null || !response.IsSuccess)
                return false;
            return true;
        }

        /// <summary>
        /// Returns true only when the server reports success; the local map is not updated, so a
        /// later GetAllStrategiesFromServer is what brings the strategy in.
        /// </summary>
        public bool FollowStrategy(cls_NewStrategy_StrategyBackTesting strategyInfo)
        {
            var response = _BackTestingLoader.FollowStrategy(strategyInfo);

            if (response == null || !response.IsSuccess)
                return false;

            return true;
        }
       
        /// <summary>
        /// Returns the loader's response as is; WaitWhileRunningUserStrategies polls this and
        /// treats a null or failed response as an error.
        /// </summary>
        public LoaderResponse<int> GetStrategyRunningProgress()
        {
           return _BackTestingLoader.GetStrategyRunningProgress();
        }

        /// <summary>
        /// Returns the raw server response; the local map is not changed here, so AddNewStrategy is
        /// a separate step.
        /// </summary>
        public LoaderResponse<string> AddNewStrategyServerSide(cls_NewStrategy_StrategyBackTesting strategyInfo)
        {
            return _BackTestingLoader.AddNewStrategy(strategyInfo);
        }

        /// <summary>
        /// Returns the raw server response; the local map entry is not changed here.
        /// </summary>
        public LoaderResponse<string> UpdateStrategyServerSide(cls_NewStrategy_StrategyBackTesting strategyInfo)
        {
            return _BackTestingLoader.UpdateStrategy(strategyInfo);
        }

        /// <summary>
        /// After a successful delete, it asks the server to reload the user's strategies and
        /// returns whether that reload succeeded. The local map is not touched; DeleteStrategy does
        /// that.
        /// </summary>
        public bool DeleteStrategyFromServer(string strategyId)
        {
            var response = _BackTestingLoader.DeleteStrategy(strategyId);

            if (response == null || !response.IsSuccess)
                return false;

            return LoadBackTestingUserStrategies();
        }

        public void GetStrategyBackTestingUserID()
        {
            // On failure UserID is left unchanged, so it may still hold an earlier id or null.
            var response = _BackTestingLoader.StrategyBackTestingUserID();

            if (response == null || !response.IsSuccess)
                return;

            UserID = response.Data;
        }

        /// <summary>
        /// Returns true only on a successful response; the response data is not read here.
        /// </summary>
        public bool LoadBackTestingUserStrategies()
        {
            var response = _BackTestingLoader.LoadBackTestingUserStrategies();

            if (response == null || !response.IsSuccess)
                return false;

            return true;
        }

        /// <summary>
        /// The settings and filters are passed through unchanged; a failed call gives an empty
        /// list, never null.
        /// </summary>
        public List<cls_BackTestingValues_Info> GetCompaniesStrategyDetails(string interval, DateTime frmDate, string initialCapital, string commission, string strategyId, string strWatchlistSymbols, string marketAbrv)
        {
            var response = _BackTestingLoader.GetCompaniesStrategyDetails(interval, frmDate, initialCapital, commission, strategyId, strWatchlistSymbols, marketAbrv);

            if (response == null || !response.IsSuccess)
                return new List<cls_BackTestingValues_Info>();

            return response.Data;
        }

        /// <summary>
        /// A failed call gives an empty list, never null.
        /// </summary>
        public List<cls_StrategyHistoricalData_Info> GetStrategyHistoricalData(string interval, DateTime frmDate, string initialCapital, string commission, string strategyId, string strWatchlistSymbols, string marketAbrv)
        {
            var response = _BackTestingLoader.GetStrategyHistoricalData(interval, frmDate, initialCapital, commission, strategyId, strWatchlistSymbols, marketAbrv);

            if (response == null || !response.IsSuccess)
                return new List<cls_StrategyHistoricalData_Info>();

            return response.Data;
        }

        /// <summary>
        /// Searches every strategy across a market or a watchlist's symbols; a failed call gives an
        /// empty list.
        /// </summary>
        public List<cls_BackTestingValues_Info> StrategiesSearchByMarket(string interval, DateTime dateFrom, string initialCapital, string commission, string strWatchlistSymbols, string marketAbrv)
        {
            var response = _BackTestingLoader.StrategiesSearchByMarket(interval, dateFrom, initialCapital, commission, strWatchlistSymbols, marketAbrv);

            if (response == null || !response.IsSuccess)
                return new List<cls_BackTestingValues_Info>();

            return response.Data;
        }

        /// <summary>
        /// Searches every strategy for one symbol; a failed call gives an empty list.
        /// </summary>
        public List<cls_BackTestingValues_Info> StrategiesSearchBySymbol(string interval, DateTime frmDate, string initialCapital, string commission, string symbol)
        {
            var response = _BackTestingLoader.StrategiesSearchBySymbol(interval, frmDate, initialCapital, commission, symbol);

            if (response == null || !response.IsSuccess)
                return new List<cls_BackTestingValues_Info>();

            return response.Data;
        }

        /// <summary>
        /// Needs a known strategy id: GetStrategy returns null otherwise, and reading DataInterval
        /// would then throw. Minute strategies, matched by the enum's name text, are summarized
        /// from 2, 3, 5 and 10 years back. All others use 1 and 2 years back, each formatted
        /// yyyy-MM-dd. The saved capital and commission and the default watchlist id are sent too.
        /// A failed call returns null.
        /// </summary>
        public List<cls_BackTestingValues_Info_Result> GetStrategySummary(string strategyId)
        {
            var strategyInfo = GetStrategy(strategyId);

            var indicesInterval = new List<string>();
            if (strategyInfo.DataInterval == EnumIntervals.Minute.ToString())
            {
                indicesInterval.Add(ConversionUtils.ToString(GetStartDateFromPeriod(EnumPeriods.Years2), "yyyy-MM-dd"));
                indicesInterval.Add(ConversionUtils.ToString(GetStartDateFromPeriod(EnumPeriods.Years3), "yyyy-MM-dd"));
                indicesInterval.Add(ConversionUtils.ToString(GetStartDateFromPeriod(EnumPeriods.Years5), "yyyy-MM-dd"));
                indicesInterval.Add(ConversionUtils.ToString(GetStartDateFromPeriod(EnumPeriods.Years10), "yyyy-MM-dd"));
            }
            else
            {
                indicesInterval.Add(ConversionUtils.ToString(GetStartDateFromPeriod(EnumPeriods.Year), "yyyy-MM-dd"));
                indicesInterval.Add(ConversionUtils.ToString(GetStartDateFromPeriod(EnumPeriods.Years2), "yyyy-MM-dd"));
            }

            var initialCapital = ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.InitialCapital;
            var commission = ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.Commission;
            var watchlist = WatchlistsService.Instance.GetDefaultWatchlistID();
            var response = _BackTestingLoader.GetStrategySummary(strategyInfo.Identifier, strategyInfo.DataInterval, indicesInterval, initialCapital, commission, watchlist);

            if (response == null || !response.IsSuccess)
                return null;

            return response.Data;
        }
    }
}
