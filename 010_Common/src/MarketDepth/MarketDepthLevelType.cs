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
		// A level that belongs to neither side alone.
		Both
	}
}
