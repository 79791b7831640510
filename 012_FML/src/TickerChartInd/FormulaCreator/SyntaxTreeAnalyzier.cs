using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TickerChartLib;

namespace TickerChartInd.FormulaCreator
{
    /// <summary>
    /// Questions about a parsed formula: whether it gives a plain number, which functions it calls,
    /// whether it uses the previous value or declares inputs.
    /// </summary>
    public static class SyntaxTreeAnalyzier
    {
        private static readonly string[] LogicalOperators = { "and", "or", "=", "<>", "!=", "<", ">", "<=", ">=" };

        /// <summary>
        /// Whether the node gives a number (double) rather than a series: digits, numeric
        /// parameters, numeric variables, and functions that return a number from numbers.
        /// </summary>
        public static bool IsFullyDouble(CodeNode node, ParsingContext context)
        {
            if (node is Digit || node is Operator)
                return true;
            if (node is Quote)
                return false;
            if (node is Function)
            {
                MethodInfo[] overloads = PredefinedManager.FindStaticOverloads(node.Name).Concat(PredefinedManager.FindInstanceOverloads(node.Name))
                    .Where(m => m.GetParameters().Length == node.NodesCount).ToArray();
                if (overloads.Length == 0 || !overloads.All(m => SyntaxTreeConverter.IsArithmaticType(m.ReturnType)))
                    return false;
                // A number function of series arguments ("Input" takes none) still gives a number.
                return true;
            }
            if (node.IsLeaf && (node is Predicate || node is Parameter))
            {
                string name = node.Code.Trim();
                if (context != null)
                {
                    ZenraNixEquation equation = context.LastAssigement(name);
                    if (equation != null)
                        return !equation.HasPrevUsage && IsFullyDouble(equation, context);
                    FormulaParam param = context.Parameters[name];
                    if (param != null)
                        return param.ParamType != FormulaParamType.FormulaData && param.ParamType != FormulaParamType.String;
                }
                double d;
                if (double.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    return true;
                return false;
            }
            if (node.IsLeaf)
                return false;
            return node.SubNodes.All(child => IsFullyDouble(child, context));
        }

        public static bool IsFullyDouble(CodeNode node)
        {
            return IsFullyDouble(node, null);
        }

        public static bool IsLogicalOperator(Operator op)
        {
            return op != null && LogicalOperators.Contains(op.Code.Trim(), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The names of the functions the script calls, each once.
        /// </summary>
        public static string[] GetFunctions(CodeNode root)
        {
            List<string> names = new List<string>();
            CollectFunctions(root, names);
            return names.ToArray();
        }

        private static void CollectFunctions(CodeNode node, List<string> names)
        {
            if (node == null)
                return;
            if (node is Function && !names.Contains(node.Name, StringComparer.OrdinalIgnoreCase))
                names.Add(node.Name);
            foreach (CodeNode child in node.SubNodes)
                CollectFunctions(child, names);
        }

        /// <summary>
        /// Whether the node, or a node below it, is written "prev" or "previous".
        /// </summary>
        public static bool IsContainesPrevFlag(CodeNode node)
        {
            if (string.Equals(node.Code.Trim(), "prev", StringComparison.OrdinalIgnoreCase) || string.Equals(node.Code.Trim(), "previous", StringComparison.OrdinalIgnoreCase))
                return true;
            return node.SubNodes.Any(IsContainesPrevFlag);
        }

        /// <summary>
        /// Whether the formula calls a function that returns nothing (void): such a call may only
        /// stand alone as a printed statement.
        /// </summary>
        public static bool HasVoidNode(CodeNode node, ParsingContext context)
        {
            if (node is Function)
            {
                MethodInfo[] overloads = PredefinedManager.FindStaticOverloads(node.Name).Concat(PredefinedManager.FindInstanceOverloads(node.Name)).ToArray();
                if (overloads.Length > 0 && overloads.All(m => m.ReturnType == typeof(void)))
                    return true;
            }
            return node.SubNodes.Any(child => HasVoidNode(child, context));
        }

        private static bool IsInputFunction(CodeNode node)
        {
            return node is Function && string.Equals(node.Name, "Input", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Whether the formula declares an input: Input("prompt", minimum, maximum, default).
        /// </summary>
        public static bool HasInputNode(CodeNode node)
        {
            return IsInputFunction(node) || node.SubNodes.Any(HasInputNode);
        }

        /// <summary>
        /// Turns each Input(...) of the statement into a numeric parameter. A statement that is
        /// only an Input names its parameter after its variable; within a larger formula an input
        /// is named after its prompt, and newEquation gets the formula with the input replaced by
        /// that parameter.
        /// </summary>
        public static InputAnalysisResult AnalizeInputFormula(ZenraNixEquation equation, ZenraNixEquation newEquation, ParsingContext context)
        {
            ParamCollection parameters = new ParamCollection();
            bool isPartOfEquation = !(equation.NodesCount == 1 && IsInputFunction(equation[0]));
            newEquation.Name = equation.Name;
            newEquation.VarName = equation.VarName;
            newEquation.ID = equation.ID;
            foreach (CodeNode child in equation.SubNodes)
                newEquation.SubNodes.Add(ReplaceInputs(child, newEquation, equation.VarName, isPartOfEquation, parameters, context));
            return new InputAnalysisResult(isPartOfEquation, parameters);
        }

        private static CodeNode ReplaceInputs(CodeNode node, CodeNode parent, string varName, bool isPartOfEquation, ParamCollection parameters, ParsingContext context)
        {
            if (IsInputFunction(node))
            {
                string[] args = node.SubNodes.Select(a => a.Code.Trim()).ToArray();
                if (args.Length != 4)
                {
                    context.StoreError(node, FormulaParsingError.WrongInputFormat);
                    return node;
                }
                string prompt = args[0].Trim('"');
                string name = isPartOfEquation ? AsIdentifier(prompt) : varName;
                parameters.Add(new FormulaParam(name, args[3], args[1], args[2], "\"" + prompt + "\"", FormulaParamType.Numeric));
                Predicate reference = new Predicate(parent, name, 0, name.Length);
                return reference;
            }
            node.Parent = parent;
            CodeNode[] children = node.SubNodes.ToArray();
            node.SubNodes.Clear();
            foreach (CodeNode child in children)
                node.SubNodes.Add(ReplaceInputs(child, node, varName, isPartOfEquation, parameters, context));
            return node;
        }

        /// <summary>
        /// The prompt's letters and digits (others as '_'), usable as a field name.
        /// </summary>
        private static string AsIdentifier(string text)
        {
            string name = new string(text.Select(c => char.IsLetterOrDigit(c) ? c : '_').ToArray());
            return name.Length == 0 || char.IsDigit(name[0]) ? "_" + name : name;
        }

        /// <summary>
        /// A parameter type as shown in the formula builder: "period - (Double)" gives "Double".
        /// </summary>
        public static string FormatDataType(string dataType)
        {
            int open = dataType.LastIndexOf('('), close = dataType.LastIndexOf(')');
            return open >= 0 && close > open ? dataType.Substring(open + 1, close - open - 1) : dataType;
        }
    }
}
