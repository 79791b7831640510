/*
 * Looks up a company row by symbol and a market row by abbreviation.
 */
using Common.Market;
namespace Common.Interfaces
{
	public interface IMarketInfoPublisher
	{
		CompanyRowInfo GetCompanyInfo(string symbol);
		MarketRowInfo GetMarketInfoByAbrv(string marketAbrv);
	}
}
