/*
 * Keeps an in-memory cache of community analyses grouped by symbol, saves it to an XML file in the
 * workspace, and keeps open market watch and detailed quote screens and registered subscribers in
 * step with real-time pushes. Init builds the cache path and loads the file, and it must run
 * before the other members because it creates the dictionary they all read. A pushed payload
 * enters PushRealTimeAnalysis, is turned into an AnalysisInfo on the calling thread, and is then
 * passed through BeginInvoke to ReflectUpdatesOnScreens. That method changes the dictionary on the
 * main form's thread, refreshes screens and notifies subscribers. HandleRefreshWorkSpace prunes
 * entries at least seven days old and clears their market watch flag, and WriteAnalysisToFile
 * saves the entries of authorized symbols.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Xml;
using Common;
using Common.Market;
using Common.ServerLogger;
using Newtonsoft.Json;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.Markets;
using TickerChartLive.Views.Screens.DetailedQuote;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive.Services.Community;
using StreamHub;
using TickerChartLive_Properties;
using TickerChartLive.Loaders.Community.Analysis;

namespace TickerChartLive.Services.Community.Analysis
{
    /// <summary>
    /// Pushes change the dictionary on the main form's thread. Loading, pruning and saving run on
    /// whichever thread calls Init, HandleRefreshWorkSpace or WriteAnalysisToFile, and there is no
    /// locking.
    /// </summary>
    public class AnalysisServiceTodayAnalysisHandler
    {
        /// <summary>
        /// Maps a symbol id to an OrderedDictionary keyed by analysis name whose values are
        /// AnalysisInfo. The inner insertion order sets the order entries are written and breaks
        /// ties in GetCompanyLastAnalysisTitle. The field stays null until Init reaches the step
        /// that creates it.
        /// </summary>
        private Dictionary<string, OrderedDictionary> _dicAnalysis;
        private AnalysisLoader _loader;
        /// <summary>
        /// Set by Init. Until then it is empty, and a FileInfo built from an empty path throws, so
        /// WriteAnalysisToFile called before Init only logs the exception.
        /// </summary>
        private string _pathOfCacheAnalysisFile = "";
        /// <summary>
        /// Receivers of push notifications. RegisterSubscriber adds each instance only once.
        /// </summary>
        private List<IAnalysisSubscriber> _subscribers;

        /// <summary>
        /// Only stores its arguments. Nothing is loaded until Init runs.
        /// </summary>
        public AnalysisServiceTodayAnalysisHandler(AnalysisLoader loader)
        {
            _subscribers = new List<IAnalysisSubscriber>();
            _loader = loader;
        }

        public void Init()
        {
            try
            {
                // The cache path is the workspace folder joined with the relative path constant by
                // the platform separator.
                _pathOfCacheAnalysisFile = WorkSpaceUtils.GetPathWorkSpaces() + Path.DirectorySeparatorChar +
                                           FilesPaths.PATH_TODAY_ANALYSIS;
                var fileAnalysisCacheInfo = new FileInfo(_pathOfCacheAnalysisFile);
                // Directory is null only for a root path. Creating a missing folder here lets the
                // later file write succeed.
                if (fileAnalysisCacheInfo.Directory != null && !fileAnalysisCacheInfo.Directory.Exists)
                {
                    Directory.CreateDirectory(fileAnalysisCacheInfo.Directory.FullName);
                }

                // The dictionary is created before the read so the read can fill it. If an
                // exception is thrown earlier, the field stays null, and members without their own
                // try block, such as GetCompanyAnalysisStatusForMarketWatch, then throw to their
                // callers.
                _dicAnalysis = new Dictionary<string, OrderedDictionary>();
                ReadAnalysisFromFile();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Pruning runs first, so every remaining entry has ShowOnMarketWatch cleared before the
        /// market watch column is reset. The reset happens only when the MarketWatch feature is
        /// authorized.
        /// </summary>
        public void HandleRefreshWorkSpace()
        {
            DeleteOldAnalysis();
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketWatch))
            {
                ResetAnalysisStatusInMarketWatch();
            }
        }


        /// <summary>
        /// Streams the cache file in one pass. The current symbol and the current AnalysisInfo are
        /// carried across elements, so each leaf element is attached to the most recent
        /// AnalysisName under the most recent Symbol. Any exception stops the rest of the load, but
        /// entries added before it stay in the dictionary.
        /// </summary>
        private void ReadAnalysisFromFile()
        {
            try
            {
                string xmlContent = "";
                // A missing file, or one holding only whitespace, leaves the cache empty.
                if (new FileInfo(_pathOfCacheAnalysisFile).Exists)
                {
                    xmlContent = File.ReadAllText(_pathOfCacheAnalysisFile);
                    if (xmlContent.Trim() != "")
                    {
                        // Drops everything before the root element, including the XML declaration
                        // that WriteAnalysisToFile emits. If "<root" is absent, IndexOf returns
                        // -1, Substring throws, and the catch logs the exception with nothing
                        // loaded.
                        xmlContent = xmlContent.Substring(xmlContent.IndexOf("<root"));
                        string symbol = "";
                        AnalysisInfo analysisData = null;
                        using (XmlTextReader reader = new XmlTextReader(new StringReader(xmlContent)))
                        {
                            // Only start elements are handled. ReadString consumes an element's
                            // text, so the next Read moves past it.
                            while (reader.Read())
                            {
                                if (reader.IsStartElement())
                                {
                                    // The "analysis" wrapper element that the writer emits has no
                                    // case and is passed over. Each AnalysisName start element
                                    // begins a new record instead.
                                    switch (reader.Name)
                                    {
                                        case "root":
                                            break;
                                        case "Symbol":
                                            // This value becomes the owner of every following leaf
                                            // element until the next Symbol element.
                                            symbol = reader.GetAttribute("id");
                                            // Unauthorized symbols get no entry, so the
                                            // ContainsKey checks in the cases below skip all of
                                            // their children. A repeated authorized id makes
                                            // Dictionary.Add throw, which ends the load.
                                            if (MarketsInfoService.Instance.SymbolIsAuthorized(symbol))
                                            {
                                                var analysisInSymbol = new OrderedDictionary();
                                                _dicAnalysis.Add(symbol, analysisInSymbol);
                                            }
                                            break;
                                        case "AnalysisName":
                                            // A repeated analysis name under the same symbol makes
                                            // OrderedDictionary.Add throw, which also ends the
                                            // load.
                                            var analysisName = reader.ReadString();
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                // analysisData keeps pointing at this record until
                                                // the next AnalysisName. Leaves under an
                                                // unauthorized symbol are still skipped because the
                                                // ContainsKey check runs first.
                                                analysisData = new AnalysisInfo();
                                                analysisData.Name = analysisName;
                                                _dicAnalysis[symbol].Add(analysisName, analysisData);
                                            }

                                            break;
                                        case "CompanySymbol":
                                            // Only the symbol is stored on disk. CompanyInfo is
                                            // rebuilt from current market data and stays unset
                                            // when the lookup returns null.
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var companySymbol = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    var companyInfo =
                                                        MarketsInfoService.Instance.GetCompanyInfo(companySymbol);
                                                    if (companyInfo != null)
                                                    {
                                                        analysisData.CompanyInfo = new PublishedIdeaCompanyInfo();
                                                        analysisData.CompanyInfo.Symbol = companyInfo.Symbol;
                                                        analysisData.CompanyInfo.CompanyId = companyInfo.CompanyID;
                                                        analysisData.CompanyInfo.Name = companyInfo.Name;
                                                        analysisData.CompanyInfo.ArabicName = companyInfo.ArabicName;
                                                    }
                                                }
                                            }

                                            break;
                                        case "AvatarURL":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var avatarUrl = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.AvatarURL = avatarUrl;
                                                }
                                            }

                                            break;
                                        case "ChartFileURL":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var chartfileUrl = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.ChartFileUrl = chartfileUrl;
                                                }
                                            }

                                            break;
                                        case "NumberOfComments":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var numberOfComments = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.NumberOfComments =
                                                        ConversionUtils.ToInt(numberOfComments);
                                                }
                                            }

                                            break;
                                        case "CreatedAt":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                // Converts the stored OLE Automation number back to
                                                // a DateTime, mirroring the ToOADate call in
                                                // WriteAnalysisToFile.
                                                var createdAt = ConversionUtils.ParseOADate(ConversionUtils.ToDouble(reader.ReadString()));
                                                if (analysisData != null)
                                                {
                                                    analysisData.CreatedAt = createdAt;
                                                }
                                            }

                                            break;
                                        case "Description":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var decription = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.Description = decription;
                                                }
                                            }

                                            break;
                                        case "Followed":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var following = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.Followed = ConversionUtils.ToBoolean(following);
                                                }
                                            }

                                            break;
                                        case "NumberOfFollowers":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var numberOfFollowers = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.NumberOfFollowers =
                                                        ConversionUtils.ToInt(numberOfFollowers);
                                                }
                                            }

                                            break;
                                        case "Liked":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var liked = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.Liked = ConversionUtils.ToBoolean(liked);
                                                }
                                            }

                                            break;
                                        case "NumberOfLikes":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var numberOfLikes = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.NumberOfLikes =
                                                        ConversionUtils.ToInt(numberOfLikes);
                                                }
                                            }

                                            break;
                                        case "Nickname":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var nickName = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.AuthorNickName = nickName;
                                                }
                                            }

                                            break;
                                        case "NameDetails":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var name = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.AuthorName = name;
                                                }
                                            }

                                            break;
                                        case "ResultType":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var resultValue = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    // Enum.Parse is case-sensitive and throws on a name
                                                    // it does not know, which ends the load at this
                                                    // entry.
                                                    analysisData.ResultType =
                                                        (AnalysisResultType) Enum.Parse(typeof (AnalysisResultType),
                                                            resultValue);
                                                }
                                            }

                                            break;
                                        case "ThumbnailURL":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var thumbnailUrl = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.ThumbnailURL = thumbnailUrl;
                                                }
                                            }

                                            break;
                                        case "Title":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var title = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.Title = title;
                                                }
                                            }

                                            break;
                                        case "UpdateText":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var updateText = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.UpdateText = updateText;
                                                }
                                            }

                                            break;
                                        case "URL":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var url = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.URL = url;
                                                }
                                            }

                                            break;
                                        case "UserType":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var userType = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    // As with ResultType, an unknown name throws here
                                                    // and stops the load.
                                                    analysisData.UserType =
                                                        (UserType) Enum.Parse(typeof (UserType), userType);
                                                }
                                            }

                                            break;
                                        case "VideoURL":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var videoUrl = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.VideoURL = videoUrl;
                                                }
                                            }

                                            break;
                                        case "NumberOfViews":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var numberOfViews = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.NumberOfViews = ConversionUtils.ToInt(numberOfViews);
                                                }
                                            }

                                            break;
                                        case "ShowOnMarketWatch":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var show = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    // The restored flag lasts only until the next
                                                    // HandleRefreshWorkSpace, because DeleteOldAnalysis
                                                    // clears it on every entry.
                                                    analysisData.ShowOnMarketWatch = ConversionUtils.ToBoolean(show);
                                                }
                                            }

                                            break;
                                        case "Viewed":
                                            if (_dicAnalysis.ContainsKey(symbol))
                                            {
                                                var viewed = reader.ReadString();
                                                if (analysisData != null)
                                                {
                                                    analysisData.Viewed = ConversionUtils.ToBoolean(viewed);
                                                }
                                            }

                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Entries parsed before the failure stay in the cache.
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Builds the whole document in memory first and touches the file only after the document
        /// is complete and passes validation. The file on disk is therefore left unchanged whenever
        /// building fails.
        /// </summary>
        public void WriteAnalysisToFile()
        {
            try
            {
                var fileAnalysisCacheInfo = new FileInfo(_pathOfCacheAnalysisFile);
                if (fileAnalysisCacheInfo.DirectoryName != null &&
                    !Directory.Exists(fileAnalysisCacheInfo.DirectoryName))
                {
                    Directory.CreateDirectory(fileAnalysisCacheInfo.DirectoryName);
                }

                var analysisXML = new StringBuilder();
                // XmlWriter writes into the StringBuilder, not the file. Its declaration is
                // removed again on load by the Substring in ReadAnalysisFromFile.
                using (var writer = XmlWriter.Create(analysisXML))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("root");
                    foreach (var item in _dicAnalysis)
                    {
                        var key = item.Key;
                        // Symbols that are no longer authorized are left out of the file but stay
                        // in memory until something else removes them.
                        if (MarketsInfoService.Instance.SymbolIsAuthorized(key))
                        {
                            writer.WriteStartElement("Symbol");
                            writer.WriteAttributeString("id", item.Key);
                            // Inner values are written in insertion order.
                            foreach (AnalysisInfo data in item.Value.Values)
                            {
                                // Interval, IntervalRepeat, AccessType and FullSizeThumbnailURL
                                // are not written, so after a reload they come back at their
                                // defaults.
                                writer.WriteStartElement("analysis");
                                writer.WriteElementString("AnalysisName", data.Name);
                                // Each entry needs a CompanyInfo here. One without it throws, the
                                // catch logs the exception, and the file is left unchanged.
                                writer.WriteElementString("CompanySymbol", data.CompanyInfo.Symbol);
                                writer.WriteElementString("AvatarURL", data.AvatarURL);
                                writer.WriteElementString("ChartFileURL", data.ChartFileUrl);
                                writer.WriteElementString("NumberOfComments", ConversionUtils.ToString(data.NumberOfComments));
                                // The OLE Automation number keeps the time of day as its fraction,
                                // so CreatedAt survives a save and reload with its time.
                                writer.WriteElementString("CreatedAt", ConversionUtils.ToString(data.CreatedAt.ToOADate()));
                                writer.WriteElementString("Description", data.Description);
                                writer.WriteElementString("Followed", ConversionUtils.ToString(data.Followed));
                                writer.WriteElementString("NumberOfFollowers", ConversionUtils.ToString(data.NumberOfFollowers));
                                writer.WriteElementString("Liked", ConversionUtils.ToString(data.Liked));
                                writer.WriteElementString("NumberOfLikes", ConversionUtils.ToString(data.NumberOfLikes));
                                writer.WriteElementString("Nickname", data.AuthorNickName);
                                writer.WriteElementString("NameDetails", data.AuthorName);
                                writer.WriteElementString("ResultType", ConversionUtils.ToString(data.ResultType));
                                writer.WriteElementString("ThumbnailURL", data.ThumbnailURL);
                                writer.WriteElementString("Title", data.Title);
                                writer.WriteElementString("UpdateText", data.UpdateText);
                                writer.WriteElementString("URL", data.URL);
                                writer.WriteElementString("UserType", ConversionUtils.ToString(data.UserType));
                                writer.WriteElementString("VideoURL", data.VideoURL);
                                writer.WriteElementString("NumberOfViews", ConversionUtils.ToString(data.NumberOfViews));
                                writer.WriteElementString("ShowOnMarketWatch", ConversionUtils.ToString(data.ShowOnMarketWatch));
                                writer.WriteElementString("Viewed", ConversionUtils.ToString(data.Viewed));
                                writer.WriteEndElement();
                            }
                            writer.WriteEndElement();
                        }
                    }

                    writer.WriteEndElement();
                    writer.Flush();
                }

                var strAnalysisValue = analysisXML.ToString();
                // An empty cache still yields a valid empty root element, which then overwrites
                // the file.
                if (!string.IsNullOrEmpty(strAnalysisValue) && ValidatorUtils.IsValidXml(strAnalysisValue))
                {
                    // The call is named to block until the write finishes, so the file is complete
                    // when this method returns.
                    FileUtils.WriteAllTextAndBlockTillFinished(_pathOfCacheAnalysisFile, strAnalysisValue);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Clears ShowOnMarketWatch on every entry and removes entries whose creation date is seven
        /// or more calendar days before the current server date. A symbol is removed along with its
        /// last entry.
        /// </summary>
        private void DeleteOldAnalysis()
        {
            try
            {
                // The keys are copied to a list so symbols can be removed from the dictionary
                // while the loop runs.
                foreach (var symbol in new List<string>(_dicAnalysis.Keys))
                {
                    // The inner keys are copied to an array for the same reason: entries are
                    // removed during the loop.
                    var newsKeys = new string[_dicAnalysis[symbol].Keys.Count];
                    _dicAnalysis[symbol].Keys.CopyTo(newsKeys, 0);
                    foreach (var newsKey in newsKeys)
                    {
                        var createdDate = ((AnalysisInfo) _dicAnalysis[symbol][newsKey]).CreatedAt;
                        ((AnalysisInfo) _dicAnalysis[symbol][newsKey]).ShowOnMarketWatch = false;
                        // Only the date parts are compared. An entry created seven days before the
                        // server date at 23:59 gives TotalDays 7 and is removed, while one created
                        // six days before is kept.
                        var period = AuthorizationSessionService.Instance.CurrentServerDate.Date - createdDate.Date;

                        if (period.TotalDays >= 7)
                        {
                            // The current entry is still present, so a count of 1 means it is the
                            // only one left. The whole symbol is dropped rather than being kept
                            // with an empty inner dictionary.
                            if (_dicAnalysis[symbol].Keys.Count == 1)
                            {
                                _dicAnalysis.Remove(symbol);
                            }
                            else
                            {
                                _dicAnalysis[symbol].Remove(newsKey);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region MarketWatch

        /// <summary>
        /// Resets the news column on every MarketWatchScreen docked in the main form.
        /// </summary>
        private void ResetAnalysisStatusInMarketWatch()
        {
            foreach (var content in TcAppSharedMethods.MainForm_DockPanel.Contents)
            {
                if (content is MarketWatchScreen)
                {
                    ((MarketWatchScreen) content).ResetNewsColumnInMarketWatch();
                }
            }
        }

        /// <summary>
        /// Returns Empty when the symbol has no group, Not_Viewed as soon as one entry is unviewed,
        /// and otherwise Viewed. Three entries with one unviewed give Not_Viewed. A symbol loaded
        /// with no analyses has an empty group and gives Viewed.
        /// </summary>
        public NewsStatus GetCompanyAnalysisStatusForMarketWatch(string symbol)
        {
            if (!_dicAnalysis.ContainsKey(symbol))
            {
                return NewsStatus.Empty;
            }

            foreach (AnalysisInfo analysisInfo in _dicAnalysis[symbol].Values)
            {
                if (!analysisInfo.Viewed)
                {
                    return NewsStatus.Not_Viewed;
                }
            }

            return NewsStatus.Viewed;
        }

        /// <summary>
        /// Marks every entry of the symbol as viewed, then refreshes both screen types. Unlike
        /// ReflectUpdatesOnScreens, it does not check feature authorization first.
        /// </summary>
        public void MarkCompanyAnalysisAsViewed(string symbol)
        {
            if (!_dicAnalysis.ContainsKey(symbol))
            {
                return;
            }

            foreach (AnalysisInfo analysisInfo in _dicAnalysis[symbol].Values)
            {
                analysisInfo.Viewed = true;
            }

            UpdateAnalysisStatusInMarketWatch(symbol);
            UpdateAnalysisStatusInDetailedQuote(symbol);
        }


        /// <summary>
        /// Asks each docked MarketWatchScreen to redraw this one symbol's analysis state.
        /// </summary>
        private void UpdateAnalysisStatusInMarketWatch(string symbol)
        {
            foreach (var content in TcAppSharedMethods.MainForm_DockPanel.Contents)
            {
                if (content is MarketWatchScreen)
                {
                    ((MarketWatchScreen) content).UpdateAnalysisInMarketWatch(symbol);
                }
            }
        }

        #endregion

        #region Detailed Quote

        /// <summary>
        /// Asks each docked DetailedQuoteScreen to refresh this one symbol's analyses.
        /// </summary>
        private void UpdateAnalysisStatusInDetailedQuote(string symbol)
        {
            foreach (var content in TcAppSharedMethods.MainForm_DockPanel.Contents)
            {
                if (content is DetailedQuoteScreen)
                {
                    ((DetailedQuoteScreen) content).UpdateCompanyAnalysis(symbol);
                }
            }
        }

        /// <summary>
        /// Returns the title of the entry with the latest CreatedAt, or an empty string when the
        /// symbol has no group or the group is empty.
        /// </summary>
        public string GetCompanyLastAnalysisTitle(string symbol)
        {
            string lastNewsTitle = string.Empty;
            if (!_dicAnalysis.ContainsKey(symbol))
            {
                return lastNewsTitle;
            }

            // Starting at DateTime.MinValue ensures the first entry is always taken, even when its
            // CreatedAt is MinValue.
            DateTime lastCreationNews = DateTime.MinValue;
            foreach (AnalysisInfo analysisInfo in _dicAnalysis[symbol].Values)
            {
                DateTime created = analysisInfo.CreatedAt;
                // Using <= lets ties go to the later inserted entry. If two entries share a
                // CreatedAt, the title of the second one in insertion order is returned.
                if (lastCreationNews <= created)
                {
                    lastCreationNews = created;
                    lastNewsTitle = analysisInfo.Title;
                }
            }

            return lastNewsTitle;
        }

        #endregion

        #region Push Real-Time

        /// <summary>
        /// Turns a pushed payload into an AnalysisInfo, then passes it to ReflectUpdatesOnScreens
        /// on the main form's thread. A deletion carries only the analysis name. An insert or
        /// update needs a known company, or the push is dropped silently with no screen refresh and
        /// no notification.
        /// </summary>
        public void PushRealTimeAnalysis(string topic, JSONPayload update)
        {
            try
            {
                var isDeleted = false;
                // The match is case-insensitive, and a payload without a Status field counts as an
                // insert or update.
                if (update.HasField("Status"))
                {
                    isDeleted = string.Equals(update.GetField("Status"), "Deleted",
                        StringComparison.InvariantCultureIgnoreCase);
                }

                var analysisInfo = new AnalysisInfo();
                analysisInfo.Name = update.GetField("AnalysisName");
                if (!isDeleted)
                {
                    // With no CompanyID, or an id that market data does not know, the method
                    // returns without marshalling anything.
                    if (!update.HasField("CompanyID"))
                    {
                        return;
                    }

                    var companyId = update.GetField("CompanyID");
                    var companyInfo = MarketsInfoService.Instance.GetCompanyInfoById(companyId);
                    if (companyInfo == null)
                    {
                        return;
                    }

                    analysisInfo.CompanyInfo = new PublishedIdeaCompanyInfo();
                    analysisInfo.CompanyInfo.CompanyId = companyInfo.CompanyID;
                    analysisInfo.CompanyInfo.Symbol = companyInfo.Symbol;
                    analysisInfo.CompanyInfo.Name = companyInfo.Name;
                    analysisInfo.CompanyInfo.ArabicName = companyInfo.ArabicName;

                    string interval = update.GetField("Interval");
                    string periodicity = update.GetField("Periodicity");
                    EnumIntervals enumInterval;
                    int intervalRepeat;

                    // If the interval and periodicity cannot be mapped, Interval and
                    // IntervalRepeat keep their default values.
                    if (IntervalPeriodMapper.TryParseIntervalForAnalysis(interval, periodicity, out enumInterval,
                        out intervalRepeat))
                    {
                        analysisInfo.Interval = enumInterval;
                        analysisInfo.IntervalRepeat = intervalRepeat;
                    }

                    analysisInfo.Name = update.GetField("AnalysisName");
                    analysisInfo.AuthorName = update.GetField("TwitName");
                    analysisInfo.AuthorNickName = update.GetField("TwitNickName");
                    // The value is lowercased so "Analyst" and "analyst" both match. Any other
                    // value leaves UserType at its default.
                    var privilagesType = ConversionUtils.ToString(update.GetField("PrivilagesType")).ToLower();
                    switch (privilagesType)
                    {
                        case "analyst":
                            analysisInfo.UserType = UserType.Analyst;
                            break;
                        case "user":
                            analysisInfo.UserType = UserType.User;
                            break;
                        default:
                            break;
                    }

                    // Every pushed analysis is treated as public.
                    analysisInfo.AccessType = AnalysisAccessType.Public;
                    analysisInfo.AvatarURL = update.GetField("TwitIcon");
                    if (update.HasField("ChartFile"))
                    {
                        analysisInfo.ChartFileUrl = update.GetField("ChartFile");
                    }

                    analysisInfo.URL = update.GetField("AnalysisURL");
                    analysisInfo.NumberOfComments = ConversionUtils.ToInt(update.GetField("NumComments"));
                    analysisInfo.NumberOfFollowers = ConversionUtils.ToInt(update.GetField("TwitFollowers"));
                    analysisInfo.NumberOfLikes = ConversionUtils.ToInt(update.GetField("NumLikes"));
                    analysisInfo.NumberOfViews = ConversionUtils.ToInt(update.GetField("NumViews"));
                    // PublishDate must match this exact pattern: abbreviated month, two-digit day,
                    // four-digit year, then a 12-hour time with an AM/PM designator.
                    analysisInfo.CreatedAt = ConversionUtils.ParseExactToDateTime(update.GetField("PublishDate"),
                        "MMM dd, yyyy hh:mm:ss tt");
                    analysisInfo.Description = update.GetField("AnalysisDescription");
                    analysisInfo.Title = update.GetField("Title");
                    analysisInfo.ThumbnailURL = update.GetField("ThumbnailURL");
                    analysisInfo.FullSizeThumbnailURL = update.GetField("FullSizeThumbnailURL");
                    analysisInfo.VideoURL = update.GetField("VideoURL");
                    analysisInfo.Viewed = false;
                    // Copies the viewed state of an existing entry with the same name under the
                    // same symbol. ReflectUpdatesOnScreens checks this again against the
                    // dictionary as it stands on the UI thread.
                    if (_dicAnalysis.ContainsKey(analysisInfo.CompanyInfo.Symbol) &&
                        _dicAnalysis[analysisInfo.CompanyInfo.Symbol].Contains(analysisInfo.Name))
                    {
                        analysisInfo.Viewed =
                            ((AnalysisInfo) _dicAnalysis[analysisInfo.CompanyInfo.Symbol][analysisInfo.Name]).Viewed;
                    }

                    // Pushed entries show on market watch until the next HandleRefreshWorkSpace
                    // clears the flag.
                    analysisInfo.ShowOnMarketWatch = true;
                }

                var reflectUpdatesOnScreensHandler =
                    new ReflectUpdatesOnScreensHandler(ReflectUpdatesOnScreens);
                // BeginInvoke queues the call and returns at once. Exceptions in
                // ReflectUpdatesOnScreens are caught and logged there, not by this method's catch.
                TcAppSharedMethods.MainForm.BeginInvoke(reflectUpdatesOnScreensHandler, isDeleted, analysisInfo);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Applies one push to the dictionary and the screens and then notifies subscribers. It is
        /// meant to run on the main form's thread, through BeginInvoke from PushRealTimeAnalysis.
        /// </summary>
        public void ReflectUpdatesOnScreens(bool isDeleted, AnalysisInfo analysisInfo)
        {
            try
            {
                var isEdited = false;
                var isNew = false;
                if (isDeleted)
                {
                    // The keys are copied so a symbol can be removed inside the loop. Only the
                    // first symbol holding the deleted name is changed, and the break then stops
                    // the search.
                    foreach (string companySymbol in new List<string>(_dicAnalysis.Keys))
                    {
                        if (_dicAnalysis[companySymbol].Contains(analysisInfo.Name))
                        {
                            _dicAnalysis[companySymbol].Remove(analysisInfo.Name);
                            // Dropping an emptied group makes
                            // GetCompanyAnalysisStatusForMarketWatch return Empty instead of
                            // Viewed.
                            if (_dicAnalysis[companySymbol].Count == 0)
                            {
                                _dicAnalysis.Remove(companySymbol);
                            }

                            // Screens are refreshed only when a matching entry was found.
                            // Subscribers are still notified even when nothing matched, because
                            // isDeleted is true.
                            if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketWatch))
                            {
                                UpdateAnalysisStatusInMarketWatch(companySymbol);
                            }

                            if (AuthorizationService.Instance.IsAuthorized(FeatureType.DetailedQuoteScreen))
                            {
                                UpdateAnalysisStatusInDetailedQuote(companySymbol);
                            }

                            break;
                        }
                    }
                }
                else
                {
                    OrderedDictionary details = null;
                    // The first push for a symbol creates its group.
                    if (!_dicAnalysis.ContainsKey(analysisInfo.CompanyInfo.Symbol))
                    {
                        details = new OrderedDictionary();
                        _dicAnalysis.Add(analysisInfo.CompanyInfo.Symbol, details);
                    }
                    else
                    {
                        details = _dicAnalysis[analysisInfo.CompanyInfo.Symbol];
                    }

                    // A new name is appended to the end of the symbol's insertion order.
                    if (!details.Contains(analysisInfo.Name))
                    {
                        details.Add(analysisInfo.Name, analysisInfo);
                        isNew = true;
                    }
                    else
                    {
                        // A change of title or company counts as an edit. An edited analysis is
                        // marked unviewed, so it shows as new again. Other changes
                        // replace the entry but keep its viewed state.
                        if (((AnalysisInfo) details[analysisInfo.Name]).Title != analysisInfo.Title ||
                            ((AnalysisInfo) details[analysisInfo.Name]).CompanyInfo.Symbol !=
                            analysisInfo.CompanyInfo.Symbol)
                        {
                            isEdited = true;
                            analysisInfo.Viewed = false;
                        }

                        // The viewed state is read from the old entry before the next step
                        // replaces it.
                        if (!isEdited)
                        {
                            var isViewed = ((AnalysisInfo) details[analysisInfo.Name]).Viewed;
                            analysisInfo.Viewed = isViewed;
                        }

                        // Setting an existing key of an OrderedDictionary replaces the value in
                        // place, so the entry keeps its position in the order.
                        details[analysisInfo.Name] = analysisInfo;
                    }

                    // Screens are refreshed for every insert or update, including a replacement
                    // that counts as neither new nor edited.
                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketWatch))
                    {
                        UpdateAnalysisStatusInMarketWatch(analysisInfo.CompanyInfo.Symbol);
                    }

                    if (AuthorizationService.Instance.IsAuthorized(FeatureType.DetailedQuoteScreen))
                    {
                        UpdateAnalysisStatusInDetailedQuote(analysisInfo.CompanyInfo.Symbol);
                    }
                }

                // A repeated push with the same title and symbol replaces the entry and refreshes
                // screens but reaches no subscriber. For example, an update that only changes
                // NumLikes leaves both isNew and isEdited false.
                if (isNew || isEdited || isDeleted)
                {
                    NotifySubscribers(analysisInfo, isNew, isEdited, isDeleted);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Calls subscribers in registration order. An exception from one subscriber skips the rest
        /// and goes to the caller, which is the catch in ReflectUpdatesOnScreens for pushes. A
        /// subscriber must not register or remove during its callback, because changing the list
        /// during foreach throws.
        /// </summary>
        public void NotifySubscribers(AnalysisInfo analysisInfo, bool isNew, bool isEdited, bool isDeleted)
        {
            foreach (var subscriber in _subscribers)
            {
                subscriber.HandleAnalysisPushRealTime(analysisInfo, isNew, isEdited, isDeleted);
            }
        }

        /// <summary>
        /// Registering the same instance twice has no effect, so each subscriber is called once per
        /// notification.
        /// </summary>
        public void RegisterSubscriber(IAnalysisSubscriber subscriber)
        {
            if (!_subscribers.Contains(subscriber))
            {
                _subscribers.Add(subscriber);
            }
        }

        /// <summary>
        /// Removing an instance that was never registered is a no-op.
        /// </summary>
        public void RemoveSubscriber(IAnalysisSubscriber subscriber)
        {
            if (_subscribers.Contains(subscriber))
            {
                _subscribers.Remove(subscriber);
            }
        }

        /// <summary>
        /// Matches the signature of ReflectUpdatesOnScreens so BeginInvoke can pass the deleted
        /// flag and the AnalysisInfo as its two arguments.
        /// </summary>
        private delegate void ReflectUpdatesOnScreensHandler(bool isDeleted, AnalysisInfo analysisInfo);
    }
}
