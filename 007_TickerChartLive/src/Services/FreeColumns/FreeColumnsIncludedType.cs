namespace TickerChartLive.Services.FreeColumns
{
	public enum FreeColumnsIncludedType
	{
		SecuredFreeColumns = 2,
		NonSecuredFreeColumns = 4,
		NumericFreeColumns = 8,
		NonNumericFreeColumns = 16
	}
}
