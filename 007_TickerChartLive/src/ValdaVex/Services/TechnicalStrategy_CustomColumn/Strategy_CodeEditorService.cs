/*
 * Serves the strategy code editor through one shared instance. It decides which typed words are
 * valid functions or fields, supplies cached name lists, opens the dialog that inserts an
 * indicator, and rewrites formulas between stored identifiers and readable names. Validation and
 * listing draw on technical indicators, custom indicators used as strategies, free columns and
 * shared formulas. Back-testing fields count as valid only for an exit formula and only when the
 * user is authorized. TranslateFormula and RestoreTranslatedFormula are opposite scans: the first
 * swaps server ids for friendly captions and function names for the chosen language, and the
 * second turns captions back into ids and function names into their base Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ServerLogger;
using TickerChartLive.Views.Dailogs.TechnicalStrategy;
using TickerChartLive.Views.Controls.WrappedControls;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartInd.FormulaCreator;
namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    public class Strategy_CodeEditorService : IEditorOperations, IEditorCompilar 
    {
        #region Properties
        //BackTesting
        private bool _IsBackTesting_ExitFormula;
        /// <summary>
        /// Set by the caller before validation; when true and back-testing indicators are
        /// authorized, IsValidField also accepts back-testing fields.
        /// </summary>
        public bool IsBackTesting_ExitFormula
        {
            get { return _IsBackTesting_ExitFormula; }
            set { _IsBackTesting_ExitFormula = value; }
        }
        #endregion

        static Strategy_CodeEditorService _instance;
        public static Strategy_CodeEditorService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Strategy_CodeEditorService();
                }
                return _instance;
            }
        }
        #region constructor
        private Strategy_CodeEditorService() { }

        #endregion constructor
        private string[] available_PreDefined_Keywords;
        /// <summary>
        /// Builds the upper-cased keyword array once, then returns that same array on every call,
        /// so a caller that changes it changes it for every caller.
        /// </summary>
        public string[] PreDefinedKeywords()
        {
            if (available_PreDefined_Keywords == null)
            {
                available_PreDefined_Keywords = new string[] 
                {
                    "Buy_Trade".ToUpper(),
                    "Sell_Trade".ToUpper(),
                    "Buy_Exit".ToUpper(),
                    "Sell_Exit".ToUpper(),
                    "And".ToUpper(),
                    "Or".ToUpper(),
                    "True".ToUpper()
                };
            }
            return available_PreDefined_Keywords;
        }


        #region IEditorCompilar Members

        public bool IsValidFunction(string function)
        {
            // A word is a function if the function registry accepts it, with the indicator-format
            // check passed in as a delegate, or if it names an indicator.
            return AvailableTechnicalFunctions.Instance.IsValidFunction(function, AvailableTechnicalIndicators.Instance.IsValidClientIndicatorFormat) || AvailableTechnicalIndicators.Instance.IsValidIndicatorName(function);
        }

        public bool IsValidField(string field)
        {
            // A field is valid if it matches any of three client formats: a technical indicator, a
            // custom indicator strategy (checked without an interval), or a free column.
            bool isValid = AvailableTechnicalIndicators.Instance.IsValidClientIndicatorFormat(field) ||
                       CustomIndicatorAsStrategyService.Instance.IsValidCustomIndicatorStrategyClientFormatWithoutInterval(field, true) ||
                       FreeColumnsService.Instance.IsValidFreeColumnClientFormat(field);

            if (Common.AuthorizationService.Instance.IsAuthorized(FeatureType.BakTesting_Indicators) && IsBackTesting_ExitFormula)
            {
                isValid = isValid || AvailableBackTestingFields.Instance.IsValidBackTestingField(field);
            }

            return isValid;
        }
        #endregion

        #region IEditorOperations Members
        private string[] cachedListAllFunctions;
        public string[] ListFunctions()
        {
            try
            {
                // Once built, the list is reused for the life of the instance, because this class
                // has nothing that clears it.
                if (cachedListAllFunctions != null)
                {
                    return cachedListAllFunctions;
                }

                FunctionCategory[] functionCategories = AvailableTechnicalFunctions.Instance.GetAllFunctions();
                List<string> result = new List<string>();
                foreach (FunctionCategory functionCategory in functionCategories)
                {
                    foreach (FunctionInfo functionInfo in functionCategory.Functions)
                    {
                        // Each function adds two entries, its Arabic name and then its English
                        // name, with spaces as underscores. If either name is null, the exception
                        // is logged and null is returned without caching anything.
                        result.Add(functionInfo.ArName.Replace(" ", "_"));
                        result.Add(functionInfo.EnName.Replace(" ", "_"));
                    }
                }
                cachedListAllFunctions = result.ToArray();
                return cachedListAllFunctions;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        public string DefaultSelectedMathField1()
        {
            return "Low";
        }

        public string DefaultSelectedMathField2()
        {
            return "High";
        }

        private string[] cachedListAllFields;
        public string[] ListFields()
        {
            try
            {
                if (cachedListAllFields != null)
                {
                    return cachedListAllFields;
                }

                List<string> result = new List<string>();
                List<string> indicatorsSeriesNsmes = AvailableTechnicalIndicators.Instance.GetAvailableSeriesNames();
                string[] predefinedKeywords = PreDefinedKeywords();
                for (int i = 0; i < predefinedKeywords.Length; i++)
                {
                    // Keywords such as AND or TRUE are removed from the series names so they are
                    // not offered as fields; List.Remove drops only the first occurrence of each.
                    string predefinedKeyword = predefinedKeywords[i].ToUpper();
                    if (indicatorsSeriesNsmes.Contains(predefinedKeyword))
                    {
                        indicatorsSeriesNsmes.Remove(predefinedKeyword);
                    }
                }
                // The final list is ordered as indicator series, custom indicator captions, free
                // column captions, then shared formula captions.
                result.AddRange(indicatorsSeriesNsmes);
                result.AddRange(CustomIndicatorAsStrategyService.Instance.GetAllServerCustomIndicatorStrategyCaptions());
                result.AddRange(FreeColumnsService.Instance.GetAllServerFreeColumnsFriendlyCaption());
                result.AddRange(ZenraNixFormulasOperation.Instance.GetAllFormulasThatHaveOnlyLocalServerIdFriendlyCaptions());
                cachedListAllFields = result.ToArray();
                return cachedListAllFields;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Forces the next ListFields call to rebuild the list, so new custom indicators, free
        /// columns or formulas appear.
        /// </summary>
        public void ClearCachedFields()
        {
            cachedListAllFields = null;
        }

        public void OpenFormAddField(string selectedField, Action<string> textReceived, bool needToIgnoreSourceParam)
        {
            try
            {
                // The text is converted to the server form before it is parsed into a series,
                // because CreateIndicatorFromText reads that form.
                selectedField = AvailableTechnicalIndicators.Instance.ConvertClientToServerFormat(selectedField);
                IndicatorSeries series = AvailableTechnicalIndicators.Instance.CreateIndicatorFromText(selectedField);

                AddTechnicalIndicatorDialog dialog = new AddTechnicalIndicatorDialog(series, needToIgnoreSourceParam ? AddTechnicalIndicatorDialog.IndicatorUIComponent.UI_IGNORE_SOURCE_PARAM : AddTechnicalIndicatorDialog.IndicatorUIComponent.UI_FULL);
                dialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                // textReceived is called only when the user confirms with OK; on cancel or on any
                // error it is not called, and errors are logged.
                if (System.Windows.Forms.DialogResult.OK == dialog.ShowDialog())
                {
                    string indicatorFormula = dialog.SelectedSeries.GetFormulaString(needToIgnoreSourceParam);
                    indicatorFormula = AvailableTechnicalIndicators.Instance.ConvertServerToClientFormat(indicatorFormula);
                    textReceived(indicatorFormula);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Scans the formula token by token and rewrites it in place. After each token, i moves
        /// forward by the token's length, and the loop increment adds one more position.
        /// </summary>
        public string TranslateFormula(string original, bool inArabic)
        {
            for (int i = 0; i < original.Length; i++)
            {
                string Var = StringSearchUtil.GetVarName(original, i);
                // Blank and numeric tokens are skipped unchanged.
                if (String.IsNullOrEmpty(Var.Trim()) || Common.ConversionUtils.IsNumeric(Var))
                {
                    i += Var.Length;
                    continue;
                }

                string functionName = StringSearchUtil.GetFunctionIfExist(original, Var, i);
                bool isFunction = false;
                // A function call the editor accepts is renamed to its code name in the requested
                // language.
                if (!String.IsNullOrEmpty(functionName) && IsValidFunction(functionName))
                {
                    isFunction = true;
                    FunctionInfo functionInfo = AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(functionName);
                    if (functionInfo != null)
                    {
                        original = original.Remove(i, Var.Length);
                        string newfunctionName = functionInfo.CodeName(inArabic);
                        original = original.Insert(i, newfunctionName);
                        // Var holds the new text so the index skip below uses the length of what
                        // was inserted, not of what was removed.
                        Var = newfunctionName;
                    }
                }

                // Any other token that is not an indicator name is looked up as a server id. A
                // custom indicator strategy takes precedence over a free column, which takes
                // precedence over a formula uploaded by another user, and the match is replaced by
                // its friendly caption.
                if (!isFunction && !AvailableTechnicalIndicators.Instance.IsValidIndicatorName(Var))
                {
                    FreeColumnInfo freeColumnInfo = FreeColumnsService.Instance.GetFreeColumnInfo(Var);
                    CustomIndicatorStrategyInfo customIndicatorInfo = CustomIndicatorAsStrategyService.Instance.GetServerCustomIndicatorStrategyInfoByServerId(Var);
                    if (customIndicatorInfo != null)
                    {
                        original = original.Remove(i, Var.Length);
                        string caption = CustomIndicatorAsStrategyService.Instance.GetCustomIndicatorFriendlyCaption(customIndicatorInfo.Caption);
                        original = original.Insert(i, caption);
                        Var = caption;
                    }
                    else if (freeColumnInfo != null)
                    {
                        original = original.Remove(i, Var.Length);
                        string caption = FreeColumnsService.Instance.GetFreeColumnFriendlyCaption(freeColumnInfo.Caption);
                        original = original.Insert(i, caption);
                        Var = caption;
                    }
                    else
                    {
                        ZenraNixFormula zenraNixFormula = ZenraNixFormulasOperation.Instance.GetZenraNixFormulaUploadedByAnotherUserByServerId(Var);
                        if (zenraNixFormula != null)
                        {
                            original = original.Remove(i, Var.Length);
                            // Shared formula captions are upper-cased, unlike the other two kinds.
                            string caption = CustomIndicatorAsStrategyService.Instance.GetCustomIndicatorFriendlyCaption(zenraNixFormula.Name).ToUpper();
                            original = original.Insert(i, caption);
                            Var = caption;
                        }
                    }
                }
                i += Var.Length;
            }
            return original;
        }
        /// <summary>
        /// Reverses TranslateFormula: function names in either language go back to the base Name,
        /// and friendly captions go back to server ids. The precedence is the same: custom
        /// indicator, then free column, then shared formula.
        /// </summary>
        public string RestoreTranslatedFormula(string original)
        {
            for (int i = 0; i < original.Length; i++)
            {
                string Var = StringSearchUtil.GetVarName(original, i);
                if (String.IsNullOrEmpty(Var.Trim()) || Common.ConversionUtils.IsNumeric(Var))
                {
                    i += Var.Length;
                    continue;
                }
                bool isFunction = false;
                string functionName = StringSearchUtil.GetFunctionIfExist(original, Var, i);
                // Unlike TranslateFormula, the function name is not checked with IsValidFunction;
                // finding it in the function registry is enough.
                if (!String.IsNullOrEmpty(functionName))
                {
                    FunctionInfo functionInfo = AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(functionName);
                    if (functionInfo != null)
                    {
                        original = original.Remove(i, Var.Length);
                        string newConditionName = functionInfo.Name;
                        original = original.Insert(i, newConditionName);
                        Var = newConditionName;
                        isFunction = true;
                    }
                }

                if (!isFunction && !AvailableTechnicalIndicators.Instance.IsValidIndicatorName(Var))
                {
                    FreeColumnInfo freeColumnInfo = FreeColumnsService.Instance.GetServerFreeColumnInfoByFriendlyCaption(Var);
                    CustomIndicatorStrategyInfo customIndicatorInfo = CustomIndicatorAsStrategyService.Instance.GetServerCustomIndicatorStrategyInfoByFriendlyCaption(Var);
                    if (customIndicatorInfo != null)
                    {
                        original = original.Remove(i, Var.Length);
                        string lid = customIndicatorInfo.ServerUniqueID;
                        original = original.Insert(i, lid);
                        Var = lid;
                    }
                    else if (freeColumnInfo != null)
                    {
                        original = original.Remove(i, Var.Length);
                        string lid = freeColumnInfo.Id;
                        original = original.Insert(i, lid);
                        Var = lid;
                    }
                    else
                    {
                        ZenraNixFormula zenraNixFormula = ZenraNixFormulasOperation.Instance.GetZenraNixFormulaUploadedByAnotherUserByCaption(Var);
                        if (zenraNixFormula != null)
                        {
                            original = original.Remove(i, Var.Length);
                            string lid = zenraNixFormula.ServerId;
                            original = original.Insert(i, lid);
                            Var = lid;
                        }
                    }
                }
                // Skips past the token just processed, using the length of its replacement.
                i += Var.Length;
            }
            return original;
        }
        #endregion IEditorOperations Members
    }
}
