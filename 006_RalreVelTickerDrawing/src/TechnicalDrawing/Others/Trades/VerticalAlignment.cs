namespace RalreVel.TickerDrawing.TechnicalDrawing.Others.Trades
{
	/// <summary>
	/// Where a text block stands in the height of a rectangle.
	/// </summary>
	public enum VerticalAlignment
	{
		Top,
		Middle,
		Bottom
	}
}
