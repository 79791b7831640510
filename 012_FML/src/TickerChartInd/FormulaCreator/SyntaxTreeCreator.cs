/*
 * Turns one formula's text into a tree of CodeNode subclasses by scanning it left to right.
 * CreateNormalTree classifies each token as an identifier, function call, number, grouped or
 * quoted text, or operator. It recurses through CreateFunctionTree for call arguments and through
 * CreatePredicateTree for parenthesised groups. Each failure stores an error against the parent
 * node in the ParsingContext and returns false, which unwinds every level of the recursion.
 * CreateSyntaxTree is the entry point, and on success it also records whether the result is purely
 * arithmetic.
 */
using System;
using TickerChartInd.FormulaCreator.ParsingType;
using Common;

namespace TickerChartInd.FormulaCreator
{
    public class SyntaxTreeCreator
    {
        public static bool CreateSyntaxTree(CodeNode root, ParsingContext context)
        {
            // The arithmetic flag is computed only for a completed tree; after a failure it keeps
            // its previous value.
            bool isCompleted = SyntaxTreeCreator.CreateNormalTree(root, root.Code, context);
            if (isCompleted)
                root.IsArithamticFormula = SyntaxTreeAnalyzier.IsFullyDouble(root, context);
            return isCompleted;
        }

        /// <summary>
        /// Appends nodes to parent in source order. Spaces, CR and LF only separate tokens. Any
        /// other character that is not a letter, '_', a digit, a '.' before a digit or an IsSymbol
        /// character adds no node. Each branch leaves i on the last character it consumed, and the
        /// loop increment steps past it.
        /// </summary>
        private static bool CreateNormalTree(CodeNode parent, string code, ParsingContext context)
        {
            for (int i = 0; i < code.Length; i++)
            {
                if (!code[i].Equals(' ') && !code[i].Equals('\r') && !code[i].Equals('\n'))
                {
                    if (char.IsLetter(code[i]) || code[i] == '_')
                    {
                        // predEnd is the inclusive index of the identifier's last character.
                        int predEnd = SyntaxTreeCreator.GetPredicateEnd(code, i);
                        if (predEnd == -1)
                        {
                            context.StoreError(parent, FormulaParsingError.EmptyFormula);
                            return false;
                        }

                        if (predEnd + 1 < code.Length)
                        {
                            if (code[predEnd].Equals(' '))
                            {
                                context.StoreError(parent, FormulaParsingError.EmptyFormula);
                                predEnd = StringSearchUtil.GetIndexOfFirstCharAfter(predEnd, code);
                                if (predEnd == -1)
                                    return false;
                            }
                        }

                        CodeNode node;
                        string pred = StringSearchUtil.SubString(code, i, predEnd).Trim().Trim(new char[] { '\r', '\n' });

                        // And and Or are recognised in any letter case and become operator nodes
                        // rather than names.
                        if (pred.Equals("And", StringComparison.OrdinalIgnoreCase)
                            || pred.Equals("OR", StringComparison.OrdinalIgnoreCase))
                        {
                            node = new Operator(parent, pred, i, predEnd);
                        }
                        else if (predEnd + 1 < code.Length && code[predEnd + 1] == '(')
                        {
                            // A call needs '(' immediately after the name; 'MA (C)' is read as the
                            // name MA followed by a group. The node's text runs from the name
                            // through the matching ')', with StartIndex and EndIndex relative to
                            // that text. For 'MA(C,5)' at i=0, funcEnd is 6, StartIndex is 2 and
                            // EndIndex is 6.
                            int funcEnd = StringSearchUtil.GetCloseBraceIndex('(', predEnd + 1, code);
                            if (funcEnd == -1)
                            {
                                context.StoreError(parent, FormulaParsingError.NotClosedBrace);
                                return false;
                            }

                            node = new Function(parent, StringSearchUtil.SubString(code, i, funcEnd), predEnd + 1 - i, funcEnd - i);
                            if (!SyntaxTreeCreator.CreateFunctionTree(node, context))
                                return false;
                            // Jumping to funcEnd keeps the arguments from being scanned a second
                            // time at this level.
                            predEnd = funcEnd;
                        }
                        else
                        {
                            // Lookup order is predefined formula, then a formula name known to the
                            // context, then predefined variable. The first non-empty result wins,
                            // and the raw text is used when none match.
                            string predicate = StringSearchUtil.SubString(code, i, predEnd);
                            string mappingName = PredefinedManager.MapAsFormula(predicate);
                            if (string.IsNullOrEmpty(mappingName))
                                mappingName = context.MapFormulaName(predicate);
                            if (string.IsNullOrEmpty(mappingName))
                                mappingName = PredefinedManager.MapAsVariable(predicate);
                            if (string.IsNullOrEmpty(mappingName))
                                mappingName = predicate;

                            node = new Predicate(parent, mappingName, 0, predEnd - i);
                        }

                        i = predEnd;
                        parent.SubNodes.Add(node);
                    }
                    else if (char.IsDigit(code[i]) || (i + 1 < code.Length && code[i] == '.' && char.IsDigit(code[i + 1])))
                    {
                        // A number may start with '.' when a digit follows, as in '.5'.
                        // GetDigitEnd gives -1 for a second point, and a number ending in '.',
                        // such as '5.', is rejected as well.
                        int digitEnd = SyntaxTreeCreator.GetDigitEnd(code, i);
                        if (digitEnd == -1 || code[digitEnd] == '.')
                        {
                            context.StoreError(parent, FormulaParsingError.WrongFormulaFormat);
                            return false;
                        }

                        CodeNode node = new Digit(parent, StringSearchUtil.SubString(code, i, digitEnd), 0, digitEnd - i);
                        parent.SubNodes.Add(node);
                        i = digitEnd;
                    }
                    else if (StringSearchUtil.IsSymbol(code[i]))
                    {
                        CodeNode node = null;

                        if (code[i].Equals('('))
                        {
                            int predEnd = StringSearchUtil.GetCloseBraceIndex('(', i, code);
                            if (predEnd == -1)
                            {
                                context.StoreError(parent, FormulaParsingError.NotClosedBrace);
                                return false;
                            }

                            // The group's inner text becomes its own node and is parsed
                            // recursively. For '(A+B)' at i=0, predEnd is 4 and the inner text is
                            // 'A+B'.
                            node = new Predicate(parent, StringSearchUtil.SubString(code, i + 1, predEnd - 1), 0, predEnd - 1 - (i + 1));
                            if (!SyntaxTreeCreator.CreatePredicateTree(node, context))
                                return false;
                            i = predEnd;
                        }
                        else if (code[i] == '"')
                        {
                            int quoteEnd = StringSearchUtil.GetQouteCloseIndex(i, code);
                            if (quoteEnd == -1)
                            {
                                context.StoreError(parent, FormulaParsingError.NotClosedQoute);
                                return false;
                            }

                            // The quote node keeps both quote marks.
                            node = new Quote(parent, StringSearchUtil.SubString(code, i, quoteEnd), 0, quoteEnd - i);
                            i = quoteEnd;
                        }
                        else if (code[i] == '<' && StringSearchUtil.GetFirstCharacterAfterIndex(i, code) == '>')
                        {
                            // The two-character operators are tested before the single-character
                            // branch, so '<>', '<=', '>=' and '!=' each stay one node. i then
                            // steps over the second character.
                            node = new Operator(parent, StringSearchUtil.SubString(code, i, i + 1), 0, 2);
                            i += 1;
                        }
                        else if ((code[i] == '<' || code[i] == '>') && StringSearchUtil.GetFirstCharacterAfterIndex(i, code) == '=')
                        {
                            node = new Operator(parent, StringSearchUtil.SubString(code, i, i + 1), 0, 2);
                            i += 1;
                        }
                        else if (code[i] == '!' && StringSearchUtil.GetFirstCharacterAfterIndex(i, code) == '=')
                        {
                            node = new Operator(parent, StringSearchUtil.SubString(code, i, i + 1), 0, 2);
                            i += 1;
                        }
                        else if (code[i] == ':')
                        {
                            // SyntaxManager splits a statement only at its first ':=', so a ':'
                            // can arrive here. For example, in 'A:=1 B:=2', which lacks a ';', the
                            // formula text '1 B:=2' reaches this branch.
                            context.StoreError(parent, FormulaParsingError.MissingSimeColon);
                            return false;
                        }
                        else if (StringSearchUtil.IsValidZenraNixSymbol(code[i]))
                        {
                            node = new Operator(parent, StringSearchUtil.SubString(code, i, i), 0, 1);
                        }
                        else if (code[i] == ')')
                        {
                            // A matching ')' is consumed together with its '(' by the branches
                            // above, so one found here has no opener.
                            context.StoreError(parent, FormulaParsingError.NotClosedBrace);
                            return false;
                        }
                        else
                        {
                            context.StoreError(parent, FormulaParsingError.WrongOperatorsFormat);
                            return false;
                        }

                        parent.SubNodes.Add(node);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Expects node.Code in the form 'name(args)', with StartIndex at '(' and EndIndex at ')'.
        /// The name is the text before '(', and SplitParams splits the arguments on ','. Each
        /// argument becomes a Parameter node that is attached before its subtree is built, and the
        /// first failing argument stops the rest. For 'MA(C,5)' the name is 'MA' and the arguments
        /// are 'C' and '5'.
        /// </summary>
        private static bool CreateFunctionTree(CodeNode node, ParsingContext context)
        {
            string pred = StringSearchUtil.SubString(node.Code, 0, node.StartIndex - 1);
            string paramLst = StringSearchUtil.SubString(node.Code, node.StartIndex + 1, node.EndIndex - 1);
            node.Name = pred.Trim().Trim(new char[] { '\r', '\n' });
            string[] parameters = StringSearchUtil.SplitParams(paramLst, ',', true);
            if (parameters.Length == 0)
                return true;

            for (int i = 0; i < parameters.Length; i++)
            {
                CodeNode param = new Parameter(node, parameters[i], 0, parameters[i].Length);
                node.SubNodes.Add(param);

                if (!SyntaxTreeCreator.CreateNormalTree(param, parameters[i], context))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The group's inner text is parsed straight into the group node, so its tokens become the
        /// group's children.
        /// </summary>
        private static bool CreatePredicateTree(CodeNode node, ParsingContext context)
        {
            return SyntaxTreeCreator.CreateNormalTree(node, node.Code, context);
        }

        /// <summary>
        /// Returns the inclusive index of the last digit or point in the run starting at index, or
        /// -1 when a second '.' appears. For '3.14+' at 0 it returns 3; for '1.2.3' it returns -1.
        /// </summary>
        private static int GetDigitEnd(string code, int index)
        {
            int digitEnd = index;
            bool didFindDoublePoint = false;
            while (digitEnd < code.Length)
            {
                if (code[digitEnd] == '.')
                {
                    if (!didFindDoublePoint)
                        didFindDoublePoint = true;
                    else
                        return -1; // Second decimal point.
                }

                if (!char.IsDigit(code[digitEnd]) && code[digitEnd] != '.')
                    return digitEnd - 1;

                digitEnd++;
            }

            return digitEnd - 1;
        }

        /// <summary>
        /// Returns the inclusive index of the last identifier character. Letters and '_' count
        /// anywhere, digits only after the first character, and the caller has already checked that
        /// the first character is a letter or '_'. For 'C2+1' at 0 it returns 1.
        /// </summary>
        private static int GetPredicateEnd(string code, int index)
        {
            int predEnd = index;
            while (predEnd < code.Length)
            {
                if (!char.IsLetter(code[predEnd]) && !code[predEnd].Equals('_'))
                {
                    if (!char.IsDigit(code[predEnd]) || predEnd <= index)
                        return predEnd - 1;
                }

                predEnd++;
            }

            return predEnd - 1;
        }
    }
}
