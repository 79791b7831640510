/*
 * Local is 4 | 8 = 12 and Shared is 2 | 8 = 10, built from base bits; Global aliases 16, while 17
 * to 20 are plain sequential codes.
 */
namespace TickerChartLive.Services.FreeColumns
{
	public enum FreeColumnsIncludedType
	{
		SecuredFreeColumns = 2,
		NonSecuredFreeColumns = 4,
		NumericFreeColumns = 8,
		NonNumericFreeColumns = 16,
		NumericColAndStrChangedPriceColumns = 17,
		PropertiesMarketWatch = 18,
		PropertiesLiveSheet = 19,
		Local = NonSecuredFreeColumns | NumericFreeColumns,
		Global = NonNumericFreeColumns,
		Shared = SecuredFreeColumns | NumericFreeColumns,
		MarketWatchColumns = 20
	}
}
