/*
 * Records a keyword's text, its start index and length within the text, and an optional tag that
 * defaults to null.
 */
using System;

namespace ChartControl4.FormulaBuilder
{
	public class ClickableKeyword
	{
		public String Keyword { get; set; }
		public int StartIndex { get; set; }
		public int Length { get; set; }
		public object Tag { get; set; }

		public ClickableKeyword(string keyword, int startIndex, int length, object tag = null)
		{
			Keyword = keyword;
			StartIndex = startIndex;
			Length = length;
			Tag = tag;
		}
	}
}
