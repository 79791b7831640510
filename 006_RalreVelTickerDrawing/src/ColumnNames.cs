namespace RalreVel.TickerDrawing
{
	/// <summary>
	/// The names of the chart data provider's columns that the drawings read.
	/// </summary>
	public static class ColumnNames
	{
		/// <summary>
		/// The bars' dates, as OLE Automation dates.
		/// </summary>
		public const string Date = "DateTime";
	}
}
