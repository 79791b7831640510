/*
 * Parses a semicolon-separated formula script into equations, parameters and generated C# text,
 * all held in one ParsingContext. ParseZenraNixCode resets the context and strips brace comments,
 * then handles each statement in turn. Assignments using ':=' become named equations, and other
 * statements become printed equations keyed by their statement number. Each equation passes
 * through SyntaxTreeCreator, SyntaxTreeAnalyzier, SyntaxTreeValidator and SyntaxTreeConverter, and
 * the first failure stops the whole parse. The public properties read straight from the context,
 * so they describe the most recent call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TickerChartInd.FormulaCreator.ParsingType;
using TickerChartLib;
using Common;

namespace TickerChartInd.FormulaCreator
{
    public class SyntaxManager
    {
        /// <summary>
        /// These are read from _ContextParsing on every access, so they reflect the latest
        /// ParseZenraNixCode call.
        /// </summary>
        public MetaParamsCollection Parameters { get { return _ContextParsing.Parameters; } }
        public ZenraNixEquationCollection AllZenraNixEquations { get { return _ContextParsing.Equations; } }
        public ParserResult Result { get { return _ContextParsing.Result; } }

        /// <summary>
        /// Returns true only when every non-empty statement was built, validated and converted. On
        /// false, Result holds the errors, with the first one relocated to the failing statement.
        /// </summary>
        public bool ParseZenraNixCode(string metaCode)
        {
            _ContextParsing.Reset();

            // An unclosed '{' makes this return an empty string and store an error, which the
            // HasErrors check below catches before any splitting.
            metaCode = SyntaxManager.RemoveComments(metaCode, this._ContextParsing);
            this._ContextParsing.CodeWithoutComments = metaCode;
            if (this._ContextParsing.HasErrors)
                return false;

            string[] formulas = metaCode.Split(';');
            // The root spans the whole comment-free text. Accepted equations are hung under it,
            // and error nodes below are parented to it.
            CodeNode rootNode = new CodeNode(null, metaCode, 0, metaCode.Length);
            this._ContextParsing.TreeRoot = rootNode;
            bool fountError = false;
            string code = string.Empty;
            // i and code outlive the loop so the error update at the end can report the failing
            // statement. lastIndex is the search start used to locate that statement.
            int i = 0, lastIndex = 0;

            for (i = 0; i < formulas.Length; i++)
            {
                code = formulas[i].Trim();
                if (string.IsNullOrEmpty(code))
                    continue;

                // This counts ';'-separated statements, not text lines. For 'A:=1;;B:=2' the
                // second assignment gets number 3, because the empty middle statement still
                // advances i.
                int lineNumber = i + 1;

                if (code.Contains(":="))
                {
                    int separator = code.IndexOf(":=");
                    // SubString takes an inclusive end index, so separator - 1 keeps everything
                    // before ':='. Only the first ':=' splits the statement; any later one reaches
                    // the tree builder as a ':'.
                    string varName = StringSearchUtil.SubString(code, 0, separator - 1).Trim();

                    if (PredefinedManager.IsDefinededKeyWord(varName))
                    {
                        this._ContextParsing.StoreError(new CodeNode(rootNode, varName, 0, code.Length), FormulaParsingError.ReservedKeyword);
                        fountError = true;
                        break;
                    }

                    if (StringSearchUtil.IsInValidName(varName))
                    {
                        this._ContextParsing.StoreError(new CodeNode(rootNode, varName, 0, code.Length), FormulaParsingError.NotValidFormulaName);
                        fountError = true;
                        break;
                    }

                    string formulaCode = StringSearchUtil.SubString(code, separator + 2, code.Length - 1);
                    ZenraNixEquation equation = new ZenraNixEquation(rootNode, formulaCode, 0, formulaCode.Length);
                    equation.Name = varName;
                    equation.VarName = varName;
                    // The statement number makes the ID unique per statement, and printed
                    // statements use a different prefix, so the two kinds never share an ID.
                    equation.ID = "Non-PrintedEquationOnLineNumber" + '_' + lineNumber;

                    bool requireAnalysis = true;
                    if (SyntaxTreeCreator.CreateSyntaxTree(equation, this._ContextParsing) == false)
                    {
                        fountError = true;
                        break;
                    }

                    if (SyntaxTreeAnalyzier.HasVoidNode(equation, this._ContextParsing))
                    {
                        this._ContextParsing.StoreError(new CodeNode(rootNode, varName, 0, code.Length), FormulaParsingError.NotValidFormulaName);
                        fountError = true;
                        break;
                    }

                    // When the formula declares inputs, AnalizeInputFormula fills a fresh equation
                    // and returns the parameters it found. If the input is part of a larger
                    // expression, the fresh equation replaces the original and gets upper-cased
                    // names. Otherwise the statement only defines parameters and skips conversion,
                    // so it is never added to AllZenraNixEquations.
                    if (SyntaxTreeAnalyzier.HasInputNode(equation))
                    {
                        ZenraNixEquation newEquation = new ZenraNixEquation(equation.Parent, equation.Code, 0, equation.EndIndex);
                        InputAnalysisResult result = SyntaxTreeAnalyzier.AnalizeInputFormula(equation, newEquation, this._ContextParsing);

                        if (result.IsPartOfEquation)
                        {
                            equation = newEquation;
                            newEquation.VarName = newEquation.VarName.ToUpper();
                            newEquation.Name = newEquation.Name.ToUpper();
                        }
                        else
                        {
                            requireAnalysis = false;
                        }

                        // A parameter name already in the context is an error, and parameters
                        // added before the duplicate stay in the collection.
                        foreach (FormulaParam param in result.Parameters)
                        {
                            if (this._ContextParsing.ContainesParameters(param.Name))
                            {
                                this._ContextParsing.StoreError(new CodeNode(equation, varName, 0, code.Length), FormulaParsingError.ParameterAlreadyDefined);
                                fountError = true;
                                break;
                            }

                            this._ContextParsing.Parameters.Add(param);
                        }

                        if (fountError)
                            break;
                    }

                    // At this point equation may be the replacement built above, so validation
                    // checks the equation that is actually converted.
                    if (SyntaxTreeValidator.ValidateRules(equation, this._ContextParsing) == false)
                    {
                        fountError = true;
                        break;
                    }

                    if (requireAnalysis)
                    {
                        StringBuilder csharpCode = new StringBuilder();
                        bool hasPrevUsage = SyntaxTreeAnalyzier.IsContainesPrevFlag(equation);

                        // Equations using the previous-value flag are registered before conversion
                        // and the rest after it. As a result, only the former are already in
                        // AllZenraNixEquations and under the root while ConvertToCSharp runs.
                        if (hasPrevUsage)
                        {
                            this.AllZenraNixEquations.Add(equation);
                            rootNode.SubNodes.Add(equation);
                        }
                        if (SyntaxTreeConverter.ConvertToCSharp(equation, equation.VarName, ref csharpCode, this._ContextParsing, hasPrevUsage) == false)
                        {
                            fountError = true;
                            break;
                        }
                        if (hasPrevUsage == false)
                        {
                            this.AllZenraNixEquations.Add(equation);
                            rootNode.SubNodes.Add(equation);
                        }

                        equation.CSharpCode = csharpCode.ToString();
                        equation.HasPrevUsage = hasPrevUsage;
                    }
                }
                else
                {
                    string formulaCode = code;
                    string nodeID = "PrintedEquationOnLineNumber" + '_' + lineNumber;
                    // The indexer yields null for an unknown ID. A hit means this statement's
                    // equation already exists, so it is only marked printed again.
                    ZenraNixEquation equation = AllZenraNixEquations[nodeID];

                    if (equation == null)
                    {
                        equation = new ZenraNixEquation(rootNode, formulaCode, 0, formulaCode.Length);
                        equation.Name = formulaCode;
                        equation.ID = nodeID;
                        // A printed statement has no name of its own, so its source text serves as
                        // the display name and the converter supplies a generated variable name.
                        equation.VarName = SyntaxTreeConverter.CreateUniqueVarName(this._ContextParsing);
                        // Unlike an assignment, the node joins the root before its tree is built,
                        // so it stays there even if a later step fails.
                        rootNode.SubNodes.Add(equation);

                        if (SyntaxTreeCreator.CreateSyntaxTree(equation, this._ContextParsing) == false)
                        {
                            fountError = true;
                            break;
                        }

                        if (SyntaxTreeValidator.ValidateRules(equation, this._ContextParsing) == false)
                        {
                            fountError = true;
                            break;
                        }

                        // A void node is accepted only as the whole statement. With more than one
                        // top-level node the statement is rejected; otherwise the equation is
                        // flagged void and is never marked printed.
                        if (SyntaxTreeAnalyzier.HasVoidNode(equation, this._ContextParsing))
                        {
                            if (equation.SubNodes.Count > 1)
                            {
                                this._ContextParsing.StoreError(new CodeNode(rootNode, equation.Name, 0, code.Length), FormulaParsingError.NotValidFormulaName);
                                fountError = true;
                                break;
                            }
                            equation.IsVoidFormula = true;
                        }

                        StringBuilder csharpCode = new StringBuilder();
                        bool hasPrevUsage = SyntaxTreeAnalyzier.IsContainesPrevFlag(equation);
                        equation.HasPrevUsage = hasPrevUsage;

                        if (hasPrevUsage)
                        {
                            this.AllZenraNixEquations.Add(equation);
                        }

                        if (SyntaxTreeConverter.ConvertToCSharp(equation, equation.VarName, ref csharpCode, this._ContextParsing, hasPrevUsage) == false)
                        {
                            fountError = true;
                            break;
                        }

                        equation.CSharpCode = csharpCode.ToString();

                        if (hasPrevUsage == false)
                        {
                            this.AllZenraNixEquations.Add(equation);
                        }

                        if (equation.IsVoidFormula == false)
                        {
                            equation.IsPrinted = true;
                        }
                    }
                    else if (equation.IsVoidFormula == false)
                    {
                        equation.IsPrinted = true;
                    }
                }

                // Only trimmed statement text is added, leaving out ';' and whitespace, so
                // lastIndex never passes the real start of the next statement.
                lastIndex += code.Length;
            }

            // Errors are stored against nodes without source positions, so the first error is
            // rewritten with the failing statement, its index and its offsets in the comment-free
            // text. For 'A:=1;B:=X' failing on 'B:=X', lastIndex is 4 and IndexOf finds the
            // statement at 5, giving offsets 5 to 9.
            if (fountError && this._ContextParsing.HasErrors)
            {
                this._ContextParsing.UpdateError(0, this._ContextParsing.Result.Errors[0].ErrorNode,
                    this._ContextParsing.Result.Errors[0].ErrorType, code, i,
                    metaCode.IndexOf(code, lastIndex), metaCode.IndexOf(code, lastIndex) + code.Length);
            }

            return !fountError;
        }

        /// <summary>
        /// Deletes each '{...}' block including both braces, with GetCloseBraceIndex finding the
        /// close. The search resumes at the same position because the following text has shifted
        /// left onto it. For example, 'A:=1{note}+2' becomes 'A:=1+2'. An unclosed '{' stores an
        /// error quoting up to ten characters and returns an empty string.
        /// </summary>
        private static string RemoveComments(string code, ParsingContext context)
        {
            int commentStart = code.IndexOf('{');
            while (commentStart != -1)
            {
                int commentEnd = StringSearchUtil.GetCloseBraceIndex('{', commentStart, code);
                if (commentEnd == -1)
                {
                    context.StoreError(CodeNode.Empty, FormulaParsingError.NotClosedCommint, code.Substring(commentStart, Math.Min((code.Length - commentStart), 10)), commentStart, 10);
                    return string.Empty;
                }

                code = code.Remove(commentStart, commentEnd - commentStart + 1);
                commentStart = code.IndexOf('{', commentStart);
            }

            return code;
        }

        /// <summary>
        /// There is one context per manager, reused by every parse after Reset.
        /// </summary>
        private ParsingContext _ContextParsing = new ParsingContext();
    }
}
