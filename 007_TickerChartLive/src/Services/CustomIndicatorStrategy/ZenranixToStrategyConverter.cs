/*
 * Converts a formula script into a single expression with numbered parameters, or into a failure
 * record giving the reason it cannot. Convert cleans the text, splits it into statements parsed by
 * ZenraNixParsedLine, picks the unnamed line as the output, and inlines the earlier named
 * equations and parameters into it. The result goes through ZenraNixFunctionsVisitor for
 * translation. IsRealFormula then rejects outputs that evaluate to a constant once the parameters
 * take their values.
 */
using Common;
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

using TickerChartLive.Services.TechnicalStrategy_CustomColumn;


namespace TickerChartLive.Services.CustomIndicatorStrategy
{
	public class ZenranixToStrategyConverter
    {
        private string _zenraNixCode;
        private bool _isTesting;
        
        public ZenranixToStrategyConverter(string zenraNixFormula, bool isTesting)
        {
            _zenraNixCode = zenraNixFormula;
            _isTesting = isTesting;
        }
        /// <summary>
        /// These are matched as substrings after the code is uppercased, so any statement that
        /// mentions COLOR or STYLE anywhere is dropped.
        /// </summary>
        private static string[] _ignoredStatements = new string[]{ "COLOR", "STYLE" };


        /// <summary>
        /// Check if the statement is COLOR , STYLE or something else to be ignored.
        /// </summary>
        private bool ContainsIgnoredStatement(string statement)
        {
            foreach (string ignoredStatement in _ignoredStatements) 
            {
                if (statement.Contains(ignoredStatement))
                {
                    return true;
                }
            }

            return false;
        }
        public ConvertedFormulaInfo Convert()
        {
            // Comments are stripped before uppercasing and splitting, and an unclosed brace
            // empties the code, which then ends in the NoMainFormulaFound failure.
            string zenraNixCleanCode = RemoveComments(_zenraNixCode);
            zenraNixCleanCode      = zenraNixCleanCode.ToUpper();

            // Removes the whitespace around AND/OR where it touches a parenthesis, so ") AND ("
            // becomes ")AND(".
            zenraNixCleanCode        = rgxAND.Replace(zenraNixCleanCode, "AND");
            zenraNixCleanCode        = rgxOR.Replace(zenraNixCleanCode, "OR");

            zenraNixCleanCode = zenraNixCleanCode.Replace("\r", "");
            zenraNixCleanCode = zenraNixCleanCode.Replace("\n", "");
            zenraNixCleanCode = zenraNixCleanCode.Replace("\"", "'");
            // These rewrites drop the space before the operator, and " =>" is also reordered into
            // ">=".
            zenraNixCleanCode = zenraNixCleanCode.Replace(" =>", ">=");
            zenraNixCleanCode = zenraNixCleanCode.Replace(" <=", "<=");
            
            // Semicolons end statements, and since the line breaks were removed above, one
            // statement may span several lines.
            string[] splittedCode   = zenraNixCleanCode.Split(';');

            List<ZenraNixParsedLine> parsedLines = new List<ZenraNixParsedLine>();
            foreach (string code in splittedCode)
            {
                string statement = code.Trim();
                if (!string.IsNullOrEmpty(statement) && !ContainsIgnoredStatement(statement))
                {
                    parsedLines.Add(new ZenraNixParsedLine(statement));    
                }
            }
            
            int plottedFormulas     = CountPlottedFormulas(        parsedLines );
            if (plottedFormulas > 1 || 
                plottedFormulas == 0) 
            {
               
                if (plottedFormulas == 0)
                {
                    return new ConvertedFormulaInfo(_zenraNixCode, new FailedFormulaConversionDetails_Formula(ConversionFailReasonType.NoMainFormulaFound, new List<string> { "Formula does not contain a main output value" }));
                }
                else
                {  
                    // In testing mode several outputs are accepted, and only the first plotted
                    // line is used.
                    if (!_isTesting)
                    {
                        return new ConvertedFormulaInfo(_zenraNixCode, new FailedFormulaConversionDetails_Formula(ConversionFailReasonType.MoreThanOneMainFormulaFound, new List<string> { "Formula contains more than one main output value" }));
                    }
                }
            }
            
            // Every line before the first plotted line has a name, so the lookups below always
            // have a VariableName to match.
            int      indexOfMainSeries      = IndexMainSeries        (  parsedLines );

            string   mainSeriesFunction     = parsedLines[indexOfMainSeries].VariableValue;
            // Walks backwards so that names used inside later equations are expanded before their
            // own definitions are inlined. With A := CLOSE; B := A*2; B+1, the output becomes
            // (A*2)+1 and then ((CLOSE)*2)+1. Lines after the output are never inlined.
            for (int i = indexOfMainSeries - 1; i >= 0 ; i--)
            {
                ZenraNixParsedLine parsedLine = parsedLines[i];
                // if an equations than replace the code.
                if (parsedLine.VariableType == ZenraNixParsedLine.LineTypes.EQUATION)
                {
                    string pattern  = string.Format(@"\b{0}\b", parsedLine.VariableName);   // PATTERN
                    string altValue = string.Format("({0})",    parsedLine.VariableValue);   // REPLACEMENT
                    mainSeriesFunction = Regex.Replace(mainSeriesFunction, pattern, altValue);
                }
            }
            
            List<ZenraNixParsedParameter> usedParams = new List<ZenraNixParsedParameter>();
            // Only parameters declared before the output and still referenced after inlining are
            // kept, in declaration order.
            for (int i = 0; i < indexOfMainSeries ; i++)
            {
                ZenraNixParsedLine parsedLine = parsedLines[i];
                if (parsedLine.VariableType != ZenraNixParsedLine.LineTypes.PARAMETER) continue;

                string pattern = string.Format(@"\b{0}\b", parsedLine.VariableName);   // PATTERN
                if(!Regex.IsMatch(mainSeriesFunction, pattern)) continue;

                usedParams.Add(new ZenraNixParsedParameter(parsedLine));
            }

            foreach (ZenraNixParsedParameter existingParam in usedParams)
            {
                string altParParOriginalFormula = string.Format(@"\b{0}\b", existingParam.Parameter.Name);      // PATTERN
                string altParValueFormula       = string.Format("({0})",    existingParam.ParamterFormula);    // REPLACEMENT
                mainSeriesFunction = Regex.Replace(mainSeriesFunction, altParParOriginalFormula, altParValueFormula);
            }

            // Each used parameter's name is rewritten to its 1-based position, so the second kept
            // parameter becomes "2" both in the formula and in its Name.
            for (int i = 0; i < usedParams.Count; i++)
            {
                IndicatorParameter param = usedParams[i].Parameter;

                string altParParOriginalFormula = string.Format("{0}", i + 1);
                string altParValueFormula       = string.Format(@"\b{0}\b", param.Name);

                string newParameterFormula = Regex.Replace(mainSeriesFunction, altParValueFormula, altParParOriginalFormula);

                param.Name = altParParOriginalFormula;

                mainSeriesFunction = newParameterFormula;
            }

            List <IndicatorParameter> p_params = new List<IndicatorParameter>();
            for (int i = 0; i < usedParams.Count; i++)
            {
                p_params.Add(usedParams[i].Parameter);
            }

            // A purely numeric result means no series or function is involved.
            if (ConversionUtils.IsNumeric(mainSeriesFunction))
            {
                return new ConvertedFormulaInfo(_zenraNixCode, new FailedFormulaConversionDetails_Formula(ConversionFailReasonType.StaticValueFormula, new List<string> { "Formula does not contain a function that change the main output per time unite" }));
            }
            ZenraNixFunctionsVisitor mapper = new ZenraNixFunctionsVisitor(mainSeriesFunction);
            
            if (mapper.HasErrors)
            {
                return new ConvertedFormulaInfo(_zenraNixCode, mapper.ConversionResult);
            }

            string convertedFormula = mapper.ToString();

            // HasErrors is checked again after ToString, so failures recorded while producing the
            // text are also reported.
            if (mapper.HasErrors)
            {
                return new ConvertedFormulaInfo(_zenraNixCode, mapper.ConversionResult);
            }

            if (!IsRealFormula(convertedFormula, p_params))
            {
                return new ConvertedFormulaInfo(_zenraNixCode, new FailedFormulaConversionDetails_Formula(ConversionFailReasonType.TheOutputIsStaticData, new List<string> { "The plotted output give static data" }));            
            }

            return new ConvertedFormulaInfo(_zenraNixCode, convertedFormula, p_params);
        }
        /// <summary>
        /// Deletes each brace-delimited block, using StringSearchUtil to find its matching close
        /// brace. The search resumes at the same index because the text that followed the removed
        /// block has shifted there.
        /// </summary>
        private static string RemoveComments(string code)
        {
            int commentExpStartIndex = code.IndexOf('{');

            while (commentExpStartIndex != -1)
            {
                int commentExpCloseIndex = StringSearchUtil.GetCloseBraceIndex('{', commentExpStartIndex, code);
                if (commentExpCloseIndex == -1)
                {
                    // An unmatched '{' discards the whole code rather than just part of it.
                    return string.Empty;
                }
                code = code.Remove(commentExpStartIndex, commentExpCloseIndex -commentExpStartIndex + 1);
                commentExpStartIndex = code.IndexOf('{', commentExpStartIndex);
            }
            return code;
        }


        /// <summary>
        /// Check if a statement plot on the graph. This usually use for the MainSeries only
        /// </summary>
        private int IndexMainSeries(List<ZenraNixParsedLine> zenraNixParsedLines)
        {
            // Returns the first plotted line, or -1 only when none exists, a case Convert has
            // already rejected.
            for (int i=0; i<zenraNixParsedLines.Count; i++)
            {
                if (zenraNixParsedLines[i].IsPlottedSeries)
                {
                    return i;
                }
            }

            return -1;
        }
        
        private int CountPlottedFormulas(List<ZenraNixParsedLine> zenraNixParsedLines)
        {
            int counter = 0;
            foreach (var parsedLine in zenraNixParsedLines)
            {
                if (parsedLine.IsPlottedSeries) { counter++; }
            }
            return counter;
        }

        /// <summary>
        /// Substitutes each parameter's value for its numbered name and tries to evaluate the text
        /// with NCalc.
        /// </summary>
        private bool IsRealFormula(string convertedFormula, List<IndicatorParameter> formulaParams)
        {
            string formulaWithRealParamsValue = convertedFormula;
            foreach (var formulaParam in formulaParams)
            {
                formulaWithRealParamsValue = formulaWithRealParamsValue.Replace(formulaParam.Name, formulaParam.Value);
            }


            try
            {
                NCalc.Expression expression = new NCalc.Expression(formulaWithRealParamsValue, NCalc.EvaluateOptions.IgnoreCase);
      
                ConversionUtils.ToString(expression.Evaluate());
                
            }
            catch (Exception)
            {
                // A thrown exception makes the method return true, so an expression NCalc cannot
                // evaluate on its own counts as a real formula. A value that does evaluate returns
                // false, and Convert then reports static output.
                return true;
            }
            

            return false;

        }


        /// <summary>
        /// Both patterns match the keyword surrounded by whitespace when a parenthesis precedes it,
        /// follows it, or both, and Convert replaces the whole match with the bare keyword.
        /// </summary>
        public static Regex rgxAND = new Regex(string.Format(@"(((?<=\(|\))\s+{0}\s+(?=\(|\)))|((?<=\(|\))\s+{0}\s+)|(\s+{0}\s+(?=\(|\))))", "\\bAND\\b"),RegexOptions.Compiled | RegexOptions.Singleline);
        public static Regex rgxOR  = new Regex(string.Format(@"(((?<=\(|\))\s+{0}\s+(?=\(|\)))|((?<=\(|\))\s+{0}\s+)|(\s+{0}\s+(?=\(|\))))", "\\bOR\\b" ), RegexOptions.Compiled | RegexOptions.Singleline);

    }
}
