using System;
using System.Collections.Generic;
using TickerChartInd.FormulaCreator.ParsingType;

namespace TickerChartInd.FormulaCreator
{
    /// <summary>
    /// One error found while parsing: the node, the kind, and where it stands in the code.
    /// </summary>
    public class ParserError
    {
        public CodeNode ErrorNode { get; set; }
        public FormulaParsingError ErrorType { get; set; }
        public string Code { get; set; }
        public int StatementIndex { get; set; }
        public int StartIndex { get; set; }
        public int EndIndex { get; set; }

        /// <summary>
        /// The zero-based line of the code where the error starts, set by the error display.
        /// </summary>
        public int ErrorLineIndex { get; set; }

        /// <summary>
        /// The text of the statement that failed, as the error reports write it.
        /// </summary>
        public string ErrorLine { get { return Code; } }

        public override string ToString()
        {
            return ErrorType + ": " + Code;
        }
    }

    /// <summary>
    /// What parsing a script gave: its statements, parameters, tree, and errors.
    /// </summary>
    public class ParserResult
    {
        private readonly List<ParserError> _Errors = new List<ParserError>();
        private readonly ZenraNixEquationCollection _Equations = new ZenraNixEquationCollection();
        private readonly MetaParamsCollection _Parameters = new MetaParamsCollection();

        public List<ParserError> Errors { get { return _Errors; } }
        public ZenraNixEquationCollection Equations { get { return _Equations; } }
        public MetaParamsCollection Parameters { get { return _Parameters; } }
        public CodeNode TreeRoot { get; set; }
        public string CodeWithoutComments { get; set; }

        public bool HasErrors
        {
            get { return _Errors.Count > 0; }
        }
    }

    /// <summary>
    /// The state of one parse: the result being built, the names known so far, and the node the
    /// converter is working on.
    /// </summary>
    public class ParsingContext
    {
        private ParserResult _Result = new ParserResult();
        private int _UniqueVarCounter;

        public ParserResult Result { get { return _Result; } }
        public MetaParamsCollection Parameters { get { return _Result.Parameters; } }
        public ZenraNixEquationCollection Equations { get { return _Result.Equations; } }
        public ConversionStatus ConversionStatus { get; set; }

        public CodeNode TreeRoot
        {
            get { return _Result.TreeRoot; }
            set { _Result.TreeRoot = value; }
        }

        public string CodeWithoutComments
        {
            get { return _Result.CodeWithoutComments; }
            set { _Result.CodeWithoutComments = value; }
        }

        public bool HasErrors
        {
            get { return _Result.HasErrors; }
        }

        public void Reset()
        {
            _Result = new ParserResult();
            _UniqueVarCounter = 0;
            ConversionStatus = null;
        }

        public void StoreError(CodeNode node, FormulaParsingError errorType)
        {
            StoreError(node, errorType, node == null ? string.Empty : node.Code);
        }

        public void StoreError(CodeNode node, FormulaParsingError errorType, string code)
        {
            StoreError(node, errorType, code, node == null ? 0 : node.StartIndex, node == null ? 0 : node.EndIndex - node.StartIndex);
        }

        public void StoreError(CodeNode node, FormulaParsingError errorType, string code, int start, int length)
        {
            _Result.Errors.Add(new ParserError { ErrorNode = node, ErrorType = errorType, Code = code, StartIndex = start, EndIndex = start + length });
        }

        public void UpdateError(int index, CodeNode node, FormulaParsingError errorType, string code, int statementIndex, int start, int end)
        {
            _Result.Errors[index] = new ParserError { ErrorNode = node, ErrorType = errorType, Code = code, StatementIndex = statementIndex, StartIndex = start, EndIndex = end };
        }

        public bool ContainesEquation(string name)
        {
            return _Result.Equations.ContainsVar(name);
        }

        public bool ContainesParameters(string name)
        {
            return _Result.Parameters.Contains(name);
        }

        /// <summary>
        /// The variable name of an earlier statement of the script, as it was written there.
        /// </summary>
        public string MapFormulaName(string name)
        {
            ZenraNixEquation equation = LastAssigement(name);
            return equation == null ? null : equation.VarName;
        }

        /// <summary>
        /// A parameter of the script: its field name (upper case) in the generated class.
        /// </summary>
        public string MapParameterName(string name)
        {
            TickerChartLib.FormulaParam param = _Result.Parameters[name];
            return param == null ? null : param.Name.ToUpper();
        }

        /// <summary>
        /// The latest statement that assigns this variable, or null.
        /// </summary>
        public ZenraNixEquation LastAssigement(string name)
        {
            return _Result.Equations.FindLast(e => string.Equals(e.VarName, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A name for a helper variable of the generated code that no statement or parameter uses.
        /// </summary>
        public string GetUniqueVarName()
        {
            string name;
            do
            {
                name = "__var" + _UniqueVarCounter++;
            }
            while (ContainesEquation(name) || ContainesParameters(name));
            return name;
        }
    }
}
