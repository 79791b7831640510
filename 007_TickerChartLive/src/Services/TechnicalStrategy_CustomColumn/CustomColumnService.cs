/*
 * Keeps the application's custom columns in one ordered dictionary keyed by column ID, loads them
 * at Init from a secured file and a non-secured file, and writes the non-secured ones back to the
 * shared JSON file after each change. The methods that add, delete, update by ID or reorder
 * columns all end in AfterUpdateCustomColumn, which saves the file and then clears the code
 * editor's cached fields. CanSave, IsValidFormula and the two Convert methods check a formula
 * typed in the edit control and translate its variables between readable captions and internal
 * IDs. GetCustomColumnCalculatedField evaluates a column's formula against one symbol's snapshot
 * of field values. Init must run before the other members, because it creates the dictionary and
 * resolves the file paths.
 */
using ChartControl4;
using Common;
using ServerLogger = Common.ServerLogger;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.GenericColumn;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.TickerChartFiles;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.CustomColumn;
using TickerChartLive.Views.Controls.WrappedControls;
using TickerChartLive.Views.Dialogs.CustomColumn;
using TickerChartLive.Views.Screens.MarketWatch;
using System.Collections.Concurrent;

namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    /// <summary>
    /// Singleton service that also acts as a name validator (so custom column captions are checked
    /// against other named items) and as a generic column listener.
    /// </summary>
    public class CustomColumnService : INameValidator, IGenericColumnListener
    {
        // Streamer topics of the indicator values that the custom columns are calculated from start with this.
        public const string CustomColumnTopicMode = "root.QUOTES.";

        /// <summary>
        /// Default ID for a column that has not been saved yet, passed to the name validator by
        /// InsureUniqueName. GetCustomColumnsFromXmlContent also uses it as a prefix for stored IDs
        /// that lack a leading "#", so "abc" becomes "-1#abc".
        /// </summary>
        private const string CUSTOM_COLUMN_NEW_MODE_ID = "-1";

        /// <summary>
        /// Created on the first read of Instance; creating it registers the service with the name
        /// validator and the generic column handler.
        /// </summary>
        private static CustomColumnService _instance;
        /// <summary>
        /// Init resets this to false; GetSecuredCustomColumnsFromFile sets it to true as soon as a
        /// secured file is opened, even when its content is then rejected.
        /// </summary>
        private bool _isSecured;

        /// <summary>
        /// Column ID to CustomColumnInfo, in display order. MoveUp and MoveDown change this order,
        /// GetAllAvailableCustomColumns returns it and WriteCustomColumns saves it. Stays null
        /// until Init runs.
        /// </summary>
        private OrderedDictionary _customColumn;
        /// <summary>
        /// Shared JSON file for non-secured columns. It is the first place checked when reading and
        /// the only file ever written.
        /// </summary>
        private string _sharedFilePath;
        /// <summary>
        /// Shared secured file; reading prefers it over _ideSecuredPath.
        /// </summary>
        private string _sharedSecuredFilePath;
        /// <summary>
        /// Fallback non-secured file, read only when _sharedFilePath does not exist. Init also
        /// creates its directory.
        /// </summary>
        private string _idePath;
        /// <summary>
        /// Fallback secured file, read only when _sharedSecuredFilePath does not exist.
        /// </summary>
        private string _ideSecuredPath;

        /// <summary>
        /// Lazily creates the singleton on first access. Callers still have to call Init before
        /// using the collection.
        /// </summary>
        public static CustomColumnService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CustomColumnService();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to get the service. Both registrations happen once,
        /// when the singleton is first created.
        /// </summary>
        private CustomColumnService()
        {
            // setup name validator for custom column service
            NameValidatorService.Instance.RegisterServiceWithUniqueNameGlobally(this);

            // listen to generic column handler
            GenericColumnHandler.Instance.RegisterListener(this);
        }

        /// <summary>
        /// Upper limit used by IsCustomColumnsAuthorized: IgniteUser is unlimited, while both demo
        /// types and every other login type get 0, so any use of a custom column is rejected for
        /// them.
        /// </summary>
        public int MaxAllowedCustomColumn
        {
            get
            {
                switch (GlobalFlags.LoginType)
                {
                    case AppLoginType.Demo:
                    case AppLoginType.NewDemo:
                        return 0;
                    case AppLoginType.IgniteUser:
                        return int.MaxValue;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// File dialog filter in "description|pattern" pairs, with each extension used as both its
        /// own description and its pattern; import accepts the single-column format and the JSON
        /// single-column format.
        /// </summary>
        public string CustomColumnImportFileExtentionFilter
        {
            get
            {
                return String.Format("{0}|{0}|{1}|{1}",
                    FilesPaths.LIVE_SINGLE_CUSTOM_COLUMN_EXTENSION,
                    FilesPaths.LIVE_JSON_SINGLE_CUSTOM_COLUMN_EXTENSION);
            }
        }

        /// <summary>
        /// Export offers only the JSON single-column extension, so exported files always use the
        /// JSON format.
        /// </summary>
        public string CustomColumnExportFileExtentionFilter
        {
            get
            {
                return String.Format("{0}|{0}",
                    FilesPaths.LIVE_JSON_SINGLE_CUSTOM_COLUMN_EXTENSION);
            }
        }

        public bool IsSecured
        {
            get { return _isSecured; }
            set { _isSecured = value; }
        }

        /// <summary>
        /// Resets the security flag and the editor cache, creates an empty dictionary, resolves the
        /// four file paths for the current workspace, makes sure the IDE file's directory exists
        /// and then loads the columns. The dictionary is created before any path work, so if a
        /// later step throws (and is logged) the service is left with an empty collection, not a
        /// null one.
        /// </summary>
        public void Init()
        {
            try
            {
                this.IsSecured = false;
                CustomColumn_CodeEditorService.Instance.ClearCachedFields();
                this._customColumn = new OrderedDictionary();
                _sharedFilePath = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_JSON_SPECIAL_COLUMN_DEFAULT);
                _sharedSecuredFilePath = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_JSON_SPECIAL_COLUMN_SECURED);
                _idePath = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_SPECIAL_COLUMN_DEFAULT);
                _ideSecuredPath = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_SPECIAL_COLUMN_SECURED);

                // Only the directory of _idePath is created here; WriteCustomColumns creates the
                // shared file's directory itself when it saves.
                FileInfo idePathFileInfo = new FileInfo(_idePath);
                if (!idePathFileInfo.Directory.Exists)
                {
                    System.IO.Directory.CreateDirectory(idePathFileInfo.Directory.FullName);
                }
                this.ReadCustomColumns();
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Builds an ID from a new GUID, with "#" in front and in place of each hyphen, and tries
        /// again only if that ID is already a key. For example, a GUID of the form
        /// aaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee gives "#aaaaaaaa#bbbb#cccc#dddd#eeeeeeeeeeee".
        /// </summary>
        public string GetCustomColumn_NewID()
        {
            string customColID;
            do
            {
                Guid g = Guid.NewGuid();
                customColID = "#" + g.ToString().Replace("-", "#");

            } while (this._customColumn.Contains(customColID));
            return customColID;
        }

        /// <summary>
        /// Appends "#1", "#2" and so on to the original name until the name validator reports it
        /// unused. Each candidate is built from the original name, not from the previous candidate:
        /// if "RSI" and "RSI#1" are taken, the result is "RSI#2". customColumnID tells the
        /// validator which column is being named, and the default marks a new one.
        /// </summary>
        public string InsureUniqueName(string originalName, string customColumnID = CUSTOM_COLUMN_NEW_MODE_ID)
        {
            int counter = 0;
            string formulaName = originalName;
            string reason;
            while (NameValidatorService.Instance.IsNameUsed(this, customColumnID, formulaName, out reason) == true)
            {
                formulaName = string.Format("{0}#{1}", originalName, ++counter);
            }
            return formulaName;
        }

        /// <summary>
        /// Rejects only when the count of used columns is strictly above the limit. With a limit of
        /// 0, an empty set passes and a set with one column fails.
        /// </summary>
        public bool IsCustomColumnsAuthorized(HashSet<string> usedCustomColumns)
        {
            if (usedCustomColumns.Count > MaxAllowedCustomColumn)
            {
                return false;
            }
            return true;
        }

        public bool IsCustomColumn(string columnKey)
        {
            return this._customColumn.Contains(columnKey);
        }

        /// <summary>
        /// Saves a new or edited column under ID and reports through isNew whether it was appended.
        /// An existing entry is compared with the new one by their ConversionUtils.ToString forms.
        /// When these match, the method returns with isNew false and without writing the file.
        /// Otherwise the entry is replaced in place, keeping its position, or appended at the end.
        /// </summary>
        public void AddCustomColumn(string ID, CustomColumnInfo curCustomColumn, out bool isNew)
        {
            isNew = false;

            if (this._customColumn.Contains(ID))
            {
                // don't do anything if nothing changed
                if (string.Equals(ConversionUtils.ToString(curCustomColumn), ConversionUtils.ToString(this._customColumn[ID])))
                    return;

                this._customColumn[ID] = curCustomColumn;
            }
            else
            {
                isNew = true;
                this._customColumn.Add(ID, curCustomColumn);
            }

            this.AfterUpdateCustomColumn(true);
        }

        /// <summary>
        /// Removes the entry if present. The file is rewritten and the cache cleared even when the
        /// ID was not found.
        /// </summary>
        public void DeleteCustomColumn(string formulaID)
        {
            if (this._customColumn.Contains(formulaID))
            {
                this._customColumn.Remove(formulaID);
            }
            this.AfterUpdateCustomColumn(true);
        }

        /// <summary>
        /// Edit-dialog path: a null or empty ID is ignored; an unknown ID gets a new
        /// CustomColumnInfo appended at the end. The four fields are then set on the stored
        /// instance itself, so every holder of that reference sees the new values. Errors are
        /// logged, not thrown.
        /// </summary>
        public void UpdateCustomColumn(String formulaID, String formulaName, String conditionalFormatID,
                                        String formulaOriginalFormula, String formulaFormula)
        {
            try
            {
                if (String.IsNullOrEmpty(formulaID))
                    return;

                CustomColumnInfo customColumnInfo = null;
                if (!this._customColumn.Contains(formulaID))
                {
                    customColumnInfo = new CustomColumnInfo();
                    customColumnInfo.Id = formulaID;
                    this._customColumn.Add(formulaID, customColumnInfo);
                }
                else
                {
                    customColumnInfo = (CustomColumnInfo)this._customColumn[formulaID];
                }

                customColumnInfo.Caption = formulaName;
                customColumnInfo.ConditionalFormatId = conditionalFormatID;
                customColumnInfo.CustomColumnOriginalFormula = formulaOriginalFormula;
                customColumnInfo.CustomColumnFormula = formulaFormula;

                this.AfterUpdateCustomColumn(true);
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Saving comes before clearing the editor cache, so the cache is rebuilt from data that is
        /// already on disk. The flag argument does not change what happens here.
        /// </summary>
        private void AfterUpdateCustomColumn(bool rebuildCustomColumnsPerField)
        {
            WriteCustomColumns();
            CustomColumn_CodeEditorService.Instance.ClearCachedFields();
        }

        /// <summary>
        /// Returns null for an unknown ID instead of throwing; IsValidFormula calls it only after
        /// IsCustomColumn has confirmed the key.
        /// </summary>
        public CustomColumnInfo GetCustomColumnInfo(string customColumnID)
        {
            if (this._customColumn.Contains(customColumnID))
            {
                return (CustomColumnInfo)this._customColumn[customColumnID];
            }
            return null;
        }

        /// <summary>
        /// Filters by the two flags: a secured column is kept only when SecuredCustomColumns is
        /// set, and a non-secured one only when NonSecuredCustomColumns is set. Both flags return
        /// everything in stored order; neither returns an empty array.
        /// </summary>
        public CustomColumnInfo[] GetAllAvailableCustomColumns(CustomColumnsIncludedType inculdedTypes)
        {
            bool includeSecured = inculdedTypes.HasFlag(CustomColumnsIncludedType.SecuredCustomColumns);
            bool includeNonSecured = inculdedTypes.HasFlag(CustomColumnsIncludedType.NonSecuredCustomColumns);

            List<CustomColumnInfo> customColumns = new List<CustomColumnInfo>();
            foreach (string curCustomColumnID in _customColumn.Keys)
            {
                CustomColumnInfo curCustomColumn = (CustomColumnInfo)_customColumn[curCustomColumnID];

                if ((!curCustomColumn.IsSecure || includeSecured) &&
                    (curCustomColumn.IsSecure || includeNonSecured))
                {
                    customColumns.Add(curCustomColumn);
                }
            }
            return customColumns.ToArray();
        }


        /// <summary>
        /// Case-insensitive caption check that skips the column with the given id, so renaming a
        /// column to a different casing of its own name is not a clash. For example, "Mom" against
        /// a stored "MOM" with another id returns true.
        /// </summary>
        public bool IsNameIsUsed(string id, string colName)
        {
            foreach (CustomColumnInfo curCustomColumn in _customColumn.Values)
            {
                if (curCustomColumn.Caption.Equals(colName, StringComparison.OrdinalIgnoreCase) && curCustomColumn.Id != id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Picks one of two translated messages; the flag decides which text the validator's caller
        /// shows.
        /// </summary>
        public string GetNameIsUsedErrorMessage(bool includeWhereItIsUsedIn)
        {
            if (includeWhereItIsUsedIn)
                return TcTextTranslation.ArabizingFormText("NoCustomColumnNameWithCurrentAccountPermissions", 77);

            return TcTextTranslation.ArabizingFormText("NoCustomColumnNameWithCurrentBasicAccountPermissions", 4);
        }


        /// <summary>
        /// Both outputs start as false. If the market watch check throws, the filter check is not
        /// run and both stay false (the error is logged), so a failure reads as "not used".
        /// </summary>
        public void IsCustomColumnUsed(string colID, out bool isUsedInMarketWatch, out bool isUsedInFilters)
        {
            isUsedInMarketWatch = false;
            isUsedInFilters = false;

            try
            {
                isUsedInMarketWatch = MarketWatchScreen.IsUsedInMarketWatch(colID);
                isUsedInFilters = MarketWatchFilterService.Instance.IsColumnUsedInFilters(colID);
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same lookup as IsCustomColumn: an exact key match on the column ID.
        /// </summary>
        public bool ContainsCustomColumn(string formulaID)
        {
            return _customColumn.Contains(formulaID);
        }

        /// <summary>
        /// True when any stored column's variable list holds fieldID, compared case-sensitively. It
        /// stops at the first match.
        /// </summary>
        public bool IsCustomColumnsContainSpecificField(string fieldID)
        {
            foreach (CustomColumnInfo curCustomColumnInfo in this._customColumn.Values)
            {
                foreach (string curFieldId in curCustomColumnInfo.Variables)
                {
                    if (string.Equals(curFieldId, fieldID))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks only at the one column whose ID is given, and needs that ID to be a key in the
        /// dictionary.
        /// </summary>
        public bool IsCustomColumnContainsSpecificGenericColumn(string customColumnID, string freeColumnID)
        {
            foreach (var conditionTerm in ((CustomColumnInfo)this._customColumn[customColumnID]).Variables)
            {
                if (conditionTerm.Equals(freeColumnID))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Validates the edit control before saving and passes the results out through the ref
        /// parameters. The formula is first turned from captions back into IDs. The checks then run
        /// in this order: name not blank, name valid, name not used by another item, formula not
        /// empty, and formula valid with no server-side indicator. The first failure shows an error
        /// box and returns false. conditionalFormatID changes only when the "select" radio button
        /// is checked; otherwise the caller's value stays. After an exception the ref values may be
        /// only partly set.
        /// </summary>
        public bool CanSave(NewCustomColumnControl ctrlNewCustomColumn, string formulaID,
            ref string tmpFormulaName, ref string tmpOriginalFormulaBody, ref string tmpFormulaBody, ref string conditionalFormatID)
        {
            try
            {
                tmpFormulaName = ctrlNewCustomColumn.txtName.Text;
                tmpOriginalFormulaBody = ConvertTechnicalIndicatorCaptionToID(ctrlNewCustomColumn.technicalStrategyIndicatorFormulaTextboxV2.FormulaText);

                if (tmpFormulaName.Trim().Length < 1)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "",
                        TcTextTranslation.ArabizingFormText("CantSaveCustomColumnWithNoName", 17)),
                        TcAppSharedMethods.MainForm);

                    return false;
                }

                string reason;
                if (!NameValidatorService.Instance.IsValidName(tmpFormulaName, out reason))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "",
                      reason),
                      TcAppSharedMethods.MainForm);

                    return false;
                }

                // formulaID lets the validator ignore the column's own current name, so saving an
                // unchanged name passes.
                if (NameValidatorService.Instance.IsNameUsed(this, formulaID, tmpFormulaName, out reason))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "",
                        reason),
                        TcAppSharedMethods.MainForm);

                    return false;
                }

                // Trimmed after the caption-to-ID conversion, so a formula made only of spaces is
                // caught by the empty check below.
                tmpOriginalFormulaBody = tmpOriginalFormulaBody.Trim();
            
                if (String.IsNullOrEmpty(tmpOriginalFormulaBody))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "",
                       TcTextTranslation.ArabizingFormText("Please provide formula", 29)),
                       TcAppSharedMethods.MainForm);
                    
                    return false;
                }

                // remove notes
                tmpFormulaBody = CodeFormatter.rgxNote.Replace(tmpOriginalFormulaBody, "");
                // tmpFormulaBody is the note-free, formatted text that is evaluated later;
                // tmpOriginalFormulaBody keeps the notes for the editor.
                tmpFormulaBody = FormulaUtilities.FormatFormula(tmpFormulaBody, false);

                // A token that is not a known column but has the server indicator format makes the
                // formula invalid, even if its syntax is correct.
                if (FormulaContainsTechnicalStrategyIndicator(tmpFormulaBody) || !IsValidFormula(tmpFormulaBody))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "",
                       TcTextTranslation.ArabizingFormText("Invalid formula", 19)),
                       TcAppSharedMethods.MainForm);
                    return false;
                }

                if (ctrlNewCustomColumn.radioBtnConditionalFormatSelect.Checked)
                    conditionalFormatID = ((ExtendedComboBoxItem)ctrlNewCustomColumn.cmbConditionalFormat.SelectedItem).ItemValue;

                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return false;
        }

        /// <summary>
        /// Finds the column's position by matching Id on the values, which assumes each entry's Id
        /// equals its key, then removes it and inserts it one place earlier. For example, with A,
        /// B, C, moving C up gives index 2; after removal A, B remain and C is inserted at 1,
        /// giving A, C, B. The new order is saved to the file.
        /// </summary>
        public void MoveUp(string customColumnID)
        {
            var colInfo = (CustomColumnInfo)_customColumn[customColumnID];
            var curIndex = 0;
            for (int i = 0; i < _customColumn.Keys.Count; i++)
            {
                if (((CustomColumnInfo)_customColumn[i]).Id == customColumnID)
                {
                    curIndex = i;
                    break;
                }
            }
            var newPos = curIndex - 1;
            _customColumn.Remove(customColumnID);
            _customColumn.Insert(newPos, customColumnID, colInfo);

            AfterUpdateCustomColumn(false);
        }

        /// <summary>
        /// Same search as MoveUp, then the column is reinserted one place later. For example, with
        /// A, B, C, moving A down gives index 0; after removal B, C remain and A is inserted at 1,
        /// giving B, A, C.
        /// </summary>
        public void MoveDown(string customColumnID)
        {
            var colInfo = (CustomColumnInfo)_customColumn[customColumnID];
            var curIndex = 0;
            for (int i = 0; i < _customColumn.Keys.Count; i++)
            {
                if (((CustomColumnInfo)_customColumn[i]).Id == customColumnID)
                {
                    curIndex = i;
                    break;
                }
            }
            // Moving the last column down gives Count + 1 after the removal, which Insert rejects;
            // the dialog never asks it.
            var newPos = curIndex + 1;
            _customColumn.Remove(customColumnID);
            _customColumn.Insert(newPos, customColumnID, colInfo);

            AfterUpdateCustomColumn(false);
        }

        /// <summary>
        /// Turns stored variable IDs into the readable form shown in the editor. For each variable
        /// it tries a technical strategy, then a financial column, then a free column, and replaces
        /// the ID text with its caption in square brackets. Variables that match none of these are
        /// left as they are.
        /// </summary>
        public string ConvertTechnicalIndicatorIDToCaption(string formula)
        {
            string result = formula;
            List<KeyValuePair<String, int>> variablesLocation = FormulaUtilities.ExtractVariablesLocation(result);

            // ExtractVariablesLocation lists the tokens from last to first, so each earlier token's
            // recorded offset still points at the same text after a later token grows or shrinks.
            for (int i = 0; i < variablesLocation.Count; i++)
            {
                KeyValuePair<String, int> currentVariableLocation = variablesLocation[i];
                var tmpVar = currentVariableLocation.Key;

                if (TechnicalStrategyService.Instance.GetTechnicalStrategy(tmpVar) != null)
                {
                    var tmpTechStrategy = TechnicalStrategyService.Instance.GetTechnicalStrategy(tmpVar);

                    string tmpCaption = tmpTechStrategy.Caption;
                    string intervalEnumName = tmpTechStrategy.StrategyInterval.CurrentName();

                    // For a strategy captioned "My RSI" with interval name N, this gives
                    // "My_RSI_N". ReplaceNonWordCharsWithUnderScore then turns any other non-word
                    // characters into underscores, and the result is inserted as "[My_RSI_N]".
                    string tmpCaptionAndInterval = string.Format("{0}_{1}",
                        tmpCaption.Trim().Replace(" ", "_"), intervalEnumName);

                    // this to make custom column compatable with other api backend
                    tmpCaptionAndInterval = Common.TextUtils.ReplaceNonWordCharsWithUnderScore(tmpCaptionAndInterval);

                    result = result.Remove(currentVariableLocation.Value, currentVariableLocation.Key.Length);
                    result = result.Insert(currentVariableLocation.Value, String.Format("[{0}]", tmpCaptionAndInterval));
                }
                else if (FinancialColumnService.Instance.GetFinancialColumn(tmpVar) != null)
                {
                    var financialColumnInfo = FinancialColumnService.Instance.GetFinancialColumn(tmpVar);
                    if (financialColumnInfo != null)
                    {
                        string tmpCaption = financialColumnInfo.Caption.Trim().Replace(" ", "_");
                        // this to make custom column compatable with other api backend
                        tmpCaption = Common.TextUtils.ReplaceNonWordCharsWithUnderScore(tmpCaption);

                        result = result.Remove(currentVariableLocation.Value, currentVariableLocation.Key.Length);
                        result = result.Insert(currentVariableLocation.Value, String.Format("[{0}]", tmpCaption));
                    }
                }
                else if (FreeColumnsService.Instance.GetFreeColumnInfo(tmpVar) != null)
                {
                    var freeColInfo = FreeColumnsService.Instance.GetFreeColumnInfo(tmpVar);
                    if (freeColInfo != null)
                    {
                        // Free columns build their readable caption through FreeColumnsService
                        // instead of the trim-and-underscore rule used for the other two kinds.
                        string friendlyCaption = FreeColumnsService.Instance.ConvertFreeColumnIDIntoFriendlyCaption(tmpVar);
                        result = result.Remove(currentVariableLocation.Value, currentVariableLocation.Key.Length);
                        result = result.Insert(currentVariableLocation.Value, String.Format("[{0}]", friendlyCaption));
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// Reverse of ConvertTechnicalIndicatorIDToCaption: it builds lowercase caption-to-ID
        /// lookups for server-side technical strategies and, when the account is authorized, for
        /// financial columns, and then replaces each matching token with its ID. Matching ignores
        /// case. A technical strategy wins over a financial column with the same caption, and both
        /// win over free columns. A null or empty formula is returned unchanged.
        /// </summary>
        public string ConvertTechnicalIndicatorCaptionToID(string formula)
        {
            if (String.IsNullOrEmpty(formula))
                return formula;

            string result = formula;
            Dictionary<string, string> techStrategySearchingCOllection = new Dictionary<string, string>();
            Dictionary<string, string> financialColSearchingCollection = new Dictionary<string, string>();

            List<TechnicalStrategyInfo> technicalStrategies = TechnicalStrategyService.Instance.GetAllTechnicalStrategies(TechnicalStrategyiesIncludedType.UsedInServerSide);

            if (technicalStrategies != null)
            {
                foreach (var curTechStrategy in technicalStrategies)
                {
                    string tmpCaption = curTechStrategy.Caption;
                    string intervalEnumName = curTechStrategy.StrategyInterval.CurrentName();

                    // Built with the same caption-and-interval rule as
                    // ConvertTechnicalIndicatorIDToCaption, so a caption produced there maps back
                    // to the same strategy here.
                    string tmpCaptionAndInterval = string.Format("{0}_{1}",
                        tmpCaption.Trim().Replace(" ", "_"), intervalEnumName);

                    // this to make custom column compatable with other api backend
                    tmpCaptionAndInterval = Common.TextUtils.ReplaceNonWordCharsWithUnderScore(tmpCaptionAndInterval);
                    tmpCaptionAndInterval = tmpCaptionAndInterval.ToLower();

                    // When two strategies give the same caption, the first one listed keeps it and
                    // later ones cannot be reached by caption.
                    if (!techStrategySearchingCOllection.ContainsKey(tmpCaptionAndInterval))
                        techStrategySearchingCOllection.Add(tmpCaptionAndInterval, curTechStrategy.Id);
                }
            }

            // Without this authorization, financial captions are not in the lookup, so they fall
            // through to the free-column lookup below.
            if (Common.AuthorizationService.Instance.IsAuthorized(FeatureType.CustomColumn))
            {
                List<FinancialColumnInfo> financialColumns = FinancialColumnService.Instance.GetAllFinancialColumns((
                    FinancialColumnsIncludedType.ShowFrequentTab | FinancialColumnsIncludedType.ShowRareTab));

                foreach (var curFinColumn in financialColumns)
                {
                    string tmpCaption = curFinColumn.Caption;
                    tmpCaption = tmpCaption.Trim().Replace(" ", "_");
                    // this to make custom column compatable with other api backend
                    tmpCaption = Common.TextUtils.ReplaceNonWordCharsWithUnderScore(tmpCaption);
                    tmpCaption = tmpCaption.ToLower();
                    if (!financialColSearchingCollection.ContainsKey(tmpCaption))
                        financialColSearchingCollection.Add(tmpCaption, curFinColumn.Id);
                }
            }

            KeyValuePair<String, int>[] Tokens = Common.StringSearchUtil.SearchTextForVariables(result, null);

            // Tokens are replaced from last to first so that the recorded offsets of earlier
            // tokens stay correct when a replacement changes the text length.
            for (int i = Tokens.Length - 1; i >= 0; i--)
            {
                var curToken = Tokens[i];
                string tmpVar = curToken.Key.ToLower();

                if (techStrategySearchingCOllection.ContainsKey(tmpVar))
                {
                    result = result.Remove(curToken.Value, tmpVar.Length);
                    result = result.Insert(curToken.Value, techStrategySearchingCOllection[tmpVar]);
                }
                else if (financialColSearchingCollection.ContainsKey(tmpVar))
                {
                    result = result.Remove(curToken.Value, tmpVar.Length);
                    result = result.Insert(curToken.Value, financialColSearchingCollection[tmpVar]);

                }
                else
                {
                    // A token that none of the three lookups recognizes stays in the formula
                    // unchanged.
                    var freeColumnID = FreeColumnsService.Instance.ConvertFreeColumnFriendlyCaptionIntoID(tmpVar);
                    if (freeColumnID != null)
                    {
                        result = result.Remove(curToken.Value, tmpVar.Length);
                        result = result.Insert(curToken.Value, freeColumnID);
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// Expands the formula before the syntax check. References to other custom columns are
        /// replaced by their stored formulas in parentheses, and then technical strategies and
        /// financial columns are replaced by their equations in parentheses. The parentheses keep
        /// precedence: if column C1 has the formula "A+B", then "C1 * 2" becomes "(A+B) * 2" and
        /// not "A+B * 2". The final check is done by FormulaUtilities.IsValidFormula.
        /// </summary>
        public bool IsValidFormula(string mathFormula)
        {
            string result = mathFormula;

            List<string> variables = FormulaUtilities.ExtractVariables(mathFormula);
            FormulaUtilities.ExtractSubIndicators(variables);

            foreach (var curVar in variables)
            {
                if (IsCustomColumn(curVar))
                {
                    string id = curVar;
                    result = result.Replace(curVar, String.Format("({0})", GetCustomColumnInfo(id).CustomColumnFormula));
                }
            }

            // Locations are taken again from the expanded text, so variables brought in by an
            // inlined custom column are also expanded. Offsets stay correct for the same reason as
            // in ConvertTechnicalIndicatorIDToCaption.
            List<KeyValuePair<String, int>> variablesLocation = FormulaUtilities.ExtractVariablesLocation(result);

            for (int i = 0; i < variablesLocation.Count; i++)
            {
                KeyValuePair<String, int> currentVariableLocation = variablesLocation[i];
                var tmpVar = currentVariableLocation.Key;

                if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(tmpVar))
                {
                    result = result.Remove(currentVariableLocation.Value, currentVariableLocation.Key.Length);
                    result = result.Insert(currentVariableLocation.Value, String.Format("({0})", TechnicalStrategyService.Instance.GetTechnicalStrategy(tmpVar).StrategyEquation));
                }
                else if (FinancialColumnService.Instance.IsFinancialColumn(tmpVar))
                {
                    result = result.Remove(currentVariableLocation.Value, currentVariableLocation.Key.Length);
                    result = result.Insert(currentVariableLocation.Value, String.Format("({0})", FinancialColumnService.Instance.GetFinancialColumn(tmpVar).Equation));
                }
            }

            return FormulaUtilities.IsValidFormula(result);
        }

        /// <summary>
        /// Returns true at the first token that is not a known available column but does have the
        /// server indicator format. Errors are logged and give false.
        /// </summary>
        public bool FormulaContainsTechnicalStrategyIndicator(string mathFormula)
        {
            try
            {
                List<string> variables = FormulaUtilities.ExtractVariables(mathFormula);
                bool technicalStrategiesFound = false;
                foreach (var curToken in variables)
                {
                    if (AvailableColumnsService.Instance.GetColumnInfo(curToken, true) == null && AvailableTechnicalIndicators.Instance.IsValidServerIndicatorFormat(curToken, false))
                    {
                        technicalStrategiesFound = true;
                        break;
                    }
                }

                return technicalStrategiesFound;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// True when any of the column's variables is a key in the incoming update batch, meaning
        /// its value has to be calculated again.
        /// </summary>
        public bool IsCustomColumnFieldsNeedUpdates(CustomColumnInfo customColumnInfo, Dictionary<string, FieldInfo> update)
        {
            foreach (string curVariableID in customColumnInfo.Variables)
            {
                if (update.ContainsKey(curVariableID))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Evaluates one custom column for one symbol and stores the result under key in the
        /// snapshot. Each variable becomes a parameter: a numeric value of a Double field is passed
        /// as a double, text that parses as a boolean as a bool, and anything else as a string. If
        /// a variable is missing, empty, NO_VALUE or PENDING, evaluation is skipped and the field
        /// is set to NO_VALUE. For example, A as a Double "10" and B as "true" give the parameters
        /// {A: 10.0, B: true}.
        /// </summary>
        public FieldInfo GetCustomColumnCalculatedField(string key, CustomColumnInfo customColumnInfo, ConcurrentDictionary<string, FieldInfo> fullSnapshot, string symbol)
        {
            Dictionary<string, Object> curCustomColumnEquationParameters = new Dictionary<string, object>();
            bool value = false;
            bool check = true;
            foreach (var curCol in customColumnInfo.Variables)
            {
                string variableValue = fullSnapshot.ContainsKey(curCol) ? fullSnapshot[curCol].OriginalValue : null;
                if (String.IsNullOrEmpty(variableValue) || variableValue == FieldInfo.NO_VALUE || variableValue == FieldInfo.PENDING)
                {
                    check = false;
                    break;
                }
                if (ConversionUtils.IsNumeric(variableValue) && fullSnapshot[curCol].Type == FieldType.Double)
                {
                    curCustomColumnEquationParameters.Add(curCol, fullSnapshot[curCol].DoubleValue);
                }
                else if (ConversionUtils.TryParseBoolean(variableValue, out value))
                {
                    curCustomColumnEquationParameters.Add(curCol, value);
                }
                else
                {
                    curCustomColumnEquationParameters.Add(curCol, variableValue);
                }
            }

            if (check)
            {
                try
                {
                    // Parameters are set on the column's own evaluator right before Evaluate, so
                    // the result depends on the values set in this call.
                    customColumnInfo.MathFormulaEval.Parameters = curCustomColumnEquationParameters;
                    object v = customColumnInfo.MathFormulaEval.Evaluate();
                    if (v != null)
                    {
                        if (fullSnapshot.ContainsKey(key))
                        {
                            FieldInfo curField = fullSnapshot[key];

                            // A result whose string form is numeric makes the field a Double
                            // field; any other result makes it a String field. The type is changed
                            // only when it differs from the field's current type.
                            if (ConversionUtils.IsNumeric(ConversionUtils.ToString(v)))
                            {
                                if (curField.Type != FieldType.Double)
                                    curField.UpdateValue(FieldType.Double, ConversionUtils.ToString(v), symbol);
                                else
                                    curField.UpdateValue(ConversionUtils.ToString(v), symbol);
                            }
                            else if (curField.Type == FieldType.String)
                                curField.UpdateValue(ConversionUtils.ToString(v), symbol);
                            else
                                curField.UpdateValue(FieldType.String, ConversionUtils.ToString(v), symbol);

                            return curField;
                        }
                        else
                        {
                            // If another entry is added under the same key in the meantime, TryAdd
                            // fails and the indexer returns whichever entry is stored.
                            fullSnapshot.TryAdd(key, Utils.GetFormattedField(key, ConversionUtils.ToString(v), symbol));

                            return fullSnapshot[key];
                        }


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
        /// Passes a generic column event on to the screens once for each custom column whose
        /// variables include that generic column's ID.
        /// </summary>
        public void HandleGenericColumnOperationFired(GenericColumnInfo genericColumnInfo, GenericColumnOperationType operationType)
        {
            foreach (CustomColumnInfo curCustomColumnInfo in this._customColumn.Values)
            {
                if (IsCustomColumnContainsSpecificGenericColumn(curCustomColumnInfo.Id, genericColumnInfo.Id))
                {
                    GenericColumnHandler.Instance.NotifyScreens_GenericColumnOperationFired(curCustomColumnInfo, operationType);
                }
            }
        }

        /// <summary>
        /// Checked again on each read: the shared secured file if it exists, else the IDE secured
        /// file, else null.
        /// </summary>
        private string SecuredDefaultFilePath
        {
            get
            {
                if (File.Exists(_sharedSecuredFilePath))
                    return _sharedSecuredFilePath;

                if (File.Exists(_ideSecuredPath))
                    return _ideSecuredPath;

                return null;
            }
        }

        /// <summary>
        /// Same rule for non-secured files: the shared file first, then the IDE file, else null.
        /// </summary>
        private string NonSecuredDefaultFilePath
        {
            get
            {
                if (File.Exists(_sharedFilePath))
                    return _sharedFilePath;

                if (File.Exists(_idePath))
                    return _idePath;

                return null;
            }
        }

        /// <summary>
        /// Reloads the whole collection from disk. Secured columns are read before non-secured
        /// ones, and only the first column seen with a given ID is kept, so a secured column wins
        /// over a non-secured one with the same ID. Errors are logged and can leave the collection
        /// partly filled.
        /// </summary>
        private void ReadCustomColumns()
        {
            try
            {
                this._customColumn.Clear();
                string securedFilePath = SecuredDefaultFilePath;
                string nonSecuredFilePath = NonSecuredDefaultFilePath;

                if (String.IsNullOrEmpty(securedFilePath) && String.IsNullOrEmpty(nonSecuredFilePath))
                    return;

                List<CustomColumnInfo> customColumnsInfos = new List<CustomColumnInfo>();
                FileInfo securedFileInfo = null;
                if (!String.IsNullOrEmpty(securedFilePath))
                {
                    securedFileInfo = new FileInfo(securedFilePath);
                    if (securedFileInfo.Exists)
                        customColumnsInfos.AddRange(GetSecuredCustomColumnsFromFile(securedFileInfo));
                }

                FileInfo nonSecuredFileInfo = null;
                if (!String.IsNullOrEmpty(nonSecuredFilePath))
                {
                    nonSecuredFileInfo = new FileInfo(nonSecuredFilePath);
                    if (nonSecuredFileInfo.Exists)
                        customColumnsInfos.AddRange(GetNonSecuredCustomColumnsFromFile(nonSecuredFileInfo));
                }

                foreach (var curCustomColumnInfo in customColumnsInfos)
                {
                    if (!this._customColumn.Contains(curCustomColumnInfo.Id))
                        this._customColumn.Add(curCustomColumnInfo.Id, curCustomColumnInfo);
                }

                // A non-secured file with the older extension is saved again right away, so the
                // collection moves to the shared JSON file and later reads find that file first.
                if (nonSecuredFileInfo != null && nonSecuredFileInfo.Exists && nonSecuredFileInfo.Extension.Equals(FilesPaths.LIVE_CUSTOMCOLUMN_EXTENSION))
                {
                    // convert to json
                    WriteCustomColumns();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Content that IsValidEncryptedFile rejects gives an empty list. Otherwise the returned
        /// content is cut to start at the first "[" for the JSON format or at the first "&lt;" for
        /// XML, dropping anything before it. If that character is missing, Substring throws, the
        /// error is logged and the result is an empty list.
        /// </summary>
        private List<CustomColumnInfo> GetSecuredCustomColumnsFromFile(FileInfo securedFileInfo)
        {
            this.IsSecured = true;
            try
            {
                string fileContent = File.ReadAllText(securedFileInfo.FullName);
                if (!TickerChartFilesService.IsValidEncryptedFile(fileContent, out fileContent))
                    return new List<CustomColumnInfo>();

                if (securedFileInfo.Extension.Equals(FilesPaths.LIVE_JSON_SECURED_CUSTOMCOLUMN_EXTENSION))
                {
                    fileContent = fileContent.Substring(fileContent.IndexOf("["));
                    return GetCustomColumnsFromJsonContent(fileContent, true);
                }
                else
                {
                    fileContent = fileContent.Substring(fileContent.IndexOf("<"));
                    return GetCustomColumnsFromXmlContent(fileContent, true);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return new List<CustomColumnInfo>();
        }

        /// <summary>
        /// The format is chosen by exact extension: the JSON non-secured extension means JSON, and
        /// any other extension is read as XML. Read or parse errors give an empty list.
        /// </summary>
        private List<CustomColumnInfo> GetNonSecuredCustomColumnsFromFile(FileInfo nonSecuredFileInfo)
        {
            try
            {
                string fileContent = File.ReadAllText(nonSecuredFileInfo.FullName);
                if (nonSecuredFileInfo.Extension.Equals(FilesPaths.LIVE_JSON_CUSTOMCOLUMN_EXTENSION))
                {
                    return GetCustomColumnsFromJsonContent(fileContent, false);
                }
                else
                {
                    return GetCustomColumnsFromXmlContent(fileContent, false);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return new List<CustomColumnInfo>();
        }

        /// <summary>
        /// Deserializes a JSON array of columns and stamps each one with isSecured, because that
        /// flag comes from the file it was read from and not from the JSON. Empty content or a
        /// parse error gives an empty list.
        /// </summary>
        private List<CustomColumnInfo> GetCustomColumnsFromJsonContent(string fileContent, bool isSecured)
        {
            try
            {
                if (String.IsNullOrEmpty(fileContent))
                    return new List<CustomColumnInfo>();

                List<CustomColumnInfo> tempCustomColumns = JToken.Parse(fileContent).ToObject<List<CustomColumnInfo>>();
                foreach (var tmp in tempCustomColumns)
                    tmp.IsSecure = isSecured;

                return tempCustomColumns;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return new List<CustomColumnInfo>();
        }

        /// <summary>
        /// Reads the older XML format as a stream. Each "id" element starts a new column, and the
        /// name, confColorID, ccFormula and ccOriginalFormula elements that follow fill in the
        /// latest one. Elements that come before the first id are ignored. XmlResolver is null, so
        /// external resources named in the XML are not fetched. A parse error discards everything
        /// read so far and returns an empty list.
        /// </summary>
        public List<CustomColumnInfo> GetCustomColumnsFromXmlContent(string fileContent, bool isSecure)
        {
            try
            {
                if (string.IsNullOrEmpty(fileContent))
                    return new List<CustomColumnInfo>();

                CustomColumnInfo currentFormula = null;
                List<CustomColumnInfo> result = new List<CustomColumnInfo>();

                using (System.Xml.XmlTextReader Reader = new System.Xml.XmlTextReader(new StringReader(fileContent)))
                {
                    Reader.XmlResolver = null;
                    while (Reader.Read())
                    {
                        if (Reader.IsStartElement())
                        {
                            switch (Reader.Name)
                            {
                                case "id":
                                    {
                                        var id = Reader.ReadString();
                                        if (!id.StartsWith("#"))
                                            id = String.Format("{0}#{1}", CUSTOM_COLUMN_NEW_MODE_ID, id);

                                        currentFormula = new CustomColumnInfo();
                                        currentFormula.Id = id;
                                        currentFormula.IsSecure = isSecure;
                                        result.Add(currentFormula);

                                        break;
                                    }
                                case "name":
                                    {
                                        if (currentFormula != null)
                                            currentFormula.Caption = Reader.ReadString();
                                        break;
                                    }
                                case "confColorID":
                                    {
                                        if (currentFormula != null)
                                            currentFormula.ConditionalFormatId = Reader.ReadString();
                                        break;
                                    }
                                case "ccFormula":
                                    {
                                        if (currentFormula != null)
                                        {
                                            var customColumnBody = Reader.ReadString();

                                            customColumnBody = CodeFormatter.rgxNote.Replace(customColumnBody, "");
                                            // Like CanSave, this strips notes and formats the
                                            // formula, so columns loaded from XML are stored in
                                            // the same form as ones saved from the editor.
                                            currentFormula.CustomColumnFormula = FormulaUtilities.FormatFormula(customColumnBody, false);
                                        }
                                        break;
                                    }
                                case "ccOriginalFormula":
                                    {
                                        if (currentFormula != null)
                                            currentFormula.CustomColumnOriginalFormula = Reader.ReadString();
                                        break;
                                    }
                            }
                        }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return new List<CustomColumnInfo>();
        }

        /// <summary>
        /// Overwrites the shared JSON file with the non-secured columns only, in stored order.
        /// Secured columns are never written back. A write error is logged, and the in-memory
        /// change stays even though the file was not updated.
        /// </summary>
        private void WriteCustomColumns()
        {
            try
            {
                List<CustomColumnInfo> customColumnInfos = new List<CustomColumnInfo>();
                System.IO.FileInfo f = new FileInfo(_sharedFilePath);
                if (!System.IO.Directory.Exists(f.DirectoryName))
                {
                    System.IO.Directory.CreateDirectory(f.DirectoryName);
                }

                foreach (CustomColumnInfo curCustomCoulmn in _customColumn.Values)
                {
                    if (!curCustomCoulmn.IsSecure)
                        customColumnInfos.Add(curCustomCoulmn);
                }

                var customColumnsToken = JToken.FromObject(customColumnInfos);
                FileUtils.WriteAllTextAndBlockTillFinished(_sharedFilePath, customColumnsToken.ToString());
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Returns null for a missing file, a cancelled dialog or an error. Only the JSON
        /// single-column extension is treated as JSON; any other extension is given to the dialog
        /// as XML. The imported column is returned and not added to the collection here, so the
        /// caller has to save it, for example through AddCustomColumn.
        /// </summary>
        public CustomColumnInfo ImportCustomColumn(System.Windows.Forms.IWin32Window parent, String filePath)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(filePath);
                if (!fileInfo.Exists)
                    return null;

                string fileContent = File.ReadAllText(filePath);
                ImportCustomColumnDialog importCustomColumnDialog = new ImportCustomColumnDialog();

                importCustomColumnDialog.FileContent = fileContent;
                importCustomColumnDialog.FileExtension = fileInfo.Extension.Equals(FilesPaths.LIVE_JSON_SINGLE_CUSTOM_COLUMN_EXTENSION) ? Services.ImportExport.FileExtension.Json : Services.ImportExport.FileExtension.Xml;

                if (importCustomColumnDialog.ShowDialog(parent) == System.Windows.Forms.DialogResult.OK)
                {
                    CustomColumn_CodeEditorService.Instance.ClearCachedFields();
                    return importCustomColumnDialog.ImportedCustomColumn;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Remaps IDs inside an imported column using newIds, mapping each old ID to its new one. A
        /// non-empty conditional format ID must be a key in newIds, or the indexer throws. An old
        /// ID is replaced in both formula texts only when it occurs in the original formula. For
        /// example, with {"#a": "#b"}, "#a+1" becomes "#b+1". Only the given object changes;
        /// nothing is written to the file.
        /// </summary>
        public void UpdateCustomColumn(CustomColumnInfo curCustomColumn, Dictionary<string, string> newIds)
        {
            if (!String.IsNullOrEmpty(curCustomColumn.ConditionalFormatId))
                curCustomColumn.ConditionalFormatId = newIds[curCustomColumn.ConditionalFormatId];

            foreach (var curChangedID in newIds.Keys)
            {
                if (curCustomColumn.CustomColumnOriginalFormula.Contains(curChangedID))
                {
                    curCustomColumn.CustomColumnFormula = curCustomColumn.CustomColumnFormula.Replace(curChangedID, newIds[curChangedID]);
                    curCustomColumn.CustomColumnOriginalFormula = curCustomColumn.CustomColumnOriginalFormula.Replace(curChangedID, newIds[curChangedID]);
                }
            }
        }

        /// <summary>
        /// Serialization and the file format are handled entirely by ImportExportHandler.
        /// </summary>
        public void ExportCustomColumn(CustomColumnInfo curCustomColumn, string destinationFilePath)
        {
            ImportExportHandler.ExportCustomColumn(curCustomColumn, destinationFilePath);
        }
    }
}
