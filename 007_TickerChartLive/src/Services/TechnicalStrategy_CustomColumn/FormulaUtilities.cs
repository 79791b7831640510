/*
 * Rewrites and checks formula text that names technical indicators, columns and functions, and
 * turns indicator names into the text the chart uses. FormatFormula and
 * ConvertFormulaToServerFormat take an equation through lower-casing, token replacement, variable
 * extraction with ExtractVariables, sub-indicator expansion with ExtractSubIndicators and name
 * fixing by the indicator service. ExtractIndicatorsInChartFormat drives
 * ExtractIndicatorToChartFormat, which builds FormulaBase objects through GetIndicatorFormulaBase
 * and writes their source chains with GetCorrectSourceIndicatorSeries and HandleRegression.
 * Several helpers rewrite each found variable in place, from the last found position back to the
 * first. The only shared state is the DirectValues list, which is only read.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NCalc;
using NCalc.Domain;
using Common.ServerLogger;
using TickerChartLive.Views.Controls.WrappedControls;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartInd.FormulaCreator;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartLib;
using TickerChartLive.Services.AvailableColumns;
using TickerChartInd;

namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    /// <summary>
    /// All members are static, so the class is used without an instance and keeps no state between
    /// calls.
    /// </summary>
    public class FormulaUtilities
    {
        #region Properties - - - - - - - - - - - - - - - - - - - - - - - - - - -

        /// <summary>
        /// Read only by ExtractIndicatorToChartFormat, which checks an upper-cased single source
        /// segment against these entries with the list's case-sensitive Contains.
        /// </summary>
        private static List<string> DirectValues = new List<string>() //contain all value that should be sent directly without converting which can be number (1, -100.25) or bool (true, false) or string('Name')
        {
            BearVsBull.tE1kD1vbB(unchecked(-(-326180897)) ^ 326194221),
            BearVsBull.tE1kD1vbB(112865589 << 1 ^ 225711730),
            BearVsBull.tE1kD1vbB(-1639008251 << 6 ^ -1817283918),
            BearVsBull.tE1kD1vbB(1190242219 ^ 1190253467),
            BearVsBull.tE1kD1vbB(1334791235 ^ 1334786145),
            BearVsBull.tE1kD1vbB(-1658829411 ^ -1658834531)
        };

        #endregion

        #region Methods - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 

        //For supporting strings comparison irrespect of case, use equal, of it String.Compare may take into consideration of case of null is one of two strings.
        public static bool AreEqual(string a, string b)
        {
            // Null and empty count as the same value here, so AreEqual(null, "") is true.
            if (string.IsNullOrEmpty(a) && string.IsNullOrEmpty(b))
            {
                return true;
            }
            else if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b))
            {
                // Exactly one side is empty at this point, so the strings cannot match.
                return false;
            }
            else
            {
                // Ordinal comparison that ignores case: "abc" and "ABC" match, and no culture
                // rules apply.
                return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Turns server-format indicator names into distinct chart-format names, then drops any
        /// name that a later name in the list contains. Financial indicators are converted by the
        /// financial service. All others except the plain "Close" name go through
        /// ExtractIndicatorToChartFormat.
        /// </summary>
        public static List<string> ExtractIndicatorsInChartFormat(List<string> lstUniqueIndicators)
        {
            List<string> lstNotDuplicatedIndicatorNames = new List<string>();
            for (int i = 0; i < lstUniqueIndicators.Count; i++)
            {
                string sIndicName = lstUniqueIndicators[i];
                string sFinalIndicatorName = "";
                // A non-null result means the text is a financial indicator, so its chart name is
                // built from its own selected range instead of being parsed here.
                FinancialIndicatorInfo fii = FinancialIndicatorsService.Instance.CreateFinancialIndicatorFromServerFormatText(sIndicName);
                if (fii != null)
                {
                    sFinalIndicatorName = FinancialIndicatorsService.Instance.GetFinancialIndicatorNameWithParamsForChart(fii, fii.SelectedParameters.Range);
                }
                else
                {
                    //exclude Last Close
                    if (sIndicName != "Close")
                    {
                        sFinalIndicatorName = ExtractIndicatorToChartFormat(sIndicName);
                    }

                }

                // A null result for an unknown indicator and the empty value left for "Close" both
                // stop here and are left out. Duplicates are compared case-sensitively.
                if (!string.IsNullOrEmpty(sFinalIndicatorName))
                {
                    if (!lstNotDuplicatedIndicatorNames.Contains(sFinalIndicatorName))
                    {
                        lstNotDuplicatedIndicatorNames.Add(sFinalIndicatorName);
                    }
                }

            }

            // Second pass: keeps a name only when no later name contains it, ignoring case.
            List<string> lstEssentialIndicators = new List<string>();
            for (int i = 0; i < lstNotDuplicatedIndicatorNames.Count; i++)
            {
                string sIndic = lstNotDuplicatedIndicatorNames[i];
                bool bIncludeInNxtFinalList = true;
                //search indics that after current
                for (int j = i + 1; j < lstNotDuplicatedIndicatorNames.Count; j++)
                {
                    // Example: with ["RSI_14", "RSI_14__MA_10"] the first entry is contained in
                    // the second and is dropped. Only later entries are checked, so a shorter name
                    // that comes after a longer one containing it is kept along with it.
                    if (lstNotDuplicatedIndicatorNames[j].ToLower().Contains(sIndic.ToLower()))
                    {
                        bIncludeInNxtFinalList = false;
                        break;
                    }
                }
                if (bIncludeInNxtFinalList)
                {
                    lstEssentialIndicators.Add(sIndic);
                }
            }


            return lstEssentialIndicators;
        }

        /// <summary>
        /// Parses one server-format indicator string into chart text. A $...$ block, if present, is
        /// split off as the indicator's source, and the rest is split on '_' into the series name
        /// and parameters. GetIndicatorFormulaBase turns both lists into FormulaBase objects. The
        /// result is the source chain, then "__", then the indicator's own text, or null when
        /// neither lookup knows the name.
        /// </summary>
        private static string ExtractIndicatorToChartFormat(string originalIndicatorString)
        {
            string indicatorString = originalIndicatorString;

            List<string> tmpParts = new List<string>();
            List<string> tmpPartsEquation = new List<string>();


            if (indicatorString.Contains("$"))
            {
                // Only the first $...$ block is used. Its inner text is split on '_' into the
                // source's series name and parameters.
                Match r = Regex.Match(indicatorString, @"\$([A-Za-z0-9_]+)\$"); //$PP_1_Year$

                tmpPartsEquation.AddRange(r.Groups[1].Value.Split('_'));

                // With the block removed, dots become underscores, so the dotted pieces of the
                // remaining name split into separate segments below.
                indicatorString = indicatorString.Remove(r.Index, r.Length); //$PP_1_Year$
                indicatorString = indicatorString.Replace(".", "_");
            }

            tmpParts.AddRange(indicatorString.Split('_'));
            // Drops the second segment, the position where
            // Append_Interval_To_EachIndicator_In_Formula inserts its interval. The string needs
            // at least two segments here, or RemoveAt throws.
            tmpParts.RemoveAt(1);

            // A trailing segment containing ".Big" is not a parameter, so it is discarded before
            // the formula lookup.
            if (tmpParts[tmpParts.Count - 1].Contains(".Big"))
            {
                tmpParts.RemoveAt(tmpParts.Count - 1);
            }

            bool hasManySeries = false;
            // The hasManySeries value from this call is overwritten by the call for the source
            // below. Only the source's value reaches GetCorrectSourceIndicatorSeries.
            FormulaBase indicatorFormula = GetIndicatorFormulaBase(tmpParts, out hasManySeries);

            // If no technical formula matches, the ZenraNix formula lookup by server id is tried
            // before giving up with null.
            if (indicatorFormula == null)
            {
                ZenraNixFormula zenraNixFormula = ZenraNixFormulasOperation.Instance.GetZenraNixFormulaByServerId(tmpParts[0]);
                if (zenraNixFormula != null)
                {
                    // The server id in the converted text is replaced by "MS." plus the class
                    // name, so the chart resolves the ZenraNix formula.
                    return AvailableTechnicalIndicators.Instance.ConvertServerToClientFormat(string.Join("_", tmpParts.ToArray())).Replace(tmpParts[0], "MS." + zenraNixFormula.ClassName);
                }
                else
                {
                    return null;
                }
            }

            // tmpPartsEquation is empty when there was no $ block, and GetIndicatorFormulaBase
            // then returns null for it.
            FormulaBase sourceFormula = GetIndicatorFormulaBase(tmpPartsEquation, out hasManySeries);
            string tmpSource = "";

            // For a recognised source, its text is stored as the indicator's IndicatorSource and
            // kept as the result's prefix. The text ends in ".series" when the source has several
            // series.
            if (sourceFormula != null)
            {
                tmpSource = tmpSource + GetCorrectSourceIndicatorSeries(sourceFormula, tmpPartsEquation[0], hasManySeries);
                indicatorFormula.Params["IndicatorSource"].Value = tmpSource;
                // If the source is itself a Regression, its own source series is put in front,
                // giving a chain joined by "__".
                tmpSource = HandleRegression(sourceFormula, tmpSource);
            }
            else if (tmpPartsEquation.Count == 1 && DirectValues.Contains(tmpPartsEquation[0].ToUpper()))
            {
                // A single literal source is stored upper-cased in IndicatorSource and then
                // cleared, so the result gets no "__" prefix.
                tmpSource = tmpPartsEquation[0].ToUpper();
                indicatorFormula.Params["IndicatorSource"].Value = tmpSource;
                tmpSource = "";
            }
            else
            {
                // With no source, only a Regression indicator can still add a prefix, taken from
                // the source named in its own parameters.
                tmpSource = HandleRegression(indicatorFormula, tmpSource);
            }


            string result = "";
            // Example: source text "S.X" and indicator text "I" give "S.X__I". With an empty
            // source the result is just "I".
            if (!string.IsNullOrEmpty(tmpSource))
            {
                result = tmpSource + "__";
            }
            result = result + Common.ConversionUtils.ToString(indicatorFormula);
            return result;
        }

        /// <summary>
        /// Puts the series of a Regression formula's source in front of sourceIndicator. Any other
        /// formula, or a Regression whose source resolves to "Close", leaves the value unchanged.
        /// </summary>
        private static string HandleRegression(FormulaBase formulaIndicator, string sourceIndicator)
        {
            if (formulaIndicator.Name == "Regression")
            {
                // The IndicatorSource parameter holds a formula name, which is resolved here into
                // a new FormulaBase. GetIndicatorFormulaBase sets this parameter to "Slope" for
                // Regression.
                FormulaBase regIndicator = FormulaBase.GetFormulaByName(formulaIndicator.Params["IndicatorSource"].Value);
                if (!string.Equals(regIndicator.Name, "Close", StringComparison.InvariantCultureIgnoreCase))
                {
                    string tmpRegSeriesSource = GetCorrectSourceIndicatorSeries(regIndicator, regIndicator.Name, true);
                    // The "__" separator is added only when text already exists. An empty input
                    // gives just the regression source, and "A" gives that source followed by
                    // "__A".
                    sourceIndicator = tmpRegSeriesSource + (!string.IsNullOrEmpty(sourceIndicator) ? "__" : "") + sourceIndicator;

                }
            }
            return sourceIndicator;
        }

        /// <summary>
        /// Builds a FormulaBase from name parts: the first part is a series name that is looked up
        /// to find its parent indicator, and the rest fill parameters in order. Returns null for an
        /// empty list, an unknown series, or a formula that resolves to "Close". hasManySeries is
        /// true when the parent indicator has more than one series.
        /// </summary>
        private static FormulaBase GetIndicatorFormulaBase(List<string> lstIndicatorParts, out bool hasManySeries)
        {
            hasManySeries = false;

            if (lstIndicatorParts.Count == 0)
                return null;

            string tmpParaSeriesName = lstIndicatorParts[0];
            IndicatorSeries indicatorSeriesInfo = AvailableTechnicalIndicators.Instance.GetSeriesInfo(tmpParaSeriesName);
            if (indicatorSeriesInfo == null)
                return null;
            hasManySeries = (indicatorSeriesInfo.ParentIndicator.Series.Count > 1);
            string tmpIndicatorName = indicatorSeriesInfo.ParentIndicator.Name;
            // Maps parent indicator display names to the names FormulaBase.GetFormulaByName
            // expects. Names not listed pass through unchanged.
            if (string.Equals(tmpIndicatorName, "MStock", StringComparison.InvariantCultureIgnoreCase) ||
                string.Equals(tmpIndicatorName, "Recommended", StringComparison.InvariantCultureIgnoreCase))
            {
                tmpIndicatorName = "MS." + tmpIndicatorName;
            }
            else if (string.Equals(tmpIndicatorName, "ZIG", StringComparison.InvariantCultureIgnoreCase))
            {
                tmpIndicatorName = "Regression";
            }
            else if (string.Equals(tmpIndicatorName, "Big S", StringComparison.InvariantCultureIgnoreCase))
            {
                tmpIndicatorName = "BigS1";
            }
            else if (string.Equals(tmpIndicatorName, "Big B", StringComparison.InvariantCultureIgnoreCase))
            {
                tmpIndicatorName = "BigB1";
            }
            else if (string.Equals(tmpIndicatorName, "IND.DKN", StringComparison.InvariantCultureIgnoreCase))
            {
                tmpIndicatorName = "IndDKN";
            }
            else if (string.Equals(tmpIndicatorName, "Stop Loss", StringComparison.InvariantCultureIgnoreCase))
            {
                tmpIndicatorName = "NCALCFORMULA";
            }
            else if (string.Equals(tmpIndicatorName, "Reverse", StringComparison.InvariantCultureIgnoreCase))
            {
                tmpIndicatorName = "IndReverse";
            }

            FormulaBase newFormula = FormulaBase.GetFormulaByName(tmpIndicatorName);
            // "Close" is treated as no formula, so callers fall back to their other paths.
            if (string.Equals(newFormula.Name, "Close", StringComparison.InvariantCultureIgnoreCase))
            {
                return null;
            }

            // j indexes the parts from 1, because part 0 is the series name. It advances only for
            // parameters that take a part.
            int j = 1;
            for (int i = 0; i < newFormula.Params.Count; i++)
            {
                FormulaParam param = newFormula.Params[i];

                // Transformation is set from the series, not from the parts. "MA.MIN" gives "Low"
                // and "MA.MAX" gives "High", other MA series and IndATR keep their value, and
                // every other formula gets "Close".
                if (param.Name.ToLower() == "transformation")
                {
                    if (newFormula.Name == "MA")
                    {
                        string statType = tmpParaSeriesName.Replace("MA.", "").ToUpper();
                        if (statType == "MIN")
                        {
                            param.Value = "Low";
                        }
                        else if (statType == "MAX")
                        {
                            param.Value = "High";
                        }
                    }
                    else if (newFormula.Name != "IndATR")
                    {
                        param.Value = "Close";
                    }
                }
                else if (param.Name.ToLower() != BearVsBull.tE1kD1vbB(1384818230 ^ 1385399202))
                {
                    // For Regression, the IndicatorSource parameter is fixed to "Slope" and uses
                    // up no part.
                    if (param.Name.ToLower() == "indicatorsource" && newFormula.Name == "Regression")
                    {
                        param.Value = "Slope";
                    }
                    else
                    {
                        // Example: parts ["RSI", "14"] put "14" into the first parameter that
                        // takes a part. Once the parts run out, j still advances and later
                        // parameters keep their defaults.
                        if (lstIndicatorParts.Count > j)
                            param.Value = lstIndicatorParts[j];

                        j++;
                    }
                }
            }

            return newFormula;
        }

        private static string GetCorrectSourceIndicatorSeries(FormulaBase formulaBase, string seriesName, bool hasManySeries)
        {
            // Returns the formula's text, and for a formula with several series appends "." and
            // the series name, so "Buy" gives the formula text plus ".OSC". Names are matched
            // ignoring case, and any name not listed is appended as given. When hasManySeries is
            // false, the series name is not used.
            string source = Common.ConversionUtils.ToString(formulaBase);
            if (hasManySeries)
            {
                if (string.Equals(seriesName, "Buy", StringComparison.OrdinalIgnoreCase))
                {
                    seriesName = "OSC";
                }
                else if (string.Equals(seriesName, "Sell", StringComparison.OrdinalIgnoreCase))
                {
                    seriesName = "SIGNAL";
                }
                else if (string.Equals(seriesName, "MA.MAX", StringComparison.OrdinalIgnoreCase))
                {
                    seriesName = "High";
                }
                else if (string.Equals(seriesName, "MA.MIN", StringComparison.OrdinalIgnoreCase))
                {
                    seriesName = "Low";
                }
                else if (string.Equals(seriesName, "BigB", StringComparison.OrdinalIgnoreCase))
                {
                    seriesName = "BigB1";
                }
                else if (string.Equals(seriesName, "BigS1S", StringComparison.OrdinalIgnoreCase))
                {
                    seriesName = "BIGSMA";
                }
                else if (string.Equals(seriesName, "BIGS", StringComparison.OrdinalIgnoreCase))
                {
                    seriesName = "BigS1";
                }
                else if (string.Equals(seriesName, "YES", StringComparison.OrdinalIgnoreCase))
                {
                    seriesName = "Y";
                }
                else if (string.Equals(seriesName, "NO", StringComparison.OrdinalIgnoreCase))
                {
                    seriesName = "N";
                }
                else if (string.Equals(seriesName, "Open Price", StringComparison.OrdinalIgnoreCase))
                {
                    seriesName = "Open";
                }
                else if (string.Equals(seriesName, "ZIG.Slope", StringComparison.OrdinalIgnoreCase))
                {
                    seriesName = "Slope";
                }
                else if (string.Equals(seriesName, "Stop Price", StringComparison.OrdinalIgnoreCase))
                {
                    seriesName = "STOPP";
                }
                source = string.Format(@"{0}.{1}", source, seriesName);
            }

            return source;
        }

        public static List<string> GetUniqueIndicatorsFromFormula(List<string> lstFormulaFields)
        {
            // Removes duplicates and keeps the order in which entries first appear. Matching is
            // case-sensitive. Any exception, such as one from a null list, is logged and an empty
            // list is returned.
            try
            {
                List<string> lstUniqueIndicators = new List<string>();
                foreach (string sIndicator in lstFormulaFields)
                {
                    if (!lstUniqueIndicators.Contains(sIndicator))
                    {
                        lstUniqueIndicators.Add(sIndicator);
                    }
                }
                return lstUniqueIndicators;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new List<string>();
        }

        public static string ConvertDecimalParamToScientific(string indicatorName)
        {
            // Rewrites each parameter that contains a marker character: the marker is removed,
            // then a suffix and the count of characters that followed the marker are appended.
            // Null, empty and numeric text come back unchanged. After an exception is logged, the
            // input is returned.
            try
            {
                if (string.IsNullOrEmpty(indicatorName))
                {
                    return indicatorName;
                }
                if (ConversionUtils.IsNumeric(indicatorName))
                {
                    return indicatorName;
                }

                // Dollar signs are kept, so each $...$ block stays one part and can be wrapped
                // again below.
                List<string> lstIndicatorParts = SplitServerFormatIndicatorParams(indicatorName, true);

                for (int k = 0; k < lstIndicatorParts.Count; k++)
                {
                    string sIndicatorName = lstIndicatorParts[k];

                    bool bHaveParamList = sIndicatorName.IndexOf("$") != -1;
                    if (bHaveParamList)
                    {
                        // Trim strips only leading and trailing '$' signs, which exposes the
                        // block's inner parameters to the split.
                        sIndicatorName = sIndicatorName.Trim('$');
                    }

                    List<string> lstIndicatorParams = new List<string>(sIndicatorName.Split('_'));
                    for (int i = 0; i < lstIndicatorParams.Count; i++)
                    {
                        string sParam = lstIndicatorParams[i];

                        int iTildaIndex = sParam.IndexOf(BearVsBull.tE1kD1vbB(1163703703 ^ 1163693107), StringComparison.CurrentCulture);
                        if (iTildaIndex != -1)
                        {
                            // Counts the characters after the marker: in a five-character
                            // parameter with the marker at index 2, this is 5 - 1 - 2 = 2.
                            int iDecimalPlaces = sParam.Length - 1 - iTildaIndex;


                            // Remove drops one character, so the marker is treated as a single
                            // character.
                            sParam = sParam.Remove(iTildaIndex, 1);
                            sParam = sParam + BearVsBull.tE1kD1vbB(1216118423 >> 6 ^ 20502524) + iDecimalPlaces;

                            lstIndicatorParams[i] = sParam;
                        }
                    }

                    // Parameters are joined again with '_' and the block is wrapped again, so only
                    // the changed parameters differ from the input.
                    lstIndicatorParts[k] = string.Join("_", lstIndicatorParams.ToArray());

                    if (bHaveParamList)
                    {
                        lstIndicatorParts[k] = string.Format(@"${0}$", lstIndicatorParts[k]);
                    }
                }

                return string.Join("_", lstIndicatorParts.ToArray());
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return indicatorName;
        }

        /// <summary> 
        /// /// This Method exctract variables in the equation after removing strings only 
        /// /// </summary> 
        /// /// <param name="mathFormula">full mathematical formula should contain variables,functions,strings,  and numbers</param> 
        /// /// <returns></returns> 
        public static List<string> ExtractVariables(string mathFormula)
        {
            // Each entry found by StringSearchUtil.SearchTextForVariables is kept unless it is a
            // boolean literal, "Last Close", "buy", "sell", a number, or a call to a predefined
            // NCalc function.
            KeyValuePair<string, int>[] lstVariablesWithLocations = StringSearchUtil.SearchTextForVariables(mathFormula);
            List<string> variables = new List<string>();
            // Entries are walked from last to first, so names come out in the reverse of the
            // search order. Duplicates are dropped case-sensitively, keeping the first occurrence
            // met in this walk.
            for (int i = lstVariablesWithLocations.Length - 1; i >= 0; i--)
            {
                KeyValuePair<string, int> variableLocation = lstVariablesWithLocations[i];
                string variable = variableLocation.Key;
                bool conditionsVarables = !variable.Equals("true", StringComparison.InvariantCultureIgnoreCase)
                                            && !variable.Equals("false", StringComparison.InvariantCultureIgnoreCase)
                                            && !variable.Equals("Last Close", StringComparison.InvariantCultureIgnoreCase)
                                            && !ConversionUtils.IsNumeric(variable)
                                            && !variable.Equals("buy", StringComparison.InvariantCultureIgnoreCase)
                                            && !variable.Equals("sell", StringComparison.InvariantCultureIgnoreCase);
                // A name counts as a function only when the text at its position forms a call and
                // its lower-cased name is in NCalc's predefined function list. A call to a name
                // that is not predefined stays a variable.
                bool conditionsFuntions = !string.IsNullOrEmpty(StringSearchUtil.GetFunctionIfExist(mathFormula, variable, variableLocation.Value)) && EvaluationVisitor.PredefinedFunctions.Contains(variable.ToLower(CultureUtils.AppInvariantCulture));

                if (conditionsVarables && !conditionsFuntions && !variables.Contains(variable))
                {
                    variables.Add(variable);
                }
            }
            return variables;
        }

        /// <summary> 
        /// /// This Method exctract variables in the equation after removing strings only  with their locations
        /// /// </summary> 
        /// /// <param name="mathFormula">full mathematical formula should contain variables,functions,strings,  and numbers</param> 
        /// /// <returns></returns> 
        public static List<KeyValuePair<string, int>> ExtractVariablesLocation(string mathFormula)
        {
            // Uses the same filter as ExtractVariables but keeps every occurrence with its
            // position, so a repeated name appears once per use, in reverse search order.
            KeyValuePair<string, int>[] lstVariablesWithLocations = StringSearchUtil.SearchTextForVariables(mathFormula);
            List<KeyValuePair<string, int>> variableLocation = new List<KeyValuePair<string, int>>();
            for (int i = lstVariablesWithLocations.Length - 1; i >= 0; i--)
            {
                KeyValuePair<string, int> tmpVariableLocation = lstVariablesWithLocations[i];
                string variable = tmpVariableLocation.Key;
                bool conditionsVarables = !variable.Equals("true", StringComparison.InvariantCultureIgnoreCase)
                                            && !variable.Equals("false", StringComparison.InvariantCultureIgnoreCase)
                                            && !variable.Equals("Last Close", StringComparison.InvariantCultureIgnoreCase)
                                            && !ConversionUtils.IsNumeric(variable)
                                            && !variable.Equals("buy", StringComparison.InvariantCultureIgnoreCase)
                                            && !variable.Equals("sell", StringComparison.InvariantCultureIgnoreCase);
                bool conditionsFuntions = !string.IsNullOrEmpty(StringSearchUtil.GetFunctionIfExist(mathFormula, variable, tmpVariableLocation.Value)) && EvaluationVisitor.PredefinedFunctions.Contains(variable.ToLower(CultureUtils.AppInvariantCulture));

                if (conditionsVarables && !conditionsFuntions)
                {
                    variableLocation.Add(lstVariablesWithLocations[i]);
                }
            }
            return variableLocation;
        }

        /// <summary> 
        /// /// This method to extract sub indicators from a indicator 
        /// /// </summary> 
        /// /// <param name="variables"></param> 
        public static void ExtractSubIndicators(List<string> variables)
        {
            // Works on the list in place. An entry with a $...$ block is cut down to the text
            // outside it, and the block's content is inserted right after it unless the list
            // already holds it.
            for (int i = 0; i < variables.Count; i++)
            {
                string variable = variables[i];
                int indexOfUnderScore = variable.IndexOf("$");
                if (indexOfUnderScore != -1)
                {
                    int indexOfpercent = variable.IndexOf("$", indexOfUnderScore + 1);
                    if (indexOfpercent == -1)
                    {
                        // An entry with a single '$' ends the whole method and leaves later
                        // entries as they are.
                        return;
                    }

                    string subIndicatorStringFormat = StringSearchUtil.SubString(variable, indexOfUnderScore + 1, (indexOfpercent - 1));


                    // Example: with subIndicatorStringFormat "Y", "X_$Y$" becomes "X", because
                    // TrimEnd removes the '_' left in front of the block.
                    variables[i] = variable.Replace("$" + subIndicatorStringFormat + "$", "").TrimEnd('_');
                    
                    
                    if (!variables.Contains(subIndicatorStringFormat))
                    {
                        variables.Insert(i + 1, subIndicatorStringFormat);
                    }

                    // The extra increment steps over the entry at i + 1, which after an insert is
                    // the new sub-indicator.
                    i++;
                }
            }
        }

        public static bool IsValidFormula(string mathFormula)
        {
            // A formula counts as valid when its variables pass IsValidVariables and NCalc can
            // evaluate it with test values. Any exception from parsing or evaluation gives false.
            bool valid = false;
            try
            {
                string expressionText = mathFormula;
                List<string> tmpExtractedVariables = ExtractVariables(mathFormula);
                if (!IsValidVariables(tmpExtractedVariables))
                {
                    return false;
                }

                // EvaluateOptions.IgnoreCase makes NCalc match function and parameter names
                // regardless of case.
                Expression e = new Expression(expressionText, EvaluateOptions.IgnoreCase);
                double itr = 1;
                foreach (string item in tmpExtractedVariables)
                {
                    itr++;
                    // Each variable gets a different number, starting at 2 because itr is
                    // incremented before use: the first variable gets 2, the second 3, and so on.
                    e.Parameters[item] = itr;
                }

                string r = Common.ConversionUtils.ToString(e.Evaluate());
                valid = true;
            }
            catch (Exception)
            {
                valid = false;
            }

            return valid;

        }

        private static bool IsValidVariables(List<string> tmpExtractedVariables)
        {
            // Fails a variable only when all four checks agree: it is not a known column, not a
            // valid server indicator, back testing is not authorized, and it is a valid
            // back-testing field. Every other variable passes. An exception is logged and gives
            // false.
            try
            {
                foreach (string variable in tmpExtractedVariables)
                {
                    if (AvailableColumnsService.Instance.GetColumnInfo(variable, true) == null && !AvailableTechnicalIndicators.Instance.IsValidServerIndicatorFormat(variable, false) && !AuthorizationService.Instance.IsAuthorized(FeatureType.BackTesting) && AvailableBackTestingFields.Instance.IsValidBackTestingField(variable))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return false;
        }

        public static string FormatFormula(string strategyEquation, bool isCallerFormTechnicalStrategy)
        {
            // Normalises a strategy equation. It lower-cases the text and applies four fixed token
            // replacements. It then converts back-testing fields when that feature is authorized,
            // and replaces each indicator reference with the fixed name from FixIndicatorsFormat.
            // Null or empty input comes back unchanged. An exception is logged and returns an
            // empty string rather than the input.
            try
            {
                if (string.IsNullOrEmpty(strategyEquation))
                {
                    return strategyEquation;
                }
                // Lower-casing comes first, so the replacement tokens and the dictionary keys
                // below are matched against lower-case text.
                strategyEquation = strategyEquation.ToLower();
                if (strategyEquation.Contains(BearVsBull.tE1kD1vbB(20027011 ^ -45226763 ^ -60468118)))
                {
                    strategyEquation = strategyEquation.Replace(BearVsBull.tE1kD1vbB(unchecked(598809331 + -1083556435) ^ -486375748), BearVsBull.tE1kD1vbB(-1253007126 ^ -1253472546));
                }
                if (strategyEquation.Contains(BearVsBull.tE1kD1vbB(164329923 ^ 164781967)))
                {
                    strategyEquation = strategyEquation.Replace(BearVsBull.tE1kD1vbB(57449470 ^ 58047922), BearVsBull.tE1kD1vbB(unchecked(-(-72006433)) ^ 72588615));
                }
                if (strategyEquation.Contains(BearVsBull.tE1kD1vbB(-542864607 >> 3 ^ -68306972)))
                {
                    strategyEquation = strategyEquation.Replace(BearVsBull.tE1kD1vbB(603723631 << 2 ^ -1880523972), BearVsBull.tE1kD1vbB(1515596595 ^ 129796115 ^ 1576240566));
                }
                if (strategyEquation.Contains(BearVsBull.tE1kD1vbB(-176059267 << 3 ^ -1407892156)))
                {
                    strategyEquation = strategyEquation.Replace(BearVsBull.tE1kD1vbB(1384818230 ^ 1385398426), BearVsBull.tE1kD1vbB(112865589 << 1 ^ 225264814));
                }

                if (AuthorizationService.Instance.IsAuthorized(FeatureType.BackTesting))
                {
                    strategyEquation = AvailableBackTestingFields.Instance.ConvertClientToServerFormat(strategyEquation);
                }

                List<string> lstNotDuplicatedIndicatorNames = ExtractVariables(strategyEquation);
                // Sub-indicators from $...$ blocks are added so that they get fixed names as well.
                ExtractSubIndicators(lstNotDuplicatedIndicatorNames);

                Dictionary<string, string> dictFinalIndicatorName = AvailableTechnicalIndicators.Instance.FixIndicatorsFormat(lstNotDuplicatedIndicatorNames, isCallerFormTechnicalStrategy);

                foreach (string item in dictFinalIndicatorName.Keys)
                {
                    string[] tmpItemArray = item.Split('_');
                    string[] sFinalIndicatorNameParts = dictFinalIndicatorName[item].Split('_');
                    // References are marked with '#'. A multi-part name is matched by "#", its
                    // first part and "_", and a single-part name by "#name#". Example: key
                    // "rsi_14" with value "RSI_14" turns "#rsi_" into "RSI_", and key "close" with
                    // value "Close" turns "#close#" into "Close". Only the first part is replaced,
                    // so later parts stay as written.
                    string targetIndic = "#" + tmpItemArray[0] + (tmpItemArray.Length > 1 ? "_" : "#");
                    string sourceIndic = sFinalIndicatorNameParts[0] + (tmpItemArray.Length > 1 ? "_" : "");
                    strategyEquation = Regex.Replace(strategyEquation, targetIndic, sourceIndic);
                }


                return strategyEquation;
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }
            return string.Empty;
        }

        public static string ConvertFormulaToServerFormat(string text)
        {
            // Runs the server conversions in order. Notes matched by CodeFormatter.rgxNote are
            // removed, financial and then technical indicators are converted, and function calls
            // are replaced by their formulas. FormatFormula runs last because it lower-cases the
            // text, so every earlier step sees the original case.
            string functionFormulaText = text;
            functionFormulaText = CodeFormatter.rgxNote.Replace(functionFormulaText, "");
            functionFormulaText = FinancialIndicatorsService.Instance.ConvertFinancialIndicatorsToServerFormat(functionFormulaText);

            functionFormulaText = AvailableTechnicalIndicators.Instance.ConvertIndicatorsToServerFormat(functionFormulaText);

            functionFormulaText = AvailableTechnicalFunctions.Instance.GetFunctionOriginalFormula(functionFormulaText); 
            functionFormulaText = FormatFormula(functionFormulaText, true); // For functions which don't appear on Outline.
            return functionFormulaText;
        }

        public static string Append_Interval_To_EachIndicator_In_Formula(string formula, string interval)
        {
            // Inserts interval as the second '_' segment of each valid indicator or
            // custom-indicator strategy name, so "RSI_14" with interval "D" becomes "RSI_D_14".
            // Walking back from the last found variable keeps the stored positions of earlier
            // variables valid while the text grows, provided positions are in ascending order.
            // After an exception is logged, the partly rewritten formula is returned.
            try
            {
                KeyValuePair<string, int>[] lstVariablesWithLocations = StringSearchUtil.SearchTextForVariables(formula);
                for (int i = lstVariablesWithLocations.Length - 1; i >= 0; i--)
                {
                    KeyValuePair<string, int> variableLocation = lstVariablesWithLocations[i];
                    string variable = variableLocation.Key;
                    if (AvailableTechnicalIndicators.Instance.IsValidIndicatorName(variable) || CustomIndicatorAsStrategyService.Instance.IsValidCustomIndicatorStrategyServerFormatWithoutInterval(variable, false))
                    {
                        formula = formula.Remove(variableLocation.Value, variable.Length);
                        List<string> lstParts = new List<string>();
                        lstParts.AddRange(variable.Split('_'));
                        lstParts.Insert(1, interval);
                        variable = string.Join("_", lstParts.ToArray());
                        formula = formula.Insert(variableLocation.Value, variable);
                    }
                }

                return formula;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return formula;
        }

        public static string ConvertFormulaDecimalParamToScientific(string formula)
        {
            // Applies ConvertDecimalParamToScientific to every variable found in the formula and
            // replaces each at its stored position. It works from last to first, so earlier
            // positions do not shift. An error is logged and the formula rewritten so far is
            // returned.
            try
            {
                KeyValuePair<string, int>[] lstVariablesWithLocations = StringSearchUtil.SearchTextForVariables(formula);
                for (int i = lstVariablesWithLocations.Length - 1; i >= 0; i--)
                {
                    KeyValuePair<string, int> variableLocation = lstVariablesWithLocations[i];
                    string variable = variableLocation.Key;
                    formula = formula.Remove(variableLocation.Value, variable.Length);
                    variable = ConvertDecimalParamToScientific(variable);
                    formula = formula.Insert(variableLocation.Value, variable);
                }

                return formula;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return formula;
        }

        public static List<string> SplitServerFormatIndicatorParams(string indicatorFormula, bool preserveDollarSigns)
        {
            // Splits a server-format indicator on '_' but keeps its $...$ parameter list as one
            // part. All text between the first and last '$' is taken as the list and cut out,
            // leaving the two signs side by side, so underscores inside the list do not split it.
            // The segment that then equals the value from BearVsBull.tE1kD1vbB is replaced by the
            // list.
            bool bIsParamList = (indicatorFormula.IndexOf('$') != -1);
            string sParamList = string.Empty;

            if (bIsParamList)
            {
                int prmLstStart = indicatorFormula.IndexOf('$');
                int prmLastEnd = indicatorFormula.LastIndexOf('$');
                sParamList = StringSearchUtil.SubString(indicatorFormula, prmLstStart + 1, (prmLastEnd - 1));
                indicatorFormula = indicatorFormula.Remove(prmLstStart + 1, sParamList.Length);
            }


            var tmpArr = indicatorFormula.Split('_');
            List<string> lstIndicatorParts = new List<string>();
            for (int i = 0; i < tmpArr.Length; i++)
            {
                if (tmpArr[i] == BearVsBull.tE1kD1vbB(301951573 << 5 ^ 1072983108))
                {
                    string tmpParamList = sParamList;
                    if (preserveDollarSigns)
                    {
                        // With preserveDollarSigns the list is wrapped in '$' again, which
                        // ConvertDecimalParamToScientific relies on to find and wrap the block
                        // once more.
                        tmpParamList = string.Format(@"${0}$", tmpParamList);
                    }
                    lstIndicatorParts.Add(tmpParamList);
                }
                else
                {
                    lstIndicatorParts.Add(tmpArr[i]);
                }
            }

            return lstIndicatorParts;
        }

        #endregion
    }
}
