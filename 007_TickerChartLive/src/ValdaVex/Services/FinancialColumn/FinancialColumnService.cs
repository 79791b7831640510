/*
 * Keeps one shared, ordered set of financial columns and evaluates them against live quote
 * snapshots. A financial column is a named equation over quote indicators. Init must run first: it
 * resets the state, resolves the workspace paths for the current JSON files and the older files,
 * and loads columns from the secured and non-secured files. InitDefaultFinancialColumns then adds
 * the built-in columns from embedded JSON. Each add, save, delete or move goes through
 * AfterUpdateFinancialColumn, which rewrites the non-secured JSON file and clears the financial
 * column code editor cache. GetFinancialColumnCalculatedField evaluates a column's equation with
 * values from a symbol's snapshot and stores the result back into that snapshot.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.TickerChartFiles;
using TickerChartLive.Services.NameValidator;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Views.Controls.FinancialColumn;
using TickerChartLive.Views.Dialogs.FinancialColumn;
using TickerChartLive.Views.Screens.MarketWatch;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.FinancialColumn
{
    /// <summary>
    /// Name checks run through NameValidatorService, with which the single instance registers
    /// itself when it is first created.
    /// </summary>
    public class FinancialColumnService : INameValidator
    {
        // Streamer topics of the indicator values that the financial columns are calculated from start with this.
        public const string FinancialColumnTopicMode = "root.QUOTES.";

        /// <summary>
        /// The list reference cannot be replaced, but its contents can still change.
        /// </summary>
        public static readonly List<string> DetailedQuoteDefaultFinancialIndicators = new List<string>();
        public static readonly List<string> CompanyFinancialOverviewDefaultFinancialIndicators = new List<string>();

        #region Singlton
        /// <summary>
        /// Created lazily on the first read of Instance, and kept for the life of the process.
        /// </summary>
        private static FinancialColumnService instance = null;
        public static FinancialColumnService Instance
        {
            get
            {
                if (instance == null)
                    instance = new FinancialColumnService();

                return instance;
            }
        }

        private FinancialColumnService()
        {
            // Registration happens in the private constructor, so it runs once per process.
            NameValidatorService.Instance.RegisterServiceWithUniqueNameGlobally(this);
        }
        #endregion

        #region Fields
        /// <summary>
        /// Ids of the non-hidden default columns. IsDefaultFinancialColumn and IsAuthorized check
        /// against this list, and Init and InitDefaultFinancialColumns each replace it with a new
        /// empty list.
        /// </summary>
        private List<String> predifiendFinancialColumnsList;
        /// <summary>
        /// Maps column id to FinancialColumnInfo. Insertion order is the display order: MoveUp and
        /// MoveDown change it, and WriteFinancialColumns writes columns in this order.
        /// </summary>
        private OrderedDictionary financialColumns;
        /// <summary>
        /// The two JSON paths are preferred when reading, and only the default JSON path is ever
        /// written. The two older paths are read only when the matching JSON file does not exist.
        /// </summary>
        private string financialColumnDefaultFilePath;
        private string financialColumnSecuredFilePath;
        private string OldFinancialColumnDefaultFilePath;
        private string OldFinancialColumnSecuredFilePath;
        #endregion

        #region Properties
        /// <summary>
        /// Open-file filter that accepts both the older single-column extension and the JSON
        /// single-column extension.
        /// </summary>
        public string FinancialColumnImportFileExtentionFilter
        {
            get
            {
                return String.Format("Financial column files(*{0}; *" + Common.FilesPaths.LIVE_JSON_SINGLE_FINANCIAL_COLUMNS_EXTENSION + ";)", Common.FilesPaths.LIVE_SINGLE_FINANCIAL_COLUMNS_EXTENSION, Common.FilesPaths.LIVE_JSON_SINGLE_FINANCIAL_COLUMNS_EXTENSION);
            }
        }
        /// <summary>
        /// Export offers only the JSON single-column extension.
        /// </summary>
        public string FinancialColumnExportFileExtentionFilter
        {
            get
            {
                return String.Format("Financial column files(*{0};)", Common.FilesPaths.LIVE_JSON_SINGLE_FINANCIAL_COLUMNS_EXTENSION);
            }
        }
        /// <summary>
        /// Reset to false by Init, and set to true each time a secured file is read, even if that
        /// file then fails validation.
        /// </summary>
        public bool IsSecured { get; set; }
        #endregion

        #region Initializations
        /// <summary>
        /// Run this before any other member, because financialColumns and the file paths are
        /// created here. Exceptions are logged, and the state is left as far as the steps got.
        /// </summary>
        public void Init()
        {
            try
            {
                IsSecured = false;
                predifiendFinancialColumnsList = new List<String>();
                financialColumns = new OrderedDictionary();

                financialColumnDefaultFilePath = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_JSON_FINANCIAL_COLUMNS_DEFAULT);
                financialColumnSecuredFilePath = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_JSON_FINANCIAL_COLUMNS_SECURED);
                OldFinancialColumnDefaultFilePath = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_FINANCIAL_COLUMNS_DEFAULT);
                OldFinancialColumnSecuredFilePath = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_FINANCIAL_COLUMNS_SECURED);

                // Creates the folder of the older default path. WriteFinancialColumns separately
                // creates the folder of the JSON default path before writing.
                FileInfo dataDirectory = new FileInfo(OldFinancialColumnDefaultFilePath);
                if (!dataDirectory.Directory.Exists)
                    Directory.CreateDirectory(dataDirectory.Directory.FullName);

                // Must come after the paths above are set, because ReadFinancialColumns and its
                // path properties read them.
                ReadFinancialColumns();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Needs Init first, because it adds to financialColumns. It starts a new predefined list
        /// but keeps the default entries already in financialColumns. An id that is already present
        /// is replaced through SaveFinancialColumn, and the file is rewritten only when that entry
        /// is new or has changed.
        /// </summary>
        public void InitDefaultFinancialColumns()
        {
            predifiendFinancialColumnsList = new List<String>();
            // Each entry's ID, Description, Equation and IsHidden become the column's Id, Caption,
            // Equation and IsHidden, and every entry is marked IsDefault.
            DefaultFinacialColumnDataInfo[] results = JsonConvert.DeserializeObject<DefaultFinacialColumnDataInfo[]>(DefaultFinancialColumnsData.DefaultFinancialColumnsDataJson);
            for (int i = 0; i < results.Length; i++)
            {
                DefaultFinacialColumnDataInfo defaultFinacialColumn = results[i];
                FinancialColumnInfo financialColumnInfo = new FinancialColumnInfo();
                financialColumnInfo.Id = defaultFinacialColumn.ID;
                financialColumnInfo.Caption = defaultFinacialColumn.Description;
                financialColumnInfo.Equation = defaultFinacialColumn.Equation;
                financialColumnInfo.IsHidden = defaultFinacialColumn.IsHidden;
                financialColumnInfo.IsDefault = true;
                AddDefaultFinancialColumn(financialColumnInfo);
            }
        }

        /// <summary>
        /// A hidden default column is still stored, but it is left out of the predefined list.
        /// IsDefaultFinancialColumn and IsAuthorized therefore return false for it, and
        /// GetAllFinancialColumns skips it.
        /// </summary>
        private void AddDefaultFinancialColumn(FinancialColumnInfo financialColumn)
        {
            if (!financialColumn.IsHidden)
                predifiendFinancialColumnsList.Add(financialColumn.Id);

            bool isNew = false;
            bool isUpdated = false;
            // The new and updated flags are not used here. Default columns are also left out of
            // the written file, so a rewrite triggered from here only rewrites the user columns.
            SaveFinancialColumn(financialColumn.Id, financialColumn, ref isNew, ref isUpdated);
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Keeps generating until the id is not already a key. Replacing hyphens leaves only
        /// letters, digits and underscores, for example "Live_FCI_" followed by 32 hex digits split
        /// by four underscores.
        /// </summary>
        public string GetNewID()
        {
            string newId;
            do
            {
                string financialColumnPrefix = "Live_FCI_";
                Guid newGuid = Guid.NewGuid();
                newId = financialColumnPrefix + newGuid.ToString().Replace("-", "_");
            } while (financialColumns.Contains(newId));

            return newId;
        }

        /// <summary>
        /// Suffixes are always added to the original name, not to the last proposal. For example,
        /// if "PE" and "PE_1" are taken, the loop returns "PE_2".
        /// </summary>
        public string InsureUniqueName(string originalName, string financialColumnId = "-1")
        {
            int newNameIndex = 0;
            string proposedName = originalName;
            string whereItIsUsedIn;//we don't need that here
            while (NameValidatorService.Instance.IsNameUsed(this, financialColumnId, proposedName, out whereItIsUsedIn))
                proposedName = String.Format("{0}_{1}", originalName, ++newNameIndex);
            return proposedName;
        }

        /// <summary>
        /// Returns true for an empty set, and false at the first id that IsAuthorized rejects.
        /// </summary>
        public bool IsFinancialColumnsAuthorized(HashSet<String> usedFinancialColumns)
        {
            foreach (string usedFinancialColumn in usedFinancialColumns)
                if (!IsAuthorized(usedFinancialColumn))
                    return false;
            return true;
        }

        public bool IsFinancialColumn(string columnID)
        {
            return financialColumns.Contains(columnID);
        }

        /// <summary>
        /// An existing entry is replaced only when its ConversionUtils.ToString form differs from
        /// the new value's. An identical value returns early, with no file write and no cache
        /// clear.
        /// </summary>
        public void AddFinancialColumn(string ID, FinancialColumnInfo curFinancialColumn, out bool isNew)
        {
            isNew = false;
            if (financialColumns.Contains(ID))
            {
                if (String.Equals(Common.ConversionUtils.ToString(curFinancialColumn), Common.ConversionUtils.ToString(financialColumns[ID])))
                    return;
                financialColumns[ID] = curFinancialColumn;
            }
            else
            {
                isNew = true;
                financialColumns.Add(ID, curFinancialColumn);
            }
            AfterUpdateFinancialColumn();
        }

        /// <summary>
        /// The file is rewritten and the cache cleared even when the id was not present.
        /// </summary>
        public void DeleteFinancialColumn(string financialColumnId)
        {
            try
            {
                if (financialColumns.Contains(financialColumnId))
                    financialColumns.Remove(financialColumnId);
                AfterUpdateFinancialColumn();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Writes to disk first, then clears the financial column code editor's cached fields so
        /// that later lookups see the changed set.
        /// </summary>
        private void AfterUpdateFinancialColumn()
        {
            WriteFinancialColumns();
            FinancialColumn_CodeEditorService.Instance.ClearCachedFields();
        }

        /// <summary>
        /// Returns null when the id is absent or when the lookup throws.
        /// </summary>
        public FinancialColumnInfo GetFinancialColumn(string financialColumnId)
        {
            try
            {
                if (financialColumns.Contains(financialColumnId))
                    return (FinancialColumnInfo)financialColumns[financialColumnId];
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// A column is returned only if it is not hidden and both its secure state and its default
        /// state are included in the flags. For example, SecuredFinancialColumns |
        /// DefaultFinancialColumns returns only columns that are both secure and default. Returns
        /// null if an exception is logged.
        /// </summary>
        public List<FinancialColumnInfo> GetAllFinancialColumns(FinancialColumnsIncludedType inculdedTypes)
        {
            try
            {
                bool includeSecured = inculdedTypes.HasFlag(FinancialColumnsIncludedType.SecuredFinancialColumns);
                bool includeNonSecured = inculdedTypes.HasFlag(FinancialColumnsIncludedType.NonSecuredFinancialColumns);
                bool includeDefault = inculdedTypes.HasFlag(FinancialColumnsIncludedType.DefaultFinancialColumns);
                bool includeNonDefault = inculdedTypes.HasFlag(FinancialColumnsIncludedType.NonDefaultFinancialColumns);

                List<FinancialColumnInfo> columnsList = new List<FinancialColumnInfo>();
                foreach (FinancialColumnInfo column in financialColumns.Values)
                    if (!column.IsHidden)
                        if (!column.IsSecure || includeSecured)
                            if (column.IsSecure || includeNonSecured)
                                if (!column.IsDefault || includeDefault)
                                    if (column.IsDefault || includeNonDefault)
                                        columnsList.Add(column);
                return columnsList;

            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Compares captions without regard to case and skips the column that has the same id, so
        /// renaming a column to its own name is not a clash. Hidden, default and secure columns are
        /// all checked.
        /// </summary>
        public bool IsNameIsUsed(string id, string columnName)
        {
            foreach (FinancialColumnInfo column in financialColumns.Values)
                if (column.Caption.Equals(columnName, StringComparison.OrdinalIgnoreCase) && column.Id != id)
                    return true;
            return false;
        }

        /// <summary>
        /// The first text has a {0} slot for the caller to fill with where the name is used. The
        /// second has none.
        /// </summary>
        public string GetNameIsUsedErrorMessage(bool includeWhereItIsUsedIn)
        {
            if (includeWhereItIsUsedIn)
                return TcTextTranslation.ArabizingFormText("The specified financial column name is already used for another financial column (including other users'), please specify another name:\nWhere it is used:\n{0}", 96);
            else
                return TcTextTranslation.ArabizingFormText("The specified financial column name is already used for another financial column (including other users'), please specify another name.", 4);
        }

        /// <summary>
        /// Each flag stays false unless its check completes. The filter and custom column services
        /// are queried only when their feature is authorized, because &amp;&amp; stops at the first
        /// false.
        /// </summary>
        public void IsFinancialColumnUsed(string id, out bool isUsedInMarketWatch, out bool isUsedInFilter, out bool isUsedInCustomColumns)
        {
            isUsedInMarketWatch = false;
            isUsedInFilter = false;
            isUsedInCustomColumns = false;

            try
            {
                isUsedInMarketWatch = MarketWatchScreen.IsUsedInMarketWatch(id);
                isUsedInFilter = Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.MarketStatisticsCustomFilter) && MarketWatchFilterService.Instance.IsColumnUsedInFilters(id);
                isUsedInCustomColumns = Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.Compare364s) && CustomColumnService.Instance.IsCustomColumnsContainSpecificField(id);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #region Default Column
        /// <summary>
        /// Only non-hidden default ids are in the list, so a hidden default column returns false
        /// here.
        /// </summary>
        public bool IsDefaultFinancialColumn(string columnKey)
        {
            return predifiendFinancialColumnsList.Contains(columnKey);
        }
        #endregion

        /// <summary>
        /// True as soon as any indicator the equation uses is a key in update. This lets callers
        /// skip recalculating columns whose inputs did not change.
        /// </summary>
        public bool IsFinancialColumnFieldsNeedUpdates(FinancialColumnInfo financialColumn, Dictionary<string, FieldInfo> update)
        {
            foreach (string equationUniqueIndicator in financialColumn.EquationUniqueIndicators)
                if (update.ContainsKey(equationUniqueIndicator))
                    return true;
            return false;
        }

        /// <summary>
        /// Only ids in the predefined default list are authorized. Every user column returns false
        /// here.
        /// </summary>
        public bool IsAuthorized(string financialColumnID)
        {
            if (IsDefaultFinancialColumn(financialColumnID))
                return true;
            return false;
        }

        /// <summary>
        /// Returns the service's own list, not a copy, so changes made by a caller change
        /// IsDefaultFinancialColumn results.
        /// </summary>
        public List<string> GetPredifinedFinancialColumns()
        {
            return predifiendFinancialColumnsList;
        }

        /// <summary>
        /// A missing column, a secure column or an exception each gives an empty list, never null.
        /// </summary>
        public List<string> GetIndicatorsForChart(string colKey)
        {
            try
            {
                FinancialColumnInfo financialColumn = GetFinancialColumn(colKey);
                if (financialColumn == null)
                    return new List<string>();
                if (financialColumn.IsSecure)
                    return new List<string>();
                return FormulaUtilities.ExtractIndicatorsInChartFormat(financialColumn.EquationUniqueIndicators);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return new List<string>();
        }

        /// <summary>
        /// Builds one parameter per indicator from the snapshot, evaluates the equation and writes
        /// the result into the snapshot under key. A numeric result is stored as a Double field and
        /// any other result as a String field. The method returns that field, or a "#N/A" String
        /// field when an input is missing or evaluation fails.
        /// </summary>
        public FieldInfo GetFinancialColumnCalculatedField(string key, FinancialColumnInfo financialColumn, System.Collections.Concurrent.ConcurrentDictionary<string, FieldInfo> fullSnapshot, string symbol)
        {
            bool boolValue = false;
            var parameters = new Dictionary<string, object>();

            bool allIndicatorsAreReady = true;
            foreach (var indicator in financialColumn.EquationUniqueIndicators)
            {
                string fieldValue = null;
                if (fullSnapshot.ContainsKey(indicator))
                    fieldValue = fullSnapshot[indicator].OriginalValue;
                // A missing, empty, "0" or "0.0" value stops the loop and leads to "#N/A". An
                // indicator whose true value is zero is treated the same way.
                if (string.IsNullOrEmpty(fieldValue) || fieldValue == "0.0" || fieldValue == "0")
                {
                    allIndicatorsAreReady = false;
                    break;
                }

                // This read cannot miss: a non-empty fieldValue is only obtained when the key
                // exists.
                FieldInfo fieldInfo = fullSnapshot[indicator];
                // Each parameter gets a type. A numeric value on a Double field passes
                // DoubleValue. Otherwise a text that parses as a boolean passes a bool, and
                // anything else passes FormattedValue. For example, A="12.5" of type Double gives
                // 12.5, and B="true" gives true.
                if (Common.ConversionUtils.IsNumeric(fieldValue) && fieldInfo.Type == FieldType.Double)
                {
                    parameters.Add(indicator, fieldInfo.DoubleValue);
                }
                else if (Common.ConversionUtils.TryParseBoolean(fieldValue, out boolValue))
                {
                    parameters.Add(indicator, boolValue);
                }
                else
                {
                    parameters.Add(indicator, fieldInfo.FormattedValue);
                }
            }

            if (allIndicatorsAreReady)
            {
                try
                {
                    // The parameters are set on the column's own evaluator object just before
                    // Evaluate reads them.
                    financialColumn.EquationInfo.MathFormulaEval.Parameters = parameters;
                    object evaluatedVal = financialColumn.EquationInfo.MathFormulaEval.Evaluate();
                    if (evaluatedVal != null)
                    {
                        if (fullSnapshot.ContainsKey(key))
                        {
                            var fInfo = fullSnapshot[key];
                            // The stored type follows the result. For example, 3.5 evaluated into
                            // an existing String field switches that field to Double with "3.5". A
                            // non-numeric result switches a Double field to String.
                            if (Common.ConversionUtils.IsNumeric(Common.ConversionUtils.ToString(evaluatedVal)))
                            {
                                if (fInfo.Type != FieldType.Double)
                                    fInfo.UpdateValue(FieldType.Double, Common.ConversionUtils.ToString(evaluatedVal), symbol);
                                else
                                    fInfo.UpdateValue(Common.ConversionUtils.ToString(evaluatedVal), symbol);

                            }
                            else if (fInfo.Type == FieldType.String)
                            {
                                fInfo.UpdateValue(Common.ConversionUtils.ToString(evaluatedVal), symbol);
                            }
                            else
                                fInfo.UpdateValue(FieldType.String, Common.ConversionUtils.ToString(evaluatedVal), symbol);

                            return fullSnapshot[key];
                        }
                        else
                        {
                            // With no entry for key, a new field built by Utils.GetFormattedField
                            // is added and then read back, so the snapshot's copy is the one
                            // returned.
                            fullSnapshot.TryAdd(key, TickerChartLive.Services.DataStreaming.Utils.GetFormattedField(key, Common.ConversionUtils.ToString(evaluatedVal), symbol));
                            return fullSnapshot[key];
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // This fallback is also reached when the result is null. An existing entry is set to
            // "#N/A" in place; otherwise a new "#N/A" entry is added.
            FieldInfo existingField;
            if (fullSnapshot.TryGetValue(key, out existingField))
            {
                existingField.UpdateValue(FieldType.String, "#N/A", symbol);
                return existingField;
            }
            fullSnapshot.TryAdd(key, new FieldInfo(FieldType.String, key, "#N/A"));
            return fullSnapshot[key];
        }
        #endregion

        #region Financial Column Updates
        /// <summary>
        /// isNew is set when the id is absent. isUpdated is set only when the caption, equation or
        /// conditional format id differs. The new object replaces the stored one in either case,
        /// but the file is rewritten and the cache cleared only for a new or updated column.
        /// </summary>
        public void SaveFinancialColumn(string financialColumnId, FinancialColumnInfo financialColumn, ref bool isNew, ref bool isUpdated)
        {
            try
            {
                isNew = false;
                isUpdated = false;
                if (!financialColumns.Contains(financialColumnId))
                {

                    financialColumns.Add(financialColumnId, financialColumn);
                    isNew = true;
                }
                else
                {
                    FinancialColumnInfo oldFinancialColumn = (FinancialColumnInfo)financialColumns[financialColumnId];
                    if (!FormulaUtilities.AreEqual(oldFinancialColumn.Caption, financialColumn.Caption) ||
                        !FormulaUtilities.AreEqual(oldFinancialColumn.Equation, financialColumn.Equation) ||
                        !FormulaUtilities.AreEqual(oldFinancialColumn.ConditionalFormatId, financialColumn.ConditionalFormatId))
                        isUpdated = true;

                    financialColumns[financialColumnId] = financialColumn;
                }

                if (isNew || isUpdated)
                    AfterUpdateFinancialColumn();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Validation runs in this order: name not empty, name valid, name not already used,
        /// formula not empty, and converted formula valid. Each failure shows an error over the
        /// control and returns false. Caption has already been assigned from the text box by then.
        /// </summary>
        public bool SaveFinancialColumn(FinancialColumnInfo newFinancialColumn, NewFinancialColumnControl newFinancialColumnControl, ref bool isNew, ref bool isUpdated)
        {
            try
            {
                newFinancialColumn.Caption = newFinancialColumnControl.txtFinancialColumnName.Text.Trim();
                if (String.IsNullOrEmpty(newFinancialColumn.Caption))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Validation Error", 0), "", TcTextTranslation.ArabizingFormText("Please type a financial column name.", 13)), newFinancialColumnControl, false);
                    return false;
                }

                string validNameStatus;
                if (!NameValidatorService.Instance.IsValidName(newFinancialColumn.Caption, out validNameStatus))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Validation Error", 0), "", validNameStatus), newFinancialColumnControl, false);
                    return false;
                }
                string whereItIsUsedIn;
                // The column's own Id is passed so that keeping its current name is not reported
                // as a clash. The message shown is the text returned through whereItIsUsedIn.
                if (NameValidatorService.Instance.IsNameUsed(this, newFinancialColumn.Id, newFinancialColumn.Caption, out whereItIsUsedIn))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Validation Error", 0), "", whereItIsUsedIn), newFinancialColumnControl, false);
                    return false;
                }

                if (String.IsNullOrEmpty(newFinancialColumnControl.pnlMain.FormulaText.Trim()))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Validation Error", 0), "", TcTextTranslation.ArabizingFormText("Please type a financial column formula.", 15)), newFinancialColumnControl, false);
                    return false;
                }

                // OriginalFormula keeps the user's text, and Equation holds the server format that
                // is validated and evaluated. Both have runs of spaces collapsed to one.
                newFinancialColumn.OriginalFormula = Common.ConversionUtils.MultipleSpacesToSingleSpace(newFinancialColumnControl.pnlMain.FormulaText);
                newFinancialColumn.Equation = Common.ConversionUtils.MultipleSpacesToSingleSpace(FormulaUtilities.ConvertFormulaToServerFormat(newFinancialColumnControl.pnlMain.FormulaText));
                if (!FormulaUtilities.IsValidFormula(newFinancialColumn.Equation))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Validation Error", 0), "", TcTextTranslation.ArabizingFormText("Invalid Equation.", 14)), newFinancialColumnControl, false);
                    return false;
                }

                // When the box is unchecked, ConditionalFormatId keeps whatever value the object
                // already had.
                if (newFinancialColumnControl.chkAddConditionalFormat.Checked)
                    newFinancialColumn.ConditionalFormatId = ((Common.ExtendedComboBoxItem)newFinancialColumnControl.cbxConditionalFormat.SelectedItem).ItemValue;

                SaveFinancialColumn(newFinancialColumn.Id, newFinancialColumn, ref isNew, ref isUpdated);

                // This also clears the custom column editor cache, on top of the financial column
                // cache already cleared by AfterUpdateFinancialColumn.
                if (isNew | isUpdated)
                    CustomColumn_CodeEditorService.Instance.ClearCachedFields();

                return true;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return false;
        }

        /// <summary>
        /// Precondition: the id is present and is not first. The scan finds the position by
        /// comparing each value's Id with the key, and index stays 0 if nothing matches. For
        /// example, [A,B,C] with MoveUp(C) finds 2, removes C and inserts it at 1, giving [A,C,B].
        /// </summary>
        public void MoveUp(string financialColumnId)
        {
            FinancialColumnInfo financialColumn = (FinancialColumnInfo)financialColumns[financialColumnId];
            int index = 0;
            for (int i = 0; i < financialColumns.Keys.Count; i++)
            {
                if (((FinancialColumnInfo)financialColumns[i]).Id == financialColumnId)
                {
                    index = i;
                    break;
                }
            }

            int new_index = index - 1;
            financialColumns.Remove(financialColumnId);
            financialColumns.Insert(new_index, financialColumnId, financialColumn);
            AfterUpdateFinancialColumn();
        }

        /// <summary>
        /// Precondition: the id is present and is not last. For example, [A,B,C] with MoveDown(A)
        /// finds 0, removes A and inserts it at 1, giving [B,A,C]. Inserting after removal means
        /// the new index counts the shortened collection.
        /// </summary>
        public void MoveDown(string financialColumnId)
        {
            FinancialColumnInfo financialColumn = (FinancialColumnInfo)financialColumns[financialColumnId];
            int index = 0;
            for (int i = 0; i < financialColumns.Keys.Count; i++)
            {
                if (((FinancialColumnInfo)financialColumns[i]).Id == financialColumnId)
                {
                    index = i;
                    break;
                }
            }

            int new_index = index + 1;
            financialColumns.Remove(financialColumnId);
            financialColumns.Insert(new_index, financialColumnId, financialColumn);
            AfterUpdateFinancialColumn();
        }
        #endregion

        #region Reading and Writing 
        /// <summary>
        /// Returns the JSON secured path if that file exists, otherwise the older secured path if
        /// it exists, otherwise null.
        /// </summary>
        private string ExistingSecuredFilePath
        {
            get
            {
                if (File.Exists(financialColumnSecuredFilePath))
                    return financialColumnSecuredFilePath;
                else if (File.Exists(OldFinancialColumnSecuredFilePath))
                    return OldFinancialColumnSecuredFilePath;
                return null;
            }
        }

        /// <summary>
        /// Same fallback as the secured path: JSON default file first, then the older default file,
        /// then null.
        /// </summary>
        private string ExistingNonSecuredFilePath
        {
            get
            {
                if (File.Exists(financialColumnDefaultFilePath))
                    return financialColumnDefaultFilePath;
                else if (File.Exists(OldFinancialColumnDefaultFilePath))
                    return OldFinancialColumnDefaultFilePath;
                return null;
            }
        }

        /// <summary>
        /// Secured columns are read before non-secured ones, and the first entry with a given id is
        /// kept. A non-secured column with a secured column's id is dropped, and ids already in the
        /// dictionary are not replaced. When neither file exists, nothing changes.
        /// </summary>
        private void ReadFinancialColumns()
        {
            try
            {
                string existingSecuredFilePath = ExistingSecuredFilePath;
                string existingNonSecuredFilePath = ExistingNonSecuredFilePath;

                if (!String.IsNullOrEmpty(existingSecuredFilePath) || !String.IsNullOrEmpty(existingNonSecuredFilePath))
                {
                    List<FinancialColumnInfo> columnsList = new List<FinancialColumnInfo>();

                    FileInfo secureFinancialColumnFileInfo = null;
                    if (!String.IsNullOrEmpty(existingSecuredFilePath))
                    {
                        secureFinancialColumnFileInfo = new FileInfo(existingSecuredFilePath);
                        if (secureFinancialColumnFileInfo.Exists)
                            columnsList.AddRange(GetSecuredFinancialColumnsFromFile(secureFinancialColumnFileInfo));
                    }

                    FileInfo nonSecuredFinancialColumnFileInfo = null;
                    if (!String.IsNullOrEmpty(existingNonSecuredFilePath))
                    {
                        nonSecuredFinancialColumnFileInfo = new FileInfo(existingNonSecuredFilePath);
                        if (nonSecuredFinancialColumnFileInfo.Exists)
                            columnsList.AddRange(GetNonSecuredFinancialColumnsFromFile(nonSecuredFinancialColumnFileInfo));
                    }

                    foreach (FinancialColumnInfo financialColumn in columnsList)
                        if (!financialColumns.Contains(financialColumn.Id))
                            financialColumns.Add(financialColumn.Id, financialColumn);

                    // When the non-secured columns came from a file with the
                    // LIVE_FINANCIALCOLUMNS_EXTENSION extension, they are written out once in JSON
                    // to the default path. Reads after that find the JSON file first.
                    if (nonSecuredFinancialColumnFileInfo != null && nonSecuredFinancialColumnFileInfo.Exists && nonSecuredFinancialColumnFileInfo.Extension.Equals(Common.FilesPaths.LIVE_FINANCIALCOLUMNS_EXTENSION))
                        WriteFinancialColumns();
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// IsValidEncryptedFile checks the content and supplies the text to parse. Everything
        /// before the first "[" (JSON) or "&lt;" (XML) is cut off. If that character is missing,
        /// Substring throws, the error is logged and the result is an empty list.
        /// </summary>
        private List<FinancialColumnInfo> GetSecuredFinancialColumnsFromFile(FileInfo securedFileInfo)
        {
            IsSecured = true;
            try
            {
                string fileContent = File.ReadAllText(securedFileInfo.FullName);
                string newFileContent;
                if (!TickerChartFilesService.IsValidEncryptedFile(fileContent, out newFileContent))
                    return new List<FinancialColumnInfo>();
                fileContent = newFileContent;

                if (securedFileInfo.Extension.Equals(Common.FilesPaths.LIVE_JSON_SECURED_FINANCIALCOLUMNS_EXTENSION))
                {
                    fileContent = fileContent.Substring(fileContent.IndexOf("["));
                    return GetFinancialColumnsFromJsonContent(fileContent, true);
                }
                else
                {
                    fileContent = fileContent.Substring(fileContent.IndexOf("<"));
                    return GetFinancialColumnsFromXmlContent(fileContent, true);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new List<FinancialColumnInfo>();
        }

        /// <summary>
        /// The JSON extension selects the JSON parser. Any other extension is parsed as XML, and
        /// failures are logged and give an empty list.
        /// </summary>
        private List<FinancialColumnInfo> GetNonSecuredFinancialColumnsFromFile(FileInfo nonSecuredFileInfo)
        {
            try
            {
                string fileContent = File.ReadAllText(nonSecuredFileInfo.FullName);
                if (nonSecuredFileInfo.Extension.Equals(Common.FilesPaths.LIVE_JSON_FINANCIALCOLUMNS_EXTENSION))
                {
                    return GetFinancialColumnsFromJsonContent(fileContent, false);
                }
                else
                {
                    return GetFinancialColumnsFromXmlContent(fileContent, false);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new List<FinancialColumnInfo>();
        }

        /// <summary>
        /// Expects a JSON array of columns. IsSecure is set from the argument on every item,
        /// replacing any value the file held.
        /// </summary>
        private List<FinancialColumnInfo> GetFinancialColumnsFromJsonContent(string fileContent, bool isSecure)
        {
            try
            {
                if (String.IsNullOrEmpty(fileContent))
                    return new List<FinancialColumnInfo>();

                JToken parsedFileContent = JToken.Parse(fileContent);
                List<FinancialColumnInfo> columns = parsedFileContent.ToObject<List<FinancialColumnInfo>>();
                foreach (FinancialColumnInfo column in columns)
                    column.IsSecure = isSecure;
                return columns;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new List<FinancialColumnInfo>();
        }

        /// <summary>
        /// Reads the XML as a stream. Each FinancialColumn start element begins a new column. The
        /// Id, Name, Equation, OriginalFormula and ConditionalFormatId elements fill the most
        /// recent one, with Name going to Caption. Such elements seen before any FinancialColumn
        /// are ignored, as are elements with other names.
        /// </summary>
        public List<FinancialColumnInfo> GetFinancialColumnsFromXmlContent(string fileContent, bool isSecured)
        {
            try
            {
                if (String.IsNullOrEmpty(fileContent))
                    return new List<FinancialColumnInfo>();

                FinancialColumnInfo currentFinancialColumn = null;
                List<FinancialColumnInfo> columnsList = new List<FinancialColumnInfo>();
                using (XmlTextReader xmlReader = new XmlTextReader(new StringReader(fileContent)))
                {
                    // With no resolver, external entities and DTDs are not fetched while parsing.
                    xmlReader.XmlResolver = null;
                    while (xmlReader.Read())
                    {
                        if (xmlReader.IsStartElement())
                            switch (xmlReader.Name)
                            {
                                case "FinancialColumn":
                                    xmlReader.ReadString();
                                    currentFinancialColumn = new FinancialColumnInfo();
                                    columnsList.Add(currentFinancialColumn);
                                    currentFinancialColumn.IsSecure = isSecured;
                                    break;
                                case "Id":
                                    string id = xmlReader.ReadString();
                                    if (currentFinancialColumn != null)
                                        currentFinancialColumn.Id = id;
                                    break;
                                case "Name":
                                    string caption = xmlReader.ReadString();
                                    if (currentFinancialColumn != null)
                                        currentFinancialColumn.Caption = caption;
                                    break;
                                case "Equation":
                                    string equation = xmlReader.ReadString();
                                    if (currentFinancialColumn != null)
                                        currentFinancialColumn.Equation = equation;
                                    break;
                                case "OriginalFormula":
                                    string originalFormula = xmlReader.ReadString();
                                    if (currentFinancialColumn != null)
                                        currentFinancialColumn.OriginalFormula = originalFormula;
                                    break;
                                case "ConditionalFormatId":
                                    string conditionalFormatId = xmlReader.ReadString();
                                    if (currentFinancialColumn != null)
                                        currentFinancialColumn.ConditionalFormatId = conditionalFormatId;
                                    break;
                            }
                    }
                }

                return columnsList;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new List<FinancialColumnInfo>();
        }

        /// <summary>
        /// Rewrites the whole default JSON file with an array of only the non-secure, non-default
        /// columns, in dictionary order. With none left, the file holds an empty array. Secure
        /// columns are never written back.
        /// </summary>
        public void WriteFinancialColumns()
        {
            try
            {
                List<FinancialColumnInfo> columnsList = new List<FinancialColumnInfo>();

                FileInfo financialColumnFileInfo = new FileInfo(financialColumnDefaultFilePath);
                if (!Directory.Exists(financialColumnFileInfo.DirectoryName))
                    Directory.CreateDirectory(financialColumnFileInfo.DirectoryName);

                foreach (FinancialColumnInfo column in financialColumns.Values)
                    if (!column.IsSecure && !column.IsDefault)
                        columnsList.Add(column);
                JToken parsedFileContent = JToken.FromObject(columnsList);
                Common.FileUtils.WriteAllTextAndBlockTillFinished(financialColumnDefaultFilePath, parsedFileContent.ToString());
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

     
        #endregion

        #region Import
        /// <summary>
        /// Returns null if the file is missing, the dialog is not confirmed or an exception is
        /// logged. Nothing is added to the set here; the caller decides whether to save the
        /// returned column.
        /// </summary>
        public FinancialColumnInfo ImportFinancialColumn(IWin32Window parent, string filePath)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(filePath);
                if (!fileInfo.Exists)
                    return null;

                string fileContent = File.ReadAllText(filePath);

                ImportFinancialColumnDialog importDialog = new ImportFinancialColumnDialog();
                importDialog.FileContent = fileContent;
                // The JSON single-column extension selects JSON parsing in the dialog. Every other
                // extension is treated as XML.
                importDialog.FileExtension = fileInfo.Extension.Equals(Common.FilesPaths.LIVE_JSON_SINGLE_FINANCIAL_COLUMNS_EXTENSION) ? FileExtension.Json : FileExtension.Xml;
                if (importDialog.ShowDialog(parent) != DialogResult.OK)
                    return null;

                return importDialog.ImportedFinancialColumn;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return null;
        }
        #endregion

        #region Export
        /// <summary>
        /// The file format is left to ImportExportHandler. This service only passes the column and
        /// the target path.
        /// </summary>
        public void ExportFinancialColumn(FinancialColumnInfo curFinancialColumn, string destinationFilePath)
        {
            ImportExportHandler.ExportFinancialColumn(curFinancialColumn, destinationFilePath);
        }
        #endregion
    }
}
