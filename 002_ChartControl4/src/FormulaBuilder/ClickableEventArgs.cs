/*
 * Carries a clicked keyword's text, its selection start, an optional tag and whether the delete
 * action was the one clicked to event handlers.
 */
using System;
namespace ChartControl4.FormulaBuilder
{
	public class ClickableEventArgs : EventArgs
	{
		public string Keyword { get; set; }
		public int SelectionStart { get; set; }
		public object Tag { get; set; }

		public bool IsDeleteClicked { get; set; }

		public ClickableEventArgs(string keyword, int selectionStart, object tag, bool isDeleteClicked)
		{
			this.Keyword = keyword;
			this.SelectionStart = selectionStart;
			this.Tag = tag;
			this.IsDeleteClicked = isDeleteClicked;
		}
	}
}
