/*
 * Holds the application's technical strategies in an ordered, in-memory list keyed by ID, and
 * loads them from secured and non-secured files (JSON before XML, or built-in defaults when
 * neither file exists). After a change it rewrites the non-secured strategies as a JSON file and
 * clears the code editor caches. It also validates and saves strategies entered in the editor
 * control, and keeps their order. It evaluates a strategy's formula against a symbol's field
 * snapshot. Import goes through a dialog and export through the import/export handler. Init must
 * run before any other member, because it creates the dictionary and resolves the file paths that
 * every later call uses.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Common;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.GenericColumn;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.TickerChartFiles;
using TickerChartLive.Views.Controls.TechnicalStrategy;
using TickerChartLive.Views.Dialogs.TechnicalStrategy;
using TickerChartLive.Views.Screens.MarketReport;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Views.Screens.MarketWatch;

namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    /// <summary>
    /// Single shared service reached through Instance. It answers name-uniqueness questions for the
    /// name validator and receives generic column operations as a listener.
    /// </summary>
    public class TechnicalStrategyService : INameValidator, IGenericColumnListener
    {
        // Streamer topics of the indicator values that the technical strategies are calculated from start with this.
        public const string TechnicalStrategyTopicMode = "root.QUOTES.";

        /// <summary>
        /// Created on the first read of Instance; the private constructor means no other instance
        /// can be made.
        /// </summary>
        private static TechnicalStrategyService _instance;

        #region Properties

        public static TechnicalStrategyService Instance
        {
            // The first read runs the constructor, which registers the new object with the name
            // validator and the generic column handler.
            get { return _instance ?? (_instance = new TechnicalStrategyService()); }
        }

        /// <summary>
        /// Limit checked by IsTechnicalStatregiesAuthorized: DEMO and GUEST logins get 0,
        /// SUBSCIBABLE gets no practical limit (int.MaxValue), and any other login type falls to
        /// the default of 0.
        /// </summary>
        public int MaxAllowedTechnicalStrategies
        {
            get
            {
                switch (GlobalFlags.LoginType)
                {
                    case AppLoginType.DEMO:
                    case AppLoginType.GUEST:
                        return 0;
                    case AppLoginType.SUBSCIBABLE:
                        return int.MaxValue;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Builds a file-dialog filter in the "description|patterns" form, with both accepted
        /// extensions joined by ';' so either kind of single-strategy file can be picked.
        /// </summary>
        public string TechnicalStrategyImportFileExtentionFilter
        {
            get
            {
                return string.Format("Json Technical Strategy({0} -{1})|{0};{1}", FilesPaths.LIVE_SINGLE_TECHNICAL_STRATEGY_EXTENSION, FilesPaths.LIVE_JSON_SINGLE_TECHNICAL_STRATEGY_EXTENSION);
            }
        }

        /// <summary>
        /// Export offers only the JSON single-strategy extension, so exported files are always
        /// JSON.
        /// </summary>
        public string TechnicalStrategyExportFileExtentionFilter
        {
            get
            {
                return string.Format("Json Technical Strategy({0})|{0}", FilesPaths.LIVE_JSON_SINGLE_TECHNICAL_STRATEGY_EXTENSION);
            }
        }

        /// <summary>
        /// Reset to false by Init and set to true by GetSecuredTechnicalStrategiesFromFile as soon
        /// as a secured file is opened, even if its content then fails to validate.
        /// </summary>
        private bool isSecured;
        public bool IsSecured
        {
            get { return isSecured; }
            set { isSecured = value; }
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Maps strategy ID to TechnicalStrategyInfo, and its insertion order is the list order
        /// that MoveUp and MoveDown change and WriteTechnicalStrategies saves. Values come back as
        /// object, so every read casts them. Positional access (an int index) and key access (a
        /// string) both go through the same indexer.
        /// </summary>
        private OrderedDictionary technicalStrategiesDic;

        /// <summary>
        /// The four paths are resolved against the current workspace in Init. When reading, each
        /// JSON path is tried before its XML twin. Only nonSecuredJsonPath is ever written.
        /// </summary>
        private string securedJsonPath;
        private string nonSecuredJsonPath;
        private string securedXmlPath;
        private string nonSecuredXmlPath;


        #endregion

        #region Constructor

        /// <summary>
        /// Private so only Instance can construct it. It registers for global unique-name checks
        /// and for generic column callbacks, which arrive at HandleGenericColumnOperationFired.
        /// </summary>
        private TechnicalStrategyService()
        {
            NameValidatorService.Instance.RegisterServiceWithUniqueNameGlobally(this);
            GenericColumnHandler.Instance.RegisterListener(this);
        }
        #endregion

        #region initializations

        /// <summary>
        /// Adds eight built-in strategies, all non-secured, on the daily "D" interval and sharing
        /// one conditional format ID. It runs only through LoadDefaultStrategies, when no strategy
        /// file exists. OrderedDictionary.Add throws on a repeated key, so these IDs must stay
        /// distinct.
        /// </summary>
        private void InitDefaultStrategies()
        {
            //adding the default Technical Strategies in technicalStrategies list

            TechnicalStrategyInfo techStrategy = new TechnicalStrategyInfo();
            techStrategy.Id = "-1472605575";
            techStrategy.IsSecure = false;
            techStrategy.Caption = "123";
            techStrategy.StrategyInterval = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.GetIntervalInfoFromIntervalName("D");
            techStrategy.StrategyEquation = "CLOSE>20";
            techStrategy.ConditionalFormatId = "1233233";
            technicalStrategiesDic.Add(techStrategy.Id, techStrategy);

            TechnicalStrategyInfo techStrategy2 = new TechnicalStrategyInfo();
            techStrategy2.Id = "111111";
            techStrategy2.IsSecure = false;
            techStrategy2.Caption = "SMA10";
            techStrategy2.StrategyInterval = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.GetIntervalInfoFromIntervalName("D");
            techStrategy2.StrategyEquation = "BDECIW>1";
            techStrategy2.ConditionalFormatId = "1233233";
            technicalStrategiesDic.Add(techStrategy2.Id, techStrategy2);

            TechnicalStrategyInfo techStrategy3 = new TechnicalStrategyInfo();
            techStrategy3.Id = "sdadsa";
            techStrategy3.IsSecure = false;
            techStrategy3.Caption = "SMA50";
            techStrategy3.StrategyInterval = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.GetIntervalInfoFromIntervalName("D");
            techStrategy3.StrategyEquation = "CLOSE>CITY";
            techStrategy3.ConditionalFormatId = "1233233";
            technicalStrategiesDic.Add(techStrategy3.Id, techStrategy3);

            TechnicalStrategyInfo techStrategy4 = new TechnicalStrategyInfo();
            techStrategy4.Id = "44444";
            techStrategy4.IsSecure = false;
            techStrategy4.Caption = "VWAP15";
            techStrategy4.StrategyInterval = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.GetIntervalInfoFromIntervalName("D");
            techStrategy4.StrategyEquation = "CLOSE>15WVAP";
            techStrategy4.ConditionalFormatId = "1233233";
            technicalStrategiesDic.Add(techStrategy4.Id, techStrategy4);

            TechnicalStrategyInfo techStrategy5 = new TechnicalStrategyInfo();
            techStrategy5.Id = "65465468";
            techStrategy5.IsSecure = false;
            techStrategy5.Caption = "VWAP40";
            techStrategy5.StrategyInterval = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.GetIntervalInfoFromIntervalName("D");
            techStrategy5.StrategyEquation = "SYMB==\"AAPL\"";
            techStrategy5.ConditionalFormatId = "1233233";
            technicalStrategiesDic.Add(techStrategy5.Id, techStrategy5);

            TechnicalStrategyInfo techStrategy6 = new TechnicalStrategyInfo();
            techStrategy6.Id = "21212123";
            techStrategy6.IsSecure = false;
            techStrategy6.Caption = "RSI_14";
            techStrategy6.StrategyInterval = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.GetIntervalInfoFromIntervalName("D");
            techStrategy6.StrategyEquation = "CLOSE<CITY";
            techStrategy6.ConditionalFormatId = "1233233";
            technicalStrategiesDic.Add(techStrategy6.Id, techStrategy6);

            TechnicalStrategyInfo techStrategy7 = new TechnicalStrategyInfo();
            techStrategy7.Id = "12313";
            techStrategy7.IsSecure = false;
            techStrategy7.Caption = "RSI_21";
            techStrategy7.StrategyInterval = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.GetIntervalInfoFromIntervalName("D");
            techStrategy7.StrategyEquation = "VWAP15>23";
            techStrategy7.ConditionalFormatId = "1233233";
            technicalStrategiesDic.Add(techStrategy7.Id, techStrategy7);

            TechnicalStrategyInfo techStrategy8 = new TechnicalStrategyInfo();
            techStrategy8.Id = "8872335";
            techStrategy8.IsSecure = false;
            techStrategy8.Caption = "RSI_30";
            techStrategy8.StrategyInterval = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.GetIntervalInfoFromIntervalName("D");
            techStrategy8.StrategyEquation = "CLOSE>OPEN AND CLOSE<CITY";
            techStrategy8.ConditionalFormatId = "1233233";
            technicalStrategiesDic.Add(techStrategy8.Id, techStrategy8);
        }

        //initialize the data structure that holds the technical strategies List or Dictionary
        public void Init()
        {
            // Any earlier state is dropped: IsSecured is cleared and a new empty dictionary
            // replaces the old one before the files are read again. An exception is only logged,
            // which can leave the paths or the list partly set up.
            try
            {
                IsSecured = false;
                this.technicalStrategiesDic = new OrderedDictionary();
                nonSecuredJsonPath = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_JSON_TECHNICAL_STRATEGY_DEFAULT);
                securedJsonPath = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_JSON_TECHNICAL_STRATEGY_SECURED);
                nonSecuredXmlPath = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_TECHNICAL_STRATEGY_DEFAULT);
                securedXmlPath = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_TECHNICAL_STRATEGY_SECURED);

                // Only the folder of the non-secured XML path is created here;
                // WriteTechnicalStrategies separately makes sure the JSON file's folder exists
                // before writing.
                var fileInfo = new FileInfo(nonSecuredXmlPath);
                if (!fileInfo.Directory.Exists)
                {
                    Directory.CreateDirectory(fileInfo.Directory.FullName);
                }

                // Must come after the paths are set, because the reader and the later rewrite use
                // all four of them.
                ReadTechnicalStrategies();

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Builds the prefix followed by a new GUID string, with any occurrence of the prefix
        /// removed from the GUID part so it appears only once at the start. It loops until the
        /// result is not already a key in the dictionary.
        /// </summary>
        public string GetStrategy_NewID()
        {
            String newID;
            do
            {
                newID = ConstantFlags.Technical_strategy_PREFIX +
                        Guid.NewGuid().ToString().Replace(ConstantFlags.Technical_strategy_PREFIX, string.Empty);

            } while (technicalStrategiesDic.Contains(newID));

            return newID;
        }

        /// <summary>
        /// The counter suffix is always added to the original name, not to the last candidate.
        /// Example: if "RSI" and "RSI(1)" are taken, the loop tries "RSI(1)" and then "RSI(2)" and
        /// returns "RSI(2)". The ID is passed to the validator as the strategy being named; "-1" is
        /// used when none is given.
        /// </summary>
        public string InsureUniqueName(string originalName, string technicalStrategyID = "-1")
        {
            int i = 0;
            var name = originalName;

            string whereIsItUsed;
            while (NameValidatorService.Instance.IsNameUsed(this, technicalStrategyID, name, out whereIsItUsed))
            {
                name = string.Format("{0}({1})", originalName, ++i);
            }

            return name;
        }

        /// <summary>
        /// Fails only when the set is larger than the login's limit. With a limit of 0, an empty
        /// set still passes and any non-empty set fails.
        /// </summary>
        public bool IsTechnicalStatregiesAuthorized(HashSet<string> usedTechnicalStrategies)
        {
            if (usedTechnicalStrategies.Count > MaxAllowedTechnicalStrategies)
                return false;
            return true;
        }

        public bool IsTechnicalStrategyColumn(string columnID)
        {
            // The service's own IDs are checked first, then market report strategy IDs.
            return technicalStrategiesDic.Contains(columnID) || MarketReportsScreen.IsMarketReportStartegy(columnID);
        }

        /// <summary>
        /// An existing entry whose ConversionUtils.ToString form equals the new one's returns
        /// early, without a file write or cache clear, and isNew stays false. A changed entry is
        /// replaced in its current position, and an unknown ID is appended with isNew set to true.
        /// </summary>
        public void AddTechnicalStrategy(string ID, TechnicalStrategyInfo curTechnicalStrategy, out bool isNew)
        {
            isNew = false;
            if (this.technicalStrategiesDic.Contains(ID))
            {
                if (string.Equals(ConversionUtils.ToString(curTechnicalStrategy), ConversionUtils.ToString(this.technicalStrategiesDic[ID])))
                {
                    return;
                }
                this.technicalStrategiesDic[ID] = curTechnicalStrategy;
            }
            else
            {
                isNew = true;
                this.technicalStrategiesDic.Add(ID, curTechnicalStrategy);
            }

            AfterUpdateStrategy();
        }

        public void DeleteTechnicalStrategy(string strategyID)
        {
            try
            {
                // The guard keeps Remove from being asked for an unknown ID. The file is still
                // rewritten below either way.
                if (this.technicalStrategiesDic.Contains(strategyID))
                {
                    this.technicalStrategiesDic.Remove(strategyID);
                }

                AfterUpdateStrategy();

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        ///method that needs to be called each time the technicalStrategies data struture is changed
        private void AfterUpdateStrategy()
        {
            //update the written strategies file
            WriteTechnicalStrategies();

            //clear the cached fields of the code editor form
            Strategy_CodeEditorService.Instance.ClearCachedFields();
        }


        //Get a technical strategy of certain ID //
        public TechnicalStrategyInfo GetTechnicalStrategy(string technicalStrategyID)
        {
            // The service's own dictionary is searched before market report strategies, so an ID
            // present in both resolves to the service's entry. Returns null when neither has it or
            // when a lookup throws.
            try
            {
                //Check in the technicalStrategies regular Technical strategy if found return
                if (technicalStrategiesDic.Contains(technicalStrategyID))
                {
                    return (TechnicalStrategyInfo)technicalStrategiesDic[technicalStrategyID];
                }

                if (MarketReportsScreen.IsMarketReportStartegy(technicalStrategyID))
                {
                    return MarketReportsScreen.GetMarketReportStartegy(technicalStrategyID);
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null; //not exisiting
        }

        public List<TechnicalStrategyInfo> GetAllTechnicalStrategies(TechnicalStrategyiesIncludedType inculdedTypes)
        {
            try
            {
                // Despite their names, the two flags mean "include secured" and "include
                // non-secured".
                bool onlySecured = inculdedTypes.HasFlag(TechnicalStrategyiesIncludedType.SecuredTechnicalStrategies);
                bool onlyNonSecured = inculdedTypes.HasFlag(TechnicalStrategyiesIncludedType.NonSecuredTechnicalStrategies);

                List<TechnicalStrategyInfo> selectedList = new List<TechnicalStrategyInfo>();

                //filter dictionary
                foreach (var item in technicalStrategiesDic.Values)
                {
                    TechnicalStrategyInfo techStrategy = (TechnicalStrategyInfo)item;
                    // A secured item needs the secured flag, and a non-secured item needs the
                    // non-secured flag. Example: with only NonSecuredTechnicalStrategies set, a
                    // secured item fails the first clause and a non-secured one passes both. With
                    // both flags every item is kept, and with neither the list is empty. Null is
                    // returned only after an exception.
                    if ((!techStrategy.IsSecure || onlySecured) && (techStrategy.IsSecure || onlyNonSecured))
                    {
                        selectedList.Add(techStrategy);
                    }
                }

                // The list is newly built, but it holds the same stored objects, so editing an
                // item edits the service's copy.
                return selectedList;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;//not exisiting
        }

        /// <summary>
        /// Captions are compared ignoring case, and the entry with the same ID is skipped so a
        /// strategy can keep its own name when saved again. Example: a caption "sma10" clashes with
        /// the stored "SMA10" unless both belong to the same ID.
        /// </summary>
        public bool IsNameIsUsed(string id, string strategyName)
        {
            foreach (var item in technicalStrategiesDic.Values)
            {
                TechnicalStrategyInfo technicalStrategy = (TechnicalStrategyInfo)item;
                if (technicalStrategy.Caption.Equals(strategyName, StringComparison.OrdinalIgnoreCase) && technicalStrategy.Id != id)
                {
                    return true;
                }
            }

            return false;
        }

        public string GetNameIsUsedErrorMessage(bool includeWhereItIsUsedIn)
        {
            // True picks the message listing every place a name can be used; false picks the one
            // limited to technical strategies.
            if (includeWhereItIsUsedIn)
            {
                return TcTextTranslation.ArabizingFormText("This name is currently used in: Market Watch Screen, Filters, Custom Columns, Technical Strategies\nYou can use a different name or remove the column and then try again.", 76);
            }

            return TcTextTranslation.ArabizingFormText("This name is used in another Technical Strategy.\nYou can use a different name.", 4);
        }

        public void IsStrategyUsed(string id, out bool isUsedInMarketWatch, out bool isUsedInFilter, out bool isUsedInCustomColumns)
        {
            // All three outputs are cleared first, so if a check throws, that check and the ones
            // after it report false.
            isUsedInMarketWatch = false;
            isUsedInFilter = false;
            isUsedInCustomColumns = false;
            try
            {
                isUsedInMarketWatch = MarketWatchScreen.IsUsedInMarketWatch(id);
                // The filter and custom column checks run only when the matching feature is
                // authorized; otherwise they report false without asking those services.
                isUsedInFilter = AuthorizationService.Instance.IsAuthorized(FeatureType.Filters) ? MarketWatchFilterService.Instance.IsColumnUsedInFilters(id) : false;
                isUsedInCustomColumns = AuthorizationService.Instance.IsAuthorized(FeatureType.CustomColumns) ? CustomColumnService.Instance.IsCustomColumnsContainSpecificField(id) : false;

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public bool IsTechnicalStrategyContainsSpecificGenericColumn(string technicalStrategyID, string freeColumnID)
        {
            // Precondition: the ID must be a key of the dictionary. A missing key yields null, and
            // reading its indicators then throws. The match is exact and case-sensitive.
            foreach (var item in ((TechnicalStrategyInfo)technicalStrategiesDic[technicalStrategyID]).StrategyUniqueIndicators)
            {
                if (item.Equals(freeColumnID))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares only the text before the first '_' of each indicator, ignoring case. Example:
        /// the indicator "abc_14" matches a server ID of "ABC". An indicator with no underscore is
        /// compared whole.
        /// </summary>
        public bool IsCustomIndicatorIsUsed(string serverId)
        {
            foreach (var item in technicalStrategiesDic.Values)
            {
                TechnicalStrategyInfo technicalStrategy = (TechnicalStrategyInfo)item;

                for (int i = 0; i < technicalStrategy.StrategyUniqueIndicators.Count; i++)
                {
                    if (technicalStrategy.StrategyUniqueIndicators[i].Split('_')[0].Equals(serverId, StringComparison.InvariantCultureIgnoreCase))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike IsCustomIndicatorIsUsed, the whole indicator string must match, and the match is
        /// case-sensitive.
        /// </summary>
        public bool IsTechnicalStrategiesContainSpecificField(string fieldID)
        {
            foreach (var item in technicalStrategiesDic.Values)
            {
                TechnicalStrategyInfo technicalStrategy = (TechnicalStrategyInfo)item;

                for (int i = 0; i < technicalStrategy.StrategyUniqueIndicators.Count; i++)
                {
                    if (technicalStrategy.StrategyUniqueIndicators[i].Equals(fieldID))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Both ref flags are cleared first. The stored object is always replaced by the new one,
        /// but the file write and cache clear happen only when the entry is new or
        /// AreEqualStrategies reports a difference. A change to a field that AreEqualStrategies
        /// does not compare is kept in memory without being written to the file.
        /// </summary>
        public void SaveTechnicalStrategy(string strategyID, TechnicalStrategyInfo strategyInfo, ref bool isNew, ref bool isUpdated)
        {
            try
            {
                isNew = false;
                isUpdated = false;
                if (!technicalStrategiesDic.Contains(strategyID))
                {
                    technicalStrategiesDic.Add(strategyID, strategyInfo);
                    isNew = true;
                }
                else
                {
                    TechnicalStrategyInfo oldStrategyInfo = (TechnicalStrategyInfo)technicalStrategiesDic[strategyID];
                    if (!AreEqualStrategies(oldStrategyInfo, strategyInfo))
                    {
                        isUpdated = true;

                    }
                    //update the specific technical strategy with the new data
                    technicalStrategiesDic[strategyID] = strategyInfo;
                }

                if (isNew || isUpdated)
                {
                    AfterUpdateStrategy();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Copies the editor control's values into the strategy and checks them in this order:
        /// non-empty trimmed name, valid name, name not used elsewhere, interval, non-empty
        /// formula, then valid server-format formula. The first failure shows an error box on the
        /// main form and returns false without saving. An exception is logged and also gives false.
        /// </summary>
        public bool SaveStrategy(TechnicalStrategyInfo newStrategyInfo, NewTechnicalStrategyControl ctrlNewTechnicalStrategy, ref bool isNew, ref bool isUpdated)
        {
            try
            {
                //storing the general settings
                newStrategyInfo.Caption = ctrlNewTechnicalStrategy.txtName.Text.Trim();

                if (string.IsNullOrEmpty(newStrategyInfo.Caption))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Technical Strategy", 0), string.Empty, TcTextTranslation.ArabizingFormText("Please enter a name.", 26)), TcAppSharedMethods.MainForm, false);
                    return false;
                }

                string errorMsg = string.Empty;
                if (!NameValidatorService.Instance.IsValidName(ctrlNewTechnicalStrategy.txtName.Text, out errorMsg))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Technical Strategy", 0), string.Empty, errorMsg), TcAppSharedMethods.MainForm, false);
                    return false;
                }

                if (NameValidatorService.Instance.IsNameUsed(this, newStrategyInfo.Id, ctrlNewTechnicalStrategy.txtName.Text, out errorMsg))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Technical Strategy", 0), string.Empty, errorMsg), TcAppSharedMethods.MainForm, false);
                    return false;
                }

                // The interval comes from the selected combo item's ItemValue. With no item
                // selected, the cast or access throws, and the catch turns that into a false
                // result.
                newStrategyInfo.StrategyInterval = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.GetIntervalInfoFromIntervalName(((ExtendedComboBoxItem)ctrlNewTechnicalStrategy.cmbInterval.SelectedItem).ItemValue);
                if (string.IsNullOrEmpty(ctrlNewTechnicalStrategy.txtCustomeStrategy.FormulaText.Trim()))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Technical Strategy", 0), string.Empty, TcTextTranslation.ArabizingFormText("Please enter a name.", 29)), TcAppSharedMethods.MainForm, false);
                    return false;
                }

                newStrategyInfo.Note = ctrlNewTechnicalStrategy.txtNote.Text.Trim();
                // OriginalFormula keeps the text as typed and StrategyEquation holds its
                // server-format conversion, both with runs of spaces collapsed. The validity check
                // below runs on the converted form.
                newStrategyInfo.OriginalFormula = ConversionUtils.MultipleSpacesToSingleSpace(ctrlNewTechnicalStrategy.txtCustomeStrategy.FormulaText);
                newStrategyInfo.StrategyEquation = ConversionUtils.MultipleSpacesToSingleSpace(FormulaUtilities.ConvertFormulaToServerFormat(ctrlNewTechnicalStrategy.txtCustomeStrategy.FormulaText));

                if (!FormulaUtilities.IsValidFormula(newStrategyInfo.StrategyEquation))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Technical Strategy", 0), string.Empty, TcTextTranslation.ArabizingFormText("Please enter a name.", 27)), TcAppSharedMethods.MainForm, false);
                    return false;
                }
                // The format ID is set only when the checkbox is ticked. Otherwise the strategy
                // keeps whatever ConditionalFormatId it already held.
                if (ctrlNewTechnicalStrategy.cchConditionalFormatting.Checked)
                {
                    newStrategyInfo.ConditionalFormatId = ((ExtendedComboBoxItem)ctrlNewTechnicalStrategy.cmbConditionalFormatting.SelectedItem).ItemValue;
                }
                // Strategies saved from the editor are always non-secured, so
                // WriteTechnicalStrategies includes them in the JSON file.
                newStrategyInfo.IsSecure = false;

                //the call of the save function
                SaveTechnicalStrategy(newStrategyInfo.Id, newStrategyInfo, ref isNew, ref isUpdated);

                // The non-short-circuit | on two bools gives the same result as ||. The custom
                // column editor cache is cleared here as well as the strategy editor cache cleared
                // in AfterUpdateStrategy.
                if (isNew | isUpdated)
                {
                    CustomColumn_CodeEditorService.Instance.ClearCachedFields();
                }
                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        #region Modulate The Strategies functions

        public void MoveUp(string strategyID)
        {
            // Key lookup gets the object. The loop below finds its position, because
            // OrderedDictionary has no call that returns a key's index.
            TechnicalStrategyInfo strategy = (TechnicalStrategyInfo)technicalStrategiesDic[strategyID];
            int index = 0, newIndex;
            for (int i = 0; i < technicalStrategiesDic.Keys.Count; i++)
            {
                if (((TechnicalStrategyInfo)technicalStrategiesDic[i]).Id == strategyID)
                {
                    index = i;
                    break;
                }
            }

            // Removing first shortens the list, so inserting at index - 1 puts the entry just
            // before its old neighbour. Example: with A,B,C, MoveUp(C) finds index 2; removal
            // leaves A,B, and inserting at 1 gives A,C,B.
            newIndex = index - 1;
            technicalStrategiesDic.Remove(strategyID);
            technicalStrategiesDic.Insert(newIndex, strategyID, strategy);
            AfterUpdateStrategy();

        }

        public void MoveDown(string strategyID)
        {
            // Same position search as MoveUp, followed by a reinsertion one slot later.
            TechnicalStrategyInfo strategy = (TechnicalStrategyInfo)technicalStrategiesDic[strategyID];
            int index = 0, newIndex;
            for (int i = 0; i < technicalStrategiesDic.Keys.Count; i++)
            {
                if (((TechnicalStrategyInfo)technicalStrategiesDic[i]).Id == strategyID)
                {
                    index = i;
                    break;
                }
            }

            // After removal, index + 1 in the shortened list is just past the old next neighbour.
            // Example: with A,B,C, MoveDown(A) finds index 0; removal leaves B,C, and inserting at
            // 1 gives B,A,C.
            newIndex = index + 1;
            technicalStrategiesDic.Remove(strategyID);
            technicalStrategiesDic.Insert(newIndex, strategyID, strategy);
            AfterUpdateStrategy();

        }
        #endregion

        /// <summary>
        /// Returns at the first indicator found among the update's keys, so callers can skip
        /// recalculating a strategy when none of its inputs changed.
        /// </summary>
        public bool IsTechnicalStrategyFieldsNeedUpdates(TechnicalStrategyInfo technicalStrategy, Dictionary<string, FieldInfo> update)
        {
            foreach (var field in technicalStrategy.StrategyUniqueIndicators)
            {
                if (update.ContainsKey(field))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Collects one parameter per strategy indicator from the snapshot. If any indicator is
        /// missing, empty or NO_VALUE, it stops and the result becomes NO_VALUE. Otherwise it
        /// evaluates the strategy's formula and writes the result into the snapshot under key. The
        /// returned field is always the one stored in the snapshot. An evaluation exception or a
        /// null result also ends in NO_VALUE. Example: CLOSE "25.5" as Double becomes 25.5 and SYMB
        /// "XYZ" stays a string; if CLOSE were NO_VALUE, no evaluation would happen.
        /// </summary>
        public FieldInfo GetTechnicalStrategyCalculatedField(string key, TechnicalStrategyInfo technicalStrategy, ConcurrentDictionary<string, FieldInfo> fullSnapshot, string symbol)
        {
            var dic = new Dictionary<string, object>();

            bool boolValue = false;

            bool fieldsExist = true;

            foreach (var field in technicalStrategy.StrategyUniqueIndicators)
            {
                string valueToTest = string.Empty;
                if (fullSnapshot.ContainsKey(field))
                    valueToTest = fullSnapshot[field].OriginalValue;

                if (string.IsNullOrEmpty(valueToTest) || valueToTest == FieldInfo.NO_VALUE)
                {
                    fieldsExist = false;
                    break;
                }

                // A value is passed as a number only when it looks numeric and the field is typed
                // Double. A numeric-looking value in a field of another type falls through to the
                // boolean parse and then to the raw string.
                if (ConversionUtils.IsNumeric(valueToTest) && fullSnapshot[field].Type == FieldType.Double)
                {
                    dic.Add(field, fullSnapshot[field].DoubleValue);
                }
                else if (ConversionUtils.TryParseBoolean(valueToTest, out boolValue))
                {
                    dic.Add(field, boolValue);
                }
                else
                {
                    dic.Add(field, valueToTest);
                }
            }

            if (fieldsExist)
            {
                try
                {
                    // The evaluator belongs to the strategy, so its Parameters must be replaced
                    // just before each Evaluate call for the result to reflect this symbol.
                    technicalStrategy.TechnicalStrategyColumnInfo.MathFormulaEval.Parameters = dic;

                    object tmp = technicalStrategy.TechnicalStrategyColumnInfo.MathFormulaEval.Evaluate();
                    if (tmp != null)
                    {
                        if (fullSnapshot.ContainsKey(key))
                        {
                            FieldInfo curField = fullSnapshot[key];

                            // The result's string form decides the field type: numeric text turns
                            // the field into a Double and anything else into a String. The type is
                            // switched only when it differs from the current one.
                            if ((ConversionUtils.IsNumeric(ConversionUtils.ToString(tmp))))
                            {
                                if (curField.Type != FieldType.Double)
                                    curField.UpdateValue(FieldType.Double, ConversionUtils.ToString(tmp), symbol);
                                else
                                    curField.UpdateValue(ConversionUtils.ToString(tmp), symbol);

                            }
                            else
                            {
                                if (curField.Type != FieldType.String)
                                    curField.UpdateValue(FieldType.String, ConversionUtils.ToString(tmp), symbol);
                                else
                                    curField.UpdateValue(ConversionUtils.ToString(tmp), symbol);
                            }
                            return curField;
                        }
                        // TryAdd followed by a read returns whatever field is stored under key
                        // after the add, including one added by another caller in the meantime.
                        fullSnapshot.TryAdd(key, Utils.GetFormattedField(key, ConversionUtils.ToString(tmp), symbol));
                        return fullSnapshot[key];
                    }
                }
                catch (Exception)
                {

                }
            }

            // An existing field is set to NO_VALUE in place; otherwise a new NO_VALUE field is added.
            FieldInfo existingField;
            if (fullSnapshot.TryGetValue(key, out existingField))
            {
                existingField.UpdateValue(FieldType.String, FieldInfo.NO_VALUE, symbol);
                return existingField;
            }
            fullSnapshot.TryAdd(key, new FieldInfo(FieldType.String, key, FieldInfo.NO_VALUE));
            return fullSnapshot[key];
        }


        /// <summary>
        /// Returns an empty list for an unknown ID, for a secured strategy, or on an error, so the
        /// chart is never given a secured strategy's indicators. Market report strategies are
        /// covered through GetTechnicalStrategy.
        /// </summary>
        public List<string> GetIndicatorsForChart(string colKey)
        {
            try
            {
                TechnicalStrategyInfo technicalStrategyInfo = GetTechnicalStrategy(colKey);

                if (technicalStrategyInfo == null || technicalStrategyInfo.IsSecure)
                {
                    return new List<string>();
                }
                else
                {
                    return FormulaUtilities.ExtractIndicatorsInChartFormat(technicalStrategyInfo.StrategyUniqueIndicators);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new List<string>();

        }

        #region IGenericColumnListener Implementation

        /// <summary>
        /// Each of the service's own strategies that references the changed generic column is
        /// passed on to the screens with the same operation type. Each lookup uses the strategy's
        /// Id, which relies on every stored strategy's Id matching its key.
        /// </summary>
        public void HandleGenericColumnOperationFired(GenericColumnInfo genericColumnInfo, GenericColumnOperationType operationType)
        {
            foreach (var item in this.technicalStrategiesDic.Values)
            {
                TechnicalStrategyInfo technicalStrategy = (TechnicalStrategyInfo)item;
                if (this.IsTechnicalStrategyContainsSpecificGenericColumn(technicalStrategy.Id, genericColumnInfo.Id))
                {
                    GenericColumnHandler.Instance.NotifyScreens_GenericColumnOperationFired(technicalStrategy, operationType);
                }
            }
        }

        #endregion

        /// <summary>
        /// Compares caption, server equation, conditional format ID, interval (through its type's
        /// != operator) and note. OriginalFormula and IsSecure are not compared, so a change only
        /// to those counts as equal.
        /// </summary>
        private bool AreEqualStrategies(TechnicalStrategyInfo firstStrategy, TechnicalStrategyInfo secondStrategy)
        {
            if (!FormulaUtilities.AreEqual(firstStrategy.Caption, secondStrategy.Caption)
                || !FormulaUtilities.AreEqual(firstStrategy.StrategyEquation, secondStrategy.StrategyEquation)
                || !FormulaUtilities.AreEqual(firstStrategy.ConditionalFormatId, secondStrategy.ConditionalFormatId)
                || firstStrategy.StrategyInterval != secondStrategy.StrategyInterval
                || !FormulaUtilities.AreEqual(firstStrategy.Note, secondStrategy.Note))
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Despite the name, this returns the secured JSON path if that file exists, otherwise the
        /// secured XML path if it exists, otherwise null; a JSON file hides an XML file next to it.
        /// </summary>
        private string GetSecuredJsonPath
        {
            get
            {
                if (File.Exists(securedJsonPath))
                {
                    return securedJsonPath;
                }
                if (File.Exists(securedXmlPath))
                {
                    return securedXmlPath;
                }
                return null;
            }
        }

        /// <summary>
        /// Same JSON-then-XML-then-null choice as the secured getter, for the non-secured files.
        /// </summary>
        private string GetNonSecuredJsonPath
        {
            get
            {
                if (File.Exists(nonSecuredJsonPath))
                {
                    return nonSecuredJsonPath;
                }
                if (File.Exists(nonSecuredXmlPath))
                {
                    return nonSecuredXmlPath;
                }
                return null;
            }
        }

        private void ReadTechnicalStrategies()
        {
            try
            {
                // The dictionary is cleared first so that reading again replaces the list rather
                // than adding to it.
                technicalStrategiesDic.Clear();

                string securedPath = GetSecuredJsonPath;
                string nonSecuredPath = GetNonSecuredJsonPath;

                // With no file of either kind, the defaults are created and written, so the next
                // read finds a JSON file.
                if (string.IsNullOrEmpty(securedPath) && string.IsNullOrEmpty(nonSecuredPath))
                {
                    LoadDefaultStrategies();
                    return;
                }

                List<TechnicalStrategyInfo> result = new List<TechnicalStrategyInfo>();

                FileInfo securedFileInfo = null;
                if (!string.IsNullOrEmpty(securedPath))
                {
                    securedFileInfo = new FileInfo(securedPath);
                    if (securedFileInfo.Exists)
                    {
                        result.AddRange(GetSecuredTechnicalStrategiesFromFile(securedFileInfo));
                    }
                }

                FileInfo nonSecuredFileInfo = null;
                if (!string.IsNullOrEmpty(nonSecuredPath))
                {
                    nonSecuredFileInfo = new FileInfo(nonSecuredPath);
                    if (nonSecuredFileInfo.Exists)
                    {
                        result.AddRange(GetNonSecuredTechnicalStrategiesFromFile(nonSecuredFileInfo));
                    }
                }

                // Secured strategies were added to the list first, and an ID already present is
                // skipped. So when both files hold an ID, the secured version is kept.
                foreach (var strategy in result)
                {
                    if (!this.technicalStrategiesDic.Contains(strategy.Id))
                    {
                        this.technicalStrategiesDic.Add(strategy.Id, strategy);
                    }
                }

                // When the non-secured list came from a file with the
                // LIVE_TECHNICALSTRATEGY_EXTENSION, it is rewritten to the JSON path.
                // GetNonSecuredJsonPath then prefers that JSON file from the next read on.
                if ((nonSecuredFileInfo != null) && nonSecuredFileInfo.Exists && nonSecuredFileInfo.Extension.Equals(FilesPaths.LIVE_TECHNICALSTRATEGY_EXTENSION))
                {
                    WriteTechnicalStrategies();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The defaults are written immediately so later reads load them from disk instead of
        /// rebuilding them.
        /// </summary>
        private void LoadDefaultStrategies()
        {
            InitDefaultStrategies();
            WriteTechnicalStrategies();
        }

        /// <summary>
        /// Reads the file, has TickerChartFilesService validate it and return its usable content,
        /// and then parses it as JSON or XML according to the extension. Invalid content, a read
        /// failure or a parse failure gives an empty list. IsSecured stays true in every case.
        /// </summary>
        private List<TechnicalStrategyInfo> GetSecuredTechnicalStrategiesFromFile(FileInfo securedFileInfo)
        {
            IsSecured = true;

            try
            {
                string fileContent = File.ReadAllText(securedFileInfo.FullName);

                if (TickerChartFilesService.IsValidEncryptedFile(fileContent, out fileContent) == false)
                {
                    return new List<TechnicalStrategyInfo>();
                }

                if (securedFileInfo.Extension.Equals(FilesPaths.LIVE_JSON_SECURED_TECHNICALSTRATEGY_EXTENSION))
                {
                    // Ignore the File Signature Bytes from the file, to read the xml or json as string
                    fileContent = fileContent.Substring(fileContent.IndexOf("\n"));

                    return GetTechnicalStrategiesFromJsonContent(fileContent, true);
                }

                // Ignore the File Signature Bytes from the file, to read the xml or json as string
                fileContent = fileContent.Substring(fileContent.IndexOf("<Technicalstrategy"));

                return GetTechnicalStrategiesFromXmlContent(fileContent, true);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new List<TechnicalStrategyInfo>();
        }

        /// <summary>
        /// Only the JSON extension selects the JSON parser; a file with any other extension is
        /// parsed as XML. Read or parse errors give an empty list.
        /// </summary>
        private List<TechnicalStrategyInfo> GetNonSecuredTechnicalStrategiesFromFile(FileInfo nonSecuredFileInfo)
        {
            try
            {
                string fileContent = File.ReadAllText(nonSecuredFileInfo.FullName);

                if (nonSecuredFileInfo.Extension.Equals(FilesPaths.LIVE_JSON_TECHNICALSTRATEGY_EXTENSION))
                {
                    return GetTechnicalStrategiesFromJsonContent(fileContent, false);
                }

                return GetTechnicalStrategiesFromXmlContent(fileContent, false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new List<TechnicalStrategyInfo>();
        }

        /// <summary>
        /// Expects a JSON array of strategies. Every parsed item's IsSecure is then overwritten
        /// from the parameter, whatever the file held. Empty input or a parse error gives an empty
        /// list.
        /// </summary>
        private List<TechnicalStrategyInfo> GetTechnicalStrategiesFromJsonContent(string fileContent, bool isSecured)
        {
            try
            {
                if (string.IsNullOrEmpty(fileContent))
                {
                    return new List<TechnicalStrategyInfo>();
                }

                var result = JToken.Parse(fileContent).ToObject<List<TechnicalStrategyInfo>>();

                foreach (var strategy in result)
                {
                    strategy.IsSecure = isSecured;
                }

                return result;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new List<TechnicalStrategyInfo>();
        }

        /// <summary>
        /// Reads the XML as a stream. Each Technicalstrategy start element begins a new strategy,
        /// and the known child elements after it fill that strategy. Children seen before any
        /// strategy element are ignored, and unknown elements are passed over. An exception
        /// anywhere discards everything read so far and returns an empty list. No external
        /// resources are resolved while reading.
        /// </summary>
        public List<TechnicalStrategyInfo> GetTechnicalStrategiesFromXmlContent(string fileContent, bool isSecure)
        {
            try
            {
                if (string.IsNullOrEmpty(fileContent))
                {
                    return new List<TechnicalStrategyInfo>();
                }

                TechnicalStrategyInfo currentTechnicalStrategy = null;
                List<TechnicalStrategyInfo> result = new List<TechnicalStrategyInfo>();

                using (XmlTextReader reader = new XmlTextReader(new StringReader(fileContent)))
                {
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        if (reader.IsStartElement())
                        {
                            switch (reader.Name)
                            {

                                case "Technicalstrategy":
                                    {
                                        reader.ReadString();
                                        currentTechnicalStrategy = new TechnicalStrategyInfo();
                                        currentTechnicalStrategy.IsSecure = isSecure;
                                        result.Add(currentTechnicalStrategy);
                                        break;
                                    }
                                case "TechnicalstrategyIDChild":
                                    {
                                        string info = reader.ReadString();
                                        if (currentTechnicalStrategy != null)
                                            currentTechnicalStrategy.Id = info;
                                        break;
                                    }
                                case "TechnicalstrategyNameChild":
                                    {
                                        string info = reader.ReadString();
                                        if (currentTechnicalStrategy != null)
                                            currentTechnicalStrategy.Caption = info;
                                        break;
                                    }
                                case "TechnicalstrategyEquationChild":
                                    {
                                        string info = reader.ReadString();
                                        if (currentTechnicalStrategy != null)
                                            currentTechnicalStrategy.StrategyEquation = info;
                                        break;
                                    }
                                case "TechnicalstrategyoriginalFormula":
                                    {
                                        string info = reader.ReadString();
                                        if (currentTechnicalStrategy != null)
                                            currentTechnicalStrategy.OriginalFormula = info;
                                        break;
                                    }
                                case "TechnicalstrategyintervalchildIntervalName":
                                    {
                                        string info = reader.ReadString();
                                        // The stored interval name is turned back into an interval
                                        // object through the same lookup the editor uses.
                                        if (currentTechnicalStrategy != null)
                                            currentTechnicalStrategy.StrategyInterval = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.GetIntervalInfoFromIntervalName(info);
                                        break;
                                    }
                                case "TechnicalstrategyconditionalformattingChild":
                                    {
                                        string info = reader.ReadString();
                                        if (currentTechnicalStrategy != null)
                                            currentTechnicalStrategy.ConditionalFormatId = info;
                                        break;
                                    }
                                case "TechnicalstrategynoteChild":
                                    {
                                        string info = reader.ReadString();
                                        if (currentTechnicalStrategy != null)
                                            currentTechnicalStrategy.Note = info;
                                        break;
                                    }
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
            return new List<TechnicalStrategyInfo>();
        }

        /// <summary>
        /// Serializes only the non-secured strategies, in dictionary order, as a JSON array and
        /// writes them over nonSecuredJsonPath. Secured strategies are never written here. A
        /// failure is only logged, which leaves the in-memory change in place but not on disk.
        /// </summary>
        private void WriteTechnicalStrategies()
        {
            try
            {
                var strategies = new List<TechnicalStrategyInfo>();
                var newFile = new FileInfo(nonSecuredJsonPath);

                if (!Directory.Exists(newFile.DirectoryName))
                {
                    Directory.CreateDirectory(newFile.DirectoryName);
                }

                foreach (var item in technicalStrategiesDic.Values)
                {
                    var technicalStrategy = (TechnicalStrategyInfo)item;
                    if (!technicalStrategy.IsSecure)
                    {
                        strategies.Add(technicalStrategy);
                    }
                }

                JToken jsonToken = JToken.FromObject(strategies);

                FileUtils.WriteAllTextAndBlockTillFinished(nonSecuredJsonPath, jsonToken.ToString());
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Import/Export Stategy

        /// <summary>
        /// A missing file returns null without showing anything. The dialog gets the file's text
        /// and a format: JSON for the single-strategy JSON extension, XML for any other extension.
        /// The dialog's strategy is returned only when it closes with OK. Nothing is added to the
        /// dictionary here, so the caller must save the result.
        /// </summary>
        public TechnicalStrategyInfo ImportTechnicalStrategy(IWin32Window parent, string filePath)
        {
            try
            {
                FileInfo technicalStrategyFileInfo = new FileInfo(filePath);
                if (!technicalStrategyFileInfo.Exists)
                {
                    return null;
                }

                string fileContent = File.ReadAllText(filePath);
                ImportTechnicalStrategyDialog importDailog = new ImportTechnicalStrategyDialog();
                importDailog.FileContent = fileContent;
                importDailog.FileExtension = (technicalStrategyFileInfo.Extension.Equals(FilesPaths.LIVE_JSON_SINGLE_TECHNICAL_STRATEGY_EXTENSION) ? FileExtension.Json : FileExtension.Xml);

                if (importDailog.ShowDialog(parent) == DialogResult.OK)
                {
                    var importedStrategy = importDailog.ImportedTechnicalStrategy;
                    return importedStrategy;
                }

                return null;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// newIds maps old IDs to new ones. A non-empty ConditionalFormatId must be one of its
        /// keys, or the lookup throws KeyNotFoundException. An old ID is replaced in both formulas
        /// only when it appears in StrategyEquation. Example: with {"X1":"X9"}, the equation
        /// "X1&gt;5" becomes "X9&gt;5" and OriginalFormula gets the same replacement.
        /// </summary>
        public void UpdateTechnicalStartegy(TechnicalStrategyInfo curTechnicalStrategy, Dictionary<string, string> newIds)
        {
            if (!string.IsNullOrEmpty(curTechnicalStrategy.ConditionalFormatId))
            {
                curTechnicalStrategy.ConditionalFormatId = newIds[curTechnicalStrategy.ConditionalFormatId];
            }

            foreach (var oldId in newIds.Keys)
            {
                if (curTechnicalStrategy.StrategyEquation.Contains(oldId))
                {
                    curTechnicalStrategy.OriginalFormula = curTechnicalStrategy.OriginalFormula.Replace(oldId, newIds[oldId]);
                    curTechnicalStrategy.StrategyEquation = curTechnicalStrategy.StrategyEquation.Replace(oldId, newIds[oldId]);
                }
            }
        }

        /// <summary>
        /// Writing the file is left entirely to ImportExportHandler; this service's list and files
        /// are not changed.
        /// </summary>
        public void ExportTechnicalStrategy(TechnicalStrategyInfo curTechnicalStrategy, string destinationFilePath)
        {
            ImportExportHandler.ExportTechnicalStrategy(curTechnicalStrategy, destinationFilePath);
        }
        #endregion
    }
}
