/*
 * Keeps the user's strategy watchlists in memory, saves them to an XML file in the current
 * workspace and tells registered subscribers about each change. Callers get the lazily created
 * singleton through Instance and must call Init before any other member, because Init creates the
 * dictionary that every other method reads and then loads it from disk. Each public method that
 * changes the data rewrites the whole file through WriteWatchlistsToFile, and most of them then
 * call NotifySubscribers with the affected watchlist ID. The class also acts as the INameValidator
 * that the create-name dialog uses, so duplicate watchlist names are rejected there.
 */
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.DisableConfuserRenaming;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Views.Dailogs.NameValidator;
using FenvoVo.Forms.MessageBox.Service;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.IO;


namespace TickerChartLive.Services.BackTesting
{
    public class cls_StrategiesWatchlistOperation : INameValidator
    {
        /// <summary>
        /// Created on first access and kept for the life of the process; the constructor runs once,
        /// so registration with the name validator service also happens once.
        /// </summary>
        public static cls_StrategiesWatchlistOperation Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new cls_StrategiesWatchlistOperation();
                }

                return instance;
            }
        }

        /// <summary>
        /// Only sets up the subscriber list and registers for name validation; the watchlist
        /// dictionary stays null until Init runs.
        /// </summary>
        private cls_StrategiesWatchlistOperation() 
        {
            try
            {
                subscribersList = new List<IStrategyWatchlistSubscriber>();
                NameValidatorService.Instance.RegisterServiceWithUniqueNameLocally(this);
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        /// <summary>
        /// Replaces any existing dictionary with a fresh one before loading, so calling Init again
        /// discards in-memory changes that were not yet saved.
        /// </summary>
        public void Init() 
        {
            try
            {
                lstWatchlists = new SerializableDictionary<string, clsStrategyWatchlistInfo>();
                ReadWatchlistsFromFile();
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        /// <summary>
        /// A missing file leaves the dictionary empty. Any exception while opening or parsing is
        /// logged and swallowed, and the list then stays empty because it was cleared first.
        /// </summary>
        private void ReadWatchlistsFromFile()
        {
            try
            {
                lstWatchlists.Clear(); //Return the list to its initial state in-case some of it already exists

                string Path = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_STRATEGIES_WATCHLISTS);
                if (File.Exists(Path) == true)
                {
                    //get the stream as a stream
                    using (var stream = new System.IO.FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.None, 4096, FileOptions.None))
                    {
                        //get the stream as a text reader
                        using (TextReader reader = new StreamReader(stream))
                        using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                        {
                            var serializer = new XmlSerializer(lstWatchlists.GetType());

                            // The deserialized object replaces the dictionary instance created in
                            // Init, so earlier references to the old dictionary no longer see the
                            // loaded data.
                            lstWatchlists = (SerializableDictionary<string, clsStrategyWatchlistInfo>)serializer.Deserialize(xmlReader);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        /// <summary>
        /// Serializes the whole dictionary into memory first and writes the file only if the text
        /// is non-empty and valid XML, so a failed serialization leaves the previous file
        /// untouched.
        /// </summary>
        public void WriteWatchlistsToFile()
        {
            try
            {
                string LocalPath = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_STRATEGIES_WATCHLISTS);

                FileInfo fileInfo = new FileInfo(LocalPath);
                // The workspace folder may not exist yet on first save; creating it keeps the
                // write from failing.
                if (Directory.Exists(fileInfo.DirectoryName) == false)
                    Directory.CreateDirectory(fileInfo.DirectoryName);

                string strXMLData = "";
                using (MemoryStream Stream = new MemoryStream())
                {
                    StreamWriter TW = new StreamWriter(Stream);

                    var serializer = new XmlSerializer(lstWatchlists.GetType());
                    serializer.Serialize(TW, lstWatchlists);
                    // Flushing before rewinding is required; without it the reader could see only
                    // part of the XML, or none, still held in the writer's buffer.
                    TW.Flush();
                    Stream.Flush();

                    Stream.Position = 0;
                    StreamReader Reader = new StreamReader(Stream);
                    strXMLData = Reader.ReadToEnd();
                }

                if (string.IsNullOrEmpty(strXMLData) == false && ValidatorUtils.IsValidXml(strXMLData) == true)
                    FileUtils.WriteAllTextAndBlockTillFinished(LocalPath, strXMLData);
            }

            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        /// <summary>
        /// Returns a new list, so callers can add or remove items without touching the dictionary,
        /// although the info objects inside are the stored ones.
        /// </summary>
        public List<clsStrategyWatchlistInfo> GetAllAvailableWatchlists()
        {
            List<clsStrategyWatchlistInfo> Result = new List<clsStrategyWatchlistInfo>();
            Result.AddRange(lstWatchlists.Values);
            return Result; 
        }

        /// <summary>
        /// Returns the new GUID-based ID, or null if anything throws; CreateNewWatchList treats
        /// null as failure. Subscribers are notified with setAsCurrentWatchlist left false.
        /// </summary>
        public string AddWatchlist(string watchlistName)
        {
            try
            {
                clsStrategyWatchlistInfo WatchlistInfo = new clsStrategyWatchlistInfo();
                string WatchlistID = GetNewID();
                WatchlistInfo.WatchlistID = WatchlistID;
                WatchlistInfo.WatchlistName = watchlistName;
                lstWatchlists.Add(WatchlistID, WatchlistInfo);
                WriteWatchlistsToFile();

                NotifySubscribers(WatchlistID);
                return WatchlistID;
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }

            return null;
        }

        /// <summary>
        /// Works as an upsert: the marker "~NEWWATCHLIST~" asks for a freshly generated ID, and an
        /// unknown ID is added as a new entry under that same ID. The given strategy list is stored
        /// by reference, replacing the old one. On an exception the method still returns the ID it
        /// had reached, which can be the newly generated one.
        /// </summary>
        public string UpdateWatchlist(string watchlistID, string watchlistName, List<string> lstWatchlistStrategies)
        {
            try
            {
                if (watchlistID == "~NEWWATCHLIST~")
                    watchlistID = GetNewID();

                clsStrategyWatchlistInfo WatchlistInfo;
                if (lstWatchlists.ContainsKey(watchlistID) == true)
                    WatchlistInfo = lstWatchlists[watchlistID];
                else
                {
                    WatchlistInfo = new clsStrategyWatchlistInfo();
                    WatchlistInfo.WatchlistID = watchlistID;
                    lstWatchlists.Add(watchlistID, WatchlistInfo);
                }

                WatchlistInfo.WatchlistName = watchlistName;
                WatchlistInfo.LstWatchlistStrategies = lstWatchlistStrategies;
                WriteWatchlistsToFile();
                NotifySubscribers(watchlistID);
                return watchlistID;
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }

            return watchlistID;
        }

        //Append strategies that are not already in the list to the watchlist
        public void AppendWatchlistStrategies(string watchlistID, List<string> lstWatchlistStrategies)
        {
            try
            {
                if (lstWatchlists.ContainsKey(watchlistID) == false)
                    return;

                clsStrategyWatchlistInfo WatchlistInfo = lstWatchlists[watchlistID];

                foreach (string StrategyID in lstWatchlistStrategies)
                {
                    if (WatchlistInfo.LstWatchlistStrategies.Contains(StrategyID) == false)
                        WatchlistInfo.LstWatchlistStrategies.Add(StrategyID);
                }

                WriteWatchlistsToFile();
                NotifySubscribers(watchlistID);
                return;
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        /// <summary>
        /// IDs come from a new GUID, so clashes with existing keys are not expected.
        /// </summary>
        private string GetNewID()
        {
            return ConversionUtils.ToString(Guid.NewGuid());
        }

        /// <summary>
        /// True exactly when the ID is a key in the dictionary.
        /// </summary>
        public bool IsUserMade(string watchlistID) 
        {
            return (lstWatchlists.ContainsKey(watchlistID));
        }

        /// <summary>
        /// The watchlist whose ID equals id is skipped, so keeping a watchlist's own name while
        /// renaming it does not count as a clash. The comparison is C# string equality, so it is
        /// case-sensitive: "Tech" and "tech" are treated as different names.
        /// </summary>
        public bool IsNameIsUsed(string id, string name)
        {
            try
            {
                foreach (clsStrategyWatchlistInfo WatchlistInfo in lstWatchlists.Values)
                {
                    if (WatchlistInfo.WatchlistID != id)
                        if (WatchlistInfo.WatchlistName == name)
                            return true;
                }

                return false;
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }

            return false;
        }

        /// <summary>
        /// Both messages go through the translation helper; the flag only selects which text is
        /// used.
        /// </summary>
        public string GetNameIsUsedErrorMessage(bool includeWhereItIsUsedIn)
        {
            if (includeWhereItIsUsedIn == true)
                return TcTextTranslation.ArabizingFormText("Strategies watchlist Name is already used for another Strategies Watchlist, Please choose another name.", 80);

            return TcTextTranslation.ArabizingFormText("Strategies watchlist Name is already used, Please choose another name.", 4);
        }

        /// <summary>
        /// Subscribers receive the ID of the watchlist that was just removed, so they must not
        /// expect to find it through GetWatchlistName afterwards.
        /// </summary>
        public void Delete(string watchlistID) 
        {
            try
            {
                if (lstWatchlists.ContainsKey(watchlistID) == true)
                {
                    lstWatchlists.Remove(watchlistID);
                    WriteWatchlistsToFile(); 
                    NotifySubscribers(watchlistID);
                }
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        /// <summary>
        /// List.Remove drops only the first match, so a strategy stored twice keeps one copy. The
        /// file is rewritten and subscribers are notified even when nothing was removed.
        /// </summary>
        public void DeleteStrategyFromWatchlist(string watchlistID, List<string> watchlistStrategies)
        {
            try
            {
                clsStrategyWatchlistInfo WatchlistInfo = null;
                if (lstWatchlists.ContainsKey(watchlistID) == true)
                    WatchlistInfo = lstWatchlists[watchlistID];
                else
                    return;

                foreach (string Strategy in watchlistStrategies)
                {
                    if (WatchlistInfo.LstWatchlistStrategies.Contains(Strategy) == true)
                        WatchlistInfo.LstWatchlistStrategies.Remove(Strategy);
                }

                WriteWatchlistsToFile();
                NotifySubscribers(watchlistID);
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        /// <summary>
        /// Unlike most members this has no try/catch, so save or subscriber exceptions reach the
        /// caller. The name is not checked against IsNameIsUsed here.
        /// </summary>
        public void RenameWatchList(string watchlistID, string name)
        {
            if (lstWatchlists.ContainsKey(watchlistID) == false)
                return;

            lstWatchlists[watchlistID].WatchlistName = name; 

            WriteWatchlistsToFile();
            NotifySubscribers(watchlistID);
        }

        /// <summary>
        /// The new ID is appended at the end instead of at the old position: ["A","X","B"] with X
        /// renamed to Y becomes ["A","B","Y"]. Only the first occurrence is replaced, and no check
        /// stops newId from appearing twice. Subscribers are not notified; only the file is
        /// rewritten.
        /// </summary>
        public void OnUpdateStrategyId(string oldId, string newId)
        {
            try
            {
                foreach (clsStrategyWatchlistInfo WatchlistInfo in lstWatchlists.Values)
                {
                    if (WatchlistInfo.LstWatchlistStrategies.Contains(oldId) == true)
                    {
                        WatchlistInfo.LstWatchlistStrategies.RemoveAt(WatchlistInfo.LstWatchlistStrategies.IndexOf(oldId));
                        WatchlistInfo.LstWatchlistStrategies.Add(newId);
                    }
                }

                WriteWatchlistsToFile();
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        /// <summary>
        /// Removes the first occurrence of the ID from each watchlist, and rewrites the file only
        /// when at least one watchlist changed. Subscribers are not notified.
        /// </summary>
        public void OnStrategyDeleted(string id)
        {
            try
            {
                bool IsListUpdated = false;
                foreach (clsStrategyWatchlistInfo WatchlistInfo in lstWatchlists.Values)
                {
                    if (WatchlistInfo.LstWatchlistStrategies.Contains(id) == true)
                    {
                        WatchlistInfo.LstWatchlistStrategies.RemoveAt(WatchlistInfo.LstWatchlistStrategies.IndexOf(id));
                        IsListUpdated = true;
                    }
                }

                if (IsListUpdated == true)
                    WriteWatchlistsToFile();
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }

        /// <summary>
        /// Returns a copy so callers cannot change the stored list; null, empty and unknown IDs all
        /// give an empty list.
        /// </summary>
        public List<string> WatchlistStrategies(string watchlistID)
        {
            if (string.IsNullOrEmpty(watchlistID) == true || lstWatchlists.ContainsKey(watchlistID) == false)
                return new List<string>();

            return new List<string>( lstWatchlists[watchlistID].LstWatchlistStrategies );
        }

        /// <summary>
        /// Returns null for an unknown ID.
        /// </summary>
        public string GetWatchlistName(string watchlistID)
        {
            if (lstWatchlists.ContainsKey(watchlistID) == false)
                return null;

            return lstWatchlists[watchlistID].WatchlistName;
        }

        /// <summary>
        /// Shows the naming dialog with the singleton as its name validator. On Cancel both out
        /// values stay null and false is returned. After AddWatchlist succeeds, subscribers are
        /// notified a second time, now with setAsCurrentWatchlist, because AddWatchlist already
        /// notified them once with false.
        /// </summary>
        public static bool CreateNewWatchList(out string watchlistID, out string watchlistName, Form callerForm, bool setAsCurrentWatchlist) 
        {
            watchlistID = null;
            watchlistName = null;

            CreateNewNameDialog Dlg = new CreateNewNameDialog(cls_StrategiesWatchlistOperation.Instance);
            if (Dlg.ShowDialog(callerForm) == DialogResult.Cancel)
                return false;

            watchlistName = Dlg.NewName;
            watchlistID = cls_StrategiesWatchlistOperation.Instance.AddWatchlist(watchlistName);
            if (string.IsNullOrEmpty(watchlistID) == true)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("Error occurred while creating a new strategies watchlist.", 25)), callerForm, false);
                return false;
            }

            cls_StrategiesWatchlistOperation.Instance.NotifySubscribers(watchlistID, setAsCurrentWatchlist);

            return true;
        }

        /// <summary>
        /// Creates the watchlist through the dialog on the main form, then appends the strategies,
        /// which saves and notifies again. Returns null if the user cancels or creation fails.
        /// </summary>
        public static string AddStrategiesToNewWatchlist(List<string> strategies)
        {
            try
            {
                string WatchlistID;
                string WatchlistName;
                if (CreateNewWatchList(out WatchlistID, out WatchlistName, TcAppSharedMethods.MainForm, true) == false)
                    return null;

                Instance.AppendWatchlistStrategies(WatchlistID, strategies);
                return WatchlistID;
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }

            return null;
        }

        /// <summary>
        /// Calls each subscriber in registration order on the caller's thread. An exception in a
        /// subscriber stops the loop and reaches whichever method called this.
        /// </summary>
        public void NotifySubscribers(string watchlistID, bool setAsCurrentWatchlist = false)
        {
            foreach (IStrategyWatchlistSubscriber Subscriber in subscribersList)
                Subscriber.UpdateWatchlistInfo(watchlistID, setAsCurrentWatchlist);
        }

        /// <summary>
        /// Adding the same subscriber again is ignored, so each one gets one call per notification.
        /// </summary>
        public void RegisterSubscriber(IStrategyWatchlistSubscriber subscriber)
        {
            if (subscribersList.Contains(subscriber) == false)
                subscribersList.Add(subscriber);
        }

        public void RemoveSubscriber(IStrategyWatchlistSubscriber subscriber)
        {
            if (subscribersList.Contains(subscriber) == true)
                subscribersList.Remove(subscriber);
        }

        #region Data Members

        /// <summary>
        /// Keyed by watchlist ID; each value also holds that ID, and both must stay equal for
        /// IsNameIsUsed and the lookups to agree.
        /// </summary>
        private SerializableDictionary<string, clsStrategyWatchlistInfo> lstWatchlists;
        private static cls_StrategiesWatchlistOperation instance;
        private List<IStrategyWatchlistSubscriber> subscribersList;

        #endregion
    }
}
