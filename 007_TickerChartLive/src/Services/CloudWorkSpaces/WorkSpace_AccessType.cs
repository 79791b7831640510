namespace TickerChartLive.Services.CloudWorkSpaces
{
	public enum WorkSpace_AccessType
	{
		Private, Shared
	}
}
