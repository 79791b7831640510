/*
 * Turns a CodeNode tree built by CodeFormatter back into indented, line-broken formula text.
 * GetCode flattens the tree in order into a list. BuildCode then walks that list once and, for
 * each node type, decides on line breaks, spaces, letter case and indent level in a single
 * ExStringBuilder. HasNewLineAfter and HasAloneCommaAfter look ahead in the same list so breaks
 * are not doubled, and math-function arguments go back through CodeFormatter.
 */
using System.Collections.Generic;
using System.Linq;

using Common;
using System;

using TickerChartLive.Services.TechnicalStrategy_CustomColumn;

namespace TickerChartLive.Views.Controls.WrappedControls
{
	public class CodeBuilder
	{
		public static string GetCode(CodeNode codeNode)
		{
			var _ListNodes = new List<CodeNode>();
			MoveNodesToList(codeNode, _ListNodes);
			var result = BuildCode(_ListNodes).ToString();
			// Function and Boolean nodes wrap their text in Environment.NewLine, which can meet a
			// break that is already there; each pair found is reduced to one.
			result = result.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);

			return result;
		}

		/// <summary>
		/// In-order traversal restores source order, because every split keeps the text before a
		/// match in LeftNode and the text after it in RightNode; nodes with empty Code are dropped.
		/// </summary>
		private static void MoveNodesToList(CodeNode node, List<CodeNode> _ListNodes)
		{
			if (node.LeftNode != null)
				MoveNodesToList(node.LeftNode, _ListNodes);
			if (!string.IsNullOrEmpty(node.Code))
				_ListNodes.Add(node);
			if (node.RightNode != null)
				MoveNodesToList(node.RightNode, _ListNodes);
		}

		private static ExStringBuilder BuildCode(List<CodeNode> _ListNodes)
		{
			var strBuilder = new ExStringBuilder();
			for (int i = 0; i < _ListNodes.Count; i++)
			{
				var node = _ListNodes[i];
				switch (node.Type)
				{
					case CodeNode.NodeType.CaretPositonMarker:
						strBuilder.AppendCaretPositonMarker();
						break;
					case CodeNode.NodeType.NewLine:
						strBuilder.AppendNewLine();
						break;
					case CodeNode.NodeType.Logical:
						if (!strBuilder.EndWithNewLine)
							strBuilder.AppendNewLine();
						strBuilder.AppendCode(node.Code.ToUpper());
                        strBuilder.AppendSpace();
						break;
					case CodeNode.NodeType.Comparison:
						if (!strBuilder.EndWithSpace)
							strBuilder.AppendSpace();
						strBuilder.AppendCode(node.Code);
						strBuilder.AppendSpace();
						break;
					case CodeNode.NodeType.AloneOpenBrace:
						if (!strBuilder.EndWithSpace)
							strBuilder.AppendSpace();
						strBuilder.AppendCode(node.Code);
						if (node.Code != ",")
							strBuilder.AppendSpace();
						break;
					// A closing brace sits on its own line and raises IndentLevel for later lines;
					// the break after it is skipped when a NewLine follows or the list ends.
					case CodeNode.NodeType.AloneCloseBrace:
						if (!strBuilder.EndWithNewLine)
							strBuilder.AppendNewLine();
						strBuilder.AppendCode(node.Code.Trim());
						strBuilder.IndentLevel++;
						if (HasNewLineAfter(i, _ListNodes))
							break;
						else
						{
							strBuilder.AppendNewLine();
							break;
						}
					// Lowering IndentLevel first makes AppendCode re-indent this line one tab
					// less, and below zero no tabs are written. No break follows when a NewLine or
					// another stand-alone comma comes next.
					case CodeNode.NodeType.StandAloneComma:
						strBuilder.IndentLevel--;
						if (!strBuilder.EndWithNewLine)
							strBuilder.AppendNewLine();
						strBuilder.AppendCode(node.Code);
						if (HasNewLineAfter(i, _ListNodes) || HasAloneCommaAfter(i, _ListNodes))
							break;
						else
						{
							strBuilder.AppendNewLine();
							break;
						}
					case CodeNode.NodeType.Note:
						if (!strBuilder.EndWithNewLine)
							strBuilder.AppendNewLine();
						strBuilder.AppendCode(node.Code.ToUpper());
						break;
					// For math functions the text between the first '(' and the last ')' is
					// swapped for {0}, formatted by CodeFormatter.GetFormatedCode, joined onto one
					// line and put back; that call resets the shared UnknownStrings list. Other
					// functions lose their spaces, get ', ' between arguments and stand on their
					// own line.
					case CodeNode.NodeType.Function:
						var functionStr = node.Code;

						if (AvailableTechnicalFunctions.Instance.IsMathFunction(functionStr))
						{
							var formulaStr = StringSearchUtil.SubString(functionStr, functionStr.IndexOf("(") + 1, functionStr.LastIndexOf(")") - 1);

							functionStr = functionStr.Replace(formulaStr, "{0}");

							formulaStr = CodeFormatter.GetFormatedCode(formulaStr);
							formulaStr = formulaStr.Replace(StringSearchUtil.NewLine, " ");

							functionStr = string.Format(functionStr, formulaStr);
						}
						else
						{
							functionStr = node.Code.Replace(" ", "").Replace(",", ", ");
							functionStr = Environment.NewLine + functionStr + Environment.NewLine;
						}

						functionStr = functionStr.ToUpper();

						strBuilder.AppendCode(functionStr);
						break;
					case CodeNode.NodeType.Boolean:
						var booleanValue = node.Code.Trim();
						booleanValue = Environment.NewLine + booleanValue + Environment.NewLine;
						booleanValue = booleanValue.ToUpper();

						strBuilder.AppendCode(booleanValue);
						break;
					case CodeNode.NodeType.Number:
						strBuilder.AppendCode(node.Code.Trim().ToLower());
						break;
					case CodeNode.NodeType.Field:
						strBuilder.AppendCode(node.Code.Trim());
						if (!HasNewLineAfter(i, _ListNodes))
							strBuilder.AppendNewLine();
						break;
					case CodeNode.NodeType.SingleSpace:
						strBuilder.AppendCode(node.Code);
						break;
					// Only a separating space is ensured here; the IfStatement node's own text is
					// not written.
					case CodeNode.NodeType.IfStatement:
						if (!strBuilder.EndWithSpace)
							strBuilder.AppendSpace();
						break;
					case CodeNode.NodeType.Empty:
						break;
					case CodeNode.NodeType.Unknown:
						var unknownStr = node.Code.Trim();
						strBuilder.AppendCode(unknownStr);
						if (!strBuilder.EndWithSpace)
							strBuilder.AppendSpace();
						break;
					case CodeNode.NodeType.Arithmatic:
						var arithmaticStr = node.Code.Trim();
						strBuilder.AppendCode(arithmaticStr.ToLower());
						if (!strBuilder.EndWithSpace)
							strBuilder.AppendSpace();
						break;
				}
			}

			return strBuilder;
		}

		/// <summary>
		/// Skips SingleSpace and caret-marker nodes, e.g. from index 0 in [Field, SingleSpace,
		/// NewLine] it reaches index 2 and returns true. Reaching the end of the list also returns
		/// true.
		/// </summary>
		static bool HasNewLineAfter(int curNodeIndex, List<CodeNode> _ListNodes)
		{
			var nextNodeIndex = curNodeIndex + 1;
			while (nextNodeIndex < _ListNodes.Count)
			{
				if (_ListNodes[nextNodeIndex].Type != CodeNode.NodeType.SingleSpace && _ListNodes[nextNodeIndex].Type != CodeNode.NodeType.CaretPositonMarker)
				{
					return _ListNodes[nextNodeIndex].Type == CodeNode.NodeType.NewLine;
				}
				else
					nextNodeIndex++;
			}
			return true;
		}

		static bool HasAloneCommaAfter(int curNodeIndex, List<CodeNode> _ListNodes)
		{
			var nextNodeIndex = curNodeIndex + 1;
			while (nextNodeIndex < _ListNodes.Count)
			{
				if (_ListNodes[nextNodeIndex].Type != CodeNode.NodeType.SingleSpace && _ListNodes[nextNodeIndex].Type != CodeNode.NodeType.CaretPositonMarker)
				{
					return _ListNodes[nextNodeIndex].Type == CodeNode.NodeType.StandAloneComma;
				}
				else
					nextNodeIndex++;
			}
			return true;
		}
	}
}
