/*
 * Depth book kinds; several aliases share ByPrice's value zero, and ORDER equals ByOrders.
 */
namespace Common.MarketDepth
{
	public enum MarketDepthType
	{
		ByPrice,
		ByOrders,
		Equity_Stock = ByPrice,
		MarketDepth = 2,
		UnderlyingMarketDepth = 3,
		PRICE = ByPrice,
		ORDER = ByOrders,
		MarketDepthByPrice = ByPrice
	}
}
