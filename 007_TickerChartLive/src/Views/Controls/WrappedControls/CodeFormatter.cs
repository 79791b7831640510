/*
 * Turns formula text into a binary tree of CodeNode values and passes it to CodeBuilder to produce
 * formatted code. GetFormatedCode lowercases the text into a root node, and CreateTree tries a
 * fixed sequence of splitters on it. The first splitter that finds its token rewrites the node
 * into that token, makes the text before and after it into new left and right children, and
 * recurses into both. Fragments that no splitter recognises collect in the static UnknownStrings
 * list, which is cleared at the start of each call. If that list is not empty once the tree is
 * built, the caller gets the original text back unchanged.
 */
using System;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using Common;

using TickerChartLive.Services;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.WrappedControls
{
	using ValidatingMessageType = ValidatingFormulaEventArgs.ValidatingMessageType;

	/// <summary>
	/// Contains methods which gets call within the CustomFormulaControls
	/// </summary>
	public class CodeFormatter
	{
		/// <summary>
		/// Holds the distinct trimmed fragments that no splitter recognised during the latest
		/// GetFormatedCode call; because it is static, every caller shares it and the next call
		/// resets it.
		/// </summary>
		public static List<string> UnknownStrings = new List<string>();

		/// <summary>
		/// The pattern is anchored at the start of the node text without Multiline, so it only
		/// matches text that begins with optional whitespace and //; Singleline lets the dot cross
		/// line breaks, so group 1 runs to the end of the text.
		/// </summary>
		public static Regex rgxNote = new Regex(@"^\s*(//.*)", RegexOptions.Compiled | RegexOptions.Singleline);
		/// <summary>
		/// \r\n is listed before \n so that a Windows line break becomes one NewLine node;
		/// otherwise the \n would match alone and leave a stray \r on the left.
		/// </summary>
		private static Regex rgxNewLine = new Regex(@"(\r\n|\n)", RegexOptions.Multiline | RegexOptions.Compiled);
		/// <summary>
		/// Each alternative absorbs the surrounding whitespace, so the Logical node holds " and "
		/// and its neighbours carry no padding; \b stops words such as "band" or "order" from
		/// matching.
		/// </summary>
		private static Regex rgxLogicalOperator = new Regex(@"(\s*\band\b\s*|\s*\bor\b\s*|\s*\bnot\b\s*)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		/// <summary>
		/// Two-character operators come before their one-character prefixes, so at a given position
		/// "&gt;=", "&lt;=" and "&lt;&gt;" win over "&gt;", "&lt;" and "="; for example,
		/// "a&lt;&gt;b" splits into "a", "&lt;&gt;", "b".
		/// </summary>
		private static Regex rgxComparisonOperator = new Regex(@"(\s*>\=\s*|\s*<\=\s*|\s*\<\>\s*|\s*\=\s*|\s*>\s*|\s*<\s*)", RegexOptions.Compiled);
		/// <summary>
		/// Each alternative is a single character with optional padding, so the leftmost +, -, / or
		/// * in the text is the one matched.
		/// </summary>
		private static Regex rgxArithmaticOperator = new Regex(@"(\s*\+\s*|\s*-\s*|\s*/\s*|\s*\*\s*)", RegexOptions.Compiled);
		/// <summary>
		/// The greedy .* starts at index 0 and backtracks to the last "if" that has whitespace on
		/// both sides, so group 1 covers everything up to and including that keyword and its
		/// trailing spaces.
		/// </summary>
		private static Regex rgxIfStatement = new Regex(@"(.*\s+\b(if)\b\s+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		/// <summary>
		/// The pattern is not anchored, so IsMatch succeeds on any text that contains a word
		/// character.
		/// </summary>
		private static Regex rgxFiledOrNumber = new Regex(@"(\w+|\.\w+|\w+\.\w+|\w*\.\w+\.\w+)", RegexOptions.Compiled);
		private static Regex rgxStandAloneComma = new Regex(@"(\s*,\s*)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		/// <summary>
		/// The alternatives are tried in order at index 0 with a greedy .*, so the last "(" in the
		/// text is chosen if there is one, otherwise the last "[", otherwise the last "{".
		/// </summary>
		private static Regex rgxAloneOpenBrace = new Regex(@"((.*\()|(.*\[)|(.*\{))", RegexOptions.Compiled);
		/// <summary>
		/// This has the same shape for closing brackets: the last ")" wins, then the last "]", then
		/// the last "}".
		/// </summary>
		private static Regex rgxAloneCloseBrace = new Regex(@"((.*\))|(.*\])|(.*\}))", RegexOptions.Compiled);

		/// <summary>
		/// If string or language is not supported this method will return the same string like given one. Otherwise it will return a pretty formated code.
		/// </summary>
		public static string GetFormatedCode(string text)
		{
			UnknownStrings.Clear();

			// Because of this lowercasing, formatted output is lowercase and the regexes and
			// keyword tests see only one case; a null text throws at ToLower.
			var rootNode = new CodeNode(text.ToLower(), CodeNode.NodeType.Root, null, null);

			CreateTree(rootNode);

			// Any unrecognised fragment abandons formatting, and the caller's text is returned
			// with its original casing.
			if (UnknownStrings.Count > 0)
				return text;

			return CodeBuilder.GetCode(rootNode);
		}

		/// <summary>
		/// The splitters run in a fixed priority, and the first match ends this call, so earlier
		/// kinds sit higher in the tree: notes and line breaks come first, then and/or/not,
		/// comparisons, if, functions, commas, brackets and arithmetic, and fields last. Reordering
		/// these calls changes how expressions group.
		/// </summary>
		private static void CreateTree(CodeNode node)
		{
			// Empty halves are common, such as the left side of a match at index 0; they stay as
			// childless nodes with their type unchanged.
			if (string.IsNullOrEmpty(node.Code)) { return; }

			//Empty or single space checking
			if (node.Type == CodeNode.NodeType.Unknown)
			{
				//check for empty string
				if (node.Code.Length == 0)
				{
					node.Type = CodeNode.NodeType.Empty;
					return;
				}
				//check for single space!
				else if (node.Code.Trim().Length == 0 && node.Code.IndexOf(StringSearchUtil.NewLine) == -1)
				{
					// Applies only to child nodes, not the root. A whitespace run without a line
					// break, such as the padding beside a field, collapses to one space; runs that
					// contain a line break fall through to TrySplitNewLine.
					node.Code = StringSearchUtil.SpaceChar;
					node.Type = CodeNode.NodeType.SingleSpace;
					return;
				}
			}

			//Check for Note
			if (TrySplitNote(node)) { return; }

			//Check for New line
			if (TrySplitNewLine(node)) { return; }

			//Check for Logical operator
			if (TrySplitLogicalOperator(node)) { return; }

			//Check for comparison
			if (TrySplitComparisonOperator(node)) { return; }

			//Check for if statement
			if (TrySplitIfStatement(node)) { return; }

			//Check for functions
			if (TrySplitFunctions(node)) { return; }

			//Check for stand alone comma
			if (TrySplitStandAloneComma(node)) { return; }

			//Check for open brace alone
			if (TrySplitAloneOpenBraceOperator(node)) { return; }

			//Check for close brace alone
			if (TrySplitAloneCloseBraceOperator(node)) { return; }

			//Check for Arthmatic operator
			if (TrySplitArithmaticOperator(node)) { return; }

			//Check for Fileds
			if (TrySplitFields(node)) { return; }

			//Final, Unknown things
			if (node.Type == CodeNode.NodeType.Root || node.Type == CodeNode.NodeType.Unknown)
			{
				// Reached only when no splitter matched. A lone caret marker is accepted; any
				// other text is recorded once in UnknownStrings, which makes GetFormatedCode
				// return the unformatted text.
				node.Type = CodeNode.NodeType.Unknown;
				var str = node.Code.Trim();
				if (str.Trim() == ConversionUtils.ToString(StringSearchUtil.CaretPositionMarker))
					node.Type = CodeNode.NodeType.CaretPositonMarker;
				else if (!UnknownStrings.Contains(str))
					UnknownStrings.Add(str);
			}
		}

		#region Split Methods

		private static bool TrySplitNote(CodeNode node)
		{
			var match = rgxNote.Match(node.Code);
			if (!match.Success)
				return false;

			var matchedStr = match.Groups[1].Value;

			// Group 1 starts after any leading spaces of the whole match, so the
			// left side ends right before group 1.
			var noteIndex = match.Groups[1].Index;
			// The left node gets only the leading whitespace; the right node is empty whenever
			// group 1 ran to the end of the text.
			var leftNode = new CodeNode(node.Code.Substring(0, noteIndex), CodeNode.NodeType.Unknown, null, null);
			var rightNode = new CodeNode(node.Code.Substring(noteIndex + matchedStr.Length), CodeNode.NodeType.Unknown, null, null);
			node.Code = matchedStr;
			node.Type = CodeNode.NodeType.Note;
			node.LeftNode = leftNode;
			node.RightNode = rightNode;
			CreateTree(node.LeftNode);
			CreateTree(node.RightNode);

			return true;
		}

		private static bool TrySplitNewLine(CodeNode node)
		{
			var match = rgxNewLine.Match(node.Code);
			if (!match.Success)
				return false;

			var matchedStr = match.Groups[1].Value;

			// Each node splits at its first break and the remainder splits again, so a multi-line
			// formula becomes a right-leaning chain of NewLine nodes, one per break.
			var leftNode = new CodeNode(node.Code.Substring(0, match.Index), CodeNode.NodeType.Unknown, null, null);
			var rightNode = new CodeNode(node.Code.Substring(match.Index + matchedStr.Length), CodeNode.NodeType.Unknown, null, null);
			node.Code = matchedStr;
			node.Type = CodeNode.NodeType.NewLine;
			node.LeftNode = leftNode;
			node.RightNode = rightNode;
			CreateTree(node.LeftNode);
			CreateTree(node.RightNode);

			return true;
		}

		private static bool TrySplitLogicalOperator(CodeNode node)
		{
			var match = rgxLogicalOperator.Match(node.Code);
			if (!match.Success)
				return false;

			var matchedStr = match.Groups[1].Value;

			// For "a and b or c", the first match is " and " at index 1: left is "a" and right is
			// "b or c", which the recursion then splits at " or ".
			var leftNode = new CodeNode(node.Code.Substring(0, match.Index), CodeNode.NodeType.Unknown, null, null);
			var rightNode = new CodeNode(node.Code.Substring(match.Index + matchedStr.Length), CodeNode.NodeType.Unknown, null, null);
			node.Code = matchedStr;
			node.Type = CodeNode.NodeType.Logical;
			node.LeftNode = leftNode;
			node.RightNode = rightNode;
			CreateTree(node.LeftNode);
			CreateTree(node.RightNode);

			return true;
		}

		private static bool TrySplitComparisonOperator(CodeNode node)
		{
			var match = rgxComparisonOperator.Match(node.Code);
			if (!match.Success)
				return false;

			var matchedStr = match.Groups[1].Value;

			// For "x >= 5", the match " >= " at index 1 gives left "x" and right "5".
			var leftNode = new CodeNode(node.Code.Substring(0, match.Index), CodeNode.NodeType.Unknown, null, null);
			var rightNode = new CodeNode(node.Code.Substring(match.Index + matchedStr.Length), CodeNode.NodeType.Unknown, null, null);
			node.Code = matchedStr;
			node.Type = CodeNode.NodeType.Comparison;
			node.LeftNode = leftNode;
			node.RightNode = rightNode;
			CreateTree(node.LeftNode);
			CreateTree(node.RightNode);

			return true;
		}

		private static bool TrySplitArithmaticOperator(CodeNode node)
		{
			var match = rgxArithmaticOperator.Match(node.Code);
			if (!match.Success)
				return false;

			var matchedStr = match.Groups[1].Value;

			// The leftmost operator becomes the node, so "a - b * c" gives "a" and "b * c", which
			// splits again at " * "; grouping follows position in the text, not operator
			// precedence.
			var leftNode = new CodeNode(node.Code.Substring(0, match.Index), CodeNode.NodeType.Unknown, null, null);
			var rightNode = new CodeNode(node.Code.Substring(match.Index + matchedStr.Length), CodeNode.NodeType.Unknown, null, null);
			node.Code = matchedStr;
			node.Type = CodeNode.NodeType.Arithmatic;
			node.LeftNode = leftNode;
			node.RightNode = rightNode;
			CreateTree(node.LeftNode);
			CreateTree(node.RightNode);

			return true;
		}

		private static bool TrySplitIfStatement(CodeNode node)
		{
			var match = rgxIfStatement.Match(node.Code);
			if (!match.Success)
				return false;

			var matchedStr = match.Groups[1].Value;

			// The match always starts at index 0 here, so the left node is empty and the text
			// before "if" stays inside this IfStatement node's code.
			var leftNode = new CodeNode(node.Code.Substring(0, match.Index), CodeNode.NodeType.Unknown, null, null);
			var rightNode = new CodeNode(node.Code.Substring(match.Index + matchedStr.Length), CodeNode.NodeType.Unknown, null, null);
			node.Code = matchedStr;
			node.Type = CodeNode.NodeType.IfStatement;
			node.LeftNode = leftNode;
			node.RightNode = rightNode;
			CreateTree(node.LeftNode);
			CreateTree(node.RightNode);

			return true;
		}

		private static bool TrySplitAloneOpenBraceOperator(CodeNode node)
		{
			var match = rgxAloneOpenBrace.Match(node.Code);
			if (!match.Success)
				return false;

			var matchedStr = match.Groups[1].Value;
			// This is the bracket's own index. For "abc(", group 1 is "abc(" (length 4) at index
			// 0, so the index is 0 + 4 - 1 = 3; left becomes "abc" and right is empty.
			var braceMarkerIndex = match.Index + matchedStr.Length - 1;
			// Group 1 usually includes the text before the brace, so only the brace character is kept.
			// Every following substring assumes matchedStr is that one brace character.
			if (matchedStr.Length != 1)
			{
				matchedStr = node.Code.Substring(braceMarkerIndex, 1);
			}

			var leftNode = new CodeNode(node.Code.Substring(0, braceMarkerIndex), CodeNode.NodeType.Unknown, null, null);
			var rightNode = new CodeNode(node.Code.Substring(braceMarkerIndex + matchedStr.Length), CodeNode.NodeType.Unknown, null, null);
			node.Code = matchedStr;
			node.Type = CodeNode.NodeType.AloneOpenBrace;
			node.LeftNode = leftNode;
			node.RightNode = rightNode;
			CreateTree(node.LeftNode);
			CreateTree(node.RightNode);

			return true;
		}

		public static bool TrySplitFunctions(CodeNode node)
		{
			// A Key of -1 means no function call was found. The right side starts at Value + 1, so
			// Value is treated as the index of the function text's last character.
			var indexes = StringSearchUtil.GetNextFunctionIndex(node.Code, 0);
			if (indexes.Key == -1) return false;

			var matchStr = StringSearchUtil.SubString(node.Code, indexes.Key, indexes.Value);

			var leftNode = new CodeNode(node.Code.Substring(0, indexes.Key), CodeNode.NodeType.Unknown, null, null);
			var rightNode = new CodeNode(node.Code.Substring(indexes.Value + 1), CodeNode.NodeType.Unknown, null, null);
			node.Code = matchStr;
			node.Type = CodeNode.NodeType.Function;
			node.LeftNode = leftNode;
			node.RightNode = rightNode;
			CreateTree(node.LeftNode);
			CreateTree(node.RightNode);

			return true;
		}

		private static bool TrySplitFields(CodeNode node)
		{
			string val = node.Code;

			// A caret marker is cut out of val and appended to node.Code, so the token tested
			// below excludes it and the marker lands in the right-hand part after the split;
			// Remove drops one character, so the marker must be a single character.
			int caretPositionIndex = val.IndexOf(ConversionUtils.ToString(StringSearchUtil.CaretPositionMarker), StringComparison.OrdinalIgnoreCase);
			if (caretPositionIndex != -1)
			{
				val = val.Remove(caretPositionIndex, 1);
				node.Code = val + StringSearchUtil.CaretPositionMarker;
			}

			val = val.Trim();
			// Either test admits the text; because rgxFiledOrNumber is unanchored, any text with a
			// word character passes.
			if (!ConversionUtils.IsNumeric(val) && !rgxFiledOrNumber.IsMatch(val))
				return false;

			// Splitting on the trimmed value separates its padding: " close " gives parts " " and
			// " ", and each becomes a SingleSpace child.
			var parts = node.Code.Split(new string[] { val }, StringSplitOptions.None);

			var leftNode = new CodeNode(parts[0], CodeNode.NodeType.Unknown, null, null);
			var rightNode = new CodeNode(parts[1], CodeNode.NodeType.Unknown, null, null);
			node.Code = val;

			// The numeric test is checked before the true/false keywords from Lang, and anything
			// else is treated as a field.
			if (ConversionUtils.IsNumeric(val))
				node.Type = CodeNode.NodeType.Number;
			else if (string.Equals(val, Lang.TrueKeyword, StringComparison.OrdinalIgnoreCase) || string.Equals(val, Lang.FalseKeyword, StringComparison.OrdinalIgnoreCase))
				node.Type = CodeNode.NodeType.Boolean;
			else
				node.Type = CodeNode.NodeType.Field;

			node.LeftNode = leftNode;
			node.RightNode = rightNode;
			CreateTree(node.LeftNode);
			CreateTree(node.RightNode);

			return true;
		}

		private static bool TrySplitStandAloneComma(CodeNode node)
		{
			// For "a, b", the match ", " at index 1 gives left "a" and right "b".
			var match = rgxStandAloneComma.Match(node.Code);
			if (!match.Success)
				return false;

			var matchedStr = match.Groups[1].Value;

			var leftNode = new CodeNode(node.Code.Substring(0, match.Index), CodeNode.NodeType.Unknown, null, null);
			var rightNode = new CodeNode(node.Code.Substring(match.Index + matchedStr.Length), CodeNode.NodeType.Unknown, null, null);
			node.Code = matchedStr;
			node.Type = CodeNode.NodeType.StandAloneComma;
			node.LeftNode = leftNode;
			node.RightNode = rightNode;
			CreateTree(node.LeftNode);
			CreateTree(node.RightNode);

			return true;
		}

		private static bool TrySplitAloneCloseBraceOperator(CodeNode node)
		{
			var match = rgxAloneCloseBrace.Match(node.Code);
			if (!match.Success)
				return false;

			var matchedStr = match.Groups[1].Value;

			// Unlike the open-bracket splitter, group 1 is kept whole, so with a match at index 0
			// the node's code is the text up to and including the chosen closing bracket, and the
			// left node is empty.
			var leftNode = new CodeNode(node.Code.Substring(0, match.Index), CodeNode.NodeType.Unknown, null, null);
			var rightNode = new CodeNode(node.Code.Substring(match.Index + matchedStr.Length), CodeNode.NodeType.Unknown, null, null);
			node.Code = matchedStr;
			node.Type = CodeNode.NodeType.AloneCloseBrace;
			node.LeftNode = leftNode;
			node.RightNode = rightNode;
			CreateTree(node.LeftNode);
			CreateTree(node.RightNode);

			return true;
		}

		#endregion Split Methods
	}
}
