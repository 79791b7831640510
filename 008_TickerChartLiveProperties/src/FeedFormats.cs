namespace TickerChartLive_Properties
{
	/// <summary>
	/// The trade state values of the time and sale feed: a trade at the bid (out) or at the ask (in).
	/// </summary>
	public static class TradeState_Feed
	{
		public const string Out = "Out";
		public const string In = "In";
	}

	/// <summary>
	/// The time format of the level 2 time and sale records.
	/// </summary>
	public static class TimeAndSale_Level2
	{
		public const string TimeFormat = "HH:mm:ss";
	}

	/// <summary>
	/// The time format of the grouped instant liquidity records.
	/// </summary>
	public static class InstantLiquidity_Parser
	{
		public const string TimeFormat = "HH:mm";
	}

	/// <summary>
	/// The platform this application reports itself as to the community services.
	/// </summary>
	public static class PlatformSettings
	{
		public const string Platform = "desktop";
	}
}
