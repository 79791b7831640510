using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Common;
using ServerLogger = Common.ServerLogger;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Free_Columns;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.TickerChartFiles;
using TickerChartLive.Views.Dialogs.FreeColumns;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive.Loaders.Base;

namespace TickerChartLive.Services.FreeColumns
{
    /// <summary>
    /// Singleton that holds all free columns in memory, keyed by id in insertion order. It keeps
    /// the local files and the server in step and takes part in global unique-name checks.
    /// </summary>
    public class FreeColumnsService : INameValidator
    {
        // Streamer topics of the free columns: "FreeColumn.<id>".
        public const string FreeColumnTopicMode = Common.Constants.FREE_COLUMNS_TOPIC_PARAM + ".";

        #region Data members

        /// <summary>
        /// The Id a new free column carries until its first save.
        /// </summary>
        public readonly string UnsavedIDSymbol = "*";

        private static FreeColumnsService instance;

        private FreeColumnsLoader mFreeColumnsLoader;

        private FreeColumnsParser freeColumnsParser;

        private int fieldValueMaximumCharacterLength;

        private OrderedDictionary freeColumnsOrderedDictionary;

        private readonly object freeColumnsLock = new object();
        
        /// <summary>
        ///     path to default free columns file
        /// </summary>
        private string pathToFreeColumnsDefaultFile;

        /// <summary>
        ///     path to secured free columns file
        /// </summary>
        private string pathToFreeColumnsSecuredFile;

        /// <summary>
        ///     path to default Import free columns file
        /// </summary>
        private string pathToImportFreeColumnsDefaultFile;

        /// <summary>
        ///     path to secured Import free columns file
        /// </summary>
        private string pathToImportFreeColumnsSecuredFile;

        #endregion



        #region Properties

        /// <summary>
        ///     get the only instance of the singleton FreeColumnsService
        /// </summary>
        public static FreeColumnsService Instance
        {
            // Lazy creation without a lock, so it should first be reached from one thread.
            get
            {
                if (instance == null)
                    instance = new FreeColumnsService();
                return instance;
            }
        }

        /// <summary>
        ///     The maximum number of free columns allowed for the current license
        /// </summary>
        public int MaxAllowedFreeColumns
        {
            get
            {
                // Free and delayed-data logins allow no free columns, paid logins allow an
                // unlimited number, and any other login type falls back to 0.
                switch (GlobalFlags.LoginType)
                {
                    case AppLoginType.Free:
                    case AppLoginType.DelayedData:
                        return 0;
                    case AppLoginType.Paid:
                        return int.MaxValue;
                }

                return 0;
            }
        }

        
        /// <summary>
        ///     The maximum length allowed for a field value in free column (including shared fields)
        /// </summary>
        public int FieldValueMaximumCharacterLength
        {
            get => fieldValueMaximumCharacterLength;
            private set => fieldValueMaximumCharacterLength = value;
        }

        /// <summary>
        ///     the filter string used by Import Free Columns Dialog
        /// </summary>
        public string FreeColumnImportFileExtentionFilter => string.Format("Free Column | *{0}; | All files (*.*)|*.*",
            FilesPaths.LIVE_MULTI_JSON_FREE_COLUMNS_EXTENSION);

        public string FreeColumnExportFileExtentionFilter => string.Format("Free Column | *{0}", 
            FilesPaths.LIVE_MULTI_JSON_FREE_COLUMNS_EXTENSION);

        /// <summary>
        ///     check if the associated file of the free column is secured or not
        /// </summary>
        public bool IsSecured { get; set; }

        #endregion



        #region Constructors

        private FreeColumnsService()
        {
            // Registering here makes captions count against names from other services that share
            // the global name check.
            NameValidatorService.Instance.RegisterServiceWithUniqueNameGlobally(this);
            mFreeColumnsLoader = new FreeColumnsLoader();
            freeColumnsParser = new FreeColumnsParser();
            FieldValueMaximumCharacterLength = 120;
        }
        #endregion



        /// <summary>
        ///     Initialize FreeColumns related data and create default file if it doesn't already exists
        /// </summary>
        public void Init()
        {
            try
            {
                IsSecured = false;
                // Init resets the in-memory set and the secure flag. Before it runs, the
                // dictionary is null, and only IsFreeColumn guards against that.
                freeColumnsOrderedDictionary = new OrderedDictionary();
                pathToFreeColumnsDefaultFile = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_JSON_FREE_COLUMNS_DEFAULT);
                pathToFreeColumnsSecuredFile = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_JSON_FREE_COLUMNS_SECURED);
                pathToImportFreeColumnsDefaultFile = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_FREE_COLUMNS_DEFAULT);
                pathToImportFreeColumnsSecuredFile = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_FREE_COLUMNS_SECURED);

                // Ensures the import folder exists, so later reads and writes of that path don't
                // fail on a missing directory.
                var defaultFile = new FileInfo(pathToImportFreeColumnsDefaultFile);
                if (!defaultFile.Directory.Exists)
                    Directory.CreateDirectory(defaultFile.Directory.FullName);
                

                lock (freeColumnsLock)
                    ReadFreeColumns();
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        ///     true if the usedFreeColumns count is less or equal than the MaxAllowedFreeColumns, false otherwise 
        /// </summary>
        public bool IsFreeColumnsAuthorized(HashSet<string> usedFreeColumns)
        {
            // With a limit of 0, any non-empty set is refused and an empty set is allowed.
            if (usedFreeColumns.Count > MaxAllowedFreeColumns)
            {
                return false;
            }
            return true;
        }

        public bool IsFreeColumn(string columnID)
        {
            // Returns false rather than throwing when Init has not run yet.
            lock (freeColumnsLock)
                return  freeColumnsOrderedDictionary?.Contains(columnID) == true;

        }


        public FreeColumnInfo GetFreeColumnInfo(string columnID)
        {
            lock (freeColumnsLock)
            foreach (FreeColumnInfo freeColumn in freeColumnsOrderedDictionary.Values)
            {
                // columnID must not be null, or Equals throws. Returns null when no column
                // matches.
                if (columnID.Equals(freeColumn.Id)) return freeColumn;
            }

            return null;
        }

        /// <summary>
        ///     return allfreeColumns included in the inculdedTypes supplied as parameter
        /// </summary>
        /// <param name="inculdedTypes">
        ///     for punctual return you can use combinations like this
        ///     <code>
        ///     FreeColumnsIncludedType.NumericFreeColumns | FreeColumnsIncludedType.NonNumericFreeColumns
        ///     </code>
        /// </param>
        public List<FreeColumnInfo> GetAllFreeColumnsInfo(FreeColumnsIncludedType inculdedTypes)
        {
            bool includeSecured = inculdedTypes.HasFlag(FreeColumnsIncludedType.SecuredFreeColumns);
            bool includeNonSecured = inculdedTypes.HasFlag(FreeColumnsIncludedType.NonSecuredFreeColumns);

            bool includeNumeric = inculdedTypes.HasFlag(FreeColumnsIncludedType.NumericFreeColumns);
            bool includeNonNumeric = inculdedTypes.HasFlag(FreeColumnsIncludedType.NonNumericFreeColumns);

            List<FreeColumnInfo> allColumns = new List<FreeColumnInfo>();
            lock (freeColumnsLock)
            foreach (FreeColumnInfo freeColumn in freeColumnsOrderedDictionary.Values)
            {
                // A column is kept only if both its secure state and its numeric state are
                // requested. Passing a single flag, for example NumericFreeColumns alone,
                // therefore returns nothing.
                if (freeColumn.IsSecure && !includeSecured) continue;
                if (!freeColumn.IsSecure && !includeNonSecured) continue;

                if (freeColumn.IsNumeric && !includeNumeric) continue;
                if (!freeColumn.IsNumeric && !includeNonNumeric) continue;

                allColumns.Add(freeColumn);
            }

            return allColumns;
        }

        /// <summary>
        ///     check if the free column name is used
        /// </summary>
        public bool IsNameIsUsed(string id, string caption)
        {
            lock (freeColumnsLock)
            foreach (FreeColumnInfo freeColumn in freeColumnsOrderedDictionary.Values)
            {
                // Captions are compared ignoring case, and the column's own id is excluded, so
                // renaming a column to a different casing of its own name is allowed.
                if (freeColumn.Caption.Equals(caption, StringComparison.OrdinalIgnoreCase) && freeColumn.Id != id) return true;
            }

            return false;
        }

        /// <summary>
        ///     get a message that says that the free column name is used
        /// </summary>
        /// <param name="includeWhereItIsUsedIn">include a text that says where the column is used</param>
        public string GetNameIsUsedErrorMessage(bool includeWhereItIsUsedIn)
        {
            if (includeWhereItIsUsedIn)
                return TcTextTranslation.ArabizingFormText("This column is used in [filters], [technical strategies] and [custom columns] ", 75);

            return TcTextTranslation.ArabizingFormText("This name is already used", 4);
        }

        /// <summary>
        ///     check if the user have Numeric Free Columns
        /// </summary>
        /// <returns></returns>
        public bool UserHaveNumericFreeColumns()
        {

            lock (freeColumnsLock)
            foreach (FreeColumnInfo freeColumnInfo in freeColumnsOrderedDictionary.Values)
            {
                    if (freeColumnInfo.IsNumeric) return true;
            }

            return false;
        }

        /// <summary>
        ///     check if FreeColumn accept symbol field
        /// </summary>
        /// <param name="friendlyCaption"> FreeColumn Friendly Caption i.e. FreeColumn Caption after replace not Character with Underscore</param>
        public bool IsValidFreeColumnClientFormat(string friendlyCaption)
        {
            var freeColumnInfo = GetServerFreeColumnInfoByFriendlyCaption(friendlyCaption);
            if (freeColumnInfo != null && freeColumnInfo.IsNumeric) return true;
            return false;
        }

        /// <summary>
        /// Convert Free-Column Friendly Caption Into ID
        /// </summary>
        /// <param name="caption"> FreeColumn Friendly Caption i.e. FreeColumn Caption after replace not Character with Underscore</param>
        public string ConvertFreeColumnFriendlyCaptionIntoID(string caption)
        {
            if (string.IsNullOrEmpty(caption)) return caption;
            var allColumns = GetAllFreeColumnsInfo(FreeColumnsIncludedType.NonSecuredFreeColumns | FreeColumnsIncludedType.SecuredFreeColumns
                | FreeColumnsIncludedType.NumericFreeColumns | FreeColumnsIncludedType.NonNumericFreeColumns);
            Dictionary<string, string> ids = new Dictionary<string, string>();

            foreach (FreeColumnInfo freeColumn in allColumns)
            {
                var friendlyCaption = GetFreeColumnFriendlyCaption(freeColumn.Caption);
                // Keys are stored in lower case, and the lookup below lower-cases the argument too,
                // so the match ignores case. When two captions give the same friendly
                // caption, the first one in order wins.
                friendlyCaption = friendlyCaption.ToLower();
                if (!ids.ContainsKey(friendlyCaption))
                    ids.Add(friendlyCaption, freeColumn.Id);
            }

            caption = caption.ToLower();
            if (ids.ContainsKey(caption))
                return ids[caption];
            else
                return null;
        }

        public string ConvertFreeColumnIDIntoFriendlyCaption(string columnID)
        {
           var freeColumn=  GetFreeColumnInfo(columnID);
            return freeColumn == null ? null : GetFreeColumnFriendlyCaption(freeColumn.Caption);
        }

        /// <summary>
        /// Get Server Free Column Info By Friendly Caption
        /// </summary>
        /// <param name="friendlyCaption"> FreeColumn Friendly Caption i.e. FreeColumn Caption after replace not Character with Underscore</param>
        public FreeColumnInfo GetServerFreeColumnInfoByFriendlyCaption(string friendlyCaption)
        {
            lock (freeColumnsLock)
            foreach (FreeColumnInfo freeColumn in freeColumnsOrderedDictionary.Values)
            {
                // A caption and a friendly caption match ignoring case. For example, "P/E Ratio"
                // becomes "P_E_Ratio", assuming each non-word character turns into one underscore.
                if (GetFreeColumnFriendlyCaption(freeColumn.Caption).Equals(friendlyCaption, StringComparison.InvariantCultureIgnoreCase))
                    return freeColumn;
            }

            return null;
        }

        /// <summary>
        /// Get All Server Free Column Friendly Caption
        /// </summary>
        public List<string> GetAllServerFreeColumnsFriendlyCaption()
        {
            var friendlyCaptions = new List<string>();
            lock (freeColumnsLock)
            foreach (FreeColumnInfo freeColumn in freeColumnsOrderedDictionary.Values)
            {
                if (freeColumn.IsNumeric)
                    friendlyCaptions.Add(GetFreeColumnFriendlyCaption(freeColumn.Caption));
            }
            return friendlyCaptions;
        }

        /// <summary>
        /// Get free Column Friendly Caption i.e. FreeColumn Caption after replace not Character with Underscore
        /// </summary>
        public string GetFreeColumnFriendlyCaption(string caption)
        {
            // "&&" is folded into "&" before the non-word characters are replaced. For example, "A
            // && B " becomes "A & B" and then "A___B".
            return TextUtils.ReplaceNonWordCharsWithUnderScore(caption.Trim().Replace("&&", "&"));
        }


        /// <summary>
        /// Can the free column be deleted or not
        /// </summary>
        /// <param name="freeColumnID">The Free Column unique identifier</param>
        public void IsFreeColumnUsed(string freeColumnID, out bool isUsedInMarketWatch, out bool isUsedInFilter, out bool isUsedInCustomColumns, out bool isUsedInTechnicalStrategy)
        {
            // Filter, custom-column and strategy usage count only when the user is authorized for
            // that feature. Otherwise they report false without being checked.
            isUsedInMarketWatch = MarketWatchScreen.IsUsedInMarketWatch(freeColumnID);
            isUsedInFilter = AuthorizationService.Instance.IsAuthorized(FeatureType.MarketWatchFilters) && MarketWatchFilterService.Instance.IsColumnUsedInFilters(freeColumnID);
            isUsedInCustomColumns = AuthorizationService.Instance.IsAuthorized(FeatureType.CreateAndDeleteCustomColumns) && CustomColumnService.Instance.IsCustomColumnsContainSpecificField(freeColumnID);
            isUsedInTechnicalStrategy = AuthorizationService.Instance.IsAuthorized(FeatureType.CreateAndDeleteTechnicalStrategyColumns) && TechnicalStrategyService.Instance.IsTechnicalStrategiesContainSpecificField(freeColumnID);
        }


        /// <summary>
        /// True for an unknown id, or when the caption, the conditional format or any field
        /// differs. Once the field counts are equal, a key missing from the stored column counts as
        /// a change.
        /// </summary>
        public bool IsNewOrUpdatedFreeColumn(FreeColumnInfo curFreeColumn)
        {
            FreeColumnInfo freeColumnInfo;
            lock (freeColumnsLock)
            {
                if (!freeColumnsOrderedDictionary.Contains(curFreeColumn.Id))
                    return true;

                freeColumnInfo = (FreeColumnInfo)freeColumnsOrderedDictionary[curFreeColumn.Id];
            }



            if (freeColumnInfo.Caption != curFreeColumn.Caption)
                return true;

            if (freeColumnInfo.Fields.Count != curFreeColumn.Fields.Count)
                return true;

            if (freeColumnInfo.ConditionalFormatId != curFreeColumn.ConditionalFormatId)
                return true;


            foreach (var pair in curFreeColumn.Fields)
            {
                if (!freeColumnInfo.Fields.ContainsKey(pair.Key))
                    return true;

                var curField = freeColumnInfo.Fields[pair.Key];
                FreeColumnFieldInfo newField = curFreeColumn.Fields[pair.Key];

                if (!curField.ValuesEquals(newField))
                    return true;
            }


            return false;

        }

        public HashSet<string> GetFreeColumnsUniqueSymbols(List<FreeColumnInfo> freeColumns)
        {
            var freeColumnsSymbols = new HashSet<string>();
            for (int i = 0; i < freeColumns.Count; i++)
            {
                foreach (string symbol in freeColumns[i].Fields.Keys)
                {
                    if (!freeColumnsSymbols.Contains(symbol))
                        freeColumnsSymbols.Add(symbol);
                }
            }
            return freeColumnsSymbols;
        }


        /// <summary>
        /// </summary>
        /// <param name="fileContent">the csv Free Columns file content</param>
        /// <param name="delimiter">the delimiter that separates symbol from its value</param>
        /// <param name="isFileContentContainHeaderRow">true if the csv file contains header</param>
        /// <param name="isNumericColumn">true if the column should be numeric column</param>
        /// <returns> FreeColumnsParseResult object conaining results of parsing csv file content </returns>
        public ParsedFreeColumns ParseFreeColumnsCsvContent(string fileContent, char delimiter, bool isFileContentContainHeaderRow, bool isNumericColumn)
        {
            return freeColumnsParser.ParseFreeColumnsCsvContent(fileContent, delimiter, isFileContentContainHeaderRow, isNumericColumn);
        }


        /// <summary>
        /// </summary>
        /// <param name="fileContent">the exported Free Columns file content</param>
        /// <returns> ParsedFreeColumns object containing parsed Free Columns </returns>
        public ParsedFreeColumns ParseFreeColumnsJsonContent(string fileContent)
        {
            return freeColumnsParser.ParseExportedFreeColumnsFileContent(fileContent);
        }

        /// <summary>
        ///     create a thread that reloads free columns from server and writes them to file
        /// </summary>
        public void LoadFreeColumnsFromServer()
        {
            // Fire and forget on a pool thread. The end of the call is never awaited and its
            // exceptions are not observed.
            new DelegateLoadFreeColumnFromServer(RefreshFreeColumnsOnThisThread).BeginInvoke(null, null);
        }

        /// <summary>
        /// Runs on a worker thread. A failed or null response leaves the in-memory set and the file
        /// untouched, so the caller keeps the last known columns.
        /// </summary>
        private void RefreshFreeColumnsOnThisThread()
        {
            var freeColumnsResponse = mFreeColumnsLoader.GetFreeColumns();
            if (freeColumnsResponse == null || !freeColumnsResponse.IsSuccess)
                return;


            // Non-secured columns are dropped and rebuilt from the server reply, while secured
            // columns loaded from the encrypted file stay. Without this, columns deleted on the
            // server would linger locally.
            lock (freeColumnsLock)
            {
            DeleteUnSecuredFreeColumns();

            //loop over free column from server to remove duplication
            foreach (var freeColumn in freeColumnsResponse.Data)
            {
                //check if free column not exists
                if (!freeColumnsOrderedDictionary.Contains(freeColumn.Id))
                {
                    //check for caption duplication
                    int couner = 0;
                    string freeColumnCaption = freeColumn.Caption;
                    // A new server column whose caption clashes with another name gets a suffix
                    // "(1)", "(2)" and so on until it is unique. For example, "Target" becomes
                    // "Target(1)" if "Target" is taken, or "Target(2)" if both of those are taken.
                    while (NameValidatorService.Instance.IsNameUsed(this, FreeColumnInfo.IDENTIFIER, freeColumnCaption, out _))
                        freeColumnCaption = string.Format("{0}({1})", freeColumn.Caption, ++couner);
                    freeColumn.Caption = freeColumnCaption;

                    freeColumnsOrderedDictionary.Add(freeColumn.Id, freeColumn);
                }
                else
                {
                    //update conditional format id but not update server 
                    FreeColumnInfo old = (FreeColumnInfo)freeColumnsOrderedDictionary[freeColumn.Id];
                    FreeColumnInfo newFeeColumn = freeColumn;
                    // The server copy replaces the local one, but the conditional format id set
                    // locally is carried over. That id is not sent back to the server.
                    newFeeColumn.ConditionalFormatId = old.ConditionalFormatId;
                    freeColumnsOrderedDictionary[freeColumn.Id] = newFeeColumn;
                }
            }

            // Only non-secured columns reach the default file, so secured ones are never written
            // back in plain form.
            WriteFreeColumns();
            }
        }

        private void DeleteUnSecuredFreeColumns()
        {
            var columnsToDelete = new List<string>();
            foreach (FreeColumnInfo freeColumn in freeColumnsOrderedDictionary.Values)
            {
                if (!freeColumn.IsSecure) columnsToDelete.Add(freeColumn.Id);
            }

            foreach (string id in columnsToDelete)
            {
                freeColumnsOrderedDictionary.Remove(id);
            }
        }

        /// <summary>
        ///     a function that saves FreeColumn on Server, initially called from different thread
        /// </summary>
        /// <param name="freeColumnInfo">the freeColumn being saved</param>
        /// <param name="delegateAfterSaveCompletedCallBack">the function to call on main thread after Free Column is saved</param>
        public void SaveFreeColumn(FreeColumnInfo freeColumnInfo, SaveFreeColumnCallBack callBack, object delegateAfterSaveCompletedCallBack)
        {
            new DelegateSaveFreeColumn(SaveFreeColumnOnThisThread).BeginInvoke(freeColumnInfo, callBack, delegateAfterSaveCompletedCallBack,
                null, null);
        }

        public void SaveFreeColumnWithWaiting(FreeColumnInfo freeColumnInfo, SaveFreeColumnCallBack callBack, object delegateAfterSaveCompletedCallBack)
        {
            DelegateSaveFreeColumn c = new DelegateSaveFreeColumn(SaveFreeColumnOnThisThread);
            IAsyncResult result = c.BeginInvoke(freeColumnInfo, callBack, delegateAfterSaveCompletedCallBack,
                null, null);
            // Blocks the calling thread until the save finishes. The callback is still posted to
            // the main form, so calling this from the main thread delays the callback until the
            // main thread is free again.
            c.EndInvoke(result);
        }

        /// <summary>
        /// Runs on a worker thread. The callback is always posted to the main form, on success and
        /// on failure, and receives the raw response, which may be null.
        /// </summary>
        private void SaveFreeColumnOnThisThread(FreeColumnInfo freeColumnInfo, SaveFreeColumnCallBack callBack, object delegateAfterSaveCompletedCallBack)
        {
            var id = string.Empty;
            var response = mFreeColumnsLoader.SaveFreeColumn(freeColumnInfo);
            if (response != null && response.IsSuccess)
            {
                id = response.Data;
                freeColumnInfo.Id = id;
                // If the returned id is already present, the method returns before posting the
                // callback, so the caller is never notified in that case.
                lock (freeColumnsLock)
                {
                if (freeColumnsOrderedDictionary.Contains(id)) return;


                freeColumnsOrderedDictionary.Add(id, freeColumnInfo);
                WriteFreeColumns();
                }
            }

            TcAppSharedMethods.MainForm.BeginInvoke(callBack, delegateAfterSaveCompletedCallBack, response);
        }

        /// <summary>
        ///     a function that deletes FeeColumn from Server, it is called from a non main thread beacuse
        ///     it calls a webservice, then it gets the response back to the main thread
        /// </summary>
        /// <param name="identifier">the freecolumn identifier we want to delete</param>
        /// <param name="callBack">the funtion to call on main thread after deletion is compelted</param>
        public void DeleteFreeColumn(string identifier, DelegateDeleteFreeColumnCallBack callBack)
        {
            new DelegateDeleteFreeColumn(DeleteFreeColumnOnThisThread).BeginInvoke(identifier, callBack, null, null);
        }

        private void DeleteFreeColumnOnThisThread(string identifier, DelegateDeleteFreeColumnCallBack callBack)
        {
            var response = mFreeColumnsLoader.DeleteFreeColumn(identifier);
            if (response != null && response.IsSuccess)
            {
                lock (freeColumnsLock)
                {
                    freeColumnsOrderedDictionary.Remove(identifier);
                    WriteFreeColumns();
                }
            }

            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }

        /// update FreeColumn on server, called first from main thread, it spawns a new non-main thread 
        ///  then sends response back to the main thread once network request is complete
        public void UpdateFreeColumn(FreeColumnInfo freeColumn, UpdateFreeColumnCallBack callBack, object delegateAfterUpdateCompletedCallBack)
        {
            new DelegateUpdateFreeColumn(UpdateFreeColumnOnThisThread).BeginInvoke(freeColumn, callBack, delegateAfterUpdateCompletedCallBack, null, null);
        }


        private void UpdateFreeColumnOnThisThread(FreeColumnInfo freeColumn, UpdateFreeColumnCallBack callBack, object delegateAfterUpdateCompletedCallBack)
        {
            var response = mFreeColumnsLoader.UpdateFreeColumn(freeColumn);
            if (response != null && response.IsSuccess)
            {
                // The OrderedDictionary indexer returns null for a missing key, so an unknown id
                // updates nothing and writes no file. The callback still fires.
                lock (freeColumnsLock)
                {
                FreeColumnInfo o = (FreeColumnInfo)freeColumnsOrderedDictionary[freeColumn.Id];
                if (o != null)
                {
                    o.Caption = freeColumn.Caption;
                    o.Fields = freeColumn.Fields;
                    o.ConditionalFormatId = freeColumn.ConditionalFormatId;
                    freeColumnsOrderedDictionary[freeColumn.Id] = o;

                    WriteFreeColumns();
                }
                }
            }

            TcAppSharedMethods.MainForm.BeginInvoke(callBack, delegateAfterUpdateCompletedCallBack, response);
        }

        /// <summary>
        ///     save freeColumns to serverSide
        /// </summary>
        /// <param name="lstFreeColumns">list of free columns we wnat to save</param>
        /// <param name="callBack">the callback function that excutes on main thread after this thread completes</param>
        public void SaveFreeColumns(List<FreeColumnInfo> lstFreeColumns, DelegateSaveFreeColumnsCallBack callBack)
        {
            new DelegateSaveFreeColumns(SaveFreeColumnsOnThisThread).BeginInvoke(lstFreeColumns, callBack, null, null);
        }

        private void SaveFreeColumnsOnThisThread(List<FreeColumnInfo> lstFreeColumns, DelegateSaveFreeColumnsCallBack callBack)
        {
            var isSuccess = TrySaveFreeColumnsInThisThread(lstFreeColumns, out var curFreeColumns);

            TcAppSharedMethods.MainForm.BeginInvoke(callBack, isSuccess, curFreeColumns);
        }


        /// <summary>
        ///     try to save freecolumns on this thread, without calling any further functions
        /// </summary>
        /// <param name="lstFreeColumns">free columns we want to save</param>
        /// <param name="curFreeColumns">list of free columns after save</param>
        /// <returns></returns>
        public bool TrySaveFreeColumnsInThisThread(List<FreeColumnInfo> lstFreeColumns, out List<FreeColumnInfo> curFreeColumns)
        {
            // Columns are saved one by one. The first failure stops the loop, and columns saved
            // before it stay on the server. curFreeColumns then holds only those earlier columns.
            var isSuccess = true;
            curFreeColumns = new List<FreeColumnInfo>();
            foreach (var freeColumn in lstFreeColumns)
            {
                int couner = 0;
                string freeColumnCaption = freeColumn.Caption;
                // Renames clashing captions before sending them, in the same "(n)" way as the
                // server refresh. The caption on the passed object is changed in place.
                while (NameValidatorService.Instance.IsNameUsed(this, FreeColumnInfo.IDENTIFIER, freeColumnCaption, out _))
                    freeColumnCaption = string.Format("{0}({1})", freeColumn.Caption, ++couner);
                freeColumn.Caption = freeColumnCaption;

                var response = mFreeColumnsLoader.SaveFreeColumn(freeColumn);
                // A null response counts as a failure, as with the other loader calls in this
                // class.
                if (response == null || !response.IsSuccess)
                {
                    isSuccess = false;
                    break;
                }
                freeColumn.Id = response.Data;
                curFreeColumns.Add(freeColumn);
            }

            if (isSuccess)
                RefreshFreeColumnsOnThisThread();
            return isSuccess;
        }

        private string Paath
        {
            get
            {
                // The secured source is the workspace JSON file if present, then the imported
                // file, then null when neither exists.
                if (File.Exists(pathToFreeColumnsSecuredFile))
                    return pathToFreeColumnsSecuredFile;
                else if (File.Exists(pathToImportFreeColumnsSecuredFile))
                    return pathToImportFreeColumnsSecuredFile;
                else
                    return null;
            }
        }

        private string readPath
        {
            get
            {
                // The non-secured source follows the same order: the workspace JSON default file
                // first, then the imported default file.
                if (File.Exists(pathToFreeColumnsDefaultFile))
                    return pathToFreeColumnsDefaultFile;
                else if (File.Exists(pathToImportFreeColumnsDefaultFile))
                    return pathToImportFreeColumnsDefaultFile;
                else
                    return null;
            }
        }
        /// <summary>
        ///     read and load freeColumns either secure or non secure,
        ///     a non secured xml file is converted to a json file
        /// </summary>
        private void ReadFreeColumns()
        {
            try
            {
                // Clearing first means a reload never keeps columns that are gone from both files.
                freeColumnsOrderedDictionary.Clear();

                var securedPath = Paath;
                var nonSecuredPath = readPath;
                if (string.IsNullOrEmpty(securedPath) && string.IsNullOrEmpty(nonSecuredPath))
                    return;

                List<FreeColumnInfo> tempFreeColumnsInfoList = new List<FreeColumnInfo>();

                FileInfo securedFile = null;
                if (!string.IsNullOrEmpty(securedPath))
                {
                    securedFile = new FileInfo(securedPath);
                    if (securedFile.Exists)
                    {
                        var securedFreeColumns = GetSecuredFreeColumnsFromFile(securedFile);
                        tempFreeColumnsInfoList.AddRange(securedFreeColumns);
                    }
                }
                
                FileInfo nonSecuredFile = null;
                if (!string.IsNullOrEmpty(nonSecuredPath))
                {
                    nonSecuredFile = new FileInfo(nonSecuredPath);
                    if (nonSecuredFile.Exists)
                    {
                        var nonSecuredFreeColumns = GetNonSecuredFreeColumnsFromFile(nonSecuredFile);
                        tempFreeColumnsInfoList.AddRange(nonSecuredFreeColumns);
                    }
                }

                // Secured columns are added before non-secured ones, so when both files hold the
                // same id the secured entry wins and the later duplicate is skipped.
                foreach (FreeColumnInfo freeColumn in tempFreeColumnsInfoList)
                {
                    if (!freeColumnsOrderedDictionary.Contains(freeColumn.Id))
                        freeColumnsOrderedDictionary.Add(freeColumn.Id, freeColumn);
                }

                // A non-secured file with the older LIVE_FREE_COLUMNS_EXTENSION is read once and
                // then rewritten as JSON to the default path. Later reads will find the JSON file
                // first.
                if (nonSecuredFile != null && nonSecuredFile.Exists && nonSecuredFile.Extension.Equals($"{FilesPaths.LIVE_FREE_COLUMNS_EXTENSION}"))
                {
                    WriteFreeColumns();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private List<FreeColumnInfo> GetSecuredFreeColumnsFromFile(FileInfo securedFileInfo)
        {
            // This is set before the file is validated, so it stays true even when the file is
            // invalid or fails to parse.
            IsSecured = true;
            try
            {
                var fileContent = File.ReadAllText(securedFileInfo.FullName);
                string fileConectString;
                if (!TickerChartFilesService.IsValidEncryptedFile(fileContent, out fileConectString))
                    return new List<FreeColumnInfo>();


                if (securedFileInfo.Extension.Equals($"{FilesPaths.LIVE_JSON_SECURED_FREECOLUMNS_EXTENSION}"))
                {
                    // Any text before the first "[" of the decrypted content is cut off so the
                    // JSON parser sees the array. If there is no "[", IndexOf returns -1 and
                    // Substring throws, which is caught below and yields an empty list.
                    fileConectString = fileConectString.Substring(fileConectString.IndexOf("["));
                    return GetFreeColumnsFromJsonContent(fileConectString, true);
                }
                else
                {
                    // XML content is trimmed to start at the "<List" element in the same way.
                    fileConectString = fileConectString.Substring(fileConectString.IndexOf("<List"));
                    return GetFreeColumnsFromXmlContent(fileConectString, true);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new List<FreeColumnInfo>();
        }

        private List<FreeColumnInfo> GetNonSecuredFreeColumnsFromFile(FileInfo nonSecuredFileInfo)
        {
            try
            {
                var fileContent = File.ReadAllText(nonSecuredFileInfo.FullName);
                if (nonSecuredFileInfo.Extension.Equals($"{FilesPaths.LIVE_JSON_FREE_COLUMNS_EXTENSION}"))
                    return GetFreeColumnsFromJsonContent(fileContent, false);
                else
                    return GetFreeColumnsFromXmlContent(fileContent, false);
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new List<FreeColumnInfo>();
        }

        public List<FreeColumnInfo> GetFreeColumnsFromJsonContent(string fileContent, bool isSecured)
        {
            try
            {
                // Empty content yields an empty list, and so does any parse error, after it is
                // logged. Callers therefore never get null.
                if (string.IsNullOrEmpty(fileContent))
                    return new List<FreeColumnInfo>();

                var freeColumns = JToken.Parse(fileContent)
                    .ToObject<List<FreeColumnInfo>>();

                // The secure flag comes from the file the column was read from, not from the JSON.
                foreach (var freeColumn in freeColumns)
                    freeColumn.IsSecure = isSecured;

                return freeColumns;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new List<FreeColumnInfo>();
        }

        private List<FreeColumnInfo> GetFreeColumnsFromXmlContent(string fileContent, bool isSecure)
        {
            try
            {
                if (string.IsNullOrEmpty(fileContent))
                    return new List<FreeColumnInfo>();

                FreeColumnInfo currentFC = null;
                var freeColumnsInfoList = new List<FreeColumnInfo>();
                using (var xr = new XmlTextReader(new StringReader(fileContent)))
                {
                    // DTDs are ignored and external resources are not resolved while reading the
                    // XML file.
                    xr.DtdProcessing = DtdProcessing.Ignore;
                    xr.XmlResolver = null;
                    while (xr.Read())
                    {
                        if (xr.IsStartElement())
                            switch (xr.Name)
                            {
                                // Each ID element starts a new column. The caption, format and
                                // numeric elements that follow apply to the latest column, and any
                                // before the first ID are ignored.
                                case FreeColumnsDataConstants.XMLELEMENT_ID:
                                    currentFC = new FreeColumnInfo();
                                    var id = xr.ReadString();
                                    currentFC.Id = id;
                                    currentFC.IsSecure = isSecure;
                                    freeColumnsInfoList.Add(currentFC);
                                    break;

                                case FreeColumnsDataConstants.XMLELEMENT_CAPTION:
                                    if (currentFC != null)
                                        currentFC.Caption = xr.ReadString();
                                    break;

                                case FreeColumnsDataConstants.XMLELEMENT_CONDITIONALFORMATID:
                                    if (currentFC != null)
                                        currentFC.ConditionalFormatId = xr.ReadString();
                                    break;

                                case FreeColumnsDataConstants.XMLELEMENT_ISNUMERIC:
                                    // Only the exact text "1" marks a numeric column. Any other
                                    // value, including "true", reads as non-numeric.
                                    if (currentFC != null)
                                        currentFC.IsNumeric = xr.ReadString() == "1";
                                    break;
                            }
                    }
                }

                return freeColumnsInfoList;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new List<FreeColumnInfo>();
        }

        /// <summary>
        ///     write non secured freeColumns to the default free columns file
        /// </summary>
        private void WriteFreeColumns()
        {
            try
            {
                var freeColumns = new List<FreeColumnInfo>();


                //create parent folder if doesn't exist
                var nonSecuredFile = new FileInfo(pathToFreeColumnsDefaultFile);
                // Only the non-secured file is written here, so only its folder needs to exist.
                if (!Directory.Exists(nonSecuredFile.DirectoryName))
                    Directory.CreateDirectory(nonSecuredFile.DirectoryName);

                foreach (FreeColumnInfo freeColumn in freeColumnsOrderedDictionary.Values)
                {
                    if (!freeColumn.IsSecure)
                        freeColumns.Add(freeColumn);

                }

                var freeColumnsToken = JToken.FromObject(freeColumns);
                FileUtils.WriteAllTextAndBlockTillFinished(pathToFreeColumnsDefaultFile, freeColumnsToken.ToString());
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        public void ImportFreeColumns(IWin32Window parent, out bool importedSuccessfully)
        {
            importedSuccessfully = false;
            try
            {
                var freeColumnsFileUpdaterDialog = new ImportFreeColumnsFromFileDialog();
                var result = freeColumnsFileUpdaterDialog.ShowDialog(parent);
                if (result != DialogResult.OK)
                    return;

                // Success means only that the dialog returned OK. The import itself is done by the
                // dialog.
                importedSuccessfully = true;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        public void ImportFreeColumns(IWin32Window parent,  string freeColumnFileToImport, out bool importedSuccessfully)
        {
            importedSuccessfully = false;
            try
            {
                var freeColumnsFileUpdaterDialog = new ImportFreeColumnsFromFileDialog(freeColumnFileToImport);
                var result = freeColumnsFileUpdaterDialog.ShowDialog(parent);
                if (result != DialogResult.OK)
                    return;

                importedSuccessfully = true;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        ///  Export Free Columns To external file
        /// </summary>
        /// <param name="curFreeColumns">Array of  FreeColumnInfo object we need to export</param>
        public void ExportFreeColumns(List<FreeColumnInfo> curFreeColumns, string destinationFilePath)
        {
            ImportExportHandler.ExportFreeColumns(curFreeColumns, destinationFilePath);
        }




        #region Delegates

        public delegate void SaveFreeColumnCallBack(object delegateAfterSaveCompletedCallBack, LoaderResponse<string> response);

        public delegate void UpdateFreeColumnCallBack(object delegateAfterUpdateCompletedCallBack, LoaderResponse<bool> response);

        public delegate void DelegateSaveFreeColumnsCallBack(bool isSuccess, List<FreeColumnInfo> curFreeColumns);

        public delegate void DelegateDeleteFreeColumnCallBack(LoaderResponse<bool> response);

        private delegate void DelegateSaveFreeColumn(FreeColumnInfo freeColumnInfo, SaveFreeColumnCallBack callBack, object delegateAfterSaveCompletedCallBack);

        private delegate void DelegateDeleteFreeColumn(string identifier, DelegateDeleteFreeColumnCallBack callBack);

        private delegate void DelegateUpdateFreeColumn(FreeColumnInfo freeColumn, UpdateFreeColumnCallBack callBack, object delegateAfterUpdateCompletedCallBack);

        private delegate void DelegateSaveFreeColumns(List<FreeColumnInfo> lstFreeColumns, DelegateSaveFreeColumnsCallBack callBack);

        private delegate void DelegateLoadFreeColumnFromServer();

        #endregion
    }
}
