namespace TickerChartLive.Services.CloudWorkSpaces
{
	public enum WorkSpace_AccessType
	{
		Private, Shared,
		// Shared by its owner with chosen subscribers, and shared with a whole market.
		Public, Market,
		// The values the access change request sends.
		PublicAcessType = Public, PrivateAccessType = Private,
		// A workspace shared with its subscriber for reading only.
		Read = 4
	}
}
