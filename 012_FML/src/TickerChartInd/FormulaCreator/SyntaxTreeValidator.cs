/*
 * Checks that a built tree has a valid token order, and maps nodes to target names. ValidateRules
 * walks each level's children in order and requires operands (calls, groups, names and numbers) to
 * sit between operators. Through AreOperatorsAttchable it also decides when two operators may
 * stand side by side, or when an operator may open or close an expression. Function arguments are
 * checked by ValidateFunctionRules, which applies ValidateRules to each argument and recurses into
 * nested calls. Each rejection stores one error in the context and returns false at once, while
 * ValidateNodeName separately resolves a node's name through the predefined tables and the
 * context.
 */
using System;
using System.Linq;
using Common;

namespace TickerChartInd.FormulaCreator
{
    public class SyntaxTreeValidator
    {
        /// <summary>
        /// Returns the mapped name for a node; "__" for a compound group or argument; the code
        /// itself for numbers and unlisted node types; an empty string for an invalid operator; and
        /// null when a call, name or argument matches no table.
        /// </summary>
        public static string ValidateNodeName(CodeNode node, ParsingContext context)
        {
            if (node is Function)
            {
                // The call name is the text before the '(' at StartIndex; static function names
                // are tried before instance function names.
                string pred = StringSearchUtil.SubString(node.Code, 0, node.StartIndex - 1).Trim();
                string mappingName = PredefinedManager.MapAsStaticFunction(pred);
                if (!string.IsNullOrEmpty(mappingName))
                    return mappingName;

                mappingName = PredefinedManager.MapAsInstanceFunction(pred);
                if (!string.IsNullOrEmpty(mappingName))
                    return mappingName;
            }
            else if (node is Digit)
            {
                return node.Code;
            }
            else if (node is Predicate)
            {
                if (node.SubNodes.Count > 0)
                    return "__";

                // Names are tried as predefined variables, then predefined formulas, then, when a
                // context is given, script formulas and parameters. This differs from the tree
                // builder, which tries formulas before variables.
                string predicate = node.Code.Trim().Trim(new char[] { '(', ')' });
                string mappingName = PredefinedManager.MapAsVariable(predicate);
                if (!string.IsNullOrEmpty(mappingName))
                    return mappingName;

                mappingName = PredefinedManager.MapAsFormula(predicate);
                if (!string.IsNullOrEmpty(mappingName))
                    return mappingName;

                if (context != null)
                {
                    mappingName = context.MapFormulaName(predicate);
                    if (!string.IsNullOrEmpty(mappingName))
                        return mappingName;
                    mappingName = context.MapParameterName(predicate);
                    if (!string.IsNullOrEmpty(mappingName))
                        return mappingName;
                }
            }
            else if (node is Operator)
            {
                string op = node.Code;
                if (!StringSearchUtil.IsValidZenraNixSymbol(op))
                    return string.Empty;

                return op;
            }
            else if (node is Parameter)
            {
                // An argument's tokens are its children, so one child is a plain token and only
                // more than one marks an expression.
                if (node.SubNodes.Count > 1)
                    return "__";

                string predicate = node.Code.Trim().Trim(new char[] { '(', ')' });
                string mappingName = PredefinedManager.MapAsVariable(predicate);
                if (!string.IsNullOrEmpty(mappingName))
                    return mappingName;

                mappingName = PredefinedManager.MapAsFormula(predicate);
                if (!string.IsNullOrEmpty(mappingName))
                    return mappingName;

                if (context != null)
                {
                    mappingName = context.MapFormulaName(predicate);
                    if (!string.IsNullOrEmpty(mappingName))
                        return mappingName;
                    mappingName = context.MapParameterName(predicate);
                    if (!string.IsNullOrEmpty(mappingName))
                        return mappingName;
                }
            }
            else
            {
                return node.Code;
            }

            return null;
        }

        /// <summary>
        /// Only the four basic operators count here; comparison and logical operators do not.
        /// </summary>
        private static bool AreArithmaticOperator(string op)
        {
            if (op.Equals("+"))
                return true;
            else if (op.Equals("/"))
                return true;
            else if (op.Equals("*"))
                return true;
            else if (op.Equals("-"))
                return true;

            return false;
        }

        /// <summary>
        /// Decides whether two adjacent operators, or one operator at an edge, are allowed. With
        /// op2 null, op1 ends the expression; with op1 null, op2 starts it, and a leading '+' or
        /// '-' is accepted as a sign. And/Or are never accepted at an edge, and other edge results
        /// depend on IsZenraNixOperator for the first character.
        /// </summary>
        private static bool AreOperatorsAttchable(Operator op1, Operator op2)
        {
            if (op1 == null || op2 == null)
            {
                if (op1 != null)
                {
                    if (string.Equals(op1.Code, "and", StringComparison.OrdinalIgnoreCase))
                        return false;
                    else if (string.Equals(op1.Code, "or", StringComparison.OrdinalIgnoreCase))
                        return false;

                    if (StringSearchUtil.IsZenraNixOperator(op1.Code[0]))
                        return false;

                    return true;
                }
                else if (op2 != null)
                {
                    if (op2.Code.StartsWith("+") || op2.Code.StartsWith("-"))
                        return true;

                    if (string.Equals(op2.Code, "and", StringComparison.OrdinalIgnoreCase))
                        return false;
                    else if (string.Equals(op2.Code, "or", StringComparison.OrdinalIgnoreCase))
                        return false;

                    if (StringSearchUtil.IsZenraNixOperator(op2.Code[0]))
                        return false;

                    return true;
                }

                return false;
            }

            // With both present, '=' may be followed by anything except another '=', so "a == b"
            // is rejected. Anything may follow '<', '>', And or Or. An arithmetic operator may be
            // followed only by '+' or '-', as in "a * -b", and only when op1.Equals(op2) is false;
            // every other pair is rejected.
            if (op1.Code == "=")
            {
                if (op2.Code.Equals("="))
                    return false;
                else
                    return true;
            }
            else if (op1.Code.StartsWith("<") || op1.Code.StartsWith(">"))
            {
                return true;
            }
            else if (AreArithmaticOperator(op1.Code))
            {
                if (op2.Code.Equals("-") || op2.Code.Equals("+"))
                {
                    if (op1.Equals(op2) == false)
                        return true;
                }
            }
            if (string.Equals(op1.Code, "and", StringComparison.OrdinalIgnoreCase))
                return true;

            if (string.Equals(op1.Code, "or", StringComparison.OrdinalIgnoreCase))
                return true;

            return false;
        }

        /// <summary>
        /// Checks the nodes on each side of subNodes[i]. With conditionEqual true, each existing
        /// neighbour must be exactly the given type; with false, it must not be; a missing
        /// neighbour at either end, or a null type, passes. For [Digit, Operator, Digit] at i 0
        /// with Operator and true, the right side matches, so the result is true.
        /// </summary>
        private static bool AreValidNeighbors(CodeNode[] subNodes, int i, Type leftNeighberType, Type rightNeighberType, bool conditionEqual = true)
        {
            bool val = true;
            if (i > 0 && leftNeighberType != null)
            {
                if (subNodes[i - 1].GetType() != leftNeighberType)
                    val = val && !conditionEqual;
                else
                    val &= conditionEqual;
            }

            if (i + 1 < subNodes.Length && rightNeighberType != null)
            {
                if (subNodes[i + 1].GetType() != rightNeighberType)
                    val = val && !conditionEqual;
                else
                    val &= conditionEqual;
            }

            return val;
        }

        public static bool ValidateRules(CodeNode parent, ParsingContext context)
        {
            // Calls are checked through ValidateFunctionRules by their caller, so a Function
            // parent passes here.
            if (parent is Function)
                return true;

            CodeNode[] subNodes = parent.SubNodes.ToArray();

            // Each child is checked according to its type; Quote nodes and any type not listed
            // below pass without checks.
            for (int i = 0; i < subNodes.Length; i++)
            {
                // A call must have valid arguments and only operators beside it.
                if (subNodes[i] is Function)
                {
                    if (!SyntaxTreeValidator.ValidateFunctionRules(subNodes[i], context))
                    {
                        context.StoreError(subNodes[i], FormulaParsingError.WrongOperatorsFormat);
                        return false;
                    }
                    else if (!SyntaxTreeValidator.AreValidNeighbors(subNodes, i, typeof(Operator), typeof(Operator)))
                    {
                        context.StoreError(subNodes[i], FormulaParsingError.WrongOperatorsFormat);
                        return false;
                    }
                }
                else if (subNodes[i] is Predicate)
                {
                    // A parenthesized group is validated recursively. Two operands side by side,
                    // such as a name next to a number, fail the neighbour test and are reported as
                    // a missing operator.
                    if (subNodes[i].SubNodes.Count > 0 && !SyntaxTreeValidator.ValidateRules(subNodes[i], context))
                    {
                        context.StoreError(subNodes[i], FormulaParsingError.WrongParametersFormat);
                        return false;
                    }
                    else if (!SyntaxTreeValidator.AreValidNeighbors(subNodes, i, typeof(Operator), typeof(Operator)))
                    {
                        context.StoreError(subNodes[i], FormulaParsingError.MissingOperator);
                        return false;
                    }
                }
                else if (subNodes[i] is Operator)
                {
                    // When the next operator may attach, this one needs no further checks. When it
                    // may not, the pair is rejected either by the neighbour test below or at the
                    // next index, where the same pair is checked again.
                    if (i + 1 < subNodes.Length && subNodes[i + 1] is Operator)
                    {
                        // Two consecutive operators - maybe error.
                        if (SyntaxTreeValidator.AreOperatorsAttchable(subNodes[i] as Operator, subNodes[i + 1] as Operator))
                            continue;
                    }
                    else if (i + 1 == subNodes.Length && subNodes.Length > 1)
                    {
                        // This is the last operator - maybe error.
                        if (!SyntaxTreeValidator.AreOperatorsAttchable(subNodes[i] as Operator, null))
                        {
                            context.StoreError(subNodes[i], FormulaParsingError.WrongOperatorsFormat);
                            return false;
                        }
                    }

                    // An operator that may follow the previous one skips the neighbour test, which
                    // would otherwise fail on that previous operator.
                    if (i > 0 && subNodes[i - 1] is Operator)
                    {
                        // Two consecutive operators - maybe error.
                        if (!SyntaxTreeValidator.AreOperatorsAttchable(subNodes[i - 1] as Operator, subNodes[i] as Operator))
                        {
                            context.StoreError(subNodes[i], FormulaParsingError.WrongOperatorsFormat);
                            return false;
                        }
                        continue;
                    }
                    else if (i == 0 && subNodes.Length > 1)
                    {
                        // This is the first operator - maybe error.
                        if (!SyntaxTreeValidator.AreOperatorsAttchable(null, subNodes[i] as Operator))
                        {
                            context.StoreError(subNodes[i], FormulaParsingError.WrongOperatorsFormat);
                            return false;
                        }
                    }

                    // Finally, neither neighbour may be an operator, and a lone operator with no
                    // siblings passes every check. For "-5", the leading '-' passed as a sign
                    // above, and only a Digit lies to its right.
                    if (!SyntaxTreeValidator.AreValidNeighbors(subNodes, i, typeof(Operator), typeof(Operator), false))
                    {
                        context.StoreError(subNodes[i], FormulaParsingError.WrongOperatorsFormat);
                        return false;
                    }
                }
                else if (subNodes[i] is Digit)
                {
                    // A number is run through ValidateFunctionRules, which checks any children it
                    // has, and then needs operators on both sides.
                    if (!SyntaxTreeValidator.ValidateFunctionRules(subNodes[i], context))
                    {
                        context.StoreError(subNodes[i], FormulaParsingError.WrongFormulaFormat);
                        return false;
                    }
                    else if (!SyntaxTreeValidator.AreValidNeighbors(subNodes, i, typeof(Operator), typeof(Operator)))
                    {
                        context.StoreError(subNodes[i], FormulaParsingError.WrongFormulaFormat);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Validates each argument of a call. Nested calls come back through this method because
        /// ValidateRules returns true at once for a Function.
        /// </summary>
        private static bool ValidateFunctionRules(CodeNode function, ParsingContext context)
        {
            CodeNode[] subNodes = function.SubNodes.ToArray();
            for (int i = 0; i < subNodes.Length; i++)
            {
                if (subNodes[i] is Function)
                {
                    if (!SyntaxTreeValidator.ValidateFunctionRules(subNodes[i], context))
                        return false;
                }
                else
                {
                    if (!SyntaxTreeValidator.ValidateRules(subNodes[i], context))
                        return false;
                }
            }

            return true;
        }
    }
}
