/*
 * Holds every market watch filter in one ordered, ID-keyed collection and serves lookups, edits,
 * ordering and formula expansion from it. Init fills it in a fixed order: it resolves the
 * workspace file paths, clears both collections, adds seven built-in filters, and then reads user
 * filters, first from the secured file and then from the non-secured one. Each file is read as
 * JSON when one exists, otherwise as XML or legacy delimited lines. Any stored filter whose ID
 * matches an entry already present replaces it. Only non-secured, non-built-in filters are written
 * back, always as JSON. Server-side uploads are listed, added and removed on background delegate
 * threads, and every callback is sent to the main form with BeginInvoke.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using Common;
using Common.ServerLogger;
using System.Collections.Specialized;
using System.Xml;
using Newtonsoft.Json.Linq;

using TickerChartLive.Loaders.Filter;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.TickerChartFiles;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.GenericColumn;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Services.MarketWatch;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive.Views.Dialogs.Filter;
using TickerChartLive.Services.ApplicationsSharedMethods;

using System.Windows.Forms;

#endregion

namespace TickerChartLive.Services.Filter
{
    /// <summary>
    /// Registers itself with the name validator, so filter names are checked for uniqueness against
    /// it, and with the generic column handler, so an update to a column resets any market watch
    /// whose filter uses that column.
    /// </summary>
    public class MarketWatchFilterService : INameValidator, IGenericColumnListener
    {
        #region Singleton
        
        /// <summary>
        /// Created lazily on the first read of Instance. Because the constructor catches and logs
        /// its own exceptions, Instance still returns an object even when setup stopped partway
        /// through.
        /// </summary>
        private static MarketWatchFilterService _instance;
        public static MarketWatchFilterService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MarketWatchFilterService();
                }
                return _instance;
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Makes the server calls used by the uploaded-filter methods.
        /// </summary>
        private FilterLoader filterLoader;
        /// <summary>
        /// Maps filter ID to CustomFilterInfo. Insertion order is the display order: Move changes
        /// it, and WriteFiltersToFile keeps it when saving. Replacing a value through the indexer
        /// keeps that value's position.
        /// </summary>
        private OrderedDictionary filtersDic;
        /// <summary>
        /// Filters known to be uploaded to the server, keyed by ID. The worker threads add and
        /// remove entries, and GetUserUploadedFiltersCallBack replaces the whole dictionary.
        /// </summary>
        private Dictionary<string, UploadedFilterInfo> uploadedFilterDic;
        /// <summary>
        /// The four paths are resolved per workspace in Init. For reading, the JSON paths are tried
        /// before the XML ones. For writing, only jsonNonSecuredFullFilePath is used.
        /// </summary>
        private string jsonNonSecuredFullFilePath;
        private string jsonSecuredFullFilePath;
        private string xmlNonSecuredFullFilePath;
        private string xmlSecuredFullFilePath;

        #endregion

        #region Singleton Constructor

        /// <summary>
        /// The loader and both collections must exist before Init runs, because Init clears the
        /// collections and fills them at once.
        /// </summary>
        private MarketWatchFilterService()
        {
            try
            {
                NameValidatorService.Instance.RegisterServiceWithUniqueNameLocally(this);
                filterLoader = new FilterLoader();
                filtersDic = new OrderedDictionary();
                uploadedFilterDic = new Dictionary<string, UploadedFilterInfo>();
                // Listener registration comes after Init, so a column update cannot arrive before
                // the filters are loaded. If Init throws, registration is still reached only when
                // the exception stays inside Init's own catch.
                Init();

                GenericColumnHandler.Instance.RegisterListener(this);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// The import dialog accepts both single-filter extensions, the legacy one and the JSON
        /// one. The export filter below offers only the JSON extension.
        /// </summary>
        public string CustomFilterImportFileExtentionFilter
        {
            get { return String.Format(TxtTranslation.BuiltInFilterExtention, FilesPaths.LIVE_SINGLE_FILTER_EXTENSION, FilesPaths.LIVE_JSON_SINGLE_FILTER_EXTENSION); }
        }

        public string CustomFilterExportFileExtentionFilter
        {
            get { return String.Format(TxtTranslation.BuiltInFilterExtentionPlainName, FilesPaths.LIVE_JSON_SINGLE_FILTER_EXTENSION); }
        }

        public bool CanSendFiltersToServer;

        /// <summary>
        /// Read by the legacy line parser to tag the filters it builds. Set by the secured-file
        /// reader.
        /// </summary>
        private bool isSecured;
        public bool IsSecured
        {
            get { return isSecured; }
            set { isSecured = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Public, so it can be called again to reload everything from the current workspace paths.
        /// Built-in filters are added before the files are read, so a stored filter with a
        /// built-in's ID replaces the built-in while keeping its position.
        /// </summary>
        public void Init()
        {
            try
            {
                IsSecured = false;
                jsonNonSecuredFullFilePath = WorkSpaceUtils.GetPathAccordingToWorkSpace( FilesPaths.PATH_JSON_CONDITIONS_DEFAULT );
                jsonSecuredFullFilePath = WorkSpaceUtils.GetPathAccordingToWorkSpace( FilesPaths.PATH_JSON_CONDITIONS_SECURED );
                xmlNonSecuredFullFilePath = WorkSpaceUtils.GetPathAccordingToWorkSpace( FilesPaths.PATH_CONDITIONS_DEFAULT );
                xmlSecuredFullFilePath = WorkSpaceUtils.GetPathAccordingToWorkSpace( FilesPaths.PATH_CONDITIONS_SECURED );

                // Clearing is required because InitDefaultFilters uses Add, which throws on an
                // existing key. Without it, a second Init would fail inside InitDefaultFilters,
                // the exception would be caught there, and the files would be re-read over the old
                // entries.
                filtersDic.Clear();
                uploadedFilterDic.Clear();

                //If the directory of the Non Secured File does not exist we'll create it
                FileInfo fi = new FileInfo(xmlNonSecuredFullFilePath);
                // This creates the directory for the XML path. WriteFiltersToFile makes its own
                // check for the JSON path's directory.
                if (!fi.Directory.Exists)
                {
                    Directory.CreateDirectory(fi.Directory.FullName);
                }

                InitDefaultFilters();
                ReadFilters();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Adds seven filters, all flagged IsDefault, and all excluding indexes, ETFs and the
        /// parallel market. IsDefault keeps them out of the saved file and out of CustomFilters,
        /// and it is the only thing IsAuthorized accepts. If one Add throws, the catch skips every
        /// filter after it.
        /// </summary>
        private void InitDefaultFilters()
        {
            try
            {
                //bullish
                CustomFilterInfo bullishFilter = new CustomFilterInfo();
                bullishFilter.ID = "Bullish";
                bullishFilter.EnglishName = "Bullish";
                bullishFilter.ArabicName = "ارتفاع";
                // Built-in conditions go through the same FixFilterFormat normalization as
                // user-entered ones, so translated operator words become symbols here as well.
                bullishFilter.ConditionFormula = FixFilterFormat("ADVANCEDECLINE.ADVANCE > ADVANCEDECLINE.DECLINE");
                bullishFilter.ExcludeIndexes = true;
                bullishFilter.ExcludeETF = true;
                bullishFilter.ExcludeParallelMarket = true;
                bullishFilter.IsDefault = true;
                filtersDic.Add(bullishFilter.ID, bullishFilter);

                //bearish
                CustomFilterInfo bearishFilter = new CustomFilterInfo();
                bearishFilter.ID = "Bearish";
                bearishFilter.EnglishName = "Bearish";
                bearishFilter.ArabicName = "هبوط";
                bearishFilter.ConditionFormula = FixFilterFormat("ADVANCEDECLINE.DECLINE > ADVANCEDECLINE.ADVANCE");
                bearishFilter.ExcludeIndexes = true;
                bearishFilter.ExcludeETF = true;
                bearishFilter.ExcludeParallelMarket = true;
                bearishFilter.IsDefault = true;
                filtersDic.Add(bearishFilter.ID, bearishFilter);

                //neutral
                CustomFilterInfo neutralFilter = new CustomFilterInfo();
                neutralFilter.ID = "Neutral";
                neutralFilter.EnglishName = "Neutral";
                neutralFilter.ArabicName = "محايدة";
                neutralFilter.ConditionFormula = FixFilterFormat("ADVANCEDECLINE.DECLINE==ADVANCEDECLINE.ADVANCE");
                neutralFilter.ExcludeIndexes = true;
                neutralFilter.ExcludeETF = true;
                neutralFilter.ExcludeParallelMarket = true;
                neutralFilter.IsDefault = true;
                filtersDic.Add(neutralFilter.ID, neutralFilter);


                //Top Volume Percentage Change
                CustomFilterInfo topVolumeFilter = new CustomFilterInfo();
                topVolumeFilter.ID = "Top_Volume_PC%";
                topVolumeFilter.EnglishName = "Top Volume % Change";
                topVolumeFilter.ArabicName = "اكثر تغيير في الحجم";
                topVolumeFilter.ConditionFormula = FixFilterFormat("TOP.PERCENTCHANGEFROMPREVIOUSDAYVOLUME 10");
                topVolumeFilter.ExcludeIndexes = true;
                topVolumeFilter.ExcludeETF = true;
                topVolumeFilter.ExcludeParallelMarket = true;
                topVolumeFilter.IsDefault = true;
                filtersDic.Add(topVolumeFilter.ID, topVolumeFilter);

                //Top Price Percentage Change
                CustomFilterInfo topPriceFilter = new CustomFilterInfo();
                topPriceFilter.ID = "Top_Price_PC%";
                topPriceFilter.EnglishName = "Top Price & Change";
                topPriceFilter.ArabicName = "اكثر تغيير في السعر";
                topPriceFilter.ConditionFormula = FixFilterFormat("TOP.PERCENTCHANGE 10");
                topPriceFilter.ExcludeIndexes = true;
                topPriceFilter.ExcludeETF = true;
                topPriceFilter.ExcludeParallelMarket = true;
                topPriceFilter.IsDefault = true;
                filtersDic.Add(topPriceFilter.ID, topPriceFilter);

                //Top 10% Price Percentage Change
                CustomFilterInfo top10Filter = new CustomFilterInfo();
                top10Filter.ID = "Top10_PC%";
                top10Filter.EnglishName = "Top 10 Price & Change";
                top10Filter.ArabicName = "اكثر تغيير في السعر";
                // Lines of a multi-line condition are separated with plain newline characters,
                // which is the same form FixFilterFormat produces from HTML line breaks.
                top10Filter.ConditionFormula = FixFilterFormat("TOP.PERCENTCHANGE 10\nANDFT\nTOP.VOLUME 10 ");
                top10Filter.ExcludeIndexes = true;
                top10Filter.ExcludeETF = true;
                top10Filter.ExcludeParallelMarket = true;
                top10Filter.IsDefault = true;
                filtersDic.Add(top10Filter.ID, top10Filter);

                //1 Hour PSAR Green and 1 Day PSAR Red
                CustomFilterInfo stochasticFilter = new CustomFilterInfo();
                stochasticFilter.ID = "PSAR1Hour_Slow_Green_1Day_RED";
                stochasticFilter.EnglishName = "1Hour PSAR Green and 1 Day PSAR Red";
                stochasticFilter.ArabicName = "PSAR1Hour Green and PSAR1Day Red";
                // The condition is the strategy enum's integer value, followed by "#REQ=" and the
                // technical strategy marker from GenericColumnHandler.
                stochasticFilter.ConditionFormula = FixFilterFormat(((int)Strategies.PSAR1Hour_Slow_Green_1Day_RED).ToString() + "#REQ=" + GenericColumnHandler.TECHNICAL_STRATEGY);
                stochasticFilter.ExcludeIndexes = true;
                stochasticFilter.ExcludeETF = true;
                stochasticFilter.ExcludeParallelMarket = true;
                stochasticFilter.IsDefault = true;
                filtersDic.Add(stochasticFilter.ID, stochasticFilter);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Replaces both spellings of the HTML break tag with "\n". It then replaces the translated
        /// And, Or and Minus_or_Not words with &amp;&amp;, || and !, in that order. For example,
        /// "X&lt;br/&gt;Y" becomes "X\nY". Replacement is plain substring matching, so a word that
        /// contains one of the translated tokens is changed too. The Contains checks only skip a
        /// Replace call that would change nothing. A null argument throws.
        /// </summary>
        private static string FixFilterFormat(string conditionText)
        {
            conditionText = conditionText.Replace("<br/>", "\n");
            conditionText = conditionText.Replace("<br />", "\n");
            if (conditionText.Contains(TxtTranslation.And))
                conditionText = conditionText.Replace(TxtTranslation.And, "&&");
            if (conditionText.Contains(TxtTranslation.Or))
                conditionText = conditionText.Replace(TxtTranslation.Or, "||");
            if (conditionText.Contains(TxtTranslation.Minus_or_Not))
                conditionText = conditionText.Replace(TxtTranslation.Minus_or_Not, "!");
            return conditionText;
        }

        /// <summary>
        /// Return a new unique ID to identfy filter.
        /// </summary>
        /// <returns></returns>
        public string GetNewID()
        {
            // A fresh GUID rendered as a string by ConversionUtils, so each call returns a
            // different ID.
            return ConversionUtils.ToString(Guid.NewGuid());
        }

        // The id of a filter that has none yet.
        public const string DefaultFilterID = "-1";

        /// <summary>
        /// Keeps appending an increasing suffix until the name validator reports the name unused
        /// for this filter ID. For example, if "Gainers" and "Gainers_1" are both taken, the result
        /// is "Gainers_2". The suffix is always added to the original name, not to the previous
        /// try. Passing the filter's own ID keeps its current name from counting against it, and
        /// the default "-1" matches DefaultFilterID for a filter not yet saved.
        /// </summary>
        public string InsureUniqueName(string originalName, string customFilterID = "-1")
        {
            int sufix = 0;
            string name = originalName;
            string msg;
            while (NameValidatorService.Instance.IsNameUsed(this, customFilterID, name, out msg))
            {
                name = string.Format("{0}_{1}", originalName, ++sufix);
            }
            return name;
        }

        /// <summary>
        /// Returns true for an empty set. Returns false at the first ID that is not a built-in
        /// filter.
        /// </summary>
        public bool IsFiltersAuthorized(HashSet<string> usedFiltetrs)
        {
            foreach (string filter in usedFiltetrs)
            {
                if (!IsAuthorized(filter))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Authorization here means only that the ID belongs to a built-in filter.
        /// </summary>
        private bool IsAuthorized(string filterID)
        {
            return IsDefault(filterID);
        }

        /// <summary>
        /// Returns false for a null or empty ID and for an unknown ID.
        /// </summary>
        public bool IsDefault(string filterID)
        {
            if (string.IsNullOrEmpty(filterID))
                return false;

            if (filtersDic.Contains(filterID))
                return ((CustomFilterInfo)filtersDic[filterID]).IsDefault;

            return false;
        }

        public bool FilterExist(string filterID)
        {
            if (filtersDic.Contains(filterID))
                return true;

            return false;
        }

        /// <summary>
        /// Delete the filter condition from the in-memory list and write the change to file.
        /// </summary>
        /// <param name="filterID"></param>
        public void DeleteFilter(string filterID)
        {
            // Removing an absent ID leaves the collection unchanged, but the file is still
            // rewritten.
            filtersDic.Remove(filterID);
            WriteFiltersToFile();
        }
        
        /// <summary>
        /// Update the filter parameters so we have the updated in-memory list.
        /// </summary>
        /// <param name="filterID"></param>

        public void UpdateFilter(string filterID, string filterName, string filterAName, string conditionText,
                                    bool excludeIndexes, bool excludeETF, bool excludeParallelMarket, out bool isNew, out bool isUpdated)
        {
            // Neither flag is set when an exception is logged, so a caller sees both as false in
            // that case as well. This method changes only memory, so the caller has to call
            // WriteFiltersToFile to save.
            isUpdated = false;
            isNew = false;
            try
            {
                // A new object is built rather than editing the stored one. IsDefault and
                // IsSecured are not set on it, so a replaced filter takes whatever values
                // CustomFilterInfo starts with.
                CustomFilterInfo curCustomFilter = new CustomFilterInfo();
                curCustomFilter.ID = filterID;
                curCustomFilter.EnglishName = filterName;
                curCustomFilter.ArabicName = filterAName;
                curCustomFilter.ExcludeIndexes = excludeIndexes;
                curCustomFilter.ExcludeETF = excludeETF;
                curCustomFilter.ExcludeParallelMarket = excludeParallelMarket;
                curCustomFilter.ConditionFormula = FixFilterFormat(conditionText);

                // The condition is compared after FixFilterFormat. A condition that differs from
                // the stored one only in operator wording or line-break tags therefore does not
                // count as an update.
                if (filtersDic.Contains(filterID))
                {
                    if ((curCustomFilter.EnglishName != ((CustomFilterInfo)filtersDic[filterID]).EnglishName) ||
                        (curCustomFilter.ArabicName != ((CustomFilterInfo)filtersDic[filterID]).ArabicName) ||
                        (curCustomFilter.ExcludeIndexes != ((CustomFilterInfo)filtersDic[filterID]).ExcludeIndexes) ||
                        (curCustomFilter.ExcludeETF != ((CustomFilterInfo)filtersDic[filterID]).ExcludeETF) ||
                        (curCustomFilter.ExcludeParallelMarket != ((CustomFilterInfo)filtersDic[filterID]).ExcludeParallelMarket) ||
                        (curCustomFilter.ConditionFormula != ((CustomFilterInfo)filtersDic[filterID]).ConditionFormula))
                    {
                        isUpdated = true;
                        // Setting an existing key through the OrderedDictionary indexer keeps the
                        // filter's position in the display order.
                        filtersDic[filterID] = curCustomFilter;
                    }
                }
                else
                {
                    isNew = true;
                    filtersDic.Add(filterID, curCustomFilter);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public string GetFilterQuoteFieldID(string curFilterID)
        {
            // The result is the filter-keyword mark from FilesPaths placed directly before the
            // filter ID, with no separator.
            return string.Format("{0}{1}", FilesPaths.MARKETWATCH_FILTER_KEYWORD_MARK, curFilterID);
        }

        /// <summary>
        /// Returns null for an empty ID or an unknown ID.
        /// </summary>
        public CustomFilterInfo GetCustomFilter(string marketWatchFilterID)
        {
            if (string.IsNullOrEmpty(marketWatchFilterID))
                return null;

            if (filtersDic.Contains(marketWatchFilterID))
                return (CustomFilterInfo)filtersDic[marketWatchFilterID];

            return null;
        }

        /// <summary>
        /// Get The List of Filter
        /// </summary>
        /// <returns></returns>
        public List<CustomFilterInfo> DefaultFilters()
        {
            // Returns a new list, in display order, that holds the stored instances themselves.
            // Changing an item therefore changes the in-memory filter.
            List<CustomFilterInfo> defaultFiltersList = new List<CustomFilterInfo>();
            foreach (CustomFilterInfo curCustomFilter in filtersDic.Values)
            {
                if (curCustomFilter.IsDefault)
                {
                    defaultFiltersList.Add(curCustomFilter);
                }
            }
            return defaultFiltersList;
        }

        /// <summary>
        /// Get The List of Filter
        /// </summary>
        /// <returns></returns>
        public List<CustomFilterInfo> CustomFilters()
        {
            // The complement of DefaultFilters: every non-built-in filter in display order,
            // secured ones included.
            List<CustomFilterInfo> customFiltersList = new List<CustomFilterInfo>();
            foreach (CustomFilterInfo curCustomFilter in filtersDic.Values)
            {
                if (!curCustomFilter.IsDefault)
                {
                    customFiltersList.Add(curCustomFilter);
                }
            }
            return customFiltersList;
        }

        /// <summary>
        /// Get The List of Filters that are not secured to get saved in a file
        /// </summary>
        /// <returns></returns>
        public List<CustomFilterInfo> NotSecuredCustomFilters()
        {
            // Leaves out both built-in and secured filters. This is the same selection
            // WriteFiltersToFile saves.
            List<CustomFilterInfo> notSecuredFiltersList = new List<CustomFilterInfo>();
            foreach (CustomFilterInfo curCustomFilter in filtersDic.Values)
            {
                if (!curCustomFilter.IsDefault && !curCustomFilter.IsSecured)
                {
                    notSecuredFiltersList.Add(curCustomFilter);
                }
            }
            return notSecuredFiltersList;
        }

        /// <summary>
        /// Get The List of Filter ids that contains this field name in conditions 
        /// </summary>
        /// <returns></returns>
        public List<String> GetTheFiltersThatUsesThisField(string field)
        {
            // The values are copied into a list before the scan. Tokens come from GetFilterColumns
            // and are compared with exact ordinal Equals. The break after a match means each
            // filter ID is added at most once.
            List<String> FiltersUsingField = new List<String>();
            List<CustomFilterInfo> cloneCollection = new List<CustomFilterInfo>();
            foreach (object o in filtersDic.Values)
                cloneCollection.Add((CustomFilterInfo)o);

            foreach (CustomFilterInfo filter in cloneCollection)
            {
                foreach (string curField in GetFilterColumns(filter.ID))
                {
                    if (curField.Equals(field))
                    {
                        FiltersUsingField.Add(filter.ID);
                        break;
                    }
                }
            }
            return FiltersUsingField;
        }

        /// <summary>
        /// Splits the math formula on single spaces, so operators and numbers appear as tokens too.
        /// For an empty, unknown or all-stocks ID the formula is "", and the result is a list
        /// holding one empty string.
        /// </summary>
        private List<string> GetFilterColumns(string filterID)
        {
            List<string> curFilterFieldsList = new List<string>();
            foreach (string field in ConditionMathFormula(filterID).Split(' '))
                curFilterFieldsList.Add(field);
            return curFilterFieldsList;
        }

        /// <summary>
        /// A name counts as used when it exactly matches, case included, the English or Arabic name
        /// of any other filter, built-in ones included. The filter with the given ID is skipped, so
        /// a filter never conflicts with itself.
        /// </summary>
        public bool IsNameIsUsed(string id, string filterName)
        {
            foreach (CustomFilterInfo cFilter in filtersDic.Values)
            {
                if (cFilter.ID != id)
                {
                    if (cFilter.EnglishName == filterName ||
                        cFilter.ArabicName == filterName)
                        return true;
                }

            }
            return false;
        }

        /// <summary>
        /// The flag only chooses which translated message is passed through ArabizingFormText.
        /// </summary>
        public string GetNameIsUsedErrorMessage(bool includeWhereItIsUsedIn)
        {
            if (includeWhereItIsUsedIn)
            {
                return TcTextTranslation.ArabizingFormText(TxtTranslation.FilterSameNameWithWhereItIsUsedIn, 82);
            }
            else
            {
                return TcTextTranslation.ArabizingFormText(TxtTranslation.FilterSameName, 4);
            }

        }

        public void MoveUp(string filterID)
        {
            Move(filterID, true);
        }

        public void MoveDown(string filterID)
        {
            Move(filterID, false);
        }

        /// <summary>
        /// The filter is looked up before it is removed so that it can be reinserted. Its index is
        /// found by a linear scan. For example, with order A, B, C, MoveUp("C") gives oldIndex 2
        /// and newIndex 1; Remove leaves A, B, and Insert at 1 gives A, C, B. The new order is then
        /// saved.
        /// </summary>
        private void Move(string filterID, bool moveUp)
        {
            CustomFilterInfo filter = (CustomFilterInfo)filtersDic[filterID];
            int oldIndex = 0;
            for (int i = 0; i < filtersDic.Keys.Count; i++)
            {
                if (((CustomFilterInfo)filtersDic[i]).ID == filterID)
                {
                    oldIndex = i;
                    break;
                }
            }

            int newIndex = oldIndex + (moveUp ? -1 : 1);

            filtersDic.Remove(filterID);
            filtersDic.Insert(newIndex, filterID, filter);
            WriteFiltersToFile();
        }

        /// <summary>
        /// Returns null when the ID is unknown, which differs from ConditionMathFormula's empty
        /// string.
        /// </summary>
        public string ConditionFormula(string filterID)
        {
            CustomFilterInfo curFilter = this.GetCustomFilter(filterID);
            if (curFilter == null) return null;
            return curFilter.ConditionFormula;
        }

        public string FilterName(string filterID)
        {
            // Returns null for an unknown ID.
            if (filtersDic.Contains(filterID))
                return ((CustomFilterInfo)filtersDic[filterID]).FilterName;

            return null;
        }

        /// <summary>
        /// This getter and the two exclusion getters after it return false for an unknown ID.
        /// </summary>
        public bool ExcludeIndexesFromFilter(string filterID)
        {
            if (filtersDic.Contains(filterID))
                return ((CustomFilterInfo)filtersDic[filterID]).ExcludeIndexes;

            return false;
        }

        public bool ExcludeETFFromFilter(string filterID)
        {
            if (filtersDic.Contains(filterID))
                return ((CustomFilterInfo)filtersDic[filterID]).ExcludeETF;

            return false;
        }

        public bool ExcludeParallelMarket(string filterID)
        {
            if (filtersDic.Contains(filterID))
                return ((CustomFilterInfo)filtersDic[filterID]).ExcludeParallelMarket;

            return false;
        }

        /// <summary>
        /// Returns "" for an empty ID, for the all-stocks market watch ID, for an unknown ID, and
        /// after a logged exception. Callers that split the result therefore always get at least
        /// one token.
        /// </summary>
        public string ConditionMathFormula(string filterID)
        {
            try
            {
                if (string.IsNullOrEmpty(filterID) || filterID.Equals(MarketWatchColumn.MW_COLUMN_ALL_STOCKS_FILTER_ID))
                    return "";

                if (!filtersDic.Contains(filterID))
                    return "";

                return ((CustomFilterInfo)filtersDic[filterID]).MathConditionFormula;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return "";
        }

        public bool IsUploadedFilter(string filterID)
        {
            return uploadedFilterDic.ContainsKey(filterID);
        }

        /// <summary>
        /// Returns null when the filter has not been uploaded.
        /// </summary>
        public string GetUploadedFilterSelectedColumn(string filterID)
        {
            if (uploadedFilterDic.ContainsKey(filterID))
                return uploadedFilterDic[filterID].SortingColumn;
            return null;
        }

        public List<UploadedFilterInfo> UploadedFilters()
        {
            // A copy, so callers can iterate it while the worker threads change the dictionary.
            return new List<UploadedFilterInfo>(uploadedFilterDic.Values);
        }

        public int UploadedFiltersCount()
        {
            return uploadedFilterDic.Count;
        }

        /// <summary>
        /// The argument is compared with every space-separated token of every filter's math
        /// formula. It returns true at the first exact match.
        /// </summary>
        public bool IsColumnUsedInFilters(string filterID)
        {
            List<CustomFilterInfo> cloneCollection = new List<CustomFilterInfo>();
            foreach (CustomFilterInfo filter in filtersDic.Values)
                cloneCollection.Add(filter);

            foreach (CustomFilterInfo filter in cloneCollection)
            {
                foreach (string column in GetFilterColumns(filter.ID))
                {
                    if (string.Equals(column, filterID))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts filters flagged secured. The secured-file reader sets that flag on each filter it
        /// returns.
        /// </summary>
        public int EncryptedFiltersCount()
        {
            int counter = 0;
            foreach (CustomFilterInfo cfilter in filtersDic.Values)
            {
                if (cfilter.IsSecured)
                {
                    counter++;
                }
            }
            return counter;
        }

        /// <summary>
        /// Returns the filter's math formula with its columns expanded to their basic content
        /// </summary>
        /// <param name="filterID"></param>
        /// <returns></returns>
        public string GetConditionFormulaInBasicContent(string filterID)
        {
            try
            {
                string formulaEquation = ConditionMathFormula(filterID);
                return FormulaInBasicContent(formulaEquation);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Replaces the custom columns, technical strategies and financial columns in the equation with their formulas.
        /// </summary>
        /// <param name="equation"></param>
        public string FormulaInBasicContent(string equation)
        {
            try
            {
                foreach (string variable in GetFormulaVariables(equation))
                {
                    // If CustomColumn, get the formula 1st 
                    if (CustomColumnService.Instance.IsCustomColumn(variable))
                    {
                        string formulaEquation = CustomColumnService.Instance.GetCustomColumnInfo(variable).CustomColumnFormula;
                        foreach (string tmpVariable in FormulaUtilities.ExtractVariables(formulaEquation))
                        {
                            if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(tmpVariable))
                            {
                                string temp = TechnicalStrategyIndicatorFormulaInBasicContent(tmpVariable);
                                temp = string.Format("({0})", temp);
                                formulaEquation = ReplaceVariableWithItsFormula(formulaEquation, tmpVariable, temp);
                            }
                            else if (FinancialColumnService.Instance.IsFinancialColumn(tmpVariable))
                            {
                                string temp = FinancialIndicatorFormulaInBasicContent(tmpVariable);
                                temp = string.Format("({0})", temp);
                                formulaEquation = ReplaceVariableWithItsFormula(formulaEquation, tmpVariable, temp);
                            }
                        }
                        formulaEquation = string.Format("({0})", formulaEquation);
                        equation = ReplaceVariableWithItsFormula(equation, variable, formulaEquation);
                    }

                    // For Technical Strategies
                    if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(variable))
                    {
                        string formulaEquation = TechnicalStrategyIndicatorFormulaInBasicContent(variable);
                        formulaEquation = string.Format("({0})", formulaEquation);
                        equation = ReplaceVariableWithItsFormula(equation, variable, formulaEquation);
                    }
                    else if (FinancialColumnService.Instance.IsFinancialColumn(variable))
                    {
                        string formulaEquation = FinancialIndicatorFormulaInBasicContent(variable);
                        formulaEquation = string.Format("({0})", formulaEquation);
                        equation = ReplaceVariableWithItsFormula(equation, variable, formulaEquation);
                    }
                }

                return equation;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// The search returns pairs whose Key is a variable name and whose Value is used as that
        /// variable's start index in the string. The loop runs from the last pair to the first, so
        /// changing the length at a later position leaves earlier indexes valid. For example, in "A
        /// ADD A" with A replaced by "(x)", the occurrence at index 6 is replaced before the one at
        /// index 0.
        /// </summary>
        private string ReplaceVariableWithItsFormula(string formulaEquation, string variableName, string variableEquation)
        {
            KeyValuePair<string, int>[] indexes = StringSearchUtil.SearchTextForVariables(formulaEquation, null);
            for (int i = indexes.Length - 1; i >= 0; i--)
            {
                KeyValuePair<string, int> info = indexes[i];
                if (info.Key == variableName)
                {
                    formulaEquation = formulaEquation.Remove(info.Value, variableName.Length);
                    formulaEquation = formulaEquation.Insert(info.Value, variableEquation);
                }
            }
            return formulaEquation;
        }

        /// <summary>
        /// To get the formula of any Technical Strategy in basic indicators present in it.
        /// </summary>
        /// <param name="tmpUniqueVariable"></param>
        /// <returns></returns>
        public string TechnicalStrategyIndicatorFormulaInBasicContent(string tmpUniqueVariable)
        {
            try
            {
                TechnicalStrategyInfo curTechnicalStrategyInfo = TechnicalStrategyService.Instance.GetTechnicalStrategy(tmpUniqueVariable);

                return FormulaUtilities.ConvertFormulaDecimalParamToScientific(FormulaUtilities.Append_Interval_To_EachIndicator_In_Formula(curTechnicalStrategyInfo.StrategyEquation, curTechnicalStrategyInfo.StrategyInterval.Name));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the financial column's stored equation unchanged, or an empty string if the
        /// lookup fails.
        /// </summary>
        public string FinancialIndicatorFormulaInBasicContent(string tmpUniqueVariable)
        {
            try
            {
                return FinancialColumnService.Instance.GetFinancialColumn(tmpUniqueVariable).Equation;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return string.Empty;
        }

        /// <summary> 
        /// Extracts indicator_interval from string formula  eg.(N_50 + 1_Hour + EMA...) 
        /// </summary> 
        /// <param name="filterEquation">formula string</param> 
        /// <returns>List of string containting variables</returns> 
        private List<String> GetFormulaVariables(string filterEquation)
        {
            try
            {
                List<string> columns = new List<string>();

                string[] conditionStrings = filterEquation.Split(' ');
                for (int i = 0; i < conditionStrings.Length; i++)
                {
                    string item = conditionStrings[i];
                    if (Array.IndexOf(LogicalOperators, item) == -1 && !ConversionUtils.IsNumeric(item) && !columns.Contains(item))
                        columns.Add(item);
                }
                return columns;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new List<string>();
        }

        #region Uploaded Filters

        public delegate void DelegateUpdateUploadedUserFilterCallBack(LoaderResponse<bool> response, string identifier);
        /// <summary>
        /// Returns at once. The work runs through the delegate's BeginInvoke on a thread-pool
        /// thread, and no result is collected through EndInvoke.
        /// </summary>
        public void UpdateUploadedUserFilter(string id, string title, string filterEquation, string columnName, string columnEquation, string columnId, DelegateUpdateUploadedUserFilterCallBack callBack)
        {
            (new DelegateUpdateUploadedUserFilterOnNewThread(UpdateUploadedUserFilterOnNewThread)).BeginInvoke(id, title, filterEquation, columnName, columnEquation, columnId, callBack, null, null);
        }

        public delegate void DelegateUpdateUploadedUserFilterOnNewThread(string id, string title, string filterEquation, string columnName, string columnEquation, string columnId, DelegateUpdateUploadedUserFilterCallBack CallBack);
        private void UpdateUploadedUserFilterOnNewThread(string id, string title, string filterEquation, string columnName, string columnEquation, string columnId, DelegateUpdateUploadedUserFilterCallBack CallBack)
        {
            // The uploaded-filter record is made only after the server reports success. It is
            // stamped with the local time in "dd/MM/yyyy h:mm tt" form and keyed by the filter ID,
            // so uploading the same ID again replaces the earlier record.
            LoaderResponse<bool> response = filterLoader.UploadUserFilter(id, title, filterEquation, columnName, columnEquation, columnId);
            if (response != null && response.IsSuccess)
                uploadedFilterDic[id] = new UploadedFilterInfo(id, title, columnName, ConversionUtils.ToString(DateTime.Now, "dd/MM/yyyy h:mm tt"));

            // The callback always runs, on the main form's thread, whether or not the call
            // succeeded. It may receive a null response, along with the ID as its identifier.
            TcAppSharedMethods.MainForm.BeginInvoke(CallBack, response, id);
        }

        public delegate void DelegateDeleteUploadedUserFilterCallBack(LoaderResponse<Boolean> response, string id, bool showCallBackMsg);
        /// <summary>
        /// Works like the upload method. showCallBackMsg is not used here and is passed through to
        /// the callback unchanged.
        /// </summary>
        public void DeleteUploadedUserFilter(string id, bool showCallBackMsg, DelegateDeleteUploadedUserFilterCallBack callBack)
        {
            (new DelegateDeleteUploadedUserFilterOnNewThread(DeleteUploadedUserFilterOnNewThread)).BeginInvoke(id, showCallBackMsg, callBack, null, null);
        }

        private delegate void DelegateDeleteUploadedUserFilterOnNewThread(string id, bool showCallBackMsg, DelegateDeleteUploadedUserFilterCallBack callBack);
        private void DeleteUploadedUserFilterOnNewThread(string id, bool showCallBackMsg, DelegateDeleteUploadedUserFilterCallBack callBack)
        {
            // The local record is removed only on success, so a failed delete leaves the filter
            // listed as uploaded.
            LoaderResponse<bool> response = filterLoader.DeleteUserFilter(id);
            if (response != null && response.IsSuccess)
                uploadedFilterDic.Remove(id);

            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response, id, showCallBackMsg);
        }

        public delegate void DelegateGetUserUploadedFiltersCallBack(LoaderResponse<Dictionary<string, UploadedFilterInfo>> response);
        public void GetUserUploadedFiltersCallBack(DelegateGetUserUploadedFiltersCallBack callBack)
        {
            // The dictionary is emptied at once on the calling thread. Until the worker finishes,
            // IsUploadedFilter and UploadedFiltersCount report nothing uploaded, and after a
            // failed request they stay that way.
            uploadedFilterDic = new Dictionary<string, UploadedFilterInfo>();
            (new DelegateGetUserUploadedFiltersOnNewThread(GetUserUploadedFiltersOnNewThread)).BeginInvoke(callBack, null, null);
        }
        private delegate void DelegateGetUserUploadedFiltersOnNewThread(DelegateGetUserUploadedFiltersCallBack callBack);
        private void GetUserUploadedFiltersOnNewThread(DelegateGetUserUploadedFiltersCallBack callBack)
        {
            LoaderResponse<Dictionary<string, UploadedFilterInfo>> response = filterLoader.GetUserUploadedFilters();
            // On success the dictionary the loader returned is used directly as the new
            // collection.
            if (response.IsSuccess)
                uploadedFilterDic = response.Data;

            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }

        #endregion

        #region IGenericColumnListener Members

        /// <summary>
        /// Only the Update operation is handled; every other operation type is ignored. The
        /// column's Id is matched against formula tokens to find the filters that use it, and the
        /// market watches showing those filters are reset.
        /// </summary>
        public void HandleGenericColumnOperationFired(GenericColumnInfo genericColumnInfo, GenericColumnOperationType operationType)
        {
            switch (operationType)
            {
                case GenericColumnOperationType.Update:
                    MarketWatchScreen.ResetMarketWatchesThatUsesTheseFilters(GetTheFiltersThatUsesThisField(genericColumnInfo.Id));
                    break;
            }
        }

        #endregion

        #endregion

        #region Getters

        /// <summary>
        /// Returns the secured JSON path if that file exists, otherwise the secured XML path if
        /// that file exists, otherwise null. Despite the name, the result can be the XML path.
        /// </summary>
        private string readJsonSecuredFullFilePath
        {
            get
            {
                if (File.Exists(this.jsonSecuredFullFilePath))
                {
                    return this.jsonSecuredFullFilePath;
                }
                else if (File.Exists(this.xmlSecuredFullFilePath))
                {
                    return this.xmlSecuredFullFilePath;
                }
                return null;
            }
        }

        /// <summary>
        /// Uses the same preference as the secured getter, applied to the non-secured paths.
        /// </summary>
        private string readJsonNonSecuredFullFilePath
        {
            get
            {
                if (File.Exists(this.jsonNonSecuredFullFilePath))
                {
                    return this.jsonNonSecuredFullFilePath;
                }
                else if (File.Exists(this.xmlNonSecuredFullFilePath))
                {
                    return this.xmlNonSecuredFullFilePath;
                }
                return null;
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Read the condition from file
        /// </summary>
        private void ReadFilters()
        {
            try
            {
                string securedFilePath = readJsonSecuredFullFilePath;
                string nonSecuredFilePath = readJsonNonSecuredFullFilePath;

                // With neither file present, the collection keeps only the built-in filters.
                if ((string.IsNullOrEmpty(securedFilePath)) && (string.IsNullOrEmpty(nonSecuredFilePath)))
                {
                    return;
                }
                
                List<CustomFilterInfo> curFilterInfoList = new List<CustomFilterInfo>();
                FileInfo securedFileInfo = null;
                if (!string.IsNullOrEmpty(securedFilePath))
                {
                    securedFileInfo = new FileInfo(securedFilePath);
                    if (securedFileInfo.Exists)
                    {
                        // Secured filters are added to the list first. A non-secured filter with
                        // the same ID, coming later in the list, therefore replaces it.
                        curFilterInfoList.AddRange(GetSecuredCustomFiltersFromFile(securedFileInfo));
                    }
                }

                FileInfo nonSecuredFileInfo = null;
                if (!string.IsNullOrEmpty(nonSecuredFilePath))
                {
                    nonSecuredFileInfo = new FileInfo(nonSecuredFilePath);
                    if (nonSecuredFileInfo.Exists)
                    {
                        curFilterInfoList.AddRange(GetNonSecuredCustomFiltersFromFile(nonSecuredFileInfo));
                    }
                }

                foreach (CustomFilterInfo info in curFilterInfoList)
                {
                    // An ID already present, whether built-in or from the secured file, is
                    // overwritten in place. A new ID is added at the end of the display order.
                    if (filtersDic.Contains(info.ID))
                        filtersDic[info.ID] = info;
                    else
                        filtersDic.Add(info.ID, info);
                }

                // When the non-secured file read has the LIVE_CONDITION_EXTENSION extension, the
                // collection is saved straight away as JSON. The next read then finds the JSON
                // file, which the getter prefers.
                if (nonSecuredFileInfo != null && nonSecuredFileInfo.Exists && nonSecuredFileInfo.Extension.Equals(FilesPaths.LIVE_CONDITION_EXTENSION))
                {
                    WriteFiltersToFile();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        // Get filters from Secured File
        private List<CustomFilterInfo> GetSecuredCustomFiltersFromFile(FileInfo securedFileInfo)
        {
            // Set before any parsing and never reset here, so the legacy parser tags every filter
            // read afterwards with this flag. The non-secured reader clears it on its own
            // filters. Init clears it again before reading.
            IsSecured = true;
            try
            {
                // IsValidEncryptedFile returns the processed content through the same variable. If
                // the check fails, no filters come from this file.
                string fileContent = File.ReadAllText(securedFileInfo.FullName);
                if (!TickerChartFilesService.IsValidEncryptedFile(fileContent, out fileContent))
                    return new List<CustomFilterInfo>();

                if ( securedFileInfo.Extension.Equals( FilesPaths.LIVE_JSON_SECURED_CONDITION_EXTENSION) )
                {
                    // Everything before the first '[' is dropped so that parsing starts at the
                    // JSON array. Content with no '[' makes Substring throw, and the method then
                    // returns an empty list.
                    fileContent = fileContent.Substring(fileContent.IndexOf("["));
                    return GetCustomFiltersFromJsonContent(fileContent, true);
                }

                // Two header lines are removed before the XML check. Content with fewer than two
                // lines throws here and gives an empty list. The XML check uses the remaining
                // lines joined with no separator, while the legacy parser gets them as separate
                // lines.
                List<string> fileLines = new List<string>(fileContent.Trim().Split(new string[] { Environment.NewLine }, StringSplitOptions.None));
                fileLines.RemoveAt(0);      // remove encryption header
                fileLines.RemoveAt(0);      // remove version header

                fileContent = string.Join("", fileLines.ToArray());
                if (ValidatorUtils.IsValidXml(fileContent))
                {
                    return GetCustomFiltersFromXmlContent(fileContent, true);
                }

                return GetCustomFiltersFromOldVersionLines(fileLines);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new List<CustomFilterInfo>();
        }

        // Get filters from normal files
        private List<CustomFilterInfo> GetNonSecuredCustomFiltersFromFile(FileInfo nonSecuredFileInfo)
        {
            try
            {
                // The extension alone selects JSON. Any other file is tried as XML and, if that
                // fails, parsed as legacy lines.
                string fileContent = File.ReadAllText(nonSecuredFileInfo.FullName);

                if (nonSecuredFileInfo.Extension.Equals(FilesPaths.LIVE_JSON_CONDITION_EXTENSION))
                {
                    return GetCustomFiltersFromJsonContent(fileContent, false);
                }

                if (ValidatorUtils.IsValidXml(fileContent))
                {
                    return GetCustomFiltersFromXmlContent(fileContent, false);
                }

                List<CustomFilterInfo> legacyFilters = GetCustomFiltersFromOldVersionLines(new List<string>(fileContent.Trim().Split(new string[] { Environment.NewLine }, StringSplitOptions.None)));
                foreach (CustomFilterInfo cFilter in legacyFilters)
                    cFilter.IsSecured = false;
                return legacyFilters;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new List<CustomFilterInfo>();
        }

        private List<CustomFilterInfo> GetCustomFiltersFromJsonContent(string fileContent, bool isSecured)
        {
            try
            {
                if (string.IsNullOrEmpty(fileContent))
                    return new List<CustomFilterInfo>();

                // Newtonsoft deserializes the whole array in one step. Each filter's IsSecured is
                // then overwritten with the argument, whatever the file held.
                List<CustomFilterInfo> customFiltersList = JToken.Parse(fileContent).ToObject<List<CustomFilterInfo>>();
                foreach (CustomFilterInfo cFilter in customFiltersList)
                {
                    cFilter.IsSecured = isSecured;
                }
                return customFiltersList;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new List<CustomFilterInfo>();
        }

        public List<CustomFilterInfo> GetCustomFiltersFromXmlContent(string fileContent, bool isSecured)
        {
            try
            {
                if (string.IsNullOrEmpty(fileContent))
                    return new List<CustomFilterInfo>();

                // Holds the filter opened by the latest ID element. Name, formula and exclusion
                // elements are applied to it, so they must follow their ID in the document.
                // Elements before the first ID are ignored, as are unknown tags.
                CustomFilterInfo curCustomFilter = null;
                List<CustomFilterInfo> CustomFiltersList = new List<CustomFilterInfo>();
                using (System.Xml.XmlTextReader txtReader = new XmlTextReader(new StringReader(fileContent)))
                {
                    // With no resolver, external resources referenced by the document are not
                    // fetched.
                    txtReader.XmlResolver = null;
                    while (txtReader.Read())
                    {
                        if (txtReader.IsStartElement())
                        {
                            switch (txtReader.Name)
                            {
                                case FilesPaths.LIVE_CONDITION_ID_XML_TAG:
                                    string curCustomFilterID = txtReader.ReadString();
                                    curCustomFilter = new CustomFilterInfo();
                                    curCustomFilter.ID = curCustomFilterID;
                                    curCustomFilter.IsSecured = isSecured;
                                    CustomFiltersList.Add(curCustomFilter);
                                    break;

                                case FilesPaths.LIVE_CONDITION_EN_NAME_XML_TAG:
                                    string curCustomFilterEnglishName = txtReader.ReadString();
                                    if (curCustomFilter != null) curCustomFilter.EnglishName = curCustomFilterEnglishName;
                                    break;

                                case FilesPaths.LIVE_CONDITION_AR_NAME_XML_TAG:
                                    string curCustomFilterArabicName = txtReader.ReadString();
                                    if (curCustomFilter != null) curCustomFilter.ArabicName = curCustomFilterArabicName;
                                    break;

                                case FilesPaths.LIVE_CONDITION_FORMULA_XML_TAG:
                                    string curCondition = txtReader.ReadString();
                                    // Unlike the legacy path, the formula read from XML is stored
                                    // as read, with no FixFilterFormat normalization.
                                    if (curCustomFilter != null) curCustomFilter.ConditionFormula = curCondition;
                                    break;

                                case FilesPaths.LIVE_CONDITION_EXCLUDE_INDEX_XML_TAG:
                                    string curExcludeIndexFlag = txtReader.ReadString();
                                    if (curCustomFilter != null) curCustomFilter.ExcludeIndexes = ConversionUtils.ToBoolean(curExcludeIndexFlag);
                                    break;

                                case FilesPaths.LIVE_CONDITION_EXCLUDE_ETF_XML_TAG:
                                    string curExcludeETFFlag = txtReader.ReadString();
                                    if (curCustomFilter != null) curCustomFilter.ExcludeETF = ConversionUtils.ToBoolean(curExcludeETFFlag);
                                    break;

                                case FilesPaths.LIVE_CONDITION_EXCLUDE_PARALLEL_XML_TAG:
                                    string curExcludeParallelFlag = txtReader.ReadString();
                                    if (curCustomFilter != null) curCustomFilter.ExcludeParallelMarket = ConversionUtils.ToBoolean(curExcludeParallelFlag);
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }
                return CustomFiltersList;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new List<CustomFilterInfo>();
        }

        private List<CustomFilterInfo> GetCustomFiltersFromOldVersionLines(List<string> fileLines)
        {
            try
            {
                // Returns an empty list for null or empty input.
                if (fileLines == null || fileLines.Count == 0)
                    return new List<CustomFilterInfo>();

                List<CustomFilterInfo> curCustomFiltersList = new List<CustomFilterInfo>();
                foreach (string curLine in fileLines)
                {
                    // Fields are taken by position: 0 ID, 1 English name, 2 Arabic name, 3
                    // condition. Field 4 is required but never read. Fields 5, 6 and 7 are
                    // optional exclusion flags and default to false. For example, a six-field line
                    // sets only ExcludeIndexes from its data. Lines with fewer than five fields
                    // are skipped without notice.
                    string[] splittedLine = curLine.Split(new string[] { FilesPaths.LIVE_CONDITION_INFO_SPLITTER }, StringSplitOptions.None);
                    if (splittedLine.Length >= 5)
                    {
                        bool excludeIndexesFromFilter = false;
                        if (splittedLine.Length > 5)
                            excludeIndexesFromFilter = ConversionUtils.ToBoolean(splittedLine[5]);

                        bool excludeETFFromFilter = false;
                        if (splittedLine.Length > 6)
                            excludeETFFromFilter = ConversionUtils.ToBoolean(splittedLine[6]);

                        bool excludeParallelMarket = false;
                        if (splittedLine.Length > 7)
                            excludeParallelMarket = ConversionUtils.ToBoolean(splittedLine[7]);

                        // Insert the custom filter in List from readText
                        curCustomFiltersList.Add(GetFilterFromOldVersionFile(IsSecured, splittedLine[0], splittedLine[1], splittedLine[2], splittedLine[3], excludeIndexesFromFilter, excludeETFFromFilter, excludeParallelMarket));
                    }
                }
                return curCustomFiltersList;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new List<CustomFilterInfo>();
        }

        /// <summary>
        /// The legacy condition is normalized with FixFilterFormat, the same as user-entered
        /// conditions.
        /// </summary>
        private CustomFilterInfo GetFilterFromOldVersionFile(bool isSecured, string filterId, string filterName, string filterAName, string conditionText,
                                    bool excludeIndexesFromFilter, bool excludeETFFromFilter, bool excludeParallelMarket) 
        {
            CustomFilterInfo curCustomFilter = new CustomFilterInfo();
            curCustomFilter.ID = filterId;
            curCustomFilter.EnglishName = filterName;
            curCustomFilter.ArabicName = filterAName;
            curCustomFilter.ExcludeIndexes = excludeIndexesFromFilter;
            curCustomFilter.ExcludeETF = excludeETFFromFilter;
            curCustomFilter.ExcludeParallelMarket = excludeParallelMarket;
            curCustomFilter.ConditionFormula = FixFilterFormat(conditionText);
            curCustomFilter.IsSecured = isSecured;

            return curCustomFilter;
        }

        /// <summary>
        /// Write the condition into file
        /// </summary> 
        public void WriteFiltersToFile()
        {
            try
            {          
                List<CustomFilterInfo> filterInfoList = new List<CustomFilterInfo>();

                FileInfo fi = new FileInfo(jsonNonSecuredFullFilePath);
                if (!Directory.Exists(fi.DirectoryName))
                {
                    Directory.CreateDirectory(fi.DirectoryName);
                }

                foreach (CustomFilterInfo info in filtersDic.Values)
                {
                    if (!info.IsSecured && !info.IsDefault)
                    {
                        filterInfoList.Add(info);
                    }
                }

                JToken DictionaryAsJson = JToken.FromObject(filterInfoList);
                FileUtils.WriteAllTextAndBlockTillFinished(jsonNonSecuredFullFilePath, DictionaryAsJson.ToString());
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region Import / Export

        /// <summary>
        /// Returns null when the file is missing, when the dialog is not confirmed with OK, or
        /// after a logged exception. Only the JSON single-filter extension selects JSON parsing;
        /// every other extension is treated as XML. The returned filter is not added to the
        /// collection here.
        /// </summary>
        public CustomFilterInfo ImportCustomFilter(IWin32Window parent, string filePath)
        {
            try
            {
                FileInfo importFileInfo = new FileInfo(filePath);
                if (importFileInfo.Exists == false)
                    return null;

                string importFileContent = File.ReadAllText(filePath);
                ImportFilterConditionDialog ImortConditionDialog = new ImportFilterConditionDialog();
                ImortConditionDialog.FileContent = importFileContent;
                ImortConditionDialog.FileExtension = (importFileInfo.Extension.Equals(FilesPaths.LIVE_JSON_SINGLE_FILTER_EXTENSION )
                                                        ? FileExtension.Json 
                                                        : FileExtension.Xml );

                if (ImortConditionDialog.ShowDialog(parent) != DialogResult.OK)
                    return null;

                // The code editor's cached fields are cleared only after a confirmed import.
                CustomColumn_CodeEditorService.Instance.ClearCachedFields();
                return ImortConditionDialog.ImportedFilterCondition;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        public void ExportCustomFilter(CustomFilterInfo curCustomFilter, string destinationFilePath)
        {
            ImportExportHandler.ExportCustomFilter(curCustomFilter, destinationFilePath);
        }

        #endregion

        /// <summary>
        /// Tokens with these exact spellings are not counted as formula variables by
        /// GetFormulaVariables.
        /// </summary>
        public static String[] LogicalOperators = { "AND", "OR", "NEGATE", "ADD", "SUBTRACT", "MULTIPLY", "DIVIDE", "GREATER_THAN", "LESS_THAN"};

        /// <summary>
        /// Works on the given object in place and neither saves nor touches the collection. Each
        /// key is replaced by plain substring match, in the dictionary's enumeration order. For
        /// example, {"old1": "new1"} turns "old1 AND old12" into "new1 AND new12", and a later key
        /// can match text that an earlier replacement inserted.
        /// </summary>
        public void UpdateFilterEquation(CustomFilterInfo filterInfo, Dictionary<string, string> newIds)
        {
            foreach (string key in newIds.Keys)
            {
                if (filterInfo.ConditionFormula.Contains(key))
                {
                    filterInfo.ConditionFormula = filterInfo.ConditionFormula.Replace(key, newIds[key]);
                }
            }
        }


        #endregion
    }
}
