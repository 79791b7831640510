namespace TickerChartLive.Loaders.CloudWorkSpace
{
	/// <summary>
	/// The application that sends a change of a cloud workspace.
	/// </summary>
	public enum Source
	{
		TICKERCHARTLIVE
	}
}
