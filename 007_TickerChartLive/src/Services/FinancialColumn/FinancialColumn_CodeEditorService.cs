/*
 * Serves the formula code editor for financial columns through IEditorOperations and
 * IEditorCompilar. It is a singleton created on first access. It supplies the editor's keyword,
 * field and function lists, caching the field and function lists after the first successful build.
 * It also supplies the two default fields. TranslateFormula and RestoreTranslatedFormula walk a
 * formula token by token, swapping recognised technical function names for their language-specific
 * code name or back to the plain name. IsValidField and IsValidFunction decide which tokens count,
 * and the two translation methods rely on them.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Views.Controls.WrappedControls;
using TickerChartLive.Views.Dailogs.TechnicalStrategy;

namespace TickerChartLive.Services.FinancialColumn
{
    public class FinancialColumn_CodeEditorService : IEditorOperations, IEditorCompilar
    {
        private static FinancialColumn_CodeEditorService instance;

        public static FinancialColumn_CodeEditorService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FinancialColumn_CodeEditorService();
                }
                return instance;
            }
        }
        private string[] preDefinedKeywords;
        /// <summary>
        /// Cached until ClearCachedFields resets it. Null means the list is built on the next call.
        /// </summary>
        private string[] availableFields = null;
        /// <summary>
        /// Cached for the life of the singleton. Nothing here resets it.
        /// </summary>
        private string[] availableFunctions = null;
        private FinancialColumn_CodeEditorService()
        {
            //for further initializations
        }
        public string[] PreDefinedKeywords()
        {
            if (preDefinedKeywords == null)
            {
                preDefinedKeywords = new string[] { };
            }
            return preDefinedKeywords;
        }
        public void ClearCachedFields()
        {
            // Only the field cache is cleared; the function list stays cached.
            availableFields = null;
        }
        public string[] ListFields()
        {
            try
            {
                // A failed build leaves the cache null and returns null, so the next call tries
                // again.
                if (availableFields != null)
                {
                    return availableFields;
                }
                List<string> availableFinancialIndicatorsCaptions = new List<string> (FinancialIndicatorsService.Instance.GetAllFinancialIndicatorsFriendlyCaptions());
                availableFields = availableFinancialIndicatorsCaptions.ToArray();
                return availableFields;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        public string[] ListFunctions()
        {
            try
            {
                if (availableFunctions != null)
                {
                    return availableFunctions;
                }
                FunctionCategory[] funcCategories = AvailableTechnicalFunctions.Instance.GetByCategory(FunctionCategory.TechnicalCategory);

                List<string> availableFunctionsList = new List<string>();
                foreach (FunctionCategory category in funcCategories)
                {
                    foreach (FunctionInfo function in category.Functions)
                    {
                        // Each function contributes two entries, its Arabic and its English name.
                        // Both have " (%)" and " %" removed, so a name such as "X (%)" is listed
                        // as "X".
                        availableFunctionsList.Add(function.ArName.Replace(" (%)", "").Replace(" %", ""));
                        availableFunctionsList.Add(function.EnName.Replace(" (%)", "").Replace(" %", ""));
                    }
                }
                availableFunctions = availableFunctionsList.ToArray();
                return availableFunctions;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }
        public string DefaultSelectedMathField1()
        { 
            // Both defaults come straight from FinancialIndicatorsService, without caching.
            return FinancialIndicatorsService.Instance.GetFirstDefaultFinancialIndicator();
        }
        public string DefaultSelectedMathField2()
        {
            return FinancialIndicatorsService.Instance.GetSecondDefaultFinancialIndicator();
        }

        /// <summary>
        /// Translate the function names of a formula to their code names in the chosen language
        /// </summary>
        /// <param name="original">Original formula</param>
        /// <returns></returns>
        public string TranslateFormula(string original, bool inArabic)
        {
            // The string is edited while it is walked. Original.Length is re-read each pass, so
            // the loop follows the new length after a replacement.
            for (int i = 0; i < original.Length; i++)
            {
                // Blank and numeric tokens are skipped by their length, and the loop's own
                // increment steps one character further.
                string curVarName = StringSearchUtil.GetVarName(original, i);
                // ignore keywords, functions, ignore character size 1, ignore numbers
                if (string.IsNullOrEmpty(curVarName.Trim()) || ConversionUtils.IsNumeric(curVarName))
                {
                    i += curVarName.Length;
                    continue;
                }
                // technical functions
                string curFunction = StringSearchUtil.GetFunctionIfExist(original, curVarName, i);
                // A field name also passes IsValidFunction. If the function lookup then finds
                // nothing, the text is left unchanged.
                if (!string.IsNullOrEmpty(curFunction) && IsValidFunction(curFunction))
                {
                    // get function info
                    FunctionInfo availableFunction = AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(curFunction);
                    if (availableFunction != null)
                    {
                        // remove function name
                        original = original.Remove(i, curVarName.Length);
                        // insert function translation
                        string functionTranslation = availableFunction.CodeName(inArabic);
                        original = original.Insert(i, functionTranslation);
                        // Advancing by the inserted text's length, not the old name's, lands the
                        // index just past the replacement. For example, a 3-character name at 0
                        // replaced by 5 characters moves i to 5, then 6.
                        curVarName = functionTranslation;
                    }
                }

                // move index
                i += curVarName.Length;
            }
            return original;
        }

        /// <summary>
        /// Restore a translated formula to it's original form
        /// </summary>
        /// <param name="original">Translated form</param>
        /// <returns></returns>
        public string RestoreTranslatedFormula(string original)
        {
            // Mirrors TranslateFormula but writes each function's plain Name. Only empty tokens
            // are skipped here; blank and numeric tokens go through the function check.
            for (int i = 0; i < original.Length; i++)
            {
                string curVarName = StringSearchUtil.GetVarName(original, i);
                // ignore keywords, functions, ignore character size 1, ignore numbers
                if (string.IsNullOrEmpty(curVarName))
                {
                    i += curVarName.Length;
                    continue;
                }
                // technical functions
                string curFunction = StringSearchUtil.GetFunctionIfExist(original, curVarName, i);
                if (!string.IsNullOrEmpty(curFunction) && IsValidFunction(curFunction))
                {
                    // get function info
                    FunctionInfo availableFunction = AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(curFunction);
                    if (availableFunction != null)
                    {
                        // remove function name
                        original = original.Remove(i, curVarName.Length);
                        // insert function original name
                        string functionName = availableFunction.Name;
                        original = original.Insert(i, functionName);
                        // Moves the index past the restored name so it is not scanned again.
                        curVarName = functionName;
                    }
                }

                // move index
                i += curVarName.Length;
            }
            return original;
        }

        public void OpenFormAddField(string selectedField, Action<string> textReceived, 
            bool needToIgnoreSourceParam)
        {
        }
        /// <summary>
        /// The field must not be null, as it is lowered and trimmed before lookup. The keyword
        /// check is case-insensitive, while the indicator check gets the field as given.
        /// </summary>
        public bool IsValidField(string field)
        {
            // check if it's a keyword
            if (Array.IndexOf(PreDefinedKeywords(), field.ToLower().Trim()) != -1)
            {
                return true;
            }
            // check if it's a filed
            return FinancialIndicatorsService.Instance.IsValidFinancialndicatorStrategyClientFormat(field);
        }
        public bool IsValidFunction(string function)
        {
            // IsValidField is passed in as the callback that AvailableTechnicalFunctions uses to
            // check fields.
            bool ret = AvailableTechnicalFunctions.Instance.IsValidFunction(function, IsValidField);
            if (ret)
            {
                return true;
            }
            // Falls back to the field check, so a valid field name is also accepted as a function.
            return IsValidField(function);
        }
    }
}
