using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Common;
using Common.Interfaces;
using Common.Market;
using Common.ServerLogger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.ToolTips;
using TickerChartLive.Loaders.WatchList;
using TickerChartLive.Loaders.WatchList.Responses;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.Dialogs.Watchlist;
using TickerChartLive.Views.ToolTips.Annotations;

namespace TickerChartLive.Services.Watchlist
{
    public class WatchlistsService : INameValidator, ISearchBox
    {
        #region Variables
        // The predefined watchlist of the currency (forex) market; a market watch on it is the
        // forex market watch.
        public const string DEFAULT_FOREX_WATCHLIST_ID = "-4";

        private static WatchlistsService instance;

        private OrderedDictionary userWatchlists;
        private Dictionary<string, CloudWatchlistInfo> cloudUserWatchlists;
        private string predefinedWatchlistsJSON_filePath;
        private Dictionary<string, PredefinedWatchlistInfo> predefinedWatchlists;

        private WatchlistsLoader watchlistsLoader;
        private List<IWatchlistSubscriber> subscribers;
        private List<IWatchlistToolBarControlSubscriber> watchlistToolBarControlsubscribers;

        private delegate void DelegateFetchClouldWatchlists();

        public delegate void DelegateCloudWatchlistCallBack(WatchlistResponse<bool> response);

        public delegate void DelegateAddEditCloudWatchlistCallBack(List<object> args, WatchlistResponse<bool> response);
        #endregion
        #region Import Export Watchlist
        public bool ImportWatchlist(string filePath, out UserWatchlistInfo watchlistInfo)
        {
            watchlistInfo = null;

            try
            {
                if (!File.Exists(filePath))
                {
                    return false;
                }

                string fileText = File.ReadAllText(filePath);
                if (!ValidatorUtils.IsValidJSON(fileText))
                {
                    return false;
                }

                JToken loadedWatchlist = JToken.Parse(fileText);
                watchlistInfo = new UserWatchlistInfo();
                watchlistInfo.ID = GetNewID();
                // An imported name is made unique against existing lists, because the file may
                // come from another installation.
                watchlistInfo.Name = InsureUniqueName(ConversionUtils.ToString(loadedWatchlist["Name"]));
                watchlistInfo.Symbols = new List<string>();
                // Throws if "Symbols" is missing. The catch then logs it and returns false with a
                // null list.
                for (var i = 0; i < loadedWatchlist["Symbols"].Count(); i++)
                {
                    watchlistInfo.Symbols.Add(ConversionUtils.ToString(loadedWatchlist["Symbols"][i]));
                }

                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            
            watchlistInfo = null;
            return false;
        }
        
        public string InsureUniqueName(string originalName)
        {
            string returnedOtherServiceName;
            var index = 0;
            var watchlistName = originalName;
            // Tries the original name first, then "name (1)", "name (2)" and so on. For example,
            // with "A" and "A (1)" both taken, it returns "A (2)". The empty ID means no existing
            // list is excluded from the check.
            while (NameValidatorService.Instance.IsNameUsed(this, "", watchlistName, out returnedOtherServiceName))
            {
                watchlistName = string.Format("{0} ({1})", originalName, ++index);
            }

            return watchlistName;
        }

        public bool ExportWatchlist(IWin32Window parent, string watchlistId)
        {
            try
            {
                UserWatchlistInfo watchlistInfo = GetUserWatchlistInfo(watchlistId);
                if (watchlistInfo == null)
                {
                    return false;
                }

                string exportedFilePath = AppConfiguration.GetInstance.SingleWatchlistSaveDir;
                if (String.IsNullOrEmpty(exportedFilePath))
                {
                    exportedFilePath = FilesPaths.UserDeskTopPath;
                }

                string filter = String.Format("ملف قائمة عرض (*{0})|*{0}", FilesPaths.SINGLE_LIVE_WATCHLIST_EXTENSION);
                if (!FileUtils.TrySaveFileUsingSaveFileDialog(parent, watchlistInfo.Name, exportedFilePath, filter, out exportedFilePath))
                {
                    return false;
                }

                FileInfo fileInfo = new FileInfo(exportedFilePath);
                // DirectoryName is null only for a root path.
                if (fileInfo.DirectoryName == null)
                {
                    return false;
                }

                if (!Directory.Exists(fileInfo.DirectoryName))
                {
                    Directory.CreateDirectory(fileInfo.DirectoryName);
                }

                Dictionary<string, object> values = new Dictionary<string, object>();
                values.Add("Name", watchlistInfo.Name);
                values.Add("Symbols", watchlistInfo.Symbols);
                // EscapeHtml also escapes characters such as < and > in names, and Json.NET reads
                // the escapes back on import.
                FileUtils.WriteAllTextAndBlockTillFinished(exportedFilePath, JsonConvert.SerializeObject(values,
                    new JsonSerializerSettings()
                    {
                        StringEscapeHandling = StringEscapeHandling.EscapeHtml

                    }));
                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return false;
        }

        public bool OpenWatchlistFile(Form parentForm, out UserWatchlistInfo watchlistInfo)
        {
            watchlistInfo = null;
            string singlewatchlistFilePath = "";

            string watchlistTitle = TcTextTranslation.ArabizingFormText("WatchListPathTitle", 113);
            string filter = String.Format("ملف قائمة عرض (*{0})|*{0}", FilesPaths.SINGLE_LIVE_WATCHLIST_EXTENSION);
            string currentDirectory = AppConfiguration.GetInstance.SingleWatchlistSaveDir;
            if (!FileUtils.TryOpenFileUsingOpenFileDialog(parentForm, watchlistTitle, currentDirectory, filter, out singlewatchlistFilePath))
            {
                return false;
            }

            // The folder is remembered for next time even if the import then fails.
            AppConfiguration.GetInstance.SingleWatchlistSaveDir = Path.GetDirectoryName(singlewatchlistFilePath);
            return ImportWatchlist(singlewatchlistFilePath, out watchlistInfo);
        } 
        #endregion
        #region Watchlist Options
        public int MaxAllowedCompaniesPerUserWatchlist
        {
            get
            {
                // Only trial and personal-with-trading logins get a positive limit. Every other
                // login type gets 0. GetUserWatchlists then hides every list that has any symbols,
                // and IsWatchlistsAuthorized rejects them.
                switch (GlobalFlags.LoginType)
                {
                    case AppLoginType.ProfessionalTrial:
                    case AppLoginType.CorporateTrial:
                        return 60;

                    case AppLoginType.Personal_With_Trading:
                        return 700;

                    default:
                        return 0;
                }
            }
        }

        public int MaxAllowedUserWatchlists
        {
            get
            {
                switch (GlobalFlags.LoginType)
                {
                    case AppLoginType.ProfessionalTrial:
                    case AppLoginType.CorporateTrial:
                        return 1;

                    case AppLoginType.Personal_With_Trading:
                        // int.MaxValue means no count limit. It also makes Take in
                        // GetUserWatchlists a no-op.
                        return int.MaxValue;

                    default:
                        return 0;
                }
            }
        } 
        #endregion

        public static WatchlistsService Instance
        {
            get
            {
                // Lazy creation is not locked. It must first be reached from one thread, normally
                // the UI thread.
                if (instance == null)
                {
                    instance = new WatchlistsService();
                }

                return instance;
            }
        }

        private WatchlistsService()
        {
            // Registers with the name validator so that IsNameUsed can check names against the
            // other services.
            NameValidatorService.Instance.RegisterServiceWithUniqueNameLocally(this);

            predefinedWatchlistsJSON_filePath = FilesPaths.PATH_REDEFINED_WATCHLISTS_JSON_FILE;
            predefinedWatchlists = new Dictionary<string, PredefinedWatchlistInfo>();
            userWatchlists = new OrderedDictionary();
            cloudUserWatchlists = new Dictionary<string, CloudWatchlistInfo>();
            watchlistsLoader = new WatchlistsLoader();
            subscribers = new List<IWatchlistSubscriber>();
            watchlistToolBarControlsubscribers = new List<IWatchlistToolBarControlSubscriber>();
        }

        public void Init()
        {
            try
            {
                ReadPredefinedWatchlistsFromFile();
                ReadUserWatchlistsFromFile();

                // The cloud cache is still empty at this point unless it was filled earlier. This
                // sync applies whatever is cached.
                UpdateLocalWatchlistsFromCloud();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void HandleWatchlistsAfterLogin()
        {
            // Both caches are cleared so that lists from the previous login do not survive. Cloud
            // lists are then fetched fresh, and only when authorised.
            userWatchlists.Clear();
            cloudUserWatchlists.Clear();

            ReadUserWatchlistsFromFile();

            if (AuthorizationService.Instance.IsAuthorized(FeatureType.CLOUD_WATCHLIST))
            {
                LoadCloudWatchlists();
            }
        }

        public void ResetClouldWatchlists()
        {
            cloudUserWatchlists.Clear();
        }

        /// <summary>
        /// Reconciles the local lists with the cached cloud lists: it deletes removed ones, then
        /// adds or replaces the rest. It must run on the UI thread because it notifies screens.
        /// </summary>
        private void UpdateLocalWatchlistsFromCloud()
        {
            List<UserWatchlistInfo> updatedWatchlists = new List<UserWatchlistInfo>();
            foreach (CloudWatchlistInfo cloudWatchlist in cloudUserWatchlists.Values)
            {
                // A list deleted on the cloud is removed locally only if it exists here.
                // DeleteWatchlist persists and notifies on its own, so it is not added to
                // updatedWatchlists.
                if (GetUserWatchlistInfo(cloudWatchlist.ID) != null && cloudWatchlist.IsDeleted)
                {
                    DeleteWatchlist(cloudWatchlist.ID);
                    continue;
                }

                if (cloudWatchlist.IsDeleted)
                {
                    continue;
                }

                List<string> availableCompanyIDs = new List<string>();
                // Cloud lists hold company IDs but local lists hold symbols. IDs that no longer
                // resolve to a symbol are dropped.
                foreach (string t in cloudWatchlist.Companies)
                {
                    string companySymbol = MarketsInfoService.Instance.GetCompanySymbol(t);
                    if (String.IsNullOrEmpty(companySymbol))
                    {
                        continue;
                    }

                    availableCompanyIDs.Add(companySymbol);
                }

                UserWatchlistInfo updatedWatchlist;
                AddUpdateWatchlistFromCloud(cloudWatchlist.ID, cloudWatchlist.Name, availableCompanyIDs, out updatedWatchlist);
                if (updatedWatchlist != null)
                {
                    updatedWatchlists.Add(updatedWatchlist);
                }
            }

            // The file is written and subscribers are notified once per sync, and only when
            // something changed.
            if (updatedWatchlists.Count > 0)
            {
                WriteUserWatchlistsToFile();

                foreach (var updatedWatchlist in updatedWatchlists)
                {
                    NotifySubscribers_WatchlistUpdated(updatedWatchlist.ID);
                }

                NotifyWatchlistToolBarControlSubscribers();
            }
        }

        private void AddUpdateWatchlistFromCloud(string watchlistID, string watchlistName, List<string> watchlistCompanies, out UserWatchlistInfo updatedWatchlist)
        {
            bool isChanged = false;
            updatedWatchlist = null;
            foreach (UserWatchlistInfo curWatchlistInfo in userWatchlists.Values)
            {
                // LOC table may contain a watchlist with a name the same as the cloud watchlist name
                // but with a different ID
                if (curWatchlistInfo.ID != watchlistID && curWatchlistInfo.Name == watchlistName)
                {
                    // Passing the cloud ID excludes the cloud list itself from the name check, so
                    // the first free "name (n)" is chosen starting at n=1.
                    curWatchlistInfo.Name = GetNewNameForTheWatchlist(watchlistID, watchlistName);

                    isChanged = true;
                }
            }

            UserWatchlistInfo cloudWatchlistInfo = new UserWatchlistInfo();
            cloudWatchlistInfo.ID = watchlistID;
            cloudWatchlistInfo.Name = watchlistName;
            cloudWatchlistInfo.Symbols = watchlistCompanies;

            // A rename of a clashing local list counts as a change on its own. Otherwise the cloud
            // copy is compared with the stored copy, including whether it is already known as a
            // cloud list.
            isChanged = isChanged || IsNewOrUpdatedWatchlist(cloudWatchlistInfo, true);
            if (isChanged)
            {
                // The indexer replaces an existing entry in place, keeping its position, or
                // appends a new one. The local object is discarded in favour of the cloud data.
                userWatchlists[watchlistID] = cloudWatchlistInfo;
                updatedWatchlist = cloudWatchlistInfo;
            }
        }

        public void AddNewWatchlist(UserWatchlistInfo newWatchlistInfo)
        {
            if (!userWatchlists.Contains(newWatchlistInfo.ID))
            {
                userWatchlists.Add(newWatchlistInfo.ID, newWatchlistInfo);

                WriteUserWatchlistsToFile();
            }
        }

        private string GetNewNameForTheWatchlist(string watchlistID, string watchlistName)
        {
            string returnedOtherServiceName;
            int index = 0;
            string newWatchlistName = watchlistName;
            // Unlike InsureUniqueName, the bare name is never tried. The first candidate is always
            // "name (1)", because the bare name is known to clash.
            do
            {
                index++;
                newWatchlistName = string.Format("{0} ({1})", watchlistName, index);

            } while (NameValidatorService.Instance.IsNameUsed(this, watchlistID, newWatchlistName, out returnedOtherServiceName));

            return newWatchlistName;
        }

        public string GetNewID()
        {
            return ConversionUtils.ToString(Guid.NewGuid());
        }

        public bool IsUserMade(string watchlistID)
        {
            if (!userWatchlists.Contains(watchlistID))
            {
                // An ID missing from userWatchlists still counts as user-made when it names a
                // broker portfolio.
                return !String.IsNullOrEmpty(BrokersController.GetPortfolioName(watchlistID));
            }

            return true;
        }

        /// <summary>
        /// A boolean value if the watchlist name is used
        /// </summary>
        /// <param name="id">the ID of the watclist to edit</param>
        /// <param name="watchlistName">The name to have tested</param>
        /// <returns></returns>
        public bool IsNameIsUsed(string id, string watchlistName)
        {
            foreach (UserWatchlistInfo curWatchlistInfo in userWatchlists.Values)
            {
                if (curWatchlistInfo.ID != id && curWatchlistInfo.Name == watchlistName)
                {
                    return true;
                }
            }
            return false;
        }

        public string GetNameIsUsedErrorMessage(bool includeWhereItIsUsedIn)
        {
            if (includeWhereItIsUsedIn)
            {
                return TcTextTranslation.ArabizingFormText("WatchListNameIsUsedMessage", 79);
            }

            return TcTextTranslation.ArabizingFormText("WatchListNameIsUsedMessage", 4);
        }

        /// <summary>
        /// A boolean value if the companies in the selected watchlist are editable from market watch
        /// </summary>
        /// <param name="watchlistID"> The watchlist ID selected </param>
        /// <returns></returns>
        public bool IsEditableFromMarketWatch(string watchlistID)
        {
            return String.IsNullOrEmpty(BrokersController.GetPortfolioName(string.IsNullOrEmpty(watchlistID) ? null : watchlistID));
        }

        /// <summary>
        /// A boolean value if the watchlist is saved on the cloud
        /// </summary>
        /// <param name="watchlistID">the ID of the watchlist</param>
        /// <returns></returns>
        public bool IsCloudWatchlist(string watchlistID)
        {
            return cloudUserWatchlists.ContainsKey(watchlistID);
        }

        /// <summary>
        /// A counted value of the applications watchlists
        /// </summary>
        /// <returns></returns>
        public int UserWatchlistsCount()
        {
            // Counts only what GetUserWatchlists exposes, including portfolios and excluding lists
            // over the company limit. This is not the raw stored count.
            return GetUserWatchlists(true).Length;
        }

        /// <summary>
        /// The watchlist needed depending on its ID
        /// </summary>
        /// <param name="watchlistID">the ID of the watchlist</param>
        /// <returns>A watchlist defend on its ID</returns>
        public UserWatchlistInfo GetUserWatchlistInfo(string watchlistID)
        {
            if (userWatchlists.Contains(watchlistID))
            {
                return (UserWatchlistInfo)userWatchlists[watchlistID];
            }

            return null;
        }

        /// <summary>
        /// returns the watchlist name depending on its ID
        /// </summary>
        /// <param name="watchlistID">the ID of the watchlist</param>
        /// <returns>the name of the specific watchlist as a string</returns>
        public string GetWatchlistName(string watchlistID)
        {
            if (predefinedWatchlists.ContainsKey(watchlistID))
            {
                return predefinedWatchlists[watchlistID].Name;
            }
            else if (userWatchlists.Contains(watchlistID))
            {
                return ((UserWatchlistInfo)userWatchlists[watchlistID]).Name;
            }

            return BrokersController.GetPortfolioName(string.IsNullOrEmpty(watchlistID) ? null : watchlistID);
        }

        /// <summary>
        /// The user's watchlist
        /// </summary>
        /// <param name="includePortfolios">A boolean value it returns either yes or no</param>
        /// <returns></returns>
        public UserWatchlistInfo[] GetUserWatchlists(bool includePortfolios = true)
        {
            try
            {
                List<UserWatchlistInfo> allWatchlists = new List<UserWatchlistInfo>();

                // The order is: broker portfolios first, then cloud lists sorted by name, ignoring
                // case, then local-only lists in insertion order. The Take limit counts portfolios
                // too.
                if (includePortfolios && BrokersController.IsConnectedWithBroker())
                {
                    allWatchlists.AddRange(BrokersController.GetPortfoliosAsWatchlistInfo());
                }

                List<UserWatchlistInfo> tempUserWatchlists = new List<UserWatchlistInfo>();
                foreach (UserWatchlistInfo curUserWatchlist in userWatchlists.Values)
                {
                    if (IsCloudWatchlist(curUserWatchlist.ID))
                    {
                        tempUserWatchlists.Add(curUserWatchlist);
                    }
                }

                tempUserWatchlists.Sort((p1, p2) => String.Compare(p1.Name, p2.Name, StringComparison.InvariantCultureIgnoreCase));
                allWatchlists.AddRange(tempUserWatchlists);

                foreach (UserWatchlistInfo curUserWatchlist in userWatchlists.Values)
                {
                    if (!IsCloudWatchlist(curUserWatchlist.ID))
                    {
                        allWatchlists.Add(curUserWatchlist);
                    }
                }

                // Lists over the company limit are hidden, then only the first
                // MaxAllowedUserWatchlists are kept. For example, on a trial (1 list, 60
                // companies), only the first list with 60 or fewer symbols is returned. For
                // unlisted login types both limits are 0, so the result is empty.
                return allWatchlists
                    .Where(curWatchlistInfo => curWatchlistInfo.Symbols.Count <= MaxAllowedCompaniesPerUserWatchlist)
                    .Take(MaxAllowedUserWatchlists)
                    .ToList()
                    .ToArray();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new UserWatchlistInfo[] { };
        }

        /// <summary>
        /// The predefined watchlists already set
        /// </summary>
        /// <returns>Sorted predefined watchlists</returns>
        public List<PredefinedWatchlistInfo> GetPredefinedWatchlists()
        {
            return new List<PredefinedWatchlistInfo>(predefinedWatchlists.Values.OrderBy(curWatchlist => curWatchlist.Order));
        }

        #region Operations via A watchlist info including fetching from cloud
        public string CreateNewWatchlistWithDialog(Form form, List<string> symbols = null)
        {
            UnAuthorizedFeatureReason unAuthorizedReason;
            // The dialog is blocked only when the count limit is reached and the extra-watchlist
            // feature is not authorised. Being authorised overrides the limit.
            if ((UserWatchlistsCount() >= MaxAllowedUserWatchlists) && !AuthorizationService.Instance.IsAuthorized(FeatureType.CREATING_MORE_THAN_1_WATCHLIST, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CREATING_MORE_THAN_1_WATCHLIST, form, unAuthorizedReason);

                return null;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("AddNewWatchlistFormError", 0),
                    "",TcTextTranslation.ArabizingFormText("AddNewWatchlistServerError", 35)), form);
                return null;
            }

            AddNewWatchlistDialog creationDailog = new AddNewWatchlistDialog(symbols);
            if (creationDailog.ShowDialog(form) != DialogResult.OK)
            {
                return null;
            }

            // Screens are restarted so they pick up the new list. The dialog creates and saves it,
            // not this service.
            TcAppSharedMethods.RestartAllOpenedScreens(false);
            return creationDailog.WatchlistID;
        }

        public string CreateNewWatchlist(IWin32Window owner, List<String> symbols, string watchlistName = null)
        {
            UnAuthorizedFeatureReason unAuthorizedReason;
            if ((UserWatchlistsCount() >= MaxAllowedUserWatchlists) && !AuthorizationService.Instance.IsAuthorized(FeatureType.CREATING_MORE_THAN_1_WATCHLIST, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CREATING_MORE_THAN_1_WATCHLIST, owner, unAuthorizedReason);

                return null;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("AddNewWatchlistFormError", 0),
                    "", TcTextTranslation.ArabizingFormText("AddNewWatchlistServerError", 35)), owner);
                return null;
            }

            UserWatchlistInfo newWatchlistInfo = new UserWatchlistInfo();
            newWatchlistInfo.ID = GetNewID();
            // A caller-supplied name is used as given, without a uniqueness check.
            newWatchlistInfo.Name = string.IsNullOrEmpty(watchlistName) ? InsureUniqueName(TcTextTranslation.ArabizingFormText("NewWatchlistFormTitle", 24)) : watchlistName;
            newWatchlistInfo.Symbols = symbols;
            // The list is saved locally and subscribers are notified before the cloud upload
            // starts. The upload is skipped when the cloud feature is not authorised.
            UpdateWatchlist(newWatchlistInfo);
            UploadWatchlistToCloud(newWatchlistInfo);

            TcAppSharedMethods.RestartAllOpenedScreens(false);
            return newWatchlistInfo.ID;
        }

        public string CreateNewWatchlistWithUpdateIntoCloud(Form form, List<String> symbols, string watchlistName)
        {
            UnAuthorizedFeatureReason unAuthorizedReason;
            if ((UserWatchlistsCount() >= MaxAllowedUserWatchlists) && !AuthorizationService.Instance.IsAuthorized(FeatureType.CREATING_MORE_THAN_1_WATCHLIST, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CREATING_MORE_THAN_1_WATCHLIST, form, unAuthorizedReason);

                return null;
            }

            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("AddNewWatchlistFormError", 0),
                    "", TcTextTranslation.ArabizingFormText("AddNewWatchlistServerError", 35)), form);
                return null;
            }

            UserWatchlistInfo newWatchlistInfo = new UserWatchlistInfo();
            newWatchlistInfo.ID = GetNewID();
            newWatchlistInfo.Name = string.IsNullOrEmpty(watchlistName) ? InsureUniqueName(TcTextTranslation.ArabizingFormText("WatchListNameTextBox", 24)) : watchlistName;
            newWatchlistInfo.Symbols = symbols;
            // Unlike CreateNewWatchlist, this neither uploads to the cloud nor restarts screens,
            // despite its name.
            UpdateWatchlist(newWatchlistInfo);

            return newWatchlistInfo.ID;
        }

        /// <summary>
        /// Deleting the watchlist
        /// </summary>
        /// <param name="watchlistID">the ID of the watchlist</param>
        public void DeleteWatchlist(string watchlistID)
        {
            try
            {
                if (!userWatchlists.Contains(watchlistID))
                {
                    return;
                }

                userWatchlists.Remove(watchlistID);

                WriteUserWatchlistsToFile();

                NotifySubscribers_WatchlistDeleted(watchlistID);

                NotifyWatchlistToolBarControlSubscribers();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void UploadWatchlistToCloud(UserWatchlistInfo watchlistInfo, DelegateAddEditCloudWatchlistCallBack callBack = null, List<object> callBackArgs = null)
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CLOUD_WATCHLIST))
            {
                return;
            }

            AddEditWatchlist(watchlistInfo.ID, watchlistInfo.Name, watchlistInfo.Symbols, callBack, callBackArgs);
        }

        /// <summary>
        /// Appending the selected companies to a specific watchlist only
        /// </summary>
        /// <param name="owner">To show an error message if no internet connection exists</param>
        /// <param name="watchlistID">For the desired watchlist</param>
        /// <param name="watchlistCompanies">the selected companies to add to the desired watchlist</param>
        /// <returns></returns>
        public bool AppendWatchlistCompanies(IWin32Window owner, string watchlistID, List<string> watchlistCompanies)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("AddSymbolToWatchlistingFormError", 0),
                        "", TcTextTranslation.ArabizingFormText("AddSymbolToWatchlistConnectionError", 35)), owner);
                return false;
            }

            // Broker portfolios are not editable here. An empty ID is passed on as null.
            if (!IsEditableFromMarketWatch(watchlistID))
            {
                MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("AddSymbolToWatchlistingFormWarning", 0),
                    "", TcTextTranslation.ArabizingFormText("AddSymbolToWatchlistNotEditableWarning", 70)), owner);
                return false;
            }

            if (!userWatchlists.Contains(watchlistID))
            {
                return false;
            }

            UserWatchlistInfo watchlistInfo = (UserWatchlistInfo)userWatchlists[watchlistID];
            foreach (string t in watchlistCompanies)
            {
                if (!watchlistInfo.Symbols.Contains(t))
                {
                    // The limit is checked before each new symbol. Symbols already present are
                    // skipped and never count towards it.
                    if ((watchlistInfo.Symbols.Count >= MaxAllowedCompaniesPerUserWatchlist))
                    {
                        MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("AddSymbolToWatchlistingFormWarningMaxAllowed", 0),
                            "", string.Format(TcTextTranslation.ArabizingFormText("AddSymbolToWatchlistManyCompaniesWarning", 50), MaxAllowedCompaniesPerUserWatchlist)), owner);
                        // If the very first requested company hits the limit, nothing was added,
                        // so it returns false without saving. Otherwise the companies added so far
                        // are kept and saved. The comparison is by value, so an equal string later
                        // in the list also matches.
                        if (t == watchlistCompanies.First())
                        {
                            return false;
                        }

                        break;
                    }

                    watchlistInfo.Symbols.Add(t);
                }
            }

            WriteUserWatchlistsToFile();

            NotifySubscribers_WatchlistUpdated(watchlistID);

            // Only lists already on the cloud are re-uploaded. Local-only lists stay local.
            if (IsCloudWatchlist(watchlistID))
            {
                AddEditWatchlist(watchlistID, watchlistInfo.Name, watchlistInfo.Symbols, AppendWatchlistCompanies_CallBack);
            }

            return true;
        }

        private void AppendWatchlistCompanies_CallBack(List<object> args, WatchlistResponse<bool> response)
        {
            // A session-expired failure shows no error message here.
            if (!response.IsSuccess && !response.IsSessionExpired)
            {
                ShowErrorMessage(TcAppSharedMethods.MainForm, response.ErrorCode);
            }
        }

        /// <summary>
        /// Deleting the selected companies from the desired watchlist
        /// </summary>
        /// <param name="watchlistID">The watchlist in use</param>
        /// <param name="watchlistCompanies">Selected companies in the watchlist</param>
        public void DeleteCompaniesFromWatchlist(string watchlistID, List<string> watchlistCompanies)
        {
            try
            {
                if (!userWatchlists.Contains(watchlistID))
                {
                    return;
                }

                UserWatchlistInfo watchlistInfo = (UserWatchlistInfo)userWatchlists[watchlistID];
                // List.Remove drops only the first occurrence, so a duplicated symbol leaves one
                // copy behind.
                foreach (string t in watchlistCompanies)
                {
                    if (watchlistInfo.Symbols.Contains(t))
                    {
                        watchlistInfo.Symbols.Remove(t);
                    }
                }

                WriteUserWatchlistsToFile();

                NotifySubscribers_WatchlistUpdated(watchlistID);

                if (IsCloudWatchlist(watchlistID))
                {
                    AddEditWatchlist(watchlistID, watchlistInfo.Name, watchlistInfo.Symbols, DeleteCompaniesFromWatchlist_SavingOnCloudCallBack,
                        new List<object> { watchlistID });
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void DeleteCompaniesFromWatchlist_SavingOnCloudCallBack(List<object> callBackArgs, WatchlistResponse<bool> response)
        {
            if (!response.IsSuccess && !response.IsSessionExpired)
            {
                ShowErrorMessage(TcAppSharedMethods.MainForm, response.ErrorCode);
            }
        }

        public void UpdateWatchlist(UserWatchlistInfo watchlistInfo)
        {
            if (!userWatchlists.Contains(watchlistInfo.ID))
            {
                userWatchlists.Add(watchlistInfo.ID, watchlistInfo);
            }
            else
            {
                userWatchlists[watchlistInfo.ID] = watchlistInfo;
            }

            WriteUserWatchlistsToFile();

            NotifySubscribers_WatchlistUpdated(watchlistInfo.ID);

            NotifyWatchlistToolBarControlSubscribers();
        }

        public bool IsNewOrUpdatedWatchlist(UserWatchlistInfo watchlistInfo, bool saveOnCloud)
        {
            if (!userWatchlists.Contains(watchlistInfo.ID))
            {
                return true;
            }

            UserWatchlistInfo existingWatchlist = (UserWatchlistInfo)userWatchlists[watchlistInfo.ID];
            // The name is compared with ordinal string equality.
            if (existingWatchlist.Name != watchlistInfo.Name)
            {
                return true;
            }

            // A list counts as changed when its cloud status differs from the requested one, even
            // if its content is the same.
            if (IsCloudWatchlist(watchlistInfo.ID) != saveOnCloud)
            {
                return true;
            }

            if (existingWatchlist.Symbols.Count != watchlistInfo.Symbols.Count)
            {
                return true;
            }

            // Symbols are compared by position, so the same symbols in a different order count as
            // an update.
            if (existingWatchlist.Symbols.Where((t, compnyIndex) => !String.Equals(t, watchlistInfo.Symbols[compnyIndex])).Any())
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Error Codes
        public void ShowErrorMessage(Form callerForm, WatchlistsErrorCode errorCode)
        {
            if (errorCode == WatchlistsErrorCode.NONE)
            {
                return;
            }

            string errorMessageTxt = GetErrorMessageAccordingToErrorCode(errorCode);

            MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("WatchlistRetreivingError", 0),
                    "", errorMessageTxt), callerForm);
        }

        private string GetErrorMessageAccordingToErrorCode(WatchlistsErrorCode errorCode)
        {
            // With no internet, the connection message replaces whatever the error code says.
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                return TcTextTranslation.ArabizingFormText("WatchlistNoInternetConnectionError", 0);
            }

            switch (errorCode)
            {
                case WatchlistsErrorCode.CONNECTION_TIMED_OUT:
                    return TcTextTranslation.ArabizingFormText("WatchlistConnectionTimeoutError", 0);

                case WatchlistsErrorCode.CONNECTION_LOST:
                    return TcTextTranslation.ArabizingFormText("WatchlistConnectionError", 1);

                case WatchlistsErrorCode.UNEXPECTED_SERVER_ERROR:
                    return TcTextTranslation.ArabizingFormText("WatchlistServerInternalError", 2);

                case WatchlistsErrorCode.UNAUTHORIZED_USER:
                    return TcTextTranslation.ArabizingFormText("WatchlistUnauthorisedUserError", 27);

                case WatchlistsErrorCode.SYMBOLS_NOT_FOUND:
                    return TcTextTranslation.ArabizingFormText("WatchlistSymbolsNotFoundError", 27);

                case WatchlistsErrorCode.USER_REACHED_WATCHLISTS_QUOTA:
                    return TcTextTranslation.ArabizingFormText("WatchlistUserAccessDeniedError", 69);

                // Codes not listed here produce a null message text.
                default:
                    return null;
            }
        } 
        #endregion

        #region Watchlist Manipulation File Operations
        /// <summary>
        /// A boolean value if the global watchlist is set (either opened or closed
        /// </summary>
        /// <param name="watchlistID"> the watchlist in use</param>
        /// <returns></returns>
        public bool IsGlobalWatchlist(string watchlistID)
        {
            return watchlistID == GetGlobalWatchlistID();
        }

        /// <summary>
        /// The global watchlist ID placement and information
        /// </summary>
        /// <returns></returns>
        private string GetGlobalWatchlistID()
        {
            return "-1";
        }

        /// <summary>
        /// Headers of the file from parsing the watchlist content
        /// </summary>
        /// <param name="fileContent">The text file content from the watchlist path</param>
        /// <param name="delimiter">The characters (,)(_)... used to seperate the watchlist content</param>
        /// <param name="isFileContentContainHeaderRow">A boolean value is it contains headers or not</param>
        /// <returns></returns>
        public ParsedWatchlist ParseWatchlistFileContent(string fileContent, char delimiter, bool isFileContentContainHeaderRow)
        {
            ParsedWatchlist parsedWatchlist = new ParsedWatchlist();

            // Splits on Environment.NewLine only, so files with bare "\n" line endings arrive as a
            // single line.
            string[] fileLines = fileContent.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            if (isFileContentContainHeaderRow)
            {
                string[] worklistHeaders = fileLines[0].Split(delimiter);
                parsedWatchlist.ParseFileHeaders(worklistHeaders);
            }

            parsedWatchlist.ParseRecords(fileLines, delimiter, isFileContentContainHeaderRow);

            return parsedWatchlist;
        }
        #endregion

        #region WatchList Controls Operations
        public List<CompanyRowInfo> GetWatchlist(string watchlistID)
        {
            if (String.IsNullOrEmpty(watchlistID))
            {
                return new List<CompanyRowInfo>();
            }

            if (IsUserMade(watchlistID) || predefinedWatchlists.ContainsKey(watchlistID))
            {
                return GetWatchlistCompanies(watchlistID);
            }

            return new List<CompanyRowInfo>();
        }

        public List<CompanyRowInfo> GetWatchlistCategories(string watchlistID)
        {
            if (!IsUserMade(watchlistID))
            {
                return MarketsInfoService.Instance.GetMarketCategoriesList(watchlistID);
            }

            return new List<CompanyRowInfo>();
        }

        private List<CompanyRowInfo> GetWatchlistCompanies(string watchlistID)
        {
            List<CompanyRowInfo> companies = new List<CompanyRowInfo>();
            if (predefinedWatchlists.ContainsKey(watchlistID))
            {
                foreach (string t in predefinedWatchlists[watchlistID].CompaniesIDs)
                {
                    CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfoById(t);
                    if (company != null)
                    {
                        companies.Add(company);
                    }
                }
            }
            else if (userWatchlists.Contains(watchlistID))
            {
                foreach (string t in ((UserWatchlistInfo)userWatchlists[watchlistID]).Symbols)
                {
                    CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(t);
                    if (company != null)
                    {
                        companies.Add(company);
                    }
                }
            }
            else
            {
                foreach (string t in BrokersController.GetPortfolioSymbols(watchlistID))
                {
                    CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(t);
                    if (company != null)
                    {
                        companies.Add(company);
                    }
                }
            }

            return companies;
        }

        public bool IsWatchlistContainsSections(string watchlistID, out List<WatchlistSectionInfo> sections)
        {
            sections = new List<WatchlistSectionInfo>();
            if (predefinedWatchlists.ContainsKey(watchlistID))
            {
                PredefinedWatchlistInfo watchlist = predefinedWatchlists.Values.Where(curWatchlist => curWatchlist.ID == watchlistID).FirstOrDefault();
                if (watchlist != null && watchlist.Sections.Count > 0)
                {
                    sections = watchlist.Sections;
                    return true;
                }
            }

            return false;
        }

        public string GetDefaultWatchlistID()
        {
            if (predefinedWatchlists.Count > 0)
            {
                PredefinedWatchlistInfo defaultWatchlist = predefinedWatchlists.Values.Where(curWatchlist => curWatchlist.IsDefault).FirstOrDefault();
                if (defaultWatchlist != null)
                {
                    return defaultWatchlist.ID;
                }
            }

            if (userWatchlists.Count > 0)
            {
                // With no default predefined list, the first user list in insertion order is used.
                // The result is null when both are empty.
                return ((UserWatchlistInfo)userWatchlists[0]).ID;
            }

            return null;
        }

        public string ValidateWatchlistID(string watchlistID)
        {
            // Maps the global list ID "-1" to "10008". All other IDs pass through unchanged.
            return watchlistID == "-1" ? "10008" : watchlistID;
        }

        public bool IsWatchlistsAuthorized(HashSet<string> usedWatchlists)
        {
            // The count is checked against the list limit before the per-list check.
            if (usedWatchlists.Count > MaxAllowedUserWatchlists)
            {
                return false;
            }

            foreach (string watchlistID in usedWatchlists)
            {
                if (!IsAuthorized(watchlistID))
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsAuthorized(string watchlistID)
        {
            // Throws NullReferenceException for an ID that is not a user watchlist, such as a
            // predefined list or a portfolio.
            return GetUserWatchlistInfo(watchlistID).Symbols.Count <= MaxAllowedCompaniesPerUserWatchlist;
        }
        #endregion

        #region Predefined Watchlist Json File Operations (Load & Save)
        private void ReadPredefinedWatchlistsFromFile()
        {
            try
            {
                predefinedWatchlists.Clear();

                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.PREDEFINED_WATCHLIST))
                {
                    return;
                }

                if (!File.Exists(predefinedWatchlistsJSON_filePath))
                {
                    return;
                }

                string fileText = File.ReadAllText(predefinedWatchlistsJSON_filePath);
                if (string.IsNullOrEmpty(fileText) || !ValidatorUtils.IsValidJSON(fileText))
                {
                    return;
                }

                // Replaces the dictionary object, not its contents. Null JSON leaves the field
                // null.
                predefinedWatchlists = JsonConvert.DeserializeObject<Dictionary<string, PredefinedWatchlistInfo>>(fileText);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Old version of Watchlist Creation
        private void ReadUserWatchlistsFromFile()
        {
            try
            {
                // The list is cleared before the authorisation check, so an unauthorised user ends
                // up with no user watchlists in memory.
                userWatchlists.Clear();
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.WATCHLIST_BASIC_FEATURES))
                {
                    return;
                }

                string watchlistsText = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_WATCHLISTS);
                if (!File.Exists(watchlistsText))
                {
                    return;
                }

                string fileText = File.ReadAllText(watchlistsText);
                // Content that parses as XML is read with the element-based reader. Anything else
                // is treated as the older delimited text format. Either way, the next save writes
                // XML.
                if (ValidatorUtils.IsValidXml(fileText))
                {
                    ReadUserWatchlistsFromFile_NewVersion(fileText);
                }
                else
                {
                    ReadUserWatchlistsFromFile_OldVersion(fileText);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion
        #region XMP Watchlist Creation

        private void ReadUserWatchlistsFromFile_NewVersion(string xmlString)
        {
            // Skips anything before the root element, such as an XML declaration, so the reader
            // starts at <Watchlists>. If that tag is missing, IndexOf returns -1 and Substring
            // throws, and the caller logs the error.
            xmlString = xmlString.Substring(xmlString.IndexOf("<Watchlists>"));
            UserWatchlistInfo currentWatchlistInfo = null;

            using (XmlTextReader xmlReader = new XmlTextReader(new StringReader(xmlString)))
            {
                while (xmlReader.Read())
                {
                    if (!xmlReader.IsStartElement())
                    {
                        continue;
                    }

                    switch (xmlReader.Name)
                    {
                        // Each ID element opens a new watchlist record. The Name and Companies
                        // elements that follow are applied to the most recent ID, so the writer
                        // must always emit ID first.
                        case "ID":
                            string watchlistID = xmlReader.ReadString();
                            currentWatchlistInfo = new UserWatchlistInfo();
                            currentWatchlistInfo.ID = watchlistID;
                            // On a duplicate ID the first entry stays in the list. The new record
                            // is still held as current, so the duplicate's Name and Companies go
                            // to that detached object and are lost.
                            if (userWatchlists.Contains(watchlistID))
                            {
                                continue;
                            }

                            userWatchlists.Add(watchlistID, currentWatchlistInfo);
                            break;

                        case "Name":
                            string watchlistName = xmlReader.ReadString();
                            if (currentWatchlistInfo != null)
                            {
                                currentWatchlistInfo.Name = watchlistName;
                            }

                            break;

                        // An empty Companies element leaves Symbols at whatever UserWatchlistInfo
                        // sets by default.
                        case "Companies":
                            string watchlistCompanies = xmlReader.ReadString();
                            if (string.IsNullOrEmpty(watchlistCompanies))
                            {
                                continue;
                            }

                            string[] watchlistSymbols = watchlistCompanies.Split(',');
                            if (currentWatchlistInfo != null) currentWatchlistInfo.Symbols = new List<string>(watchlistSymbols);
                            break;
                    }
                }
            }
        }

        private void ReadUserWatchlistsFromFile_OldVersion(string strLines)
        {
            try
            {
                // The old flat-file format separates records with either of two marker strings.
                // Fields inside a record are separated by a third marker.
                string[] watchlistContents = strLines.Split(new[] { "#ctr_rel2@snow8Edi@#", "Y2ctr_rel2@snow8Edi@#w" }, StringSplitOptions.None);
                for (var i = 0; i < watchlistContents.Length; i++)
                {
                    string[] watchlistRow_words = watchlistContents[i].Split(new[] { "ctr_rel2@snow8Edi@#" }, StringSplitOptions.None);
                    // Rows with fewer than three fields (ID, name, companies) are skipped. Any
                    // extra fields are ignored.
                    if (watchlistRow_words.Length >= 3)
                    {
                        ReadUserWatchlistsFromFile(watchlistRow_words[0], watchlistRow_words[1], watchlistRow_words[2]);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void ReadUserWatchlistsFromFile(string watchlistID, string watchlistName, string watchlistCompanies)
        {
            try
            {
                UserWatchlistInfo watchlistInfo = new UserWatchlistInfo();
                watchlistInfo.ID = watchlistID;
                watchlistInfo.Name = watchlistName;
                if (!string.IsNullOrEmpty(watchlistCompanies))
                {
                    // Old-format symbols are separated by '|'. The XML format uses ','.
                    watchlistInfo.Symbols = new List<string>(watchlistCompanies.Split('|'));
                }

                if (!userWatchlists.Contains(watchlistInfo.ID))
                {
                    userWatchlists.Add(watchlistInfo.ID, watchlistInfo);
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Rewrites the whole file from userWatchlists in insertion order. Unauthorised users get
        /// no write, so their changes stay in memory only.
        /// </summary>
        private void WriteUserWatchlistsToFile()
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.WATCHLIST_BASIC_FEATURES))
            {
                return;
            }

            try
            {
                string watchlistsText = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_WATCHLISTS);
                FileInfo watchlistsFile = new FileInfo(watchlistsText);
                if (watchlistsFile.DirectoryName == null)
                {
                    return;
                }

                if (!Directory.Exists(watchlistsFile.DirectoryName))
                {
                    Directory.CreateDirectory(watchlistsFile.DirectoryName);
                }

                StringBuilder textData = new StringBuilder();
                using (XmlWriter xmlWriter = XmlWriter.Create(textData))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("Watchlists");
                    foreach (UserWatchlistInfo watchlistInfo in userWatchlists.Values)
                    {
                        xmlWriter.WriteStartElement("Watchlist");
                        xmlWriter.WriteElementString("ID", watchlistInfo.ID);
                        xmlWriter.WriteElementString("Name", watchlistInfo.Name);
                        // Symbols are joined with ','. A symbol containing a comma would split
                        // into two on the next read.
                        xmlWriter.WriteElementString("Companies", string.Join(",", watchlistInfo.Symbols.ToArray()));
                        xmlWriter.WriteEndElement();
                    }

                    xmlWriter.WriteEndElement();
                    xmlWriter.Flush();
                }

                FileUtils.WriteAllTextAndBlockTillFinished(watchlistsText, textData.ToString());
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void WritePredfinedWatchlistsIntoFile()
        {
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.PREDEFINED_WATCHLIST))
            {
                return;
            }

            try
            {
                FileInfo predefinedWatchlistsFile = new FileInfo(predefinedWatchlistsJSON_filePath);
                if (predefinedWatchlistsFile.Directory != null && (!predefinedWatchlistsFile.Directory.Exists && predefinedWatchlistsFile.DirectoryName != null))
                {
                    Directory.CreateDirectory(predefinedWatchlistsFile.DirectoryName);
                }

                FileUtils.WriteAllTextAndBlockTillFinished(predefinedWatchlistsJSON_filePath, JsonConvert.SerializeObject(predefinedWatchlists));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion
        #region Predefined Watchlist Loaders & Writers
        public WatchlistResponse<PredefinedWatchlistsResponse> GetPredefinedWatchlistsOnThisThread()
        {
            WatchlistResponse<PredefinedWatchlistsResponse> watchlistResponse = watchlistsLoader.GetPredefinedWatchlists();
            if (watchlistResponse.IsSuccess)
            {
                LoadPredefinedWatchlists(watchlistResponse.Data.Response);
            }

            return watchlistResponse;
        }

        private void LoadPredefinedWatchlists(PredefinedWatchlistsResponseData predfinedWatchlistsResponse)
        {
            // The server's answer fully replaces the predefined lists, which are then written to
            // disk.
            predefinedWatchlists.Clear();

            PredefinedWatchlistResponseInfo[] watchlistReponseInfos = predfinedWatchlistsResponse.Watchlists;
            PredefinedWatchlistTemplateResponseInfo[] templatesReponseInfos = predfinedWatchlistsResponse.Templates;
            foreach (var curWatchlistResponse in watchlistReponseInfos)
            {
                var watchlistInfo = new PredefinedWatchlistInfo()
                {
                    ID = curWatchlistResponse.ID,
                    ArabicName = curWatchlistResponse.AName,
                    ArabicDescription = curWatchlistResponse.ADescription,
                    EnglishName = curWatchlistResponse.Name,
                    EnglishDescription = curWatchlistResponse.Description,
                    CompaniesIDs = curWatchlistResponse.Companies.ToList(),
                    Order = curWatchlistResponse.Order
                };
                predefinedWatchlists.Add(watchlistInfo.ID, watchlistInfo);
            }

            foreach (var curWatchlistInfo in predefinedWatchlists.Values)
            {
                PredefinedWatchlistTemplateResponseInfo curWatchlistTemplate =
                    templatesReponseInfos.Where(curTempalteInfo => curTempalteInfo.WatchlistID == curWatchlistInfo.ID).FirstOrDefault();
                if (curWatchlistTemplate == null)
                {
                    continue;
                }

                foreach (var sectionResponse in curWatchlistTemplate.Sections)
                {
                    var watchlistSectionInfo = new WatchlistSectionInfo()
                    {
                        ID = sectionResponse.ID,
                        ArabicName = sectionResponse.AName,
                        EnglishName = sectionResponse.Name,
                        CompaniesIDs = sectionResponse.Companies.ToList()
                    };
                    curWatchlistInfo.Sections.Add(watchlistSectionInfo);
                }
            }

            WritePredfinedWatchlistsIntoFile();
        }

        public WatchlistResponse<FollowedPredefinedWatchlistsResponse> GetFollowedPredefinedWatchlistsOnThisThread()
        {
            WatchlistResponse<FollowedPredefinedWatchlistsResponse> watchlistResponse = watchlistsLoader.GetFollowedPredefinedWatchlists();
            if (watchlistResponse.IsSuccess)
            {
                LoadFollowedPredefinedWatchlists(watchlistResponse.Data.Response);
            }

            return watchlistResponse;
        }

        private void LoadFollowedPredefinedWatchlists(FollowedPredefinedWatchlistsResponseData followedPredefinedWatchlistsResponse)
        {
            List<string> followedPredefinedWatchlistsIDs = followedPredefinedWatchlistsResponse.WatchlistsIDs.ToList();
            string defaultPredefinedWatchlistsID = followedPredefinedWatchlistsResponse.DefaultWatchlist;

            foreach (var curPredefinedWatchlist in predefinedWatchlists.Values)
            {
                // Only the list whose ID matches is the default. A null default ID clears the flag
                // on all of them.
                curPredefinedWatchlist.IsDefault = curPredefinedWatchlist.ID.Equals(defaultPredefinedWatchlistsID);
                curPredefinedWatchlist.IsFollowed = followedPredefinedWatchlistsIDs.Contains(curPredefinedWatchlist.ID);
            }

            WritePredfinedWatchlistsIntoFile();
        }

        public WatchlistResponse<bool> SaveFollowedWatchlistsOnThisThread(List<string> watchlisIDs)
        {
            WatchlistResponse<bool> watchlistResponse = watchlistsLoader.SaveFollowedWatchlistsMarkets(watchlisIDs);
            if (watchlistResponse.IsSuccess)
            {
                // After saving, the followed state is re-read from the server rather than set
                // locally.
                GetFollowedPredefinedWatchlistsOnThisThread();
            }

            return watchlistResponse;
        }
        #endregion
        #region Cloud Watchlist Loaders
        public void LoadCloudWatchlists()
        {
            SignInAndFetchCloudWatchlists(UpdateLocalWatchlistsFromCloud);
        }

        private void SignInAndFetchCloudWatchlists(DelegateFetchClouldWatchlists callBack)
        {
            // On failure nothing is reconciled, and the local lists read from file stay as they
            // are.
            if (LoadCloudWatchlistsOnThisThread().IsSuccess)
            {
                // The fetch runs on the caller's thread. Reconciliation is marshalled to the UI
                // thread because it touches subscribers and UI controls.
                TcAppSharedMethods.MainForm.BeginInvoke(callBack);
            }
        }

        private WatchlistResponse<Dictionary<string, CloudWatchlistInfo>> LoadCloudWatchlistsOnThisThread()
        {
            WatchlistResponse<Dictionary<string, CloudWatchlistInfo>> watchlistResponse = watchlistsLoader.LoadCloudWatchlists();
            if (watchlistResponse.IsSuccess)
            {
                // The whole cache is replaced with the server's set, not merged.
                cloudUserWatchlists = watchlistResponse.Data;
            }

            return watchlistResponse;
        }

        public void DeleteCloudWatchlist(string watchlistID, DelegateCloudWatchlistCallBack callBack)
        {
            // Indexing throws KeyNotFoundException if the ID is not in the cloud cache. Callers
            // must pass a known cloud ID.
            if (cloudUserWatchlists[watchlistID].IsDeleted)
            {
                if (callBack != null)
                {
                    // An already-deleted list completes at once and synchronously, on the caller's
                    // thread, with a success response.
                    callBack.Invoke(
                        new WatchlistResponse<bool>(true, false, false, WatchlistsErrorCode.NONE));
                }

                return;
            }

            MethodInvoker deleteWatchlistOnNewThread = delegate { DeleteWatchlistOnNewThread(watchlistID, callBack); };
            // BeginInvoke on a delegate runs the call on a thread-pool thread. .NET Framework
            // supports this, while .NET Core does not.
            deleteWatchlistOnNewThread.BeginInvoke(null, null);
        }

        private void DeleteWatchlistOnNewThread(string watchlistId, DelegateCloudWatchlistCallBack callBack)
        {
            WatchlistResponse<bool> watchlistResponse = watchlistsLoader.DeleteCloudWatchlist(watchlistId);
            if (watchlistResponse.IsSuccess)
            {
                // After a successful change the cloud cache is refreshed from the server. This
                // happens off the UI thread, before the callback is marshalled back.
                LoadCloudWatchlistsOnThisThread();
            }

            // If callBack is null, this BeginInvoke throws on the worker thread.
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { watchlistResponse });
        }

        private void AddEditWatchlist(string watchlistId, string name, List<string> symbols, DelegateAddEditCloudWatchlistCallBack callBack, List<object> callBackArgs = null)
        {
            // The cloud stores company IDs, so local symbols are converted here. Symbols with no
            // company info are silently left out of the upload.
            List<String> cloudCompaniesIds = new List<String>();
            foreach (String t in symbols)
            {
                CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(t);
                if (company != null)
                {
                    cloudCompaniesIds.Add(company.CompanyID);
                }
            }

            // The ID list is built on the calling thread, so the worker gets its own copy rather
            // than the live Symbols list.
            MethodInvoker addEditWatchlistOnNewThread = delegate { AddEditWatchlistOnNewThread(watchlistId, name, cloudCompaniesIds, callBack, callBackArgs); };
            addEditWatchlistOnNewThread.BeginInvoke(null, null);
        }

        private void AddEditWatchlistOnNewThread(string watchlistId, string name, List<string> companiesIds, DelegateAddEditCloudWatchlistCallBack callBack, List<object> callBackArgs)
        {
            WatchlistResponse<bool> watchlistResponse = watchlistsLoader.AddEditCloudWatchlist(watchlistId, name, companiesIds);
            if (watchlistResponse.IsSuccess)
            {
                LoadCloudWatchlistsOnThisThread();
            }

            if (callBack != null)
            {
                TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { callBackArgs, watchlistResponse });
            }
        }
        #endregion
        #region ISearchBox & ICompanyGroup Implementation

        #region ISearchBox Impelemtenation

        public Dictionary<string, SearchableCompanyInfo> GetAllSearchableCompanies()
        {
            List<CompanyRowInfo> companiesInfoInAllMarkets = new List<CompanyRowInfo>();
            foreach (MarketRowInfo marketRowInfo in GetAllMarkets())
            {
                List<CompanyRowInfo> companiesInfoInMarket = MarketsInfoService.Instance.GetMarketCompaniesList(marketRowInfo.Abrv);
                companiesInfoInAllMarkets.AddRange(companiesInfoInMarket);
            }

            Dictionary<string, SearchableCompanyInfo> searchableCompaniesInfoWithUniqueSymbols = new Dictionary<string, SearchableCompanyInfo>();
            foreach (CompanyRowInfo companyInfo in companiesInfoInAllMarkets)
            {
                // A symbol listed in several markets keeps the first market's company info only.
                if (!searchableCompaniesInfoWithUniqueSymbols.ContainsKey(companyInfo.Symbol))
                {
                    SearchableCompanyInfo searchableCompanyInfo = PrepareSearchableCompanyInfo(companyInfo);
                    searchableCompaniesInfoWithUniqueSymbols.Add(companyInfo.Symbol, searchableCompanyInfo);
                }
            }

            return searchableCompaniesInfoWithUniqueSymbols;
        }

        private SearchableCompanyInfo PrepareSearchableCompanyInfo(CompanyRowInfo companyInfo)
        {
            bool isThereFollowedWatchlistContainsTheCompany = false;
            foreach (PredefinedWatchlistInfo predefinedWatchlist in predefinedWatchlists.Values)
            {
                // Watchlist "الكل" has the ID "-1" and it has no followed value hence, we have fixed it to be not followed
                if (predefinedWatchlist.ID == GetGlobalWatchlistID())
                {
                    continue;
                }

                if (!predefinedWatchlist.IsFollowed)
                {
                    continue;
                }

                if (!predefinedWatchlist.CompaniesIDs.Contains(companyInfo.CompanyID))
                {
                    continue;
                }

                isThereFollowedWatchlistContainsTheCompany = true;
            }

            return new SearchableCompanyInfo(companyInfo, isThereFollowedWatchlistContainsTheCompany);
        }

        public List<MarketRowInfo> GetAllMarkets()
        {
            return MarketsInfoService.Instance.GetAllMarkets();
        }

        public List<string> GetSearchBoxToolTipSelectedMarkets()
        {
            return ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.SelectedMarketsInSearchByCompanyInfoToolTip;
        }

        public void UpdateSearchBoxToolTipSelectedMarkets(List<string> selectedMarkets)
        {
            ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.SelectedMarketsInSearchByCompanyInfoToolTip = selectedMarkets;
        }

        public void ShowDelaydCompanyToolTip(string companySymbol, Control parentControl, Rectangle relativeBounds)
        {
            DelayedCompanyAnnotationToolTip.Instance.CompanySymbol = companySymbol;
            ToolTipService.Instance.Show(DelayedCompanyAnnotationToolTip.Instance, parentControl, parentControl.RectangleToScreen(relativeBounds));
        }
        #endregion
        #endregion
        #region Watchlist Change Subscribers
        public void RegisterSubscriber(IWatchlistSubscriber subscriber)
        {
            // Duplicate registrations are ignored, so each subscriber gets one notification per
            // event.
            if (!subscribers.Contains(subscriber))
            {
                subscribers.Add(subscriber);
            }
        }

        public void RemoverSubscriber(IWatchlistSubscriber subscriber)
        {
            if (subscribers.Contains(subscriber))
            {
                subscribers.Remove(subscriber);
            }
        }

        public void NotifySubscribers_WatchlistAdded(string watchlistID)
        {
            // Subscribers are called synchronously. A subscriber that registers or removes itself
            // inside the callback breaks the loop's enumeration.
            foreach (IWatchlistSubscriber t in subscribers)
            {
                t.WatchlistAdded(watchlistID);
            }
        }

        public void NotifySubscribers_WatchlistUpdated(string watchlistID)
        {
            foreach (IWatchlistSubscriber t in subscribers)
            {
                t.WatchlistUpdated(watchlistID);
            }
        }

        public void NotifySubscribers_WatchlistDeleted(string watchlistID)
        {
            foreach (IWatchlistSubscriber t in subscribers)
            {
                t.WatchlistDeleted(watchlistID);
            }
        }
        #endregion
        #region Watchlist ToolBar Control Change Subscribers
        public void RegisterWatchlistToolBarControlSubscriber(IWatchlistToolBarControlSubscriber subscriber)
        {
            if (!watchlistToolBarControlsubscribers.Contains(subscriber))
            {
                watchlistToolBarControlsubscribers.Add(subscriber);
            }
        }

        public void RemoveWatchlistToolBarControlSubscriber(IWatchlistToolBarControlSubscriber subscriber)
        {
            watchlistToolBarControlsubscribers.Remove(subscriber);
        }

        public void NotifyWatchlistToolBarControlSubscribers()
        {
            foreach (IWatchlistToolBarControlSubscriber t in watchlistToolBarControlsubscribers)
            {
                t.WatchlistToolBarControlUpdated();
            }
        }
        #endregion
    }
}
