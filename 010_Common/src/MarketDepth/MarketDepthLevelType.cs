namespace Common.MarketDepth
{
	/// <summary>
	/// Specifies one side of an order, the ask (or sell order) side or the bid (or buy order) side
	/// </summary>
	public enum MarketDepthLevelType
	{
		/// <summary>
		/// None is zero so an unassigned level has no side.
		/// </summary>
		None,
		Bid,
		Ask,
		/// <summary>
		/// A market maker's quote rather than a price level of the book.
		/// </summary>
		MarketMaker,
		// A level that belongs to neither side alone.
		Both,
		BID = Bid,
		ASK = Ask
	}
}
