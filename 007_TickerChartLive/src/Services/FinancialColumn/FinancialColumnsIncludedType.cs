/*
 * Bit values select which financial columns and tabs are included; combined members are ORs of
 * single bits.
 */
namespace TickerChartLive.Services.FinancialColumn
{
	public enum FinancialColumnsIncludedType
	{
		SecuredFinancialColumns = 2,
		NonSecuredFinancialColumns = 4,
		DefaultFinancialColumns = 8,
		NonDefaultFinancialColumns = 16,
		FinancialColumnsOnly = NonSecuredFinancialColumns | NonDefaultFinancialColumns,
		/// <summary>
		/// Aliases: Local and Shared equal 4, Global equals 2.
		/// </summary>
		Local = NonSecuredFinancialColumns,
		Global = SecuredFinancialColumns,
		Shared = NonSecuredFinancialColumns,
		/// <summary>
		/// 18 is 2 | 16, the secured and non-default bits.
		/// </summary>
		MarketWatchColumns = 18,
		ShowFrequentTab = 32,
		ShowRareTab = 64
	}
}
