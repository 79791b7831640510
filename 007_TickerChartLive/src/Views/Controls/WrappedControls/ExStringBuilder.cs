/*
 * Wraps a StringBuilder with tab indentation and with flags that record whether the text ends in a
 * line break or a space, which CodeBuilder reads before adding separators. AppendNewLine writes
 * the break plus the current indent at once. When AppendCode runs at a line start, it strips those
 * tabs and re-indents, so an IndentLevel change made after the break still applies.
 */
using System.Text;

using Common;

namespace TickerChartLive.Views.Controls.WrappedControls
{
	public class ExStringBuilder
	{
		private StringBuilder _Builder;
		private char _IndentChar;
		private bool _EndWithNewLine;
		private bool _EndWithSpace;

		private int _IndentLevel;
		public int IndentLevel
		{
			get { return _IndentLevel; }
			set { _IndentLevel = value; }
		}

		public ExStringBuilder()
		{
			_IndentChar = '\t';
			// Starting as if just after a line break keeps a space or break from being added
			// before the first token.
			_EndWithNewLine = true;
			_EndWithSpace = true;
			_Builder = new StringBuilder();
			IndentLevel = 0;
		}

		public bool EndWithNewLine
		{
			get { return _EndWithNewLine; }
		}

		public bool EndWithSpace
		{
			get { return _EndWithNewLine || _EndWithSpace; }
		}

		public void AppendCaretPositonMarker()
		{
			_Builder.Append(StringSearchUtil.CaretPositionMarker);
		}

		public void AppendSpace()
		{
			AppendCode(" ");
			_EndWithSpace = true;
		}

		public void AppendCode(string code)
		{
			if (EndWithNewLine)
			{
				ResetIndentation();
				AppendIndentation();
			}
			_Builder.Append(code);
			_EndWithNewLine = false;
			_EndWithSpace = false;
		}

		public void AppendNewLine()
		{
			_Builder.Append(StringSearchUtil.NewLine);
			AppendIndentation();
			_EndWithNewLine = true;
			_EndWithSpace = true;
		}

		/// <summary>
		/// Walks back over trailing tabs and skips caret markers, so a marker placed after the
		/// indent survives.
		/// </summary>
		private void ResetIndentation()
		{
			for (int index = _Builder.Length - 1; index >= 0; index--)
			{
				if (_Builder[index] == StringSearchUtil.CaretPositionMarker)
					continue;
				if (_Builder[index] != _IndentChar)
					break;
				_Builder.Remove(index, 1);
			}
		}

		private void AppendIndentation()
		{
			if (IndentLevel < 0)
				return;
			_Builder.Append(_IndentChar, IndentLevel);
		}

		public override string ToString()
		{
			return _Builder.ToString();
		}
	}
}
